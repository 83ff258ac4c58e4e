// Stand-in for the Unity engine (UnityEngine): Behaviour, MonoBehaviour (coroutines, Invoke) and the
// things a coroutine can wait on (WaitForSeconds, Coroutine, AsyncOperation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine up to its first yield now; the frame loop resumes it.
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => ReferenceEquals(c.root, routine));

		// Calls the named method (any visibility) after time seconds of game time.
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time });
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;          // what the routine waits on
		internal int waitFrame;        // frame of the yield: nothing resumes in that same frame
		internal double waitUntil;     // for WaitForSeconds
		internal bool finished;
	}

	public class AsyncOperation
	{
		internal int scene, frames;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
