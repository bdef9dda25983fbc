/* A FlashSprite class, which is also a container */
[System.Serializable]
public class FlashSprite : DisplayObjectContainer{
	/* It still has enterframe code */
    public override void onEnterFrame() { }
}
