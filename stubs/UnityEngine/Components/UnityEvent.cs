// Stand-in for Unity's UnityEvent<T0> (UnityEngine.Events): an event with persistent listeners (those wired in the
// inspector, added here with AddPersistentListener, as the scene loader would) and runtime listeners (AddListener).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>A callback with one argument.</summary>
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>An event with one argument; Invoke calls the persistent listeners, then the runtime ones.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_persistentCalls = new List<UnityAction<T0>>();
        private readonly List<UnityAction<T0>> m_runtimeCalls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_runtimeCalls.Add(call);
        }

        /// <summary>Wires a listener as the inspector does (Unity's editor UnityEventTools.AddPersistentListener).</summary>
        public void AddPersistentListener(UnityAction<T0> call)
        {
            m_persistentCalls.Add(call);
        }

        /// <summary>The number of persistent (inspector-wired) listeners; runtime ones are not counted.</summary>
        public int GetPersistentEventCount()
        {
            return m_persistentCalls.Count;
        }

        public void Invoke(T0 arg0)
        {
            List<UnityAction<T0>> calls = new List<UnityAction<T0>>(m_persistentCalls);
            calls.AddRange(m_runtimeCalls);
            for (int i = 0; i < calls.Count; i++)
            {
                calls[i](arg0);
            }
        }
    }
}
