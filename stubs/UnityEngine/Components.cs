// Stand-in for the Unity engine's built-in components and drawing (colliders and Physics, Camera, Gizmos,
// GUI, AudioSource, AudioClip, Animation): nothing is rendered or heard; what was drawn or played is kept
// so that it can be read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual bool Contains(Vector3 point) => false;
		// Where the ray enters the volume; a ray starting inside does not hit it.
		internal virtual bool Cast(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override bool Contains(Vector3 point) => Vector3.Distance(point, transform.position) <= radius;

		internal override bool Cast(Ray ray, out float distance)
		{
			var offset = ray.origin - transform.position;
			float b = Vector3.Dot(offset, ray.direction), c = Vector3.Dot(offset, offset) - radius * radius;
			distance = -b - (float)Math.Sqrt(Math.Max(0, b * b - c));
			return c > 0 && b * b >= c && distance >= 0;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		Vector3 Local(Vector3 point) => Quaternion.Inverse(transform.rotation) * (point - transform.position) - center;

		internal override bool Contains(Vector3 point)
		{
			var local = Local(point);
			return Math.Abs(local.x) <= size.x / 2 && Math.Abs(local.y) <= size.y / 2 && Math.Abs(local.z) <= size.z / 2;
		}

		internal override bool Cast(Ray ray, out float distance)
		{
			Vector3 origin = Local(ray.origin), direction = Quaternion.Inverse(transform.rotation) * ray.direction;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lower = (-size[i] / 2 - origin[i]) / direction[i], upper = (size[i] / 2 - origin[i]) / direction[i];
				if (float.IsNaN(lower) || float.IsNaN(upper)) { near = float.PositiveInfinity; break; }
				near = Math.Max(near, Math.Min(lower, upper));
				far = Math.Min(far, Math.Max(lower, upper));
			}
			distance = near;
			return near <= far && near > 0;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		// The nearest collider on an active object that the ray enters within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			foreach (var collider in Engine.Live<Collider>())
				if (collider.Cast(ray, out float at) && at <= distance) { distance = at; hitInfo.collider = collider; }
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		// The camera tagged "MainCamera"; current is set by the host while it draws the gizmos.
		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
		public static Camera current { get; internal set; }
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;

		// z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float x = (position.x / pixelWidth * 2 - 1) * halfHeight * pixelWidth / pixelHeight, y = (position.y / pixelHeight * 2 - 1) * halfHeight;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => orthographic
			? new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.TransformDirection(Vector3.forward))
			: new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Vector3 from, Vector3 direction, Color color)> Rays = new List<(Vector3, Vector3, Color)>();
		public static readonly List<(Vector3 center, string name)> Icons = new List<(Vector3, string)>();
		public static void DrawRay(Vector3 from, Vector3 direction) => Rays.Add((from, direction, color));
		public static void DrawIcon(Vector3 center, string name) => Icons.Add((center, name));
	}

	public static class GUI
	{
		// What this frame's OnGUI drew.
		public static readonly List<(Rect position, string text)> Labels = new List<(Rect, string)>();
		public static void Label(Rect position, string text) => Labels.Add((position, text));
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		string playing;
		public void Play(string animation) => playing = animation;
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) => playing == name;
	}
}
