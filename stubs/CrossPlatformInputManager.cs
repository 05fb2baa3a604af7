// Small working replacement for the cross-platform input of Unity's standard assets: named virtual
// buttons, pressed and let go by on-screen buttons, read by the scripts in the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static Dictionary<string, int> downFrame = new Dictionary<string, int> ();
		static Dictionary<string, int> upFrame = new Dictionary<string, int> ();
		public static void SetButtonDown (string name) { downFrame [name] = Time.frameCount + 1; }
		public static void SetButtonUp (string name) { upFrame [name] = Time.frameCount + 1; }
		public static bool GetButtonDown (string name) => downFrame.GetValueOrDefault (name) == Time.frameCount;
		public static bool GetButtonUp (string name) => upFrame.GetValueOrDefault (name) == Time.frameCount;
	}
}
