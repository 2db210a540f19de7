// Stand-in for PUN 2's (Photon.Pun) MonoBehaviourPun, MonoBehaviourPunCallbacks, PhotonView and RpcTarget, and for the
// network-instantiation types that only the project's ILRuntime adapters name (PhotonMessageInfo, IPunInstantiateMagicCallback,
// IPunPrefabPool); this stand-in instantiates nothing over the network, so it never calls them.
// A MonoBehaviourPunCallbacks is a callback target of PhotonNetwork while it is enabled; every callback is a no-op to override.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    public enum RpcTarget
    {
        All,
        Others
    }

    public struct PhotonMessageInfo
    {
    }

    public interface IPunInstantiateMagicCallback
    {
        void OnPhotonInstantiate(PhotonMessageInfo info);
    }

    public interface IPunPrefabPool
    {
        GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);
        void Destroy(GameObject gameObject);
    }

    public class MonoBehaviourPun : MonoBehaviour
    {
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviourPun, IConnectionCallbacks, ILobbyCallbacks, IMatchmakingCallbacks,
        IInRoomCallbacks, IWebRpcCallback, IErrorInfoCallback
    {
        public virtual void OnEnable() { PhotonNetwork.AddCallbackTarget(this); }
        public virtual void OnDisable() { PhotonNetwork.RemoveCallbackTarget(this); }

        public virtual void OnConnected() { }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnRegionListReceived(RegionHandler regionHandler) { }
        public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data) { }
        public virtual void OnCustomAuthenticationFailed(string debugMessage) { }

        public virtual void OnJoinedLobby() { }
        public virtual void OnLeftLobby() { }
        public virtual void OnRoomListUpdate(List<RoomInfo> roomList) { }
        public virtual void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics) { }

        public virtual void OnFriendListUpdate(List<FriendInfo> friendList) { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnJoinRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnLeftRoom() { }

        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
        public virtual void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged) { }
        public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps) { }
        public virtual void OnMasterClientSwitched(Player newMasterClient) { }

        public virtual void OnWebRpcResponse(OperationResponse response) { }
        public virtual void OnErrorInfo(ErrorInfo errorInfo) { }
    }

    /// <summary>Every view belongs to this client (the other clients of the stand-in are simulated and own no objects),
    /// so a view is always mine and an RPC reaches only the local scripts of its GameObject.</summary>
    public class PhotonView : MonoBehaviour
    {
        private static int lastViewId;
        private int viewId;

        public int ViewID => viewId != 0 ? viewId : (viewId = ++lastViewId);

        public bool IsMine => true;

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            if (target == RpcTarget.Others)
                return;
            parameters = parameters ?? new object[0];
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var calls = gameObject.GetComponents<MonoBehaviour>()
                .Select(script => (script, method: script.GetType().GetMethods(flags)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameters.Length)))
                .Where(c => c.method != null).ToList();
            if (calls.Count == 0)
                Debug.LogError("PhotonView with ID " + ViewID + " has no method \"" + methodName + "\" taking " + parameters.Length + " argument(s).");
            foreach (var (script, method) in calls)
                method.Invoke(script, parameters);
        }
    }
}
