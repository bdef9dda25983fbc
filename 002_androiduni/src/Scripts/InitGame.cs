/*
 * Instantiates the FlashManager prefab, loaded from Resources, when the component starts.
 */
using UnityEngine;

[System.Serializable]
public class InitGame : MonoBehaviour {

    public virtual void Start ()
    {
        GameObject g = (GameObject)Resources.Load("FlashManager");
        Object.Instantiate(g);
    }
	
    public virtual void Main()
    {

    }

}
