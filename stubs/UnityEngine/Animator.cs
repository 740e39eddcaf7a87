// Stand-in for the Unity engine (UnityEngine): the Animator with its parameters and the clips that
// the host attaches (clips are assets, so the host example builds them in code).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A clip: its length, frame rate and keys, each an animation event (a method called by
	/// name on the object's components) or a value key (an action that sets a field or property).</summary>
	public class AnimationClip : Object
	{
		public float length { get; private set; }
		public float frameRate { get; private set; }
		internal readonly List<(float time, string method, Action set)> keys = new List<(float, string, Action)>();

		/// <summary>HOST-SIDE: Unity loads clips from assets.</summary>
		public AnimationClip(string name, float length, float frameRate = 60f) { this.name = name; this.length = length; this.frameRate = frameRate; }
		/// <summary>HOST-SIDE: an animation event at the time.</summary>
		public AnimationClip Event(float time, string method) { keys.Add((time, method, null)); return this; }
		/// <summary>HOST-SIDE: a value key at the time.</summary>
		public AnimationClip Key(float time, Action set) { keys.Add((time, null, set)); return this; }
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	public struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly HashSet<string> triggers = new HashSet<string>();
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		readonly Dictionary<int, (AnimationClip clip, StateMachineBehaviour[] behaviours)> states = new Dictionary<int, (AnimationClip, StateMachineBehaviour[])>();
		AnimationClip playing;
		float playTime;
		int stateHash;

		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }

		/// <summary>HOST-SIDE: the clip that a trigger starts.</summary>
		public void AddTriggerClip(string trigger, AnimationClip clip) { clips["t:" + trigger] = clip; }
		/// <summary>HOST-SIDE: the clip that an int parameter taking a value starts.</summary>
		public void AddIntClip(string parameter, int value, AnimationClip clip) { clips["i:" + parameter + "=" + value] = clip; }
		/// <summary>HOST-SIDE: the animator's state, with its clip and the behaviours attached to it.</summary>
		public void SetState(string stateName, AnimationClip clip, params StateMachineBehaviour[] behaviours)
		{
			stateHash = StringToHash(stateName);
			states[stateHash] = (clip, behaviours);
		}

		public void SetTrigger(string name)
		{
			if (clips.TryGetValue("t:" + name, out var clip)) StartClip(clip);
			else triggers.Add(name);
		}

		public void SetInteger(string name, int value)
		{
			bool changed = !ints.TryGetValue(name, out int old) || old != value;
			ints[name] = value;
			if (changed && clips.TryGetValue("i:" + name + "=" + value, out var clip)) StartClip(clip);
		}

		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }

		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
		{
			var clip = playing ?? (states.TryGetValue(stateHash, out var s) ? s.clip : null);
			return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
		}

		/// <summary>Jumps to the state at the normalized time and poses it: the last value key up to that time is applied.</summary>
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			if (!states.TryGetValue(stateNameHash, out var s)) return;
			stateHash = stateNameHash;
			float stateTime = normalizedTime * s.clip.length;
			var key = s.clip.keys.LastOrDefault(k => k.set != null && k.time <= stateTime + 1e-4f);
			key.set?.Invoke();
		}

		void StartClip(AnimationClip clip)
		{
			playing = clip;
			playTime = -1f;
		}

		/// <summary>One frame: the playing clip advances by speed x deltaTime, firing the keys it passes; then the state's behaviours update.</summary>
		internal void Tick(float deltaTime)
		{
			if (playing != null) {
				var clip = playing;
				float from = playTime;		// -1 on the clip's first frame, so keys at 0 fire
				float to = Math.Max(playTime, 0f) + speed * deltaTime;
				playTime = to;
				foreach (var k in clip.keys.ToArray()) {
					if (k.time > from && k.time <= to && playing == clip) {
						if (k.set != null) k.set();
						else foreach (var c in gameObject.GetComponents<MonoBehaviour>()) EngineHost.Call(c, k.method);
					}
				}
				if (playing == clip && to >= clip.length) playing = null;
			}
			if (states.TryGetValue(stateHash, out var s)) {
				var info = new AnimatorStateInfo { shortNameHash = stateHash };
				foreach (var b in s.behaviours) b.OnStateUpdate(this, info, 0);
			}
		}

		/// <summary>HOST-SIDE: the parameters for display.</summary>
		public string Describe()
		{
			var parts = ints.Select(kv => kv.Key + "=" + kv.Value).Concat(triggers.Select(t => t + "(set)"));
			if (speed != 1f) parts = parts.Concat(new[] { "speed=" + speed });
			if (playing != null) parts = parts.Concat(new[] { "playing " + playing.name });
			return string.Join(" ", parts);
		}
	}
}
