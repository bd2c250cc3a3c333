// Stand-in for the Unity engine (not rebuilt): time, log, platform, input, 2D colliders without a physics simulation,
// renderers, the camera, curves, WWW and the editor's context menu.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static bool isDebugBuild;

		/// <summary>
		/// The engine's log goes to standard error, apart from what the screen shows.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	/// <summary>
	/// The host may set these; they start as an Android release player.
	/// </summary>
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor;
	}

	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Object.FindObjectsOfType<CircleCollider2D>()
				.Where(c => ((Vector2)(c.transform.position - point)).magnitude <= radius + c.radius).ToArray<Collider2D>();
		}
	}

	public class Collider2D : Component { }

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	/// <summary>
	/// Nothing moves a body here: its velocity is a plain value.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Component
	{
		public float aspect = 1, orthographicSize = 5, fieldOfView = 60;
		public bool isOrthoGraphic;

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>
	/// Evaluates linearly between its keys, and holds the end values outside them.
	/// </summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe from = keys[i - 1], to = keys[i];
					return from.value + (to.value - from.value) * (time - from.time) / (to.time - from.time);
				}
			return keys[keys.Length - 1].value;
		}
	}

	/// <summary>
	/// Fetches an http or file URL at once; a failure leaves the text empty and sets error.
	/// </summary>
	public class WWW
	{
		public string text = string.Empty, error;

		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : new HttpClient().GetStringAsync(uri).Result;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute(string itemName) { }
	}
}
