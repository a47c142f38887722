// Engine stand-in: plain physics with no gravity and no collision response. A Rigidbody moves by
// its velocity each frame; every collider is an axis-aligned box; boxes that begin, go on or stop
// overlapping send OnTriggerEnter (where one is a trigger) or OnCollisionEnter/Stay/Exit. Camera
// and Raycast share one plain mapping: a screen pixel is 1/100 of a unit across the camera's view.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					if (t.rigidbody)
					{
						return t.rigidbody;
					}
				}
				return null;
			}
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	/// <summary>
	/// A box of size times the transform's scale, its centre offset by center, rotation left out.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return new Bounds(transform.position + Vector3.Scale(center, transform.lossyScale), Vector3.Scale(size, transform.lossyScale)); }
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static readonly List<Collider> all = new List<Collider>();

		static List<Collider> Colliders()
		{
			all.Clear();
			foreach (GameObject o in PlayerLoop.objects)
			{
				foreach (Component c in o.components)
				{
					if (c is Collider collider && collider.enabled)
					{
						all.Add(collider);
					}
				}
			}
			return all;
		}

		internal static void Step()
		{
			List<Collider> bodyColliders = new List<Collider>();
			foreach (GameObject o in PlayerLoop.objects)
			{
				Rigidbody body = o.rigidbody;
				if (body)
				{
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
					bodyColliders.AddRange(body.GetComponentsInChildren<Collider>());
				}
			}
			// As in the engine, two colliders without a Rigidbody never touch: only those under one
			// are tested against the rest, and two under the same one never touch either. Two under
			// different ones make one pair.
			List<Collider> moving = bodyColliders.FindAll(c => c.enabled);
			List<Bounds> movingBoxes = moving.ConvertAll(c => c.bounds);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider other in Colliders())
			{
				Bounds box = other.bounds;
				for (int i = 0; i < moving.Count; i++)
				{
					if (movingBoxes[i].Intersects(box) && moving[i].attachedRigidbody != other.attachedRigidbody)
					{
						int k = moving.IndexOf(other);
						if (k < 0 || i < k)
						{
							now.Add((moving[i], other));
						}
					}
				}
			}
			foreach ((Collider a, Collider b) pair in now)
			{
				bool trigger = pair.a.isTrigger || pair.b.isTrigger;
				if (!contacts.Contains(pair))
				{
					Send(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
				}
				else if (!trigger)
				{
					Send(pair, "OnCollisionStay", false);
				}
			}
			foreach ((Collider a, Collider b) pair in contacts)
			{
				if (!now.Contains(pair))
				{
					bool trigger = pair.a.isTrigger || pair.b.isTrigger;
					Send(pair, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
				}
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Send((Collider a, Collider b) pair, string message, bool trigger)
		{
			if (pair.a.gameObject && pair.b)
			{
				pair.a.gameObject.SendMessage(message, trigger ? pair.b : new Collision { collider = pair.b });
			}
			if (pair.b.gameObject && pair.a)
			{
				pair.b.gameObject.SendMessage(message, trigger ? pair.a : new Collision { collider = pair.a });
			}
		}

		/// <summary>
		/// The nearest collider box that the ray passes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				float near = 0;
				float far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
				float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] min = { b.min.x, b.min.y, b.min.z };
				float[] max = { b.max.x, b.max.y, b.max.z };
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					if (Mathf.Abs(d[axis]) < 1e-6f)
					{
						if (o[axis] < min[axis] || o[axis] > max[axis])
						{
							far = -1;
						}
						continue;
					}
					float t1 = (min[axis] - o[axis]) / d[axis];
					float t2 = (max[axis] - o[axis]) / d[axis];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit = new RaycastHit { collider = c, distance = near };
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public const float pixelsPerUnit = 100;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in PlayerLoop.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (c && c.enabled && o.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 offset = new Vector3((point.x - Screen.width / 2f) / pixelsPerUnit, (point.y - Screen.height / 2f) / pixelsPerUnit, 0);
			return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.rotation * Vector3.forward };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x * pixelsPerUnit + Screen.width / 2f, local.y * pixelsPerUnit + Screen.height / 2f, local.z);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}
}
