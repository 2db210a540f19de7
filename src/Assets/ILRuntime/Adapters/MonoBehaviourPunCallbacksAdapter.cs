/*
 * Lets classes interpreted by ILRuntime derive from Photon PUN's MonoBehaviourPunCallbacks. The
 * outer CrossBindingAdaptor names the CLR base type and, through CreateCLRInstance, wraps each
 * script object in an Adapter. The Adapter is a real MonoBehaviourPunCallbacks that Unity and
 * Photon can call. Each overridden callback asks its CrossBindingMethodInfo whether Photon's base
 * code should run; if not, the call and its arguments go to the script's method on the wrapped
 * ILTypeInstance. The Adapter keeps no state beyond that instance, its AppDomain and the re-entry
 * flag used by ToString.
 */
using AllCommon.Scripts.Event;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Photon.Chat;
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using ILRuntime.Runtime.Stack;
using Object = System.Object;

namespace ILRuntimeAdapter
{
    public class MonoBehaviourPunCallbacksAdapter : CrossBindingAdaptor
    {
        /// <summary>
        /// BaseCLRType and AdaptorType pair the Photon base class with the Adapter type that stands
        /// in for script subclasses.
        /// </summary>
        public override System.Type BaseCLRType
        {
            get { return typeof(global::Photon.Pun.MonoBehaviourPunCallbacks); }
        }

        public override System.Type AdaptorType
        {
            get { return typeof(Adapter); }
        }

        /// <summary>
        /// Receives the script object being created and returns the CLR object that represents it
        /// for Unity and Photon.
        /// </summary>
        public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adapter(appdomain, instance);
        }

        public class Adapter : global::Photon.Pun.MonoBehaviourPunCallbacks, CrossBindingAdaptorType
        {
            /// <summary>
            /// Set while the script's ToString runs, so that a nested ToString call does not
            /// recurse.
            /// </summary>
            private bool isInvokingToString;
            private ILTypeInstance instance;
            private ILRuntime.Runtime.Enviorment.AppDomain appdomain;

            /// <summary>
            /// Leaves instance and appdomain null. ToString dereferences both, and every callback
            /// passes instance on, so the two-argument constructor supplies the usable values.
            /// </summary>
            public Adapter()
            {
            }

            public Adapter(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            /// <summary>
            /// Exposes the wrapped script object, as the CrossBindingAdaptorType interface
            /// requires.
            /// </summary>
            public ILTypeInstance ILInstance
            {
                get { return instance; }
            }


            /// <summary>
            /// Each CrossBindingMethodInfo names one script method to look up; the generic
            /// arguments, where present, give that callback's parameter types.
            /// </summary>
            private CrossBindingMethodInfo mOnEnable_0 = new CrossBindingMethodInfo("OnEnable");

            /// <summary>
            /// PUN's base OnEnable adds this object as a callback target. When the script overrides
            /// OnEnable, the script method runs instead of the base, and the callbacks below are
            /// reached only if that registration still happens.
            /// </summary>
            public override void OnEnable()
            {
                if (mOnEnable_0.CheckShouldInvokeBase(this.instance))
                    base.OnEnable();
                else
                    mOnEnable_0.Invoke(this.instance);
            }

            private CrossBindingMethodInfo mOnDisable_1 = new CrossBindingMethodInfo("OnDisable");

            /// <summary>
            /// A script OnDisable likewise runs instead of the base code, which removes this object
            /// as a callback target.
            /// </summary>
            public override void OnDisable()
            {
                if (mOnDisable_1.CheckShouldInvokeBase(this.instance))
                    base.OnDisable();
                else
                    mOnDisable_1.Invoke(this.instance);
            }

            private CrossBindingMethodInfo mOnConnected_2 = new CrossBindingMethodInfo("OnConnected");

            /// <summary>
            /// Every callback follows this pattern. When CheckShouldInvokeBase returns true, for
            /// example when the script type defines no such method, Photon's base runs; otherwise
            /// Invoke calls the script method.
            /// </summary>
            public override void OnConnected()
            {
                if (mOnConnected_2.CheckShouldInvokeBase(this.instance))
                    base.OnConnected();
                else
                    mOnConnected_2.Invoke(this.instance);
            }

            private CrossBindingMethodInfo mOnLeftRoom_3 = new CrossBindingMethodInfo("OnLeftRoom");

            /// <summary>
            /// Forwarded with no arguments, like the other parameterless callbacks here.
            /// </summary>
            public override void OnLeftRoom()
            {
                if (mOnLeftRoom_3.CheckShouldInvokeBase(this.instance))
                    base.OnLeftRoom();
                else
                    mOnLeftRoom_3.Invoke(this.instance);
            }


            CrossBindingMethodInfo<Player> m_OnMasterClientSwitched_4 = new CrossBindingMethodInfo<Player>("OnMasterClientSwitched");

            /// <summary>
            /// The new master Player from Photon.Realtime is passed straight to the script method.
            /// </summary>
            public override void OnMasterClientSwitched(Player newMasterClient)
            {
                if (m_OnMasterClientSwitched_4.CheckShouldInvokeBase(this.instance))
                    base.OnMasterClientSwitched(newMasterClient);
                else
                    m_OnMasterClientSwitched_4.Invoke(this.instance, newMasterClient);
            }

            CrossBindingMethodInfo<short, string> m_OnCreateRoomFailed_5 = new CrossBindingMethodInfo<short, string>("OnCreateRoomFailed");

            /// <summary>
            /// Both the short return code and the message are forwarded, in the same order as
            /// Photon's signature.
            /// </summary>
            public override void OnCreateRoomFailed(short returnCode, string message)
            {
                if (m_OnCreateRoomFailed_5.CheckShouldInvokeBase(this.instance))
                    base.OnCreateRoomFailed(returnCode, message);
                else
                    m_OnCreateRoomFailed_5.Invoke(this.instance, returnCode, message);
            }

            CrossBindingMethodInfo<short, string> m_OnJoinRoomFailed_6 = new CrossBindingMethodInfo<short, string>("OnJoinRoomFailed");

            /// <summary>
            /// Same two-argument forwarding as OnCreateRoomFailed, through its own method info.
            /// </summary>
            public override void OnJoinRoomFailed(short returnCode, string message)
            {
                if (m_OnJoinRoomFailed_6.CheckShouldInvokeBase(this.instance))
                    base.OnJoinRoomFailed(returnCode, message);
                else
                    m_OnJoinRoomFailed_6.Invoke(this.instance, returnCode, message);
            }

            CrossBindingMethodInfo m_OnCreatedRoom_7 = new CrossBindingMethodInfo("OnCreatedRoom");

            /// <summary>
            /// Parameterless; the script receives no room data here.
            /// </summary>
            public override void OnCreatedRoom()
            {
                if (m_OnCreatedRoom_7.CheckShouldInvokeBase(this.instance))
                    base.OnCreatedRoom();
                else
                    m_OnCreatedRoom_7.Invoke(this.instance);
            }

            CrossBindingMethodInfo m_OnJoinedLobby_8 = new CrossBindingMethodInfo("OnJoinedLobby");

            /// <summary>
            /// Parameterless; the lobby callbacks pass nothing to the script.
            /// </summary>
            public override void OnJoinedLobby()
            {
                if (m_OnJoinedLobby_8.CheckShouldInvokeBase(this.instance))
                    base.OnJoinedLobby();
                else
                    m_OnJoinedLobby_8.Invoke(this.instance);
            }

            CrossBindingMethodInfo m_OnLeftLobby_9 = new CrossBindingMethodInfo("OnLeftLobby");

            public override void OnLeftLobby()
            {
                if (m_OnLeftLobby_9.CheckShouldInvokeBase(this.instance))
                    base.OnLeftLobby();
                else
                    m_OnLeftLobby_9.Invoke(this.instance);
            }

            CrossBindingMethodInfo<DisconnectCause> m_OnDisconnected_10 = new CrossBindingMethodInfo<DisconnectCause>("OnDisconnected");

            /// <summary>
            /// The DisconnectCause enum value is forwarded as Photon supplied it.
            /// </summary>
            public override void OnDisconnected(DisconnectCause cause)
            {
                if (m_OnDisconnected_10.CheckShouldInvokeBase(this.instance))
                    base.OnDisconnected(cause);
                else
                    m_OnDisconnected_10.Invoke(this.instance, cause);
            }


            CrossBindingMethodInfo<RegionHandler> m_OnRegionListReceived_11 = new CrossBindingMethodInfo<RegionHandler>("OnRegionListReceived");

            /// <summary>
            /// The RegionHandler from Photon.Realtime is forwarded to the script.
            /// </summary>
            public override void OnRegionListReceived(RegionHandler regionHandler)
            {
                if (m_OnRegionListReceived_11.CheckShouldInvokeBase(this.instance))
                    base.OnRegionListReceived(regionHandler);
                else
                    m_OnRegionListReceived_11.Invoke(this.instance, regionHandler);
            }


            CrossBindingMethodInfo<List<RoomInfo>> m_OnRoomListUpdate_12 = new CrossBindingMethodInfo<List<RoomInfo>>("OnRoomListUpdate");

            /// <summary>
            /// The List&lt;RoomInfo&gt; argument comes from System.Collections.Generic, matching
            /// the generic argument of its method info.
            /// </summary>
            public override void OnRoomListUpdate(List<RoomInfo> roomList)
            {
                if (m_OnRoomListUpdate_12.CheckShouldInvokeBase(this.instance))
                    base.OnRoomListUpdate(roomList);
                else
                    m_OnRoomListUpdate_12.Invoke(this.instance, roomList);
            }


            CrossBindingMethodInfo m_OnJoinedRoom_13 = new CrossBindingMethodInfo("OnJoinedRoom");

            /// <summary>
            /// Parameterless, like the other connection and room callbacks.
            /// </summary>
            public override void OnJoinedRoom()
            {
                if (m_OnJoinedRoom_13.CheckShouldInvokeBase(this.instance))
                    base.OnJoinedRoom();
                else
                    m_OnJoinedRoom_13.Invoke(this.instance);
            }


            CrossBindingMethodInfo<Player> m_OnPlayerEnteredRoom_14 =
                new CrossBindingMethodInfo<Player>("OnPlayerEnteredRoom");

            /// <summary>
            /// The entering Player is forwarded as the single argument.
            /// </summary>
            public override void OnPlayerEnteredRoom(Player newPlayer)
            {
                if (m_OnPlayerEnteredRoom_14.CheckShouldInvokeBase(this.instance))
                    base.OnPlayerEnteredRoom(newPlayer);
                else
                    m_OnPlayerEnteredRoom_14.Invoke(this.instance, newPlayer);
            }


            CrossBindingMethodInfo<Player> m_OnPlayerLeftRoom_15 = new CrossBindingMethodInfo<Player>("OnPlayerLeftRoom");

            /// <summary>
            /// The leaving Player is forwarded as the single argument.
            /// </summary>
            public override void OnPlayerLeftRoom(Player otherPlayer)
            {
                if (m_OnPlayerLeftRoom_15.CheckShouldInvokeBase(this.instance))
                    base.OnPlayerLeftRoom(otherPlayer);
                else
                    m_OnPlayerLeftRoom_15.Invoke(this.instance, otherPlayer);
            }


            CrossBindingMethodInfo<short, string> m_OnJoinRandomFailed_16 =
                new CrossBindingMethodInfo<short, string>("OnJoinRandomFailed");

            /// <summary>
            /// Same short-and-string pair as the other failure callbacks.
            /// </summary>
            public override void OnJoinRandomFailed(short returnCode, string message)
            {
                if (m_OnJoinRandomFailed_16.CheckShouldInvokeBase(this.instance))
                    base.OnJoinRandomFailed(returnCode, message);
                else
                    m_OnJoinRandomFailed_16.Invoke(this.instance, returnCode, message);
            }


            CrossBindingMethodInfo m_OnConnectedToMaster_17 = new CrossBindingMethodInfo("OnConnectedToMaster");

            /// <summary>
            /// Parameterless, like the other connection callbacks.
            /// </summary>
            public override void OnConnectedToMaster()
            {
                if (m_OnConnectedToMaster_17.CheckShouldInvokeBase(this.instance))
                    base.OnConnectedToMaster();
                else
                    m_OnConnectedToMaster_17.Invoke(this.instance);
            }


            /// <summary>
            /// Hashtable resolves to ExitGames.Client.Photon.Hashtable through the using
            /// directives, not to System.Collections.Hashtable.
            /// </summary>
            CrossBindingMethodInfo<Hashtable> m_OnRoomPropertiesUpdate_18 = new CrossBindingMethodInfo<Hashtable>("OnRoomPropertiesUpdate");

            public override void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
            {
                if (m_OnRoomPropertiesUpdate_18.CheckShouldInvokeBase(this.instance))
                    base.OnRoomPropertiesUpdate(propertiesThatChanged);
                else
                    m_OnRoomPropertiesUpdate_18.Invoke(this.instance, propertiesThatChanged);
            }


            CrossBindingMethodInfo<Player, Hashtable> m_OnPlayerPropertiesUpdate_19 =
                new CrossBindingMethodInfo<Player, Hashtable>("OnPlayerPropertiesUpdate");

            /// <summary>
            /// Two arguments, the target Player and the changed properties as an ExitGames
            /// Hashtable, are forwarded in order.
            /// </summary>
            public override void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
            {
                if (m_OnPlayerPropertiesUpdate_19.CheckShouldInvokeBase(this.instance))
                    base.OnPlayerPropertiesUpdate(targetPlayer, changedProps);
                else
                    m_OnPlayerPropertiesUpdate_19.Invoke(this.instance, targetPlayer, changedProps);
            }


            CrossBindingMethodInfo<List<FriendInfo>> m_OnFriendListUpdate_20 = new CrossBindingMethodInfo<List<FriendInfo>>("OnFriendListUpdate");

            public override void OnFriendListUpdate(List<FriendInfo> friendList)
            {
                if (m_OnFriendListUpdate_20.CheckShouldInvokeBase(this.instance))
                    base.OnFriendListUpdate(friendList);
                else
                    m_OnFriendListUpdate_20.Invoke(this.instance, friendList);
            }


            CrossBindingMethodInfo<Dictionary<string, object>> m_OnCustomAuthenticationResponse_21 =
                new CrossBindingMethodInfo<Dictionary<string, object>>("OnCustomAuthenticationResponse");

            /// <summary>
            /// The authentication data dictionary of string keys and object values is forwarded to
            /// the script.
            /// </summary>
            public override void OnCustomAuthenticationResponse(Dictionary<string, object> data)
            {
                if (m_OnCustomAuthenticationResponse_21.CheckShouldInvokeBase(this.instance))
                    base.OnCustomAuthenticationResponse(data);
                else
                    m_OnCustomAuthenticationResponse_21.Invoke(this.instance, data);
            }

            CrossBindingMethodInfo<string> m_OnCustomAuthenticationFailed_22 =
                new CrossBindingMethodInfo<string>("OnCustomAuthenticationFailed");

            /// <summary>
            /// Only the debug message string is forwarded.
            /// </summary>
            public override void OnCustomAuthenticationFailed(string debugMessage)
            {
                if (m_OnCustomAuthenticationFailed_22.CheckShouldInvokeBase(this.instance))
                    base.OnCustomAuthenticationFailed(debugMessage);
                else
                    m_OnCustomAuthenticationFailed_22.Invoke(this.instance, debugMessage);
            }

            CrossBindingMethodInfo<OperationResponse> m_OnWebRpcResponse_23 = new CrossBindingMethodInfo<OperationResponse>("OnWebRpcResponse");

            /// <summary>
            /// OperationResponse comes from ExitGames.Client.Photon and is forwarded to the script.
            /// </summary>
            public override void OnWebRpcResponse(OperationResponse response)
            {
                if (m_OnWebRpcResponse_23.CheckShouldInvokeBase(this.instance))
                    base.OnWebRpcResponse(response);
                else
                    m_OnWebRpcResponse_23.Invoke(this.instance, response);
            }

            CrossBindingMethodInfo<List<TypedLobbyInfo>> m_OnLobbyStatisticsUpdate_24 = new CrossBindingMethodInfo<List<TypedLobbyInfo>>("OnLobbyStatisticsUpdate");

            /// <summary>
            /// The List&lt;TypedLobbyInfo&gt; argument is forwarded to the script.
            /// </summary>
            public override void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics)
            {
                if (m_OnLobbyStatisticsUpdate_24.CheckShouldInvokeBase(this.instance))
                    base.OnLobbyStatisticsUpdate(lobbyStatistics);
                else
                    m_OnLobbyStatisticsUpdate_24.Invoke(this.instance, lobbyStatistics);
            }

            CrossBindingMethodInfo<ErrorInfo> m_OnErrorInfo_25 = new CrossBindingMethodInfo<ErrorInfo>("OnErrorInfo");

            /// <summary>
            /// The ErrorInfo from Photon.Realtime is forwarded to the script.
            /// </summary>
            public override void OnErrorInfo(ErrorInfo errorInfo)
            {
                if (m_OnErrorInfo_25.CheckShouldInvokeBase(this.instance))
                    base.OnErrorInfo(errorInfo);
                else
                    m_OnErrorInfo_25.Invoke(this.instance, errorInfo);
            }


            /// <summary>
            /// Looks up object.ToString and asks the script type for its override. If that is a
            /// script method or there is none, the script object's own ToString result is returned.
            /// If it resolves to a CLR method, the type's full name is returned.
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
                        // If this call re-enters this method, the flag sends the nested call to
                        // the branch that returns FullName.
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
