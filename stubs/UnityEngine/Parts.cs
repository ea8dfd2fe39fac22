// Stand-in for UnityEngine.AudioSource, Collider and BoxCollider: plain state, with no sound device or physics.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	/// <summary>
	/// A switched-off collider takes no pointer events.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}
}
