/*
 * Lets a hot-fix class implement Photon's IConnectionCallbacks: CreateCLRInstance wraps each
 * interpreted instance in an Adapter. The Adapter is a real IConnectionCallbacks, so it can be
 * handed to Photon code. Each callback it receives is forwarded, with its arguments unchanged, to
 * the interpreted method of the same name on the wrapped instance.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Photon.Realtime;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntimeAdapter
{
    public class IConnectionCallbacksAdapter : CrossBindingAdaptor
    {
        /// <summary>
        /// The CLR interface that hot-fix types can inherit through this adaptor.
        /// </summary>
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IConnectionCallbacks);
            }
        }

        public override Type AdaptorType
        {
            get
            {
                return typeof(Adapter);
            }
        }

        /// <summary>
        /// Called with the interpreted object; the returned Adapter is what CLR code sees in its
        /// place.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : IConnectionCallbacks, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            /// <summary>
            /// One info per callback. The string is the interpreted method name looked up on the
            /// instance's type, and the type arguments match that callback's parameters.
            /// </summary>
            CrossBindingMethodInfo mOnConnected_0 = new CrossBindingMethodInfo("OnConnected");
            CrossBindingMethodInfo mOnConnectedToMaster_1 = new CrossBindingMethodInfo("OnConnectedToMaster");
            CrossBindingMethodInfo<DisconnectCause> mOnDisconnected_2 = new CrossBindingMethodInfo<DisconnectCause>("OnDisconnected");
            CrossBindingMethodInfo<RegionHandler> mOnRegionListReceived_3 = new CrossBindingMethodInfo<RegionHandler>("OnRegionListReceived");
            CrossBindingMethodInfo<Dictionary<string, object>> mOnCustomAuthenticationResponse_4 = new CrossBindingMethodInfo<Dictionary<string, object>>("OnCustomAuthenticationResponse");
            CrossBindingMethodInfo<string> mOnCustomAuthenticationFailed_5 = new CrossBindingMethodInfo<string>("OnCustomAuthenticationFailed");

            public Adapter()
            {

            }

            /// <summary>
            /// appdomain is used only by ToString, which needs the runtime's object type.
            /// </summary>
            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            public void OnConnected()
            {
                mOnConnected_0.Invoke(this.instance);
            }

            public void OnConnectedToMaster()
            {
                mOnConnectedToMaster_1.Invoke(this.instance);
            }

            /// <summary>
            /// The DisconnectCause value goes straight through to the interpreted handler.
            /// </summary>
            public void OnDisconnected(DisconnectCause cause)
            {
                mOnDisconnected_2.Invoke(this.instance, cause);
            }

            public void OnRegionListReceived(RegionHandler regionHandler)
            {
                mOnRegionListReceived_3.Invoke(this.instance, regionHandler);
            }

            public void OnCustomAuthenticationResponse(Dictionary<string, object> data)
            {
                mOnCustomAuthenticationResponse_4.Invoke(this.instance, data);
            }

            public void OnCustomAuthenticationFailed(string debugMessage)
            {
                mOnCustomAuthenticationFailed_5.Invoke(this.instance, debugMessage);
            }

            /// <summary>
            /// Forwards to the interpreted ToString when the hot-fix type overrides it or no
            /// override is found. isInvokingToString makes a reentrant call return the full type
            /// name, and an override that is a CLR method also yields the full type name.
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
