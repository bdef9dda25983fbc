/*
 * Holds the Unity objects and state of one pooled render object, which is bound to a DisplayObject
 * while in use and hidden while cached. onCache unbinds both sides and disables the renderer.
 * onUncache only clears the flag and re-enables the renderer.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MetaCachedGO
{
	/// <summary>
	/// Not readonly, so changing it affects only the records constructed afterwards.
	/// </summary>
	[NonSerialized]
	public static int LIFE_CACHED = 10;

	public UnityEngine.GameObject go;

	public int id;

	public int cacheId;

	public UnityEngine.MeshFilter meshF;

	public DisplayObject displayObject;

	public Mesh mesh;

	[System.NonSerialized]
	private static UnityEngine.Vector3 _voidPos = new UnityEngine.Vector3(-1000, -1000, -1000);

	[System.NonSerialized]
	private static UnityEngine.Vector3 _zero = UnityEngine.Vector3.zero;

	public UnityEngine.Vector3[] meshVertices;

	public UnityEngine.Transform transform;

	public UnityEngine.Renderer renderer;

	public UnityEngine.Material material;

	public MetaCachedGO nextCachedGO;

	public MetaCachedGO nextActiveGO;

	public bool isCached;

	public object packedSprite;

	public TextMesh textMesh;

	public bool notUsed;

	public bool firstDraw;

	public bool firstDrawPerCache;

	public bool isLite;

	public int lifeCached;

	/// <summary>
	/// New records count as cached, and their lifeCached is copied from LIFE_CACHED at
	/// construction.
	/// </summary>
	public MetaCachedGO ()
	{
		this.isCached = true;
		this.lifeCached = LIFE_CACHED;
	}

	/// <summary>
	/// renderer must be assigned before this runs; the DisplayObject loses its metaGo link before
	/// this record drops its reference.
	/// </summary>
	public virtual void onCache ()
	{
		if (!object.ReferenceEquals(this.displayObject, null))
		{
			this.displayObject.metaGo = null;
			this.displayObject.hasMetaGo = false;
		}

		this.isCached = true;
		this.renderer.enabled = false;
		this.displayObject = null;
	}

	public virtual void onUncache ()
	{
		this.isCached = false;
		this.renderer.enabled = true;
	}

	public virtual void Dispose ()
	{
	}
}
