// Stand-in for the Unity engine (not available here): the object model that src/ uses, written from
// its calls. Every GameObject carries a RectTransform; positions stay local (the game always passes
// worldPositionStays false). EngineLoop runs what these objects hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int created;
		readonly int instanceID = ++created;
		internal bool destroyed;

		public virtual string name { get; set; } = "";

		internal virtual bool alive => !destroyed;

		/// <summary>Numbered in the order of creation: a newer object has a higher id.</summary>
		public int GetInstanceID() => instanceID;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) EngineLoop.doomed.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj) obj.Dispose();
		}

		internal virtual void Dispose() => destroyed = true;

		public static implicit operator bool(Object obj) => !(obj is null) && obj.alive;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object obj ? this == obj : other == null && !this;
		public override int GetHashCode() => instanceID;
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new RectTransform { gameObject = this });
			EngineLoop.roots.Add(transform);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Activating an object wakes the behaviours below it that have not woken yet.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in EngineLoop.Below(transform).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToList())
				{
					behaviour.Wake();
				}
			}
		}

		/// <summary>A Transform or RectTransform asked for is the one the object already carries.</summary>
		public T AddComponent<T>() where T : Component
		{
			if (typeof(Transform).IsAssignableFrom(typeof(T))) return (T)(Component)transform;
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour) behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() => components.Where(c => c.alive).OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => EngineLoop.Below(transform).Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.GetComponent<T>()).FirstOrDefault(c => c != null);

		/// <summary>The first active object of that name, at any depth.</summary>
		public static GameObject Find(string name) => EngineLoop.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method, private ones too, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				method.Invoke(behaviour, parameters.Length == 0 ? null : new[] { value ?? parameters[0].DefaultValue });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Goes with its children and leaves its parent.</summary>
		internal override void Dispose()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.Dispose();
			transform.Siblings().Remove(transform);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent => parentTransform;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		internal List<Transform> Siblings() => parentTransform == null ? EngineLoop.roots : parentTransform.children;

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Siblings().Remove(this);
			parentTransform = parent;
			Siblings().Add(this);
		}

		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;

		/// <summary>Drawn last, so above its siblings.</summary>
		public void SetAsLastSibling()
		{
			Siblings().Remove(this);
			Siblings().Add(this);
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList()) child.SetParent(null, true);
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Rect rect => new Rect(offsetMin.x, offsetMin.y, offsetMax.x - offsetMin.x, offsetMax.y - offsetMin.y);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		bool awoken;
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; EngineLoop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.Resume();
			if (!coroutine.done) EngineLoop.coroutines.Add(coroutine);
			return coroutine;
		}

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		/// <summary>Calls a message such as Start or Update if the script has it; an exception is logged, as Unity does.</summary>
		internal void Call(string message, params object[] args)
		{
			(Type, string) key = (GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				messages[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	/// <summary>A routine run by the player loop: null waits a frame, WaitForSeconds simulated time, a
	/// CustomYieldInstruction (WWW) until it stops waiting. It stops with its object.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		int resumeFrame;
		double resumeTime;
		CustomYieldInstruction waitingFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool stopped => !owner || !owner.gameObject.activeInHierarchy;
		internal bool ready => EngineLoop.frameCount >= resumeFrame && EngineLoop.time >= resumeTime && (waitingFor == null || !waitingFor.keepWaiting);

		internal void Resume()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogError(e);
			}
			if (done) return;
			resumeFrame = EngineLoop.frameCount + 1;
			resumeTime = EngineLoop.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			waitingFor = routine.Current as CustomYieldInstruction;
		}
	}
}
