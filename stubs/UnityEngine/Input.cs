// Stand-in for the Unity engine (UnityEngine): Input, fed by the host (keys, mouse buttons, touches).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static Touch[] current = new Touch[0];

		// ---- the host's side ----
		// The key reads as pressed (GetKeyDown) until the end of the next frame.
		public static void PressKey(KeyCode key) => keysDown.Add(key);
		public static void SetMouseButton(int button, bool isDown)
		{
			if (held[button] != isDown) (isDown ? down : up)[button] = true;
			held[button] = isDown;
		}
		// The touches stay until the host sets others (none: no touch).
		public static void SetTouches(params Touch[] touches) => current = touches ?? new Touch[0];

		// ---- the game's side ----
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		public static int touchCount => current.Length;
		public static Touch GetTouch(int index) => current[index];

		internal static void EndFrame()
		{
			keysDown.Clear();
			System.Array.Clear(down); System.Array.Clear(up);
		}
		internal static void Reset()
		{
			EndFrame();
			System.Array.Clear(held);
			current = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
