// Engine stand-in (not Unity): time, input, saved preferences, level loading and debug drawing.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get { return Host.frameTime; } }
		public static float time { get { return (float)Host.now; } }
		public static float timeSinceLevelLoad { get { return (float)(Host.now - Host.levelStart); } }
	}

	/// <summary>Axes and buttons are set by the host (Host.SetAxis, Host.Press).</summary>
	public static class Input {
		public static float GetAxis(string axisName) {
			float value;
			return Host.axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButtonDown(string buttonName) { return Host.buttonsDown.Contains(buttonName); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get { return Host.level; } }

		/// <summary>The level that the host registered under this index is built at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
	}

	public static class Debug {
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
