// Engine stand-in (not Unity): colliders, linecasts, cameras, frustum tests and renderers. No physics
// engine: every collider and renderer is a box centred on its object, and a camera only tests boxes
// against its view.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class CharacterController : Collider {
		/// <summary>Moves at the speed given, along the ground (its y is ignored); nothing blocks it.</summary>
		public void SimpleMove(Vector3 speed) {
			// Unity's SimpleMove also applies gravity; this stub leaves y unchanged.
			if (enabled) transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>The nearest enabled non-trigger collider that the segment enters, leaving out those it
		/// starts inside.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -1) {
			hitInfo = new RaycastHit();
			Vector3 line = end - start;
			float nearest = float.MaxValue;
			foreach (Collider k in Host.Colliders()) {
				// Triggers are always skipped here, whereas Unity's Linecast hits triggers by
				// default (Physics.queriesHitTriggers).
				if (k.isTrigger || (layerMask & (1 << k.gameObject.layer)) == 0) continue;
				float t = Entry(k.bounds, start, line);
				if (t < nearest) { nearest = t; hitInfo.collider = k; }
			}
			if (hitInfo.collider == null) return false;
			hitInfo.distance = nearest * line.magnitude;
			return true;
		}

		static float Entry(Bounds box, Vector3 start, Vector3 line) {
			float enter = 0, leave = 1;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				float from = start[i], lo = box.min[i], hi = box.max[i];
				bool outside = from < lo || from > hi;
				inside &= !outside;
				if (Math.Abs(line[i]) < 1e-9) { if (outside) return float.MaxValue; continue; }
				float t1 = (lo - from) / line[i], t2 = (hi - from) / line[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return inside || enter > leave ? float.MaxValue : enter;
		}
	}

	public class Camera : Behaviour {
		static Camera mainCamera;
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float aspect = (float)Screen.width / Screen.height;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				// Unity gives the first enabled camera tagged MainCamera; this stub checks only
				// that the object is active, not that the Camera is enabled.
				if (mainCamera == null || mainCamera.gameObject.destroyed || !mainCamera.gameObject.activeInHierarchy) {
					GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
					mainCamera = tagged == null ? null : tagged.camera;
				}
				return mainCamera;
			}
		}
	}

	public static class GeometryUtility {
		/// <summary>Left, right, bottom, top, near and far, their normals pointing into the view.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			Transform t = camera.transform;
			Vector3 at = t.position, f = t.forward, r = t.rotation * Vector3.right, u = t.rotation * Vector3.up;
			float tanV = (float)Math.Tan(camera.fieldOfView * Math.PI / 360), tanH = tanV * camera.aspect;
			return new Plane[] {
				new Plane(r + f * tanH, at), new Plane(f * tanH - r, at),
				new Plane(u + f * tanV, at), new Plane(f * tanV - u, at),
				new Plane(f, at + f * camera.nearClipPlane), new Plane(-f, at + f * camera.farClipPlane) };
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			Vector3 e = bounds.extents;
			foreach (Plane p in planes) {
				float reach = Math.Abs(p.normal.x) * e.x + Math.Abs(p.normal.y) * e.y + Math.Abs(p.normal.z) * e.z;
				if (p.GetDistanceToPoint(bounds.center) + reach < 0) return false;
			}
			return true;
		}
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		bool shown = true;
		Material own;
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

		public bool enabled {
			get { return shown; }
			set {
				if (value == shown) return;
				shown = value;
				Host.Say(gameObject.path + (value ? " shown" : " hidden"));
			}
		}

		internal override void Copied() { own = null; }
	}

	public class SkinnedMeshRenderer : Renderer { }
}
