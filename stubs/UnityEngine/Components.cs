// Stand-in for Unity's components that the game's scripts use: Renderer, Material, Light,
// Collider, CharacterController, AudioSource, GUITexture and GUIText. Nothing is drawn or heard;
// each keeps the state the scripts set and read.
namespace UnityEngine
{
	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CharacterController : Collider {}

	public class AudioSource : Behaviour
	{
		private AudioClip _clip;
		/// <summary>A new clip stops what was playing.</summary>
		public AudioClip clip { get { return _clip; } set { _clip = value; isPlaying = false; } }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>pixelInset is the texture's rectangle on the screen, in the pixels of
	/// Input.mousePosition (origin at the bottom left).</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour {}
}
