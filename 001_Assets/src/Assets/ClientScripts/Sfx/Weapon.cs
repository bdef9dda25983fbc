/*
 * Empty weapon type created and destroyed through WeaponManager.
 */
using System;
using UnityEngine;

[Serializable]
public class Weapon : FactoryObject
{
}
