/*
 * Runs callbacks on Unity's main thread. Any thread can add an action to a shared list guarded by
 * a lock, and a lazily created ToolLoom component that survives scene loads runs that list once
 * per frame in Update. The delayed overload instead starts a coroutine on that same component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Custom
{
    /// <summary>
    /// 主线程调度：服务器回包在socket线程，回调通过 QueueOnMainThread 放进队列，
    /// 由常驻对象 "ToolLoom" 在下一帧的 Update 里于主线程执行
    /// </summary>
    public class ToolLoom : MonoBehaviour
    {
        /// <summary>
        /// Set once by Initialize; while it is non-null, later calls create no further GameObject.
        /// </summary>
        private static ToolLoom current;
        private static readonly object locker = new object();
        private static readonly List<Action> actions = new List<Action>();

        /// <summary>
        /// 常驻对象在首次调用时创建（首次调用来自主线程：启动界面的 ShowLoading / 登录）
        /// </summary>
        private static void Initialize()
        {
            if (current != null) return;
            GameObject go = new GameObject("ToolLoom");
            DontDestroyOnLoad(go);
            current = go.AddComponent<ToolLoom>();
        }

        /// <summary>
        /// 下一帧在主线程执行
        /// </summary>
        public static void QueueOnMainThread(Action action)
        {
            lock (locker)
            {
                // Called inside the lock so two concurrent callers cannot both see current as null
                // and create two objects.
                Initialize();
                actions.Add(action);
            }
        }

        /// <summary>
        /// time 秒后在主线程执行（须在主线程调用）
        /// </summary>
        public static void QueueOnMainThread(Action action, float time)
        {
            Initialize();
            current.StartCoroutine(DelayAction(action, time));
        }

        private static IEnumerator DelayAction(Action action, float time)
        {
            yield return new WaitForSeconds(time);
            action();
        }

        void Update()
        {
            Action[] currentActions;
            lock (locker)
            {
                if (actions.Count == 0) return;
                // Copying and clearing under the lock, then invoking outside it, means an action
                // that queues another lands in the emptied list and runs next frame.
                currentActions = actions.ToArray();
                actions.Clear();
            }
            for (int i = 0; i < currentActions.Length; i++)
            {
                // Each action is caught separately, so one throwing callback is logged and the
                // rest of the batch still runs.
                try
                {
                    currentActions[i]();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}
