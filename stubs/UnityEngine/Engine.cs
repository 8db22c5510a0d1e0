// Stand-in for Unity's Time, Screen, Input and GUI, and for the host that plays a scene: the
// frame step, a mouse click for the next frame, and the labels of the GUI buttons drawn in the
// last frame. No window is opened; GUI.Button only reports a click inside its rectangle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Input
	{
		internal static bool mouseDown;
		/// <summary>In screen pixels, with the origin at the bottom left.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class GUI
	{
		/// <summary>True on the frame of a click inside position (GUI space: origin at the top
		/// left); the first button under the click takes it.</summary>
		public static bool Button(Rect position, string text)
		{
			Engine.buttonLabels.Add(text);
			Vector3 mouse = Input.mousePosition;
			if (!Input.mouseDown || Engine.clickUsed || !position.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0)))
				return false;
			Engine.clickUsed = true;
			return true;
		}
	}

	public static class Engine
	{
		internal static int frame;
		internal static bool clickUsed;
		private static bool _click;

		/// <summary>The labels of the GUI buttons drawn in the last frame.</summary>
		public static List<string> buttonLabels = new List<string>();

		/// <summary>Drops every object, as loading a new scene does, and sets the clock to 0.</summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			Time.time = 0;
			_click = false;
		}

		/// <summary>Clicks the left mouse button at a screen point during the next frame.</summary>
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			_click = true;
		}

		/// <summary>Plays one frame: advances the clock, then on every active object's enabled
		/// behaviours calls Start once, Update, steps the coroutines, then OnGUI.</summary>
		public static void Step(float seconds)
		{
			Time.time += seconds;
			frame++;
			Input.mouseDown = _click;
			_click = false;
			List<MonoBehaviour> behaviours = GameObject.all.Where(o => o.active)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) Call(b, "Update");
			foreach (MonoBehaviour b in behaviours) b.StepCoroutines();
			buttonLabels.Clear();
			clickUsed = false;
			foreach (MonoBehaviour b in behaviours) Call(b, "OnGUI");
			Input.mouseDown = false;
		}

		// As in Unity, an exception in a script is reported and the frame goes on.
		private static void Call(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { if (method != null) method.Invoke(behaviour, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}
	}
}
