// Stand-in for Unity's built-in components and assets (physics 2D, renderers, animator, audio): fields that src/ reads and writes, and what a device would show recorded for the host side.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float gravityScale = 1;
		public RigidbodyConstraints2D constraints;
		public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)(force * 0.02f);
	}

	public struct Bounds
	{
		public Vector3 center;
	}

	public class Collider2D : Behaviour
	{
		public Bounds bounds => new Bounds { center = transform.position };
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class TrailRenderer : Behaviour
	{
		public float time = 5;
	}

	public class Animator : Behaviour
	{
		public string playing;
		public void Play(string stateName, int layer, float normalizedTime) => playing = stateName;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public AudioClip clip, played;
		public void PlayOneShot(AudioClip audioClip) => played = audioClip;
	}
}
