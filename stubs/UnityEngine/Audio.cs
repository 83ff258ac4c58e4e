// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip. The speaker is a device:
// play and stop are recorded (state, AudioSource.history) and logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static readonly List<string> history = new List<string>();
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool playing;

		public void Play()
		{
			if (!clip) return;
			playing = true;
			Record("play " + clip.name + (loop ? " (loop)" : "") + " volume " + volume);
		}
		public void Stop()
		{
			if (playing && clip) Record("stop " + clip.name);
			playing = false;
		}
		public void PlayOneShot(AudioClip c, float volumeScale = 1f)
		{
			if (c) Record("play " + c.name + " once, volume " + volume * volumeScale);
		}
		void Record(string what)
		{
			history.Add(what);
			Console.WriteLine("[Audio] " + what);
		}
	}
}
