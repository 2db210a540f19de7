/*
 * Carries a hot-fix MonoBehaviour on a real Unity component. The Adaptor receives Unity's
 * lifecycle messages and forwards Awake, OnEnable, Start, Update, FixedUpdate, OnDisable and
 * OnDestroy by name to the interpreted instance it holds. Unlike the other adaptors, its
 * ILInstance and AppDomain are settable, so they can be attached after the component is added.
 */
using System;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

public class MonoBehaviourAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get
        {
            return typeof(MonoBehaviour);
        }
    }

    public override Type AdaptorType
    {
        get
        {
            return typeof(Adaptor);
        }
    }

    public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    /// <summary>
    /// The component that carries a hot-fix MonoBehaviour. Unity makes it with AddComponent, before ILInstance is set,
    /// so an OnEnable that arrives then is kept and sent after the hot-fix Awake.
    /// </summary>
    public class Adaptor : MonoBehaviour, CrossBindingAdaptorType
    {
        ILTypeInstance instance;
        AppDomain appdomain;
        bool isInvokingToString;
        /// <summary>
        /// Set when OnEnable comes while no instance is attached; Awake replays it once and
        /// OnDisable cancels it.
        /// </summary>
        bool onEnablePending;
        CrossBindingMethodInfo mAwake_0 = new CrossBindingMethodInfo("Awake");
        CrossBindingMethodInfo mOnEnable_1 = new CrossBindingMethodInfo("OnEnable");
        CrossBindingMethodInfo mStart_2 = new CrossBindingMethodInfo("Start");
        CrossBindingMethodInfo mUpdate_3 = new CrossBindingMethodInfo("Update");
        CrossBindingMethodInfo mFixedUpdate_4 = new CrossBindingMethodInfo("FixedUpdate");
        CrossBindingMethodInfo mOnDisable_5 = new CrossBindingMethodInfo("OnDisable");
        CrossBindingMethodInfo mOnDestroy_6 = new CrossBindingMethodInfo("OnDestroy");

        public Adaptor()
        {

        }

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance { get { return instance; } set { instance = value; } }

        public AppDomain AppDomain { get { return appdomain; } set { appdomain = value; } }

        /// <summary>
        /// For example, AddComponent fires OnEnable with instance null, so onEnablePending becomes
        /// true. Once ILInstance is set and Awake runs, the hot-fix Awake runs first, then the held
        /// OnEnable is sent and the flag is cleared, keeping the Awake-before-OnEnable order.
        /// </summary>
        public void Awake()
        {
            // When CheckShouldInvokeBase is true the call is skipped; MonoBehaviour has no base
            // body for these messages, so nothing runs in that case.
            if (!mAwake_0.CheckShouldInvokeBase(this.instance))
                mAwake_0.Invoke(this.instance);
            if (this.instance != null && onEnablePending)
            {
                onEnablePending = false;
                OnEnable();
            }
        }

        void OnEnable()
        {
            // With no instance there is nothing to call yet, so the message is only remembered.
            if (this.instance == null)
                onEnablePending = true;
            else if (!mOnEnable_1.CheckShouldInvokeBase(this.instance))
                mOnEnable_1.Invoke(this.instance);
        }

        void Start()
        {
            if (!mStart_2.CheckShouldInvokeBase(this.instance))
                mStart_2.Invoke(this.instance);
        }

        void Update()
        {
            if (!mUpdate_3.CheckShouldInvokeBase(this.instance))
                mUpdate_3.Invoke(this.instance);
        }

        void FixedUpdate()
        {
            if (!mFixedUpdate_4.CheckShouldInvokeBase(this.instance))
                mFixedUpdate_4.Invoke(this.instance);
        }

        void OnDisable()
        {
            // Clearing the flag first means a disable that comes before the instance is attached
            // drops the held OnEnable, so Awake will not send it.
            onEnablePending = false;
            if (!mOnDisable_5.CheckShouldInvokeBase(this.instance))
                mOnDisable_5.Invoke(this.instance);
        }

        void OnDestroy()
        {
            if (!mOnDestroy_6.CheckShouldInvokeBase(this.instance))
                mOnDestroy_6.Invoke(this.instance);
        }

        public override string ToString()
        {
            // With no instance attached, the component's own ToString is used instead of the
            // interpreted one.
            if (instance == null)
                return base.ToString();
            IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
            m = instance.Type.GetVirtualMethod(m);
            // An interpreted or missing override runs guarded by isInvokingToString, and an
            // override that is a CLR method gives the full type name.
            if (m == null || m is ILMethod)
            {
                if (!isInvokingToString)
                {
                    isInvokingToString = true;
                    string res = instance.ToString();
                    isInvokingToString = false;
                    return res;
                }
                else
                    return instance.Type.FullName;
            }
            else
                return instance.Type.FullName;
        }
    }
}
