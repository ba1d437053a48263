// A stand-in for the Unity engine's UI: a slider's values and a text.
namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float minValue, maxValue, value;
	}

	public class Text : Component
	{
		public string text;
	}
}
