/*
 * Lets script types run by the ILRuntime interpreter derive from Unity's StateMachineBehaviour.
 * BaseCLRType names the Unity base and AdaptorType names the nested Adaptor. CreateCLRInstance
 * wraps an interpreted instance in a new Adaptor bound to its AppDomain.
 */
using System;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

public class StateMachineBehaviourAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get
        {
            return typeof(StateMachineBehaviour);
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

    public class Adaptor : StateMachineBehaviour, CrossBindingAdaptorType
    {
        ILTypeInstance instance;
        AppDomain appdomain;
        bool isInvokingToString;

        public Adaptor()
        {

        }

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance { get { return instance; } }

        /// <summary>
        /// Finds the script type's override of object.ToString. When there is none, or it is script
        /// code, the result comes from instance.ToString(); isInvokingToString makes any nested
        /// call made meanwhile return the type's full name instead of recursing. A CLR override
        /// also gives the full name.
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
