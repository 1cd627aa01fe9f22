// Stand-in for the Unity engine's player loop (not available here), open to the start and the tests:
// frames of simulated time at Application.targetFrameRate, with Start, FixedUpdate, Update,
// coroutines and end-of-frame destruction in Unity's order; taps as the event system delivers them;
// OnApplicationPause; and a reset to an empty world.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int frameCount;
		internal static double time;
		static double fixedTime;

		/// <summary>Every live object, parents before children, in sibling order.</summary>
		public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Below).Select(t => t.gameObject);

		/// <summary>The object's transform and all below it, parents first.</summary>
		public static IEnumerable<Transform> Below(Transform top) => new[] { top }.Concat(top.children.ToList().SelectMany(Below));

		static List<MonoBehaviour> Behaviours() => Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		public static void Frame()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => b.enabled && !b.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour behaviour in fresh)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}

			float frameTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			time += frameTime;
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime + Time.fixedDeltaTime <= time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.time = (float)fixedTime;
				Send("FixedUpdate");
			}
			Time.time = (float)time;
			Time.deltaTime = frameTime;
			Send("Update");

			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.stopped && coroutine.ready) coroutine.Resume();
				if (coroutine.done || coroutine.stopped) coroutines.Remove(coroutine);
			}

			foreach (Object obj in doomed.ToList()) obj.Dispose();
			doomed.Clear();
			frameCount++;
		}

		/// <summary>Runs frames for that much simulated time; in real time, each frame also takes its time on the clock.</summary>
		public static void Run(float seconds, bool realTime = false)
		{
			Stopwatch clock = Stopwatch.StartNew();
			double start = time;
			while (time < start + seconds)
			{
				Frame();
				if (realTime) Thread.Sleep(System.TimeSpan.FromSeconds(System.Math.Max(0, time - start - clock.Elapsed.TotalSeconds)));
			}
		}

		static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) behaviour.Call(message, args);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Call("OnApplicationPause", paused);
		}

		/// <summary>A press and release on the object, then its button's click if the button can be used.</summary>
		public static void Tap(GameObject target)
		{
			PointerEventData data = new PointerEventData();
			foreach (IPointerDownHandler handler in target.components.OfType<IPointerDownHandler>().ToList()) handler.OnPointerDown(data);
			foreach (IPointerUpHandler handler in target.components.OfType<IPointerUpHandler>().ToList()) handler.OnPointerUp(data);
			Button button = target.GetComponent<Button>();
			if (button && button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
		}

		/// <summary>An empty world, as a fresh start of the app finds it; saved prefs stay.</summary>
		public static void Reset()
		{
			roots.Clear();
			coroutines.Clear();
			doomed.Clear();
			frameCount = 0;
			time = fixedTime = 0;
			Time.time = Time.deltaTime = 0;
			Time.fixedDeltaTime = 0.02f;
			Application.targetFrameRate = -1;
			Resources.loaded.Clear();
			Social.Active = null;
			Advertisement.isInitialized = false;
		}
	}
}
