// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (enabled flag, coroutines; messages are sent by UnityStandIn.Lifecycle).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        internal override string GetName() { return go != null ? go.name : null; }
        internal override void SetName(string value) { if (go != null) go.name = value; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled { get { return enabledField; } set { Lifecycle.SetEnabled(this, value); } }
        public bool isActiveAndEnabled { get { return enabledField && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableSent;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
    }
}
