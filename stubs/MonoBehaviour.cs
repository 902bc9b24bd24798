// Stand-in for UnityEngine.MonoBehaviour and its coroutines: a plain stand-in, not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_sName;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal float m_fWakeTime = -1f;
		internal Coroutine m_WaitFor;
		internal bool m_bDone;
		internal bool m_bEndOfFrame;

		// Runs the coroutine up to its next yield; false when it has finished.
		internal bool Advance()
		{
			while (m_Stack.Count > 0)
			{
				IEnumerator e = m_Stack.Peek();
				if (!e.MoveNext())
				{
					m_Stack.Pop();
					continue;
				}
				object y = e.Current;
				if (y is WaitForSeconds) m_fWakeTime = Time.time + ((WaitForSeconds)y).m_fSeconds;
				else if (y is Coroutine) m_WaitFor = (Coroutine)y;
				else if (y is IEnumerator) { m_Stack.Push((IEnumerator)y); continue; }
				else if (y is WaitForEndOfFrame) m_bEndOfFrame = true;
				return true;
			}
			m_bDone = true;
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonCloned] internal bool m_bAwoken;
		[NonCloned] internal bool m_bStarted;
		[NonCloned] internal List<Coroutine> m_Coroutines = new List<Coroutine>();

		internal override void ResetForClone(GameObject go)
		{
			base.ResetForClone(go);
			m_bAwoken = false;
			m_bStarted = false;
			m_Coroutines = new List<Coroutine>();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Begin(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError(string.Format("Coroutine '{0}' couldn't be started!", methodName));
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Begin((IEnumerator)m.Invoke(this, args), methodName);
		}

		Coroutine Begin(IEnumerator routine, string sName)
		{
			if (m_bDestroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError(string.Format("Coroutine couldn't be started because the the game object '{0}' is inactive!", name));
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = this;
			c.m_sName = sName;
			c.m_Stack.Push(routine);
			m_Coroutines.Add(c);
			if (!c.Advance()) m_Coroutines.Remove(c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (c.m_sName == methodName) Stop(c);
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) Stop(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (c.m_Stack.Count > 0 && c.m_Stack.ToArray()[c.m_Stack.Count - 1] == routine) Stop(c);
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray()) Stop(c);
		}

		void Stop(Coroutine c)
		{
			c.m_bDone = true;
			m_Coroutines.Remove(c);
		}

		public void Invoke(string methodName, float time)
		{
			// Invoke runs as a coroutine here, so StopAllCoroutines also cancels a pending Invoke,
			// which in Unity it does not.
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.CallMessage(this, methodName, null);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Resumes the coroutines whose wait is over; called once a frame by the engine.
		internal void RunCoroutines(bool bEndOfFrame)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (c.m_bDone || m_bDestroyed) continue;
				if (c.m_bEndOfFrame != bEndOfFrame) continue;
				if (c.m_WaitFor != null && !c.m_WaitFor.m_bDone) continue;
				if (c.m_fWakeTime >= 0f && Time.time < c.m_fWakeTime) continue;
				c.m_WaitFor = null;
				c.m_fWakeTime = -1f;
				c.m_bEndOfFrame = false;
				if (!c.Advance()) m_Coroutines.Remove(c);
			}
		}
	}
}
