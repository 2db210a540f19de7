// Stand-in for Unity's UnityEngine.Events: the UnityAction delegates and UnityEvent / UnityEvent<T0>
// (AddListener, RemoveAllListeners, Invoke), as the project and the text console call them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // Listeners added or removed while invoking take effect from the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}
