/*
 * Lets classes interpreted by ILRuntime derive from the Notifier in AllCommon.Scripts.Event.
 * CreateCLRInstance wraps each script object in an Adapter, which is a real Notifier. The Adapter
 * overrides only ToString, so CLR code that calls other Notifier members on it runs Notifier's own
 * code.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Object = System.Object;

namespace ILRuntimeAdapter
{
    public class NotifierAdapter : CrossBindingAdaptor
    {
        public override System.Type BaseCLRType
        {
            get { return typeof(global::AllCommon.Scripts.Event.Notifier); }
        }

        public override System.Type AdaptorType
        {
            get { return typeof(Adapter); }
        }

        public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : global::AllCommon.Scripts.Event.Notifier, CrossBindingAdaptorType
        {
            private bool isInvokingToString;
            private ILTypeInstance instance;
            private ILRuntime.Runtime.Enviorment.AppDomain appdomain;

            /// <summary>
            /// Leaves instance and appdomain null, and ToString dereferences both of them.
            /// </summary>
            public Adapter()
            {
            }

            public Adapter(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance
            {
                get { return instance; }
            }


            /// <summary>
            /// Uses the same lookup as MonoBehaviourPunCallbacksAdapter. A script override, or
            /// none, uses the script object's ToString, guarded against re-entry; a CLR override
            /// returns the type's full name.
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

                return instance.Type.FullName;
            }
        }
    }
}
