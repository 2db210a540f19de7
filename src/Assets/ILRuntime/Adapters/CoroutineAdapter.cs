/*
 * Lets ILRuntime hand an interpreted iterator to CLR code as an IEnumerator<object>, an
 * IEnumerator and an IDisposable at once. CreateCLRInstance wraps each interpreted instance in an
 * Adaptor. The Adaptor's members call the interpreted get_Current, MoveNext, Reset and Dispose by
 * name, so a CLR caller drives the hot-fix iterator step by step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

/// <summary>
/// Lets a hot-fix coroutine (an iterator of the hot-fix DLL) run as a CLR IEnumerator, e.g. in StartCoroutine.
/// </summary>
public class CoroutineAdapter : CrossBindingAdaptor
{
    /// <summary>
    /// Null here; the three interfaces that the adaptor stands for are given by BaseCLRTypes
    /// instead.
    /// </summary>
    public override Type BaseCLRType
    {
        get
        {
            return null;
        }
    }

    public override Type[] BaseCLRTypes
    {
        get
        {
            return new Type[] { typeof(IEnumerator<object>), typeof(IEnumerator), typeof(IDisposable) };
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

    public class Adaptor : IEnumerator<object>, IEnumerator, IDisposable, CrossBindingAdaptorType
    {
        ILTypeInstance instance;
        AppDomain appdomain;
        bool isInvokingToString;
        /// <summary>
        /// Each info looks up the interpreted method of the given name on the wrapped instance's
        /// type and invokes it; get_Current is the name of the Current property's getter.
        /// </summary>
        CrossBindingFunctionInfo<object> mget_Current_0 = new CrossBindingFunctionInfo<object>("get_Current");
        CrossBindingFunctionInfo<bool> mMoveNext_1 = new CrossBindingFunctionInfo<bool>("MoveNext");
        CrossBindingMethodInfo mReset_2 = new CrossBindingMethodInfo("Reset");
        CrossBindingMethodInfo mDispose_3 = new CrossBindingMethodInfo("Dispose");

        public Adaptor()
        {

        }

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance { get { return instance; } }

        public object Current
        {
            get { return mget_Current_0.Invoke(this.instance); }
        }

        /// <summary>
        /// Returns the interpreted MoveNext result: true while the iterator has another Current,
        /// false once it has finished.
        /// </summary>
        public bool MoveNext()
        {
            return mMoveNext_1.Invoke(this.instance);
        }

        public void Reset()
        {
            mReset_2.Invoke(this.instance);
        }

        public void Dispose()
        {
            mDispose_3.Invoke(this.instance);
        }

        /// <summary>
        /// Calls the interpreted ToString when the hot-fix type overrides it or none is found. A
        /// reentrant call made while that one runs gets the full type name instead of recursing,
        /// and so does a ToString that resolves to a CLR method.
        /// </summary>
        public override string ToString()
        {
            IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
            m = instance.Type.GetVirtualMethod(m);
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
