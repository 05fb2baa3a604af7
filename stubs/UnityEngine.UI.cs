// Plain stand-in for Unity's UI widgets: they only hold what they would show.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
	public class Image : Component {
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0f, 1f); }
	}
}
