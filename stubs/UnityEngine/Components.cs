// Stand-in for the Unity engine, not the engine itself: the built-in components and assets that
// the scripts use. What a player would see or hear is printed.
namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;

		internal override string Show() => enabled ? null : "hidden";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		internal override string Show() => enabled ? "sprite=" + sprite?.name : "hidden";
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void Play() => Engine.Print(gameObject.name + " plays");

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("sound " + clip?.name);

		internal override string Show() => "mute=" + mute;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) => Engine.Print(gameObject.name + " animator: " + name);
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) => Engine.Print(gameObject.name + " plays " + animation);
	}

	public class Collider2D : Behaviour { }

	public class Rigidbody2D : Component { }
}
