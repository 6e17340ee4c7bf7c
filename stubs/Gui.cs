// Stand-in for the engine's input and immediate-mode GUI (Input, GUI, Event, KeyCode): the host
// sets a frame's mouse, keys and typed text; OnGUI passes record labels, fields, toggles and sliders as text.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape }
	public enum EventType { KeyDown, KeyUp, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public KeyCode keyCode;
		public EventType type = EventType.Repaint;
	}

	public static class Input
	{
		static readonly List<string> keys = new List<string>();
		static GameObject clickTarget, hovered;
		static bool clickPending, down, up;

		/// <summary>Text typed this frame, for the focused text field.</summary>
		public static string typed = "";
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool anyKey { get { return keys.Count > 0 || down; } }
		public static bool anyKeyDown { get { return keys.Count > 0 || down; } }

		/// <summary>Presses and releases a key in the next frame.</summary>
		public static void Press(string name) { keys.Add(name); }

		/// <summary>Clicks at a screen point in the next frame, on target when it is given: the mouse
		/// moves onto it (OnMouseExit, OnMouseEnter) and it gets OnMouseDown when it is active and
		/// its collider enabled.</summary>
		public static void Click(Vector3 screenPoint, GameObject target)
		{
			mousePosition = screenPoint;
			clickTarget = target;
			clickPending = true;
		}

		internal static void Reset() { keys.Clear(); typed = ""; clickTarget = hovered = null; clickPending = down = up = false; }

		internal static void SendMouse()
		{
			up = down;
			down = clickPending;
			clickPending = false;
			if (!down) return;
			GameObject target = clickTarget;
			clickTarget = null;
			if (target != null && !(target.activeInHierarchy && target.collider && target.collider.enabled)) target = null;
			if (hovered != target)
			{
				if (hovered) Engine.SendAll(hovered, "OnMouseExit");
				hovered = target;
				if (target) Engine.SendAll(target, "OnMouseEnter");
			}
			if (target) Engine.SendAll(target, "OnMouseDown");
		}

		internal static KeyCode Code()
		{
			return keys.Contains("return") ? KeyCode.Return : keys.Contains("escape") ? KeyCode.Escape : KeyCode.None;
		}

		internal static void EndFrame()
		{
			keys.Clear();
			typed = "";
		}
	}

	public static class GUI
	{
		static string nextName, focused;
		static Vector2? togglePoint, sliderPoint;
		static float sliderValue;

		/// <summary>What the last OnGUI pass drew: labels, text fields, toggles and sliders, for the screen print.</summary>
		public static readonly List<string> drawn = new List<string>();

		/// <summary>Flips the toggle whose rect holds the point, in the next GUI pass.</summary>
		public static void SetToggle(float x, float y) { togglePoint = new Vector2(x, y); }
		/// <summary>Drags the slider whose rect holds the point to value, in the next GUI pass.</summary>
		public static void SetSlider(float x, float y, float value) { sliderPoint = new Vector2(x, y); sliderValue = value; }

		internal static void RunFrame(List<Behaviour> behaviours)
		{
			KeyCode code = Input.Code();
			EventType[] passes = code == KeyCode.None ? new[] { EventType.Repaint } : new[] { EventType.KeyDown, EventType.KeyUp };
			foreach (EventType pass in passes)
			{
				Event.current = new Event { keyCode = code, type = pass };
				drawn.Clear();
				foreach (Behaviour b in behaviours.Where(b => b && b.enabled && b.gameObject.activeInHierarchy)) Engine.Send(b, "OnGUI");
				Input.typed = "";
			}
			Event.current = new Event();
			togglePoint = sliderPoint = null;
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(text); }

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focused = name; }

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			string name = nextName;
			nextName = null;
			if (name != null && name == focused) text += Input.typed;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			drawn.Add("[" + text + "]");
			return text;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (togglePoint.HasValue && position.Contains(togglePoint.Value)) { togglePoint = null; value = !value; }
			drawn.Add("toggle " + (value ? "on" : "off"));
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			if (sliderPoint.HasValue && position.Contains(sliderPoint.Value)) { sliderPoint = null; value = Mathf.Clamp01((sliderValue - leftValue) / (rightValue - leftValue)) * (rightValue - leftValue) + leftValue; }
			drawn.Add("slider " + value.ToString("F2"));
			return value;
		}
	}
}
