// Stand-in for the Unity engine (its 4.x-era API), not Unity's code: the members that src/ and stubs/Plugins call, plainly, and the host calls in class Host. See ../shared/engine.md and the README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z, and there is no setter; Unity throws
		/// IndexOutOfRangeException past 2 and lets components be set by index.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		internal static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			axis = axis.normalized;
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		/// <summary>Turns z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Mix(Quaternion a, Quaternion b, float wa, float wb)
		{
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			return Mix(a, b, 1 - t, Dot(a, b) < 0 ? -t : t);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float d = Dot(a, b), sign = d < 0 ? -1 : 1;
			d = Math.Abs(d);
			if (d > 0.9995f)
			{
				return Mix(a, b, 1 - t, sign * t);
			}
			double angle = Math.Acos(d), s = Math.Sin(angle);
			return Mix(a, b, (float)(Math.Sin((1 - t) * angle) / s), sign * (float)(Math.Sin(t * angle) / s));
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized, u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public bool Contains(Vector3 point) { return Contains((Vector2)point); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		internal static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
	}

	public class Object
	{
		private string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A fresh copy of a prefab that Resources.Load returned: its builder runs again.</summary>
		public static Object Instantiate(Object original)
		{
			// Unlike Unity, which copies any object and adds "(Clone)" to the copy's name, this
			// runs again the builder registered under original's name, so an object without one
			// throws KeyNotFoundException.
			return Host.prefabs[original.name]();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		/// <summary>The components of that type on active objects, in the order the objects were made.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	internal class Prefab : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>An object that turns active in the hierarchy wakes the scripts that have not yet woken.</summary>
		public void SetActive(bool value)
		{
			// Unity also sends OnEnable and OnDisable when activity changes; here only Awake runs,
			// and only on scripts not yet woken.
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
			{
				Wake(this);
			}
		}

		static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				Host.Awake(c);
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Wake(child.gameObject);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy)
			{
				Host.Awake(c);
			}
			return c;
		}

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Object
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Object
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole, so "A/B" finds only an object with that literal name,
			// where Unity reads it as a path down the hierarchy.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that no active object carries gives null here for any string, whereas Unity
			// throws a UnityException when the tag is not defined in its tag list.
			return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		public T GetComponent<T>() where T : Object { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Object { return owner.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: switching it sends no OnEnable or OnDisable as Unity's enabled property
		/// does, though the host's messages skip disabled scripts.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName)
		{
			// A method not found starts nothing and logs nothing, where Unity reports that the
			// coroutine couldn't be started.
			return StartCoroutine(Host.Call(this, methodName) as IEnumerator);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Begin(this, routine);
			return new Coroutine();
		}
	}

	/// <summary>Positions and rotations are world values that follow the parent; no scale.</summary>
	public class Transform : Component
	{
		private Transform above;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return above; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (above != null)
				{
					above.children.Remove(this);
				}
				above = value;
				if (above != null)
				{
					above.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return above == null ? localPosition : above.TransformPoint(localPosition); }
			set { localPosition = above == null ? value : Quaternion.Inverse(above.rotation) * (value - above.position); }
		}

		public Quaternion rotation
		{
			get { return above == null ? localRotation : above.rotation * localRotation; }
			set { localRotation = above == null ? value : Quaternion.Inverse(above.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		/// <summary>The old two-argument form: turns by angle, in radians, about axis through its own position.</summary>
		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * 180 / (float)Math.PI, axis) * rotation; }
	}

	/// <summary>A perspective camera, field of view 60 degrees, looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				// Only the first active object tagged MainCamera is looked at, and its Camera is
				// taken even when disabled; Unity takes the first enabled camera with that tag.
				GameObject tagged = GameObject.FindWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			// The ray starts at the camera itself, not on its near clip plane as in Unity, and the
			// z of position is ignored.
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((v.x / (v.z * Tan * Aspect) + 1) * Screen.width / 2, (v.y / (v.z * Tan) + 1) * Screen.height / 2, v.z);
		}
	}

	/// <summary>An axis-aligned box in world space: centre (transform position plus center) and size.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// The box ignores the transform's rotation, whereas Unity's box colliders turn with their
		/// object.
		/// </summary>
		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }

		internal Rigidbody Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					if (t.rigidbody != null)
					{
						return t.rigidbody;
					}
				}
				return null;
			}
		}
	}

	/// <summary>Takes no part in raycasts or overlaps; its centre is transform.TransformPoint(center).</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.2f;
		public float steerAngle, motorTorque, brakeTorque, rpm;
		internal Collider ground;
		internal Vector3 groundAt;

		public bool isGrounded { get { WheelHit hit; return GetGroundHit(out hit); } }

		/// <summary>A ray down the wheel's own up axis meets a collider of another object, not of its own Rigidbody, within suspensionDistance + radius.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ray;
			bool grounded = Physics.Cast(transform.TransformPoint(center), -transform.up, suspensionDistance + radius, this, out ray);
			hit = new WheelHit { collider = ray.collider, point = ray.point };
			return grounded;
		}
	}

	/// <summary>Moves only as its grounded wheels carry it; forces and torques are recorded only.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass, velocity, angularVelocity;
		internal Vector3 force, torque;

		public void AddForce(Vector3 force) { this.force += force; }
		public void AddRelativeTorque(Vector3 torque) { this.torque += torque; }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z)); }
		/// <summary>
		/// explosionRadius is ignored and the push keeps its full size at any distance, whereas
		/// Unity's falls off with distance and is zero beyond the radius; a body exactly at
		/// explosionPosition gets none, as normalized gives zero.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { force += (transform.position - explosionPosition).normalized * explosionForce; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		/// <summary>
		/// Fixed and read-only here, where Unity lets scripts set it.
		/// </summary>
		public static Vector3 gravity { get { return new Vector3(0, -9.81f, 0); } }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray.origin, ray.direction, float.PositiveInfinity, null, out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Cast(ray.origin, ray.direction, distance, null, out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Cast(origin, direction, distance, null, out hitInfo); }

		/// <summary>The nearest box that the ray enters within distance, leaving out those of the wheel's object and Rigidbody.</summary>
		internal static bool Cast(Vector3 origin, Vector3 direction, float distance, WheelCollider wheel, out RaycastHit hit)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			bool found = false;
			Rigidbody own = wheel == null ? null : wheel.Body;
			foreach (Collider box in Host.Colliders().Where(c => wheel == null || (c.gameObject != wheel.gameObject && (own == null || c.Body != own))))
			{
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				Vector3 min = box.Min, max = box.Max;
				for (int k = 0; k < 3; k++)
				{
					float o = origin[k], d = direction[k], lo = min[k], hi = max[k];
					if (Math.Abs(d) < 1e-7f)
					{
						far = o < lo || o > hi ? float.NegativeInfinity : far;
						continue;
					}
					near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
					far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
				}
				if (near >= 0 && near <= far && near <= distance)
				{
					distance = near;
					found = true;
					hit = new RaycastHit { collider = box, point = origin + direction * near, distance = near };
				}
			}
			return found;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Font : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>Drawn at its transform's x, y as fractions of the screen, plus pixelInset; y counts from the bottom.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return enabled && GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	/// <summary>Every button is recorded for the host; one is true in the frame of a click inside it (GUI y counts from the top).</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.drawing.Add(new KeyValuePair<Rect, string>(position, text));
			// True in the frame the mouse goes down inside the rect, and style is ignored; Unity's
			// button fires on release inside it.
			return Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class Animation : Behaviour
	{
		internal string playing;

		/// <summary>
		/// Records the name only and reports true for any name; Unity returns false when the clip
		/// is missing, and nothing is animated here.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Time
	{
		/// <summary>
		/// Not measured: Frame sets each frame to timeScale/60 seconds, and FixedUpdate runs once a
		/// frame on that same step instead of on Unity's fixed 0.02-second timestep.
		/// </summary>
		public static float deltaTime { get; internal set; } = 1 / 60f;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	/// <summary>The state the host sets; the one-frame flags clear at the end of each frame.</summary>
	public static class Input
	{
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static readonly List<Touch> fingers = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool multiTouchEnabled { get; set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static int touchCount { get { return fingers.Count; } }
		public static Touch GetTouch(int index) { return fingers[index]; }

		/// <summary>Vertical: up arrow or W minus down arrow or S; Horizontal: right arrow or D minus left arrow or A.</summary>
		public static float GetAxis(string axisName)
		{
			bool vertical = axisName == "Vertical";
			return (Pressed(vertical ? KeyCode.UpArrow : KeyCode.RightArrow, vertical ? KeyCode.W : KeyCode.D) ? 1 : 0)
				- (Pressed(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow, vertical ? KeyCode.S : KeyCode.A) ? 1 : 0);
		}

		static bool Pressed(KeyCode a, KeyCode b) { return keys.Contains(a) || keys.Contains(b); }

		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
			keysUp.Clear();
			for (int i = 0; i < fingers.Count; i++)
			{
				fingers[i] = new Touch { position = fingers[i].position, phase = fingers[i].phase == TouchPhase.Began ? TouchPhase.Stationary : fingers[i].phase };
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static void LoadLevel(int index) { Host.pending = index; }

		/// <summary>Names match case-insensitively; an unknown one is logged and changes nothing.</summary>
		public static void LoadLevel(string name)
		{
			int index = Host.scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
			{
				Debug.Log("Level '" + name + "' is not in the build and can't be loaded.");
				return;
			}
			Host.pending = index;
		}
	}

	/// <summary>Kept in memory only.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static string GetString(string key) { string value; return strings.TryGetValue(key, out value) ? value : string.Empty; }
		public static void SetString(string key, string value) { strings[key] = value; }

		public static void DeleteAll()
		{
			ints.Clear();
			strings.Clear();
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>The prefab registered under that name, else a TextAsset of the file Resources/path.* beside the game.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Host.prefabs.ContainsKey(path))
			{
				// systemTypeInstance is ignored, and a prefab comes back as a bare Prefab, not the
				// GameObject Unity gives, so only Instantiate can use it.
				return new Prefab { name = path };
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing; in Unity the line shows only in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>An HTTP GET through HttpClient (which honours HTTP_PROXY), done by the time the constructor returns.</summary>
	public class WWW
	{
		public readonly string error;
		public readonly byte[] bytes = new byte[0];

		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = client.GetAsync(url).Result;
					response.EnsureSuccessStatusCode();
					bytes = response.Content.ReadAsByteArrayAsync().Result;
				}
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public bool isDone { get { return true; } }
		public string data { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(0, 0);
				LoadImageIntoTexture(t);
				return t;
			}
		}

		/// <summary>Sizes the texture from the PNG header.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length >= 24)
			{
				// Any 24 bytes or more are read as a PNG header and no pixels are loaded; JPEG
				// data, which Unity decodes, gives meaningless sizes, and a shorter body leaves
				// tex as it was.
				tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
		}
	}

	/// <summary>The host's calls: scenes and prefabs built in code, frames, input, and the buttons drawn.</summary>
	public static class Host
	{
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pending = -1;
		internal static List<KeyValuePair<Rect, string>> drawing = new List<KeyValuePair<Rect, string>>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static Collider pressed;
		static int frame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		/// <summary>The buttons that GUI.Button drew in the last frame, in order.</summary>
		public static IList<KeyValuePair<Rect, string>> Buttons { get; private set; } = new List<KeyValuePair<Rect, string>>();

		/// <summary>Registers a scene's builder; registration order is the build index. A name given again keeps its index.</summary>
		public static void AddScene(string name, Action build)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
			{
				scenes.Add(new KeyValuePair<string, Action>(name, build));
			}
			else
			{
				scenes[index] = new KeyValuePair<string, Action>(name, build);
			}
		}

		public static void AddPrefab(string name, Func<GameObject> build) { prefabs[name] = build; }

		public static void Mouse(Vector3 position, bool held)
		{
			Input.mousePosition = position;
			Input.down |= held && !Input.held;
			Input.up |= !held && Input.held;
			Input.held = held;
		}

		public static void Key(KeyCode key, bool held)
		{
			if (held && Input.keys.Add(key))
			{
				Input.keysDown.Add(key);
			}
			if (!held && Input.keys.Remove(key))
			{
				Input.keysUp.Add(key);
			}
		}

		/// <summary>Puts one finger down at position (phase Began), or moves the finger that is down; null lifts it.</summary>
		public static void Touch(Vector2? position)
		{
			if (position == null)
			{
				Input.fingers.Clear();
				return;
			}
			TouchPhase phase = Input.fingers.Count == 0 ? TouchPhase.Began : Input.fingers[0].phase;
			Input.fingers.Clear();
			Input.fingers.Add(new Touch { position = position.Value, phase = phase });
		}

		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			frame++;
			if (pending >= 0)
			{
				Load();
			}
			StartAll();
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				Step();
			}
			MouseMessages();
			StartAll();
			Send("Update");
			Resume();
			Send("LateUpdate");
			drawing = new List<KeyValuePair<Rect, string>>();
			Send("OnGUI");
			Buttons = drawing;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Input.EndFrame();
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			objects.Clear();
			routines.Clear();
			touching.Clear();
			pressed = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			scenes[index].Value();
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => !(c is WheelCollider)).ToList();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour m in Live())
			{
				if (m.started && m.enabled && m.gameObject.activeInHierarchy)
				{
					Call(m, message);
				}
			}
		}

		static void SendTo(GameObject target, string message, params object[] args)
		{
			foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToList())
			{
				if (m.enabled && target.activeInHierarchy)
				{
					Call(m, message, args);
				}
			}
		}

		static void StartAll()
		{
			foreach (MonoBehaviour m in Live())
			{
				if (!m.started && m.awoken && m.enabled && m.gameObject.activeInHierarchy)
				{
					m.started = true;
					IEnumerator routine = Call(m, "Start") as IEnumerator;
					if (routine != null)
					{
						Begin(m, routine);
					}
				}
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && !m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
		}

		/// <summary>Calls a script's method by name, whatever its access; an exception is logged, as the engine does.</summary>
		internal static object Call(MonoBehaviour target, string name, params object[] args)
		{
			// Looked up once a script type, message and argument count: every frame sends each message to every script.
			string key = target.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			try
			{
				return method == null ? null : method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Begin(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (body != null && Advance(r))
			{
				routines.Add(r);
			}
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + " in " + r.owner.GetType().Name + " coroutine: " + e.Message);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frame;
			return true;
		}

		/// <summary>yield null: next frame; WaitForSeconds: scaled time; WWW: when done.</summary>
		static void Resume()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.frame < frame && Time.time >= r.until && !Advance(r))
				{
					routines.Remove(r);
				}
			}
		}

		static void MouseMessages()
		{
			RaycastHit hit;
			if (Input.down && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				pressed = hit.collider;
				SendTo(pressed.gameObject, "OnMouseDown");
			}
			if (Input.up && pressed != null)
			{
				SendTo(pressed.gameObject, "OnMouseUp");
				pressed = null;
			}
		}

		/// <summary>Wheels spin up and carry their Rigidbody; colliders that begin to overlap send their messages.</summary>
		static void Step()
		{
			float dt = Time.deltaTime;
			Dictionary<Rigidbody, List<Vector3>> carried = new Dictionary<Rigidbody, List<Vector3>>();
			Dictionary<Rigidbody, Vector3> lifted = new Dictionary<Rigidbody, Vector3>();
			foreach (WheelCollider wheel in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<WheelCollider>()).ToList())
			{
				wheel.rpm += wheel.motorTorque * dt;
				float brake = wheel.brakeTorque * dt;
				wheel.rpm = wheel.rpm > 0 ? Math.Max(0, wheel.rpm - brake) : Math.Min(0, wheel.rpm + brake);
				Rigidbody body = wheel.Body;
				if (body == null)
				{
					continue;
				}
				if (!carried.ContainsKey(body))
				{
					carried[body] = new List<Vector3>();
				}
				WheelHit hit;
				if (wheel.GetGroundHit(out hit))
				{
					carried[body].Add(wheel.transform.forward * (wheel.rpm * 2 * (float)Math.PI * wheel.radius / 60));
					// Ground that has moved since the last step, such as a lift, takes the body along by as much.
					if (hit.collider == wheel.ground)
					{
						lifted[body] = hit.collider.transform.position - wheel.groundAt;
					}
				}
				wheel.ground = hit.collider;
				wheel.groundAt = hit.collider == null ? Vector3.zero : hit.collider.transform.position;
			}
			foreach (KeyValuePair<Rigidbody, List<Vector3>> pair in carried)
			{
				// With several grounded wheels the body takes their mean velocity.
				Vector3 velocity = Vector3.zero;
				foreach (Vector3 v in pair.Value)
				{
					velocity += v / pair.Value.Count;
				}
				pair.Key.velocity = velocity;
				Vector3 lift;
				pair.Key.transform.position += velocity * dt + (lifted.TryGetValue(pair.Key, out lift) ? lift : Vector3.zero);
			}

			List<Collider> boxes = Colliders().ToList();
			Vector3[] min = boxes.Select(c => c.Min).ToArray(), max = boxes.Select(c => c.Max).ToArray();
			Rigidbody[] bodies = boxes.Select(c => c.Body).ToArray();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					bool overlap = min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z;
					if ((bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j] && overlap)
					{
						now.Add(new KeyValuePair<Collider, Collider>(boxes[i], boxes[j]));
					}
				}
			}
			// Only Enter messages go out; Unity's Stay and Exit messages never arrive, and
			// overlapping solid boxes are not pushed apart.
			foreach (KeyValuePair<Collider, Collider> pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				Collider a = pair.Key, b = pair.Value;
				if (a.isTrigger || b.isTrigger)
				{
					SendTo(a.gameObject, "OnTriggerEnter", b);
					SendTo(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			touching = now;
		}
	}
}
