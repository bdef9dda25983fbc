// Stand-in for Unity's UnityEngine Renderer, Material, Mesh, textures, GUI elements, TextAsset, Camera, colliders and Physics: plain state for the game to run without Unity; not a rebuild.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class TextMesh : Component
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public Material material = new Material();
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		internal static Camera current;
		public bool orthographic;
		public float orthographicSize = 5;

		/// <summary>
		/// Ignores tags: it gives the camera set by SetupCurrent, else the camera of the first
		/// active object, where Unity gives the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				if (current != null) return current;
				foreach (GameObject g in PlayerLoop.live)
					if (g.active && g.GetComponent(typeof(Camera)) is Camera c) return c;
				return null;
			}
		}

		public static void SetupCurrent(Camera cur) { current = cur; }

		float Scale { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * Scale, p.y + (position.y - Screen.height / 2f) * Scale, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / Scale + Screen.width / 2f, (position.y - p.y) / Scale + Screen.height / 2f, position.z - p.z);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>
		/// Checks only box colliders and ignores their object's rotation and scale. A ray starting
		/// inside a box hits it at distance 0, where Unity skips a collider the ray starts in.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in PlayerLoop.live)
			{
				if (!g.active) continue;
				foreach (Component k in g.components)
				{
					BoxCollider b = k as BoxCollider;
					if ((object)b == null) continue;
					Vector3 c = g.transform.position + b.center;
					float near = 0, far = distance;
					for (int i = 0; i < 3 && near <= far; i++)
					{
						float o = ray.origin[i], d = ray.direction[i], mid = c[i], half = System.Math.Abs(b.size[i]) / 2;
						if (d == 0)
						{
							if (System.Math.Abs(o - mid) > half) near = far + 1;
							continue;
						}
						float t1 = (mid - half - o) / d, t2 = (mid + half - o) / d;
						near = System.Math.Max(near, System.Math.Min(t1, t2));
						far = System.Math.Min(far, System.Math.Max(t1, t2));
					}
					if (near <= far && near < best)
					{
						best = near;
						hitInfo = new RaycastHit { collider = b, point = ray.origin + ray.direction * near, distance = near };
					}
				}
			}
			return best < float.MaxValue;
		}
	}
}
