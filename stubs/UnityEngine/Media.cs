// Stand-in for the Unity engine's sound and drawing: an AudioSource plays its clip for the clip's
// length in real time (nothing sounds); renderers, sprites and materials keep their state and
// nothing is drawn.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		float endTime, pausedLeft;
		bool paused;

		public AudioClip clip { get; set; }

		public bool isPlaying => enabled && !paused && Engine.realTime < endTime;

		public void Play()
		{
			if (!enabled || clip == null) return;
			paused = false;
			endTime = Engine.realTime + clip.length;
		}

		public void Pause()
		{
			if (!isPlaying) return;
			pausedLeft = endTime - Engine.realTime;
			paused = true;
		}

		public void UnPause()
		{
			if (!paused) return;
			paused = false;
			endTime = Engine.realTime + pausedLeft;
		}

		public void Stop()
		{
			paused = false;
			endTime = 0;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];

		/// <summary>
		/// Both widths are ignored here; in Unity this call sets the line's start and end width.
		/// </summary>
		public void SetWidth(float start, float end) { }

		public void SetVertexCount(int count) => Array.Resize(ref positions, count);

		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}
}
