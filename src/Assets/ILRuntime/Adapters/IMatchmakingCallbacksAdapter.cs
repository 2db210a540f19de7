/*
 * Adapts Photon's IMatchmakingCallbacks for hot-fix code. CreateCLRInstance builds an Adapter
 * around each interpreted implementation, and that Adapter, being a real IMatchmakingCallbacks,
 * can be given to CLR code. Each matchmaking event on it goes to the interpreted method with the
 * same name and arguments, from friend list updates through creating, joining and leaving rooms,
 * including the failure cases.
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
    public class IMatchmakingCallbacksAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IMatchmakingCallbacks);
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
        /// Builds a new Adapter for every interpreted instance passed in.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : IMatchmakingCallbacks, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            CrossBindingMethodInfo<List<FriendInfo>> mOnFriendListUpdate_0 = new CrossBindingMethodInfo<List<FriendInfo>>("OnFriendListUpdate");
            CrossBindingMethodInfo mOnCreatedRoom_1 = new CrossBindingMethodInfo("OnCreatedRoom");
            /// <summary>
            /// The three failure callbacks share the short return code plus message signature, yet
            /// each has its own info keyed by its own name; sharing one info would send every
            /// failure to the same handler.
            /// </summary>
            CrossBindingMethodInfo<short, string> mOnCreateRoomFailed_2 = new CrossBindingMethodInfo<short, string>("OnCreateRoomFailed");
            CrossBindingMethodInfo mOnJoinedRoom_3 = new CrossBindingMethodInfo("OnJoinedRoom");
            CrossBindingMethodInfo<short, string> mOnJoinRoomFailed_4 = new CrossBindingMethodInfo<short, string>("OnJoinRoomFailed");
            CrossBindingMethodInfo<short, string> mOnJoinRandomFailed_5 = new CrossBindingMethodInfo<short, string>("OnJoinRandomFailed");
            CrossBindingMethodInfo mOnLeftRoom_6 = new CrossBindingMethodInfo("OnLeftRoom");

            public Adapter()
            {

            }

            public Adapter(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            /// <summary>
            /// ILInstance returns the wrapped interpreted object, the link from this CLR object
            /// back to the hot-fix one.
            /// </summary>
            public ILTypeInstance ILInstance { get { return instance; } }

            public void OnFriendListUpdate(List<FriendInfo> friendList)
            {
                mOnFriendListUpdate_0.Invoke(this.instance, friendList);
            }

            public void OnCreatedRoom()
            {
                mOnCreatedRoom_1.Invoke(this.instance);
            }

            /// <summary>
            /// returnCode and message go through in the order the interface declares them.
            /// </summary>
            public void OnCreateRoomFailed(short returnCode, string message)
            {
                mOnCreateRoomFailed_2.Invoke(this.instance, returnCode, message);
            }

            public void OnJoinedRoom()
            {
                mOnJoinedRoom_3.Invoke(this.instance);
            }

            public void OnJoinRoomFailed(short returnCode, string message)
            {
                mOnJoinRoomFailed_4.Invoke(this.instance, returnCode, message);
            }

            public void OnJoinRandomFailed(short returnCode, string message)
            {
                mOnJoinRandomFailed_5.Invoke(this.instance, returnCode, message);
            }

            public void OnLeftRoom()
            {
                mOnLeftRoom_6.Invoke(this.instance);
            }

            /// <summary>
            /// Prefers the interpreted ToString when the hot-fix type overrides it or none is
            /// found, returning the full type name on a reentrant call or when the override is a
            /// CLR method.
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
