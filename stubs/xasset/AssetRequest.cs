// Stand-in for xasset's libx.AssetRequest: the handle of a (possibly asynchronous) asset or scene load. Yieldable in a
// coroutine; converts implicitly to the loaded UnityEngine.Object and to TextAsset, the ways its callers read it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace libx
{
    public class AssetRequest : IEnumerator
    {
        public Object asset { get; internal set; }
        internal bool isDone;
        public Action<AssetRequest> completed;

        internal AsyncOperation operation; // the scene load of LoadSceneAsync
        readonly List<Object> requirers = new List<Object>();

        public bool allowSceneActivation
        {
            get { return operation != null && operation.allowSceneActivation; }
            set { if (operation != null) operation.allowSceneActivation = value; }
        }

        // Ties the asset to an object that uses it: the asset stays loaded while one of them lives.
        public void Require(Object user)
        {
            requirers.Add(user);
        }

        internal bool Unused
        {
            get { return requirers.Count > 0 && requirers.TrueForAll(o => o == null); }
        }

        internal void Complete(Object loaded)
        {
            asset = loaded;
            isDone = true;
            completed?.Invoke(this);
        }

        bool IEnumerator.MoveNext() { return !isDone; }
        object IEnumerator.Current { get { return null; } }
        void IEnumerator.Reset() { }

        public static implicit operator Object(AssetRequest request) { return request?.asset; }
        public static implicit operator TextAsset(AssetRequest request) { return request?.asset as TextAsset; }
    }
}
