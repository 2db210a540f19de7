// Stand-in for Photon Realtime (namespace Photon.Realtime): rooms, players, lobbies, room options, disconnect causes and the
// callback interfaces that PhotonNetwork (PhotonNetwork.cs) calls on its callback targets.
// Player and Room objects are shared by every client of the in-process cloud, so a change made through one is seen by all.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Pun;

namespace Photon.Realtime
{
    /// <summary>
    /// Photon's LobbyType also has SqlLobby and AsyncRandomLobby; this stub offers only Default.
    /// </summary>
    public enum LobbyType
    {
        Default
    }

    public enum DisconnectCause
    {
        None,
        ExceptionOnConnect,
        DnsExceptionOnConnect,
        ServerAddressInvalid,
        Exception,
        SendException,
        ReceiveException,
        ServerTimeout,
        ClientTimeout,
        DisconnectByServerLogic,
        DisconnectByServerReasonUnknown,
        InvalidAuthentication,
        CustomAuthenticationFailed,
        AuthenticationTicketExpired,
        MaxCcuReached,
        InvalidRegion,
        OperationNotAllowedInCurrentState,
        DisconnectByClientLogic,
        DisconnectByOperationLimit,
        DisconnectByDisconnectMessage,
        ApplicationQuit
    }

    /// <summary>Where to connect; only held (the stand-in's cloud is in this process).</summary>
    public class AppSettings
    {
        public string AppIdRealtime;
        public bool UseNameServer;
        public string Server;
        public int Port;
    }

    public class TypedLobby
    {
        public string Name;

        public TypedLobby(string name, LobbyType type)
        {
            // The type argument is ignored here; Photon's TypedLobby keeps it in its Type field.
            Name = name;
        }
    }

    public class RoomOptions
    {
        public bool IsVisible { get; set; } = true;
        public bool CleanupCacheOnLeave { get; set; } = true;
        public int MaxPlayers;
        public int PlayerTtl;
        public int EmptyRoomTtl;
        public Hashtable CustomRoomProperties;
        public string[] CustomRoomPropertiesForLobby;
    }

    /// <summary>A room as a lobby lists it: a copy, with only the custom properties named for the lobby.</summary>
    public class RoomInfo
    {
        protected string name;
        protected int maxPlayers;
        private readonly int playerCount;

        internal RoomInfo(string name, int maxPlayers, int playerCount, Hashtable customProperties)
        {
            this.name = name;
            this.maxPlayers = maxPlayers;
            this.playerCount = playerCount;
            CustomProperties = customProperties;
        }

        public virtual string Name => name;
        public virtual int PlayerCount => playerCount;
        public virtual int MaxPlayers => maxPlayers;
        public Hashtable CustomProperties { get; }

        public string ToStringFull()
        {
            return string.Format("Room: '{0}' {1}/{2} players. customProps: {3}", Name, PlayerCount, MaxPlayers,
                Hashtable.Describe(CustomProperties));
        }
    }

    /// <summary>A room of the in-process cloud, as its members see it.</summary>
    public class Room : RoomInfo
    {
        internal readonly string Version, Lobby;
        /// <summary>
        /// In this stub the room's visibility is an internal field fixed when the room is made;
        /// Photon's Room.IsVisible is a public property that a member can set.
        /// </summary>
        internal readonly bool IsVisible;
        private readonly string[] lobbyKeys;
        private int lastActorNumber;

        internal Room(string name, RoomOptions options, string lobby, string version)
            : base(name, options.MaxPlayers, 0, new Hashtable())
        {
            Version = version;
            Lobby = lobby;
            IsVisible = options.IsVisible;
            lobbyKeys = options.CustomRoomPropertiesForLobby ?? new string[0];
            if (options.CustomRoomProperties != null)
                foreach (var kv in options.CustomRoomProperties)
                    CustomProperties[kv.Key] = kv.Value;
        }

        public override string Name => name;
        public override int PlayerCount => Players.Count;
        public override int MaxPlayers => maxPlayers;
        public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();

        internal bool IsFull => maxPlayers > 0 && Players.Count >= maxPlayers;

        internal RoomInfo ForLobby()
        {
            var shown = new Hashtable();
            foreach (var key in lobbyKeys.Where(k => CustomProperties.ContainsKey(k)))
                shown[key] = CustomProperties[key];
            return new RoomInfo(name, maxPlayers, Players.Count, shown);
        }

        internal void Enter(Player player)
        {
            player.ActorNumber = ++lastActorNumber;
            player.Room = this;
            Players[player.ActorNumber] = player;
        }

        internal void Exit(Player player)
        {
            Players.Remove(player.ActorNumber);
            player.Room = null;
        }
    }

    public class Player
    {
        internal Room Room;

        internal Player(string nickName)
        {
            NickName = nickName;
        }

        public int ActorNumber { get; internal set; } = -1;
        /// <summary>
        /// The setter is internal in this stub; Photon's Player.NickName has a public setter.
        /// </summary>
        public string NickName { get; internal set; }
        public string UserId { get; } = Guid.NewGuid().ToString();
        public Hashtable CustomProperties { get; } = new Hashtable();

        /// <summary>Sets (a null value removes) properties; in a room every member then gets OnPlayerPropertiesUpdate.
        /// With expectedProperties, nothing is set unless each expected key holds the expected value.</summary>
        public bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedProperties = null, WebFlags webFlags = null)
        {
            if (propertiesToSet == null || propertiesToSet.Count == 0)
                return false;
            if (expectedProperties != null && expectedProperties.Any(kv =>
                    !CustomProperties.TryGetValue(kv.Key, out var now) || !Equals(now, kv.Value)))
                return false;
            var changed = new Hashtable();
            foreach (var kv in propertiesToSet)
            {
                if (kv.Value == null)
                    CustomProperties.Remove(kv.Key);
                else
                    CustomProperties[kv.Key] = kv.Value;
                changed[kv.Key] = kv.Value;
            }
            if (Room != null)
                PhotonNetwork.PlayerPropertiesChanged(this, changed);
            return true;
        }

        public string ToStringFull()
        {
            return string.Format("#{0:00} '{1}' {2}", ActorNumber, NickName, Hashtable.Describe(CustomProperties));
        }
    }

    /// <summary>Only a parameter type of Player.SetCustomProperties.</summary>
    public class WebFlags
    {
    }

    // Parameter types of callbacks this stand-in never raises.
    public class RegionHandler
    {
    }

    /// <summary>
    /// This class and the two after it have no members in this stub. Photon's versions carry data;
    /// FriendInfo, for instance, holds UserId and IsOnline.
    /// </summary>
    public class FriendInfo
    {
    }

    public class TypedLobbyInfo
    {
    }

    public class ErrorInfo
    {
    }

    public interface IConnectionCallbacks
    {
        void OnConnected();
        void OnConnectedToMaster();
        void OnDisconnected(DisconnectCause cause);
        void OnRegionListReceived(RegionHandler regionHandler);
        void OnCustomAuthenticationResponse(Dictionary<string, object> data);
        void OnCustomAuthenticationFailed(string debugMessage);
    }

    public interface ILobbyCallbacks
    {
        void OnJoinedLobby();
        void OnLeftLobby();
        void OnRoomListUpdate(List<RoomInfo> roomList);
        void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics);
    }

    public interface IMatchmakingCallbacks
    {
        void OnFriendListUpdate(List<FriendInfo> friendList);
        void OnCreatedRoom();
        void OnCreateRoomFailed(short returnCode, string message);
        void OnJoinedRoom();
        void OnJoinRoomFailed(short returnCode, string message);
        void OnJoinRandomFailed(short returnCode, string message);
        void OnLeftRoom();
    }

    public interface IInRoomCallbacks
    {
        void OnPlayerEnteredRoom(Player newPlayer);
        void OnPlayerLeftRoom(Player otherPlayer);
        void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged);
        void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps);
        void OnMasterClientSwitched(Player newMasterClient);
    }

    public interface IWebRpcCallback
    {
        void OnWebRpcResponse(OperationResponse response);
    }

    public interface IErrorInfoCallback
    {
        void OnErrorInfo(ErrorInfo errorInfo);
    }
}
