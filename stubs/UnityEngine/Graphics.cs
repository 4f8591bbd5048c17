// Stand-in for Unity's graphics and audio types: not Unity. Plain values that the scripts set and
// the start shows; nothing is drawn or heard.

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public Color color;
	}

	/// <summary>Plays its clip over and over when loop is set; else it stops after clipLength seconds.</summary>
	public class AudioSource : Component
	{
		public bool loop;
		public float clipLength;
		bool playing;
		float startTime;

		public bool isPlaying { get { return playing && (loop || Engine.time < startTime + clipLength); } }

		public void Play()
		{
			playing = true;
			startTime = Engine.time;
		}

		public void Stop() { playing = false; }

		public void Pause() { playing = false; }
	}
}
