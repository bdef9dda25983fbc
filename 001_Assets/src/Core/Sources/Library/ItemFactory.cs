/*
 * Object factory whose constructor runs an overridable game class hook, then an engine hook.
 */
using System;

using UnityScript.Lang;


[Serializable]
public class ItemFactory : ObjectFactory {
	public ItemFactory() {
		AddGameClass();
		AddEngineClass();
	}
	
	protected virtual void AddGameClass() {
	}
	
	private void AddEngineClass() {
	}
}
