/*
 * Lets a hot-fix class implement PUN's IPunInstantiateMagicCallback: CreateCLRInstance wraps the
 * interpreted object in an Adapter. When the Adapter's OnPhotonInstantiate is called, the
 * PhotonMessageInfo is passed on to the interpreted method of that name.
 */
using System;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Photon.Pun;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntimeAdapter
{
    public class IPunInstantiateMagicCallbackAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IPunInstantiateMagicCallback);
            }
        }

        public override Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : IPunInstantiateMagicCallback, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            /// <summary>
            /// This interface has only one callback, so this one info is all the Adapter needs.
            /// </summary>
            CrossBindingMethodInfo<PhotonMessageInfo> mOnPhotonInstantiate_0 = new CrossBindingMethodInfo<PhotonMessageInfo>("OnPhotonInstantiate");

            public Adapter()
            {

            }

            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// The PhotonMessageInfo is passed on as received to the hot-fix handler.
            /// </summary>
            public void OnPhotonInstantiate(PhotonMessageInfo info)
            {
                mOnPhotonInstantiate_0.Invoke(this.instance, info);
            }

            /// <summary>
            /// Prefers the interpreted ToString and falls back to the full type name on a reentrant
            /// call or when ToString resolves to a CLR method. A ToString that reaches this adapter
            /// again therefore ends instead of looping.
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
}
