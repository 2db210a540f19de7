/*
 * Lets hot-fix code receive Photon lobby callbacks: CreateCLRInstance wraps an interpreted
 * ILobbyCallbacks implementation in an Adapter. The Adapter relays joining and leaving the lobby,
 * room list updates and lobby statistics to the interpreted methods of the same names.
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
    public class ILobbyCallbacksAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(ILobbyCallbacks);
            }
        }

        /// <summary>
        /// Names the nested Adapter as the CLR type that stands for hot-fix implementations.
        /// </summary>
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

        public class Adapter : ILobbyCallbacks, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appdomain;
            bool isInvokingToString;
            CrossBindingMethodInfo mOnJoinedLobby_0 = new CrossBindingMethodInfo("OnJoinedLobby");
            CrossBindingMethodInfo mOnLeftLobby_1 = new CrossBindingMethodInfo("OnLeftLobby");
            /// <summary>
            /// These names must match the hot-fix method names, since the lookup is made by these
            /// strings.
            /// </summary>
            CrossBindingMethodInfo<List<RoomInfo>> mOnRoomListUpdate_2 = new CrossBindingMethodInfo<List<RoomInfo>>("OnRoomListUpdate");
            CrossBindingMethodInfo<List<TypedLobbyInfo>> mOnLobbyStatisticsUpdate_3 = new CrossBindingMethodInfo<List<TypedLobbyInfo>>("OnLobbyStatisticsUpdate");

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
            /// Parameterless callbacks pass only the wrapped instance.
            /// </summary>
            public void OnJoinedLobby()
            {
                mOnJoinedLobby_0.Invoke(this.instance);
            }

            public void OnLeftLobby()
            {
                mOnLeftLobby_1.Invoke(this.instance);
            }

            public void OnRoomListUpdate(List<RoomInfo> roomList)
            {
                mOnRoomListUpdate_2.Invoke(this.instance, roomList);
            }

            public void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics)
            {
                mOnLobbyStatisticsUpdate_3.Invoke(this.instance, lobbyStatistics);
            }

            /// <summary>
            /// Uses the interpreted ToString when the hot-fix type overrides it or no override is
            /// found, guarded by isInvokingToString so that a reentrant call gets the full type
            /// name. An override that is a CLR method also returns the full type name.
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
