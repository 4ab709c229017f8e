// A stand-in for the Unity engine: input, set by the host between frames.
namespace UnityEngine
{
	public static class Input
	{
		private static bool keyHeld;
		private static bool[] held = new bool[3];
		private static bool[] down = new bool[3];
		private static bool[] up = new bool[3];

		/// <summary>
		/// True while a key or a mouse button is held.
		/// </summary>
		public static bool anyKey
		{
			get { return keyHeld || held[0] || held[1] || held[2]; }
		}

		public static bool GetMouseButton(int button)
		{
			return held[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up[button];
		}

		/// <summary>
		/// The host presses or releases a key.
		/// </summary>
		public static void SetKey(bool pressed)
		{
			keyHeld = pressed;
		}

		/// <summary>
		/// The host presses or releases a mouse button; Down and Up then hold for the next frame.
		/// </summary>
		public static void SetMouseButton(int button, bool pressed)
		{
			if (held[button] != pressed)
			{
				down[button] |= pressed;
				up[button] |= !pressed;
			}
			held[button] = pressed;
		}

		internal static void EndFrame()
		{
			down = new bool[3];
			up = new bool[3];
		}
	}
}
