/*
 * Wraps the Photon PUN networking API behind a single scene object and relays PUN's connection,
 * lobby and room callbacks to public delegate fields. Callers get the object through Instance,
 * which creates a GameObject carrying this component on first use. Init and SetOfflineMode set
 * PhotonNetwork's global settings. The join, create and leave methods start asynchronous
 * operations whose results come back later through the overridden callbacks. Each callback runs
 * the base implementation, sometimes logs, and then invokes its matching delegate if one is
 * assigned. OnDestroy clears every delegate and the shared instance, so the next Instance access
 * builds a fresh object with no handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AllCommon.Scripts.Tool;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Logger = AllCommon.Scripts.Tool.Logger;

namespace AllCommon.Scripts.Photon
{
    /*
     * 主要是photon 的连接的接口，和与一些接收消息响应的接口
     */


    public class PhotonManagerMain : MonoBehaviourPunCallbacks
    {
        #region 启动


        /// <summary>
        /// Shared instance. CreateInstance sets it and OnDestroy resets it to null, so it is
        /// non-null only while the component exists.
        /// </summary>
        protected static PhotonManagerMain mInstance = null;
        private static readonly object locker = new object();

        private TypedLobby mTypedLobby;

        /// <summary>
        /// Each handler field is invoked only from its matching callback override, and only when it
        /// is non-null. Because these are plain public fields, assigning with = replaces any
        /// earlier subscriber, while += adds to them. OnDestroy drops all subscribers.
        /// </summary>
        public ConnectedToMasterDelegate ConnectedToMasterDele;
        public JoinedLobbyDelegate JoinedLobbyDele;
        public RoomListUpdateDelegate RoomListUpdateDele;
        public LeftLobbyDelegate LeftLobbyDele;
        public DisconnectedDelegate DisconnectedDele;

        public CreatedRoomDelegate CreatedRoomDele;
        public CreateRoomFailedDelegate CreateRoomFailedDele;

        public JoinedRoomDelegate JoinedRoomDele;
        public JoinRoomFailedDelegate JoinRoomFailedDele;

        public PlayerEnteredRoomDelegate PlayerEnteredRoomDele;
        public PlayerPropertiesUpdateDelegate PlayerPropertiesUpdateDele;
        public LeftRoomDelegate LeftRoomDele;
        public PlayerLeftRoomDelegate PlayerLeftRoomDele;
        public JoinRandomFailedDelegate JoinRandomFailedDele;

        /// <summary>
        /// Protected so outside code does not call new on a MonoBehaviour. Instances come from
        /// AddComponent in CreateInstance.
        /// </summary>
        protected PhotonManagerMain()
        {

        }

        /// <summary>
        /// 创建物体挂组件
        /// </summary>
        public static PhotonManagerMain CreateInstance()
        {
            // 如果已存在实例则直接返回
            if (mInstance != null)
            {
                // Fast path that returns an existing instance without taking the lock.
                return mInstance;
            }

            // 加锁保证线程安全
            lock (locker)
            {
                // Checked again inside the lock, so two callers that both passed the first check
                // still create only one object.
                if (mInstance == null)
                {
                    // The new GameObject is named after the class, which makes it easy to find in
                    // the scene hierarchy.
                    var obj = new GameObject(typeof(PhotonManagerMain).Name);
                    mInstance = obj.AddComponent<PhotonManagerMain>();
                    
                }
            }

            return mInstance;
        }

        private void OnEnable()
        {
            Logger.Log("PhotonManagerMain OnEnable");
            // Registering with PhotonNetwork is what makes PUN deliver callbacks to the overrides
            // below. OnDisable removes the registration, so a disabled component receives no
            // callbacks and fires no delegates.
            PhotonNetwork.AddCallbackTarget(this);
        }

        private void OnDisable()
        {
            Logger.Log("PhotonManagerMain OnDisable");
            PhotonNetwork.RemoveCallbackTarget(this);
        }

        private void OnDestroy()
        {
            Logger.Log("PhotonManagerMain OnDestroy");
            // Clearing the handlers releases references to subscriber objects that would otherwise
            // stay reachable through the destroyed component.
            ConnectedToMasterDele = null;
            JoinedLobbyDele = null;
            RoomListUpdateDele = null;
            LeftLobbyDele = null;
            DisconnectedDele = null;

            CreatedRoomDele = null;
            CreateRoomFailedDele = null;

            JoinedRoomDele = null;
            JoinRoomFailedDele = null;

            PlayerEnteredRoomDele = null;
            PlayerPropertiesUpdateDele = null;
            LeftRoomDele = null;
            PlayerLeftRoomDele = null;
            JoinRandomFailedDele = null;

            // Resetting the shared instance means the next read of Instance creates a new
            // GameObject instead of returning a destroyed component.
            mInstance = null;
        }

        // 全局访问点
        public static PhotonManagerMain Instance
        {
            get
            {
                // Lazy creation: reading Instance alone is enough to put the manager into the
                // scene.
                if (mInstance == null)
                {
                    CreateInstance();
                }

                return mInstance;
            }
        }


        #endregion 启动

        #region 关键方法

        /// <summary>
        /// Writes straight to PhotonNetwork's static settings, so the values apply to the whole
        /// client, not just this object. SendRate sets how many times per second outgoing data is
        /// sent. SerializationRate sets how often observed objects are serialized.
        /// </summary>
        public void Init(int sendRate, int serializationRate, string username, string gameVersion)
        {
            PhotonNetwork.SendRate = sendRate;
            PhotonNetwork.SerializationRate = serializationRate;
            PhotonNetwork.NickName = username;
            PhotonNetwork.GameVersion = gameVersion;
        }

        public void SetOfflineMode(bool isOfflineMode)
        {
            // With offline mode on, PUN simulates connection and room operations locally instead
            // of contacting a server.
            PhotonNetwork.OfflineMode = isOfflineMode;
        }

        public bool IsConnected
        {
            get { return PhotonNetwork.IsConnected; }
        }

        public bool InLobby
        {
            get { return PhotonNetwork.InLobby; }
        }

        public bool InRoom
        {
            get { return PhotonNetwork.InRoom; }
        }


        public void JoinLobby(string lobbyName)
        {
            // Builds a default-type lobby with the given name. Once joined, room list changes for
            // that lobby arrive through OnRoomListUpdate.
            var lobby = new TypedLobby(lobbyName, LobbyType.Default);

            PhotonNetwork.JoinLobby(lobby);
        }

        public void JoinRoom(string roomName)
        {
            Logger.Log("JoinRoom roomName:" + roomName);
            // Only starts the join. The result comes back later through OnJoinedRoom or
            // OnJoinRoomFailed.
            PhotonNetwork.JoinRoom(roomName);
        }

        /// <summary>
        /// 没用，我有自己的登录流程
        /// </summary>
        public void LoginServer(string appIdRealtime, string server, int port)
        {
            Logger.Log("Logger LoginServer");
        }

        public void CreateRoom(int maxPlayers, string gameIDStr,string roomName)
        {
            // Photon measures PlayerTtl and EmptyRoomTtl in milliseconds. With 100, a disconnected
            // player's slot and an empty room are kept for only a tenth of a second.
            // CleanupCacheOnLeave removes a leaving player's cached events from the room.
            RoomOptions roomOptions = new RoomOptions()
            {
                IsVisible = true,
                MaxPlayers = maxPlayers,
                PlayerTtl = 100,
                EmptyRoomTtl = 100,
                CleanupCacheOnLeave = true
            };

            // Stores the caller's game identifier as a custom room property under the key GameID.
            roomOptions.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable()
            {
                {
                    "GameID", gameIDStr
                }
            };

            // Listing GameID here makes the server copy it into the RoomInfo entries sent to lobby
            // clients. RoomListUpdateDele handlers can therefore tell rooms apart by game without
            // joining them.
            roomOptions.CustomRoomPropertiesForLobby = new[]
            {
                "GameID"
            };

            Logger.Log("CreateRoom roomName:" + roomName);
            // On success PUN calls OnCreatedRoom and then OnJoinedRoom. On failure it calls
            // OnCreateRoomFailed.
            PhotonNetwork.CreateRoom(roomName, roomOptions);
        }


        /// <summary>
        /// 更具当前状态来退出
        /// </summary>
        public void Level()
        {
            // Steps back one level per call, checked from innermost to outermost. In a room, it
            // leaves only the room and the client stays connected. In a lobby but not a room, it
            // leaves the lobby. When merely connected, it disconnects. When not connected, it does
            // nothing. Fully disconnecting from inside a room can take up to three calls.
            if (InRoom)
            {
                LeaveRoom();
            }
            else if (InLobby)
            {
                LeaveLobby();
            }
            else if (IsConnected)
            {
                Disconnect();
            }

        }

        public void LeaveRoom()
        {
            PhotonNetwork.LeaveRoom();
        }

        public void LeaveLobby()
        {
            PhotonNetwork.LeaveLobby();
        }

        public void Disconnect()
        {
            PhotonNetwork.Disconnect();
        }

        #endregion 关键方法

        #region 连接与大厅操作回调

        public override void OnConnectedToMaster()
        {
            // Every override follows the same order: base implementation first, then the optional
            // delegate, so subscribers run after PUN's default handling.
            base.OnConnectedToMaster();
            if (ConnectedToMasterDele != null)
                ConnectedToMasterDele();

        }


        public override void OnJoinedLobby()
        {
            base.OnJoinedLobby();
            if (JoinedLobbyDele != null)
                JoinedLobbyDele();
        }

        public override void OnRoomListUpdate(List<RoomInfo> roomList)
        {
            base.OnRoomListUpdate(roomList);
            // In PUN the list holds updated entries rather than the full room set, and rooms that
            // have closed arrive marked as removed. Handlers must merge each update into their own
            // cache.
            if (RoomListUpdateDele != null)
                RoomListUpdateDele(roomList);
        }

        public override void OnLeftLobby()
        {
            base.OnLeftLobby();
            if (LeftLobbyDele != null)
                LeftLobbyDele();
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            base.OnDisconnected(cause);
            // The raw cause is forwarded without translation.
            if (DisconnectedDele != null)
                DisconnectedDele(cause);
        }

        // 将断开原因转换为中文
        private string GetDisconnectCauseDescription(DisconnectCause cause)
        {
            // Maps each listed cause to a Chinese message for display. Any cause not named here
            // falls through to the generic unknown-reason text.
            switch (cause)
            {
                case DisconnectCause.None:
                    return "未检测到错误。";
                case DisconnectCause.ExceptionOnConnect:
                    return "连接状态更改：服务器不可用或地址错误。确保端口正确且服务器已启动。";
                case DisconnectCause.DnsExceptionOnConnect:
                    return "连接状态更改：无法解析主机名的 DNS。此异常被捕获并记录为错误。";
                case DisconnectCause.ServerAddressInvalid:
                    return "连接状态更改：服务器地址非法（例如 192.168.1.300）。解析时未通过检查。";
                case DisconnectCause.Exception:
                    return "连接状态更改：某些内部异常导致套接字代码失败。联系 Exit Games 了解详情。";
                case DisconnectCause.SendException:
                    return "发送异常。";
                case DisconnectCause.ReceiveException:
                    return "接收异常。";
                case DisconnectCause.ServerTimeout:
                    return "连接状态更改：由于客户端缺少响应，服务器断开了客户端连接。";
                case DisconnectCause.ClientTimeout:
                    return "连接状态更改：客户端检测到未及时收到服务器响应。";
                case DisconnectCause.DisconnectByServerLogic:
                    return "连接状态更改：服务器在房间逻辑中断开了客户端连接。";
                case DisconnectCause.DisconnectByServerReasonUnknown:
                    return "连接状态更改：服务器因未知原因断开了客户端连接。";
                case DisconnectCause.InvalidAuthentication:
                    return "操作响应：使用无效 AppId 在 Photon 云中进行身份验证。更新订阅或联系 Exit Games。";
                case DisconnectCause.CustomAuthenticationFailed:
                    return "操作响应：使用无效客户端值或自定义身份验证设置进行身份验证失败。";
                case DisconnectCause.AuthenticationTicketExpired:
                    return "身份验证票据已过期。";
                case DisconnectCause.MaxCcuReached:
                    return "操作响应：当前订阅达到最大用户限制。请更新订阅。";
                case DisconnectCause.InvalidRegion:
                    return "操作响应：应用程序的 Photon 云订阅锁定到其他区域。更新订阅或主服务器地址。";
                case DisconnectCause.OperationNotAllowedInCurrentState:
                    return "操作响应：该操作在当前状态不可用或未授权。";
                case DisconnectCause.DisconnectByClientLogic:
                    return "连接状态更改：客户端在逻辑代码中断开连接。";
                case DisconnectCause.DisconnectByOperationLimit:
                    return "客户端调用操作过于频繁，触发操作限制，导致断开连接。";
                case DisconnectCause.DisconnectByDisconnectMessage:
                    return "客户端收到来自服务器的“断开连接”消息。请检查日志详情。";
                case DisconnectCause.ApplicationQuit:
                    return "应用程序退出时使用此状态。";
                default:
                    return "未知断开原因。";
            }
        }

        #endregion 连接与大厅回调

        #region 房间操作回调

        //创建房间
        public override void OnCreatedRoom()
        {
            // Creating a room also joins it, so OnJoinedRoom follows this callback for the
            // creator.
            Logger.Log("OnCreatedRoom");
            base.OnCreatedRoom();
            if (CreatedRoomDele != null)
                CreatedRoomDele();
        }

        public override void OnCreateRoomFailed(short returnCode, string message)
        {
            base.OnCreateRoomFailed(returnCode, message);
            // Failures are logged as errors with Photon's return code before the handler runs. A
            // handler still gets called even though the failure is already logged.
            Logger.LogError(string.Format("OnCreateRoomFailed returnCode:{0},message:{1}", returnCode, message));
            if (CreateRoomFailedDele != null)
                CreateRoomFailedDele(returnCode, message);
        }


        /// <summary>
        /// 加入房间
        /// </summary>
        public override void OnJoinedRoom()
        {
            Logger.Log("OnJoinedRoom");
            base.OnJoinedRoom();
            if (JoinedRoomDele != null)
                JoinedRoomDele();
        }

        public override void OnJoinRoomFailed(short returnCode, string message)
        {
            base.OnJoinRoomFailed(returnCode, message);
            Logger.LogError(string.Format("OnJoinRoomFailed returnCode:{0},message:{1}", returnCode, message));
            if (JoinRoomFailedDele != null)
                JoinRoomFailedDele(returnCode, message);
        }

        /// <summary>
        /// Raised on clients already in the room when another player joins, not for the local
        /// player's own join.
        /// </summary>
        public override void OnPlayerEnteredRoom(Player newPlayer)
        {
            base.OnPlayerEnteredRoom(newPlayer);
            if (PlayerEnteredRoomDele != null)
                PlayerEnteredRoomDele(newPlayer);
        }

        public override void OnPlayerPropertiesUpdate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps)
        {
            base.OnPlayerPropertiesUpdate(targetPlayer, changedProps);
            // changedProps holds only the keys that changed, not the player's full property set.
            if (PlayerPropertiesUpdateDele != null)
                PlayerPropertiesUpdateDele(targetPlayer, changedProps);
        }

        public override void OnLeftRoom()
        {
            base.OnLeftRoom();
            // Unlike most callbacks, this one logs after the base call.
            Logger.Log("OnLeftRoom");
            if (LeftRoomDele != null)
                LeftRoomDele();
        }

        public override void OnPlayerLeftRoom(Player otherPlayer)
        {
            base.OnPlayerLeftRoom(otherPlayer);
            if (PlayerLeftRoomDele != null)
                PlayerLeftRoomDele(otherPlayer);
        }

        public override void OnJoinRandomFailed(short returnCode, string message)
        {
            base.OnJoinRandomFailed(returnCode, message);
            // Forwarded without logging, unlike the create and join failure callbacks.
            if (JoinRandomFailedDele != null)
                JoinRandomFailedDele(returnCode, message);
        }
        #endregion 房间回调

        #region 对应的代理



        /// <summary>
        /// The delegate types are nested, so subscribers elsewhere refer to them as
        /// PhotonManagerMain.JoinRandomFailedDelegate and so on. Each signature mirrors the
        /// parameters of the callback that fires it.
        /// </summary>
        public delegate void JoinRandomFailedDelegate(short returnCode, string message);

        public delegate void PlayerLeftRoomDelegate(Player otherPlayer);

        public delegate void LeftRoomDelegate();

        public delegate void PlayerPropertiesUpdateDelegate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps);

        public delegate void PlayerEnteredRoomDelegate(Player newPlayer);

        public delegate void JoinRoomFailedDelegate(short returnCode, string message);

        public delegate void JoinedRoomDelegate();


        public delegate void CreateRoomFailedDelegate(short returnCode, string message);

        public delegate void CreatedRoomDelegate();

        public delegate void ConnectedToMasterDelegate();

        public delegate void JoinedLobbyDelegate();

        public delegate void RoomListUpdateDelegate(List<RoomInfo> roomList);

        public delegate void LeftLobbyDelegate();

        public delegate void DisconnectedDelegate(DisconnectCause cause);
        #endregion 代理
    }

}
