// Stand-in for the Unity engine: MonoBehaviour's messages, found by name, and its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal bool awoken, started;
		List<Routine> routines = new List<Routine>();

		public static void print(object message) { Debug.Log(message); }

		/// <summary>
		/// Returns nothing in this stub, unlike Unity, whose StartCoroutine returns a Coroutine
		/// that can be yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return;
			}
			Routine r = new Routine(routine);
			routines.Add(r);
			r.Advance();
		}

		public void StartCoroutine(string methodName) { Begin(methodName, new object[0]); }
		public void StartCoroutine(string methodName, object value) { Begin(methodName, new object[] { value }); }

		void Begin(string methodName, object[] args)
		{
			MethodInfo m = Find(methodName, args.Length);
			if (m == null) Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			else StartCoroutine((IEnumerator)m.Invoke(this, Fit(m, args)));
		}

		/// <summary>Runs the due steps of this behaviour's coroutines; those started during this frame wait for the next.</summary>
		internal void StepRoutines()
		{
			foreach (Routine r in routines.ToArray())
				if (r.Due && go.activeInHierarchy && !destroyed) r.Advance();
			routines.RemoveAll(r => r.done);
		}

		internal void StopAll()
		{
			foreach (Routine r in routines) r.done = true;
			routines.Clear();
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled) Call("OnEnable");
		}

		internal override void Turned()
		{
			if (go != null && awoken && go.activeInHierarchy) Call(enabled ? "OnEnable" : "OnDisable");
		}

		internal override Component CloneInto(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneInto(owner);
			c.awoken = c.started = false;
			c.routines = new List<Routine>();
			return c;
		}

		MethodInfo Find(string methodName, int argCount)
		{
			string key = GetType().FullName + "." + methodName;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == methodName) list.Add(m);
				methods[key] = found = list.ToArray();
			}
			MethodInfo none = null;
			foreach (MethodInfo m in found)
			{
				int n = m.GetParameters().Length;
				if (n == argCount) return m;
				if (n == 0) none = m;
			}
			return none;
		}

		/// <summary>A number is handed on as the number type the method takes, as Mission's StartCoroutine("start", 1) needs.</summary>
		static object[] Fit(MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return new object[0];
			object a = args[0];
			if (a is IConvertible && ps[0].ParameterType.IsPrimitive) a = Convert.ChangeType(a, ps[0].ParameterType);
			return new object[] { a };
		}

		/// <summary>Calls the named method if this behaviour has it; an exception is logged, as Unity does, and play goes on.</summary>
		internal bool Call(string methodName, params object[] args)
		{
			MethodInfo m = Find(methodName, args.Length);
			if (m == null) return false;
			try
			{
				m.Invoke(this, Fit(m, args));
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	class Routine
	{
		readonly IEnumerator body;
		double wakeAt;
		int frame;
		internal bool done;

		internal Routine(IEnumerator body) { this.body = body; }

		/// <summary>WaitForSeconds counts scaled time; anything else yielded waits one frame.</summary>
		internal bool Due { get { return !done && Host.frame > frame && Host.time >= wakeAt - 1e-4; } }

		internal void Advance()
		{
			try
			{
				done = !body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				done = true;
			}
			if (done) return;
			frame = Host.frame;
			// A yielded IEnumerator or Coroutine is treated like any other value and waits one
			// frame, unlike Unity, which resumes the caller only once the nested routine has
			// finished.
			WaitForSeconds w = body.Current as WaitForSeconds;
			wakeAt = Host.time + (w == null ? 0 : w.seconds);
		}
	}
}
