// Stand-in for the Unity engine: colliders, raycasts against boxes and an orthographic camera. No physics engine.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Its object's axis-aligned box: centre and size, times the scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box within the distance wins; a ray that starts inside a box doesn't hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (GameObject g in Host.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					BoxCollider box = c as BoxCollider;
					if (box == null || !box.enabled || box.destroyed) continue;
					Vector3 s = g.transform.lossyScale;
					Vector3 mid = g.transform.position + Vector3.Scale(box.center, s);
					float t = Entry(origin - mid, d, Vector3.Scale(box.size, s) / 2);
					if (!float.IsNaN(t) && t <= best)
					{
						best = t;
						hitInfo.collider = box;
					}
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>How far along the ray it enters the box, by the slab method; NaN where it misses or starts inside.</summary>
		static float Entry(Vector3 from, Vector3 d, Vector3 half)
		{
			float[] o = { from.x, from.y, from.z }, dir = { d.x, d.y, d.z }, h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				bool within = Math.Abs(o[i]) <= h[i];
				inside &= within;
				if (dir[i] == 0)
				{
					if (!within) return float.NaN;
					continue;
				}
				float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside || near > far ? float.NaN : near;
		}
	}

	/// <summary>Orthographic, looking along +z from its position; orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy) return c;
				}
				return null;
			}
		}

		float scale { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3(p.x * scale + Screen.width / 2f, p.y * scale + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - Screen.width / 2f) / scale, (position.y - Screen.height / 2f) / scale, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), Vector3.forward);
		}
	}
}
