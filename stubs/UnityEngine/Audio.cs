// Stand-in for Unity's UnityEngine AudioClip and AudioSource: a silent source whose play head follows the frame clock, printing what it plays; not a rebuild.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, panStereo, pitch = 1, time;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Console.WriteLine("sound: play " + clip.name);
		}

		public void Stop()
		{
			if (clip != null) Console.WriteLine("sound: stop " + clip.name);
			isPlaying = false;
			time = 0;
		}

		internal void Advance(float dt)
		{
			if (!isPlaying || clip == null) return;
			// Pitch is ignored here; in Unity it sets playback speed.
			time += dt;
			if (time < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length;
			else { isPlaying = false; time = 0; }
		}
	}
}
