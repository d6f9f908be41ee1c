// Stand-in for Unity's UI, written for these scripts: the values the scripts set, nothing drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Kept within 0 and 1, as the engine keeps it.</summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Button : Behaviour
	{
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 velocity;
	}
}
