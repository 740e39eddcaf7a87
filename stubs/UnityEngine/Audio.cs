// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): clips, sources, the listener and the
// mixer. There is no sound device: each Play prints one line naming the clip and its volume.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool playOnAwake { get; set; } = true;
		bool playing;
		float startedAt, position;

		/// <summary>True from Play until Stop, or until the clip's length has passed when it doesn't loop.</summary>
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		/// <summary>The playback position in seconds; Play starts from it, Stop puts it back to 0.</summary>
		public float time
		{
			get { return playing ? Time.realtimeSinceStartup - startedAt : position; }
			set { position = value; startedAt = Time.realtimeSinceStartup - value; }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup - position;
			Console.WriteLine("[sound] " + (clip != null ? clip.name : "(no clip)") + " volume " + volume.ToString("0.00") + (loop ? " loop" : "") + (position > 0 ? " from " + position.ToString("0.00") + " s" : ""));
		}

		public void Stop() { playing = false; position = 0; }
	}

	public class AudioListener : Behaviour { }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}
}
