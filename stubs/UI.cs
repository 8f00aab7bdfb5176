// Stand-in for Unity's UI (UnityEngine.UI): the fields that src/ reads and writes.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
