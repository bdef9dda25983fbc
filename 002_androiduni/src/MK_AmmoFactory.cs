/*
 * An ammo factory that adds nothing to its base; SK_Main passes one to the AmmoManager.
 */
using System;

[Serializable]
public class MK_AmmoFactory : AmmoFactory
{
	
}
