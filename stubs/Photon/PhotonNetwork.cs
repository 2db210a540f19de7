// Stand-in for PUN 2's Photon.Pun.PhotonNetwork together with the Photon cloud it talks to. The cloud lives in this
// process: lobbies and rooms are kept in memory, and the answers to an operation reach the callback targets on the
// following frames of the Unity stand-in's frame clock (its Engine.OnFrame hook), in Photon's order. Since the whole
// cloud is local, setting OfflineMode to true (the one way the project's code connects) reaches the in-memory master:
// OnConnected, then OnConnectedToMaster. Rooms and lobbies are kept apart per GameVersion, as Photon keeps apart the
// versions of an app. A lobby's OnRoomListUpdate always carries the whole list of its visible rooms.
//
// Second player, for tests only (the project's code offers none):
//   Player other = PhotonNetwork.OtherClientJoin("room", "nick");   // joins the room, or creates it (in the lobby this
//                                                                   // client last joined) when it does not exist
//   PhotonNetwork.OtherClientLeave(other);                          // leaves it again
// The local client then gets OnPlayerEnteredRoom / OnPlayerLeftRoom (when in that room) or OnRoomListUpdate (when in
// that lobby) on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;
using UnityStandIn;

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        private enum ClientState { Disconnected, Connecting, ConnectedToMaster, JoiningLobby, JoinedLobby, Joining, Joined, Leaving, Disconnecting }

        private const short GameDoesNotExist = 32758, GameFull = 32765, GameIdAlreadyExists = 32766;

        private static readonly List<Room> rooms = new List<Room>();
        private static readonly List<object> targets = new List<object>();
        private static readonly Queue<Action> pending = new Queue<Action>();
        private static readonly Player localPlayer = new Player(null);
        private static ClientState state;
        private static string lobbyName;
        private static Room room;
        private static bool offlineMode;

        static PhotonNetwork()
        {
            Engine.OnFrame += RunFrame;
        }

        public static int SendRate { get; set; }
        public static int SerializationRate { get; set; }
        public static string GameVersion { get; set; }

        public static string NickName
        {
            get => localPlayer.NickName;
            set => localPlayer.NickName = value;
        }

        public static bool OfflineMode
        {
            get => offlineMode;
            set
            {
                offlineMode = value;
                if (value && state == ClientState.Disconnected)
                {
                    state = ClientState.Connecting;
                    Post(() =>
                    {
                        if (state != ClientState.Connecting) return;
                        Each<IConnectionCallbacks>(c => c.OnConnected());
                        ReachMaster();
                    });
                }
                else if (!value)
                    Disconnect();
            }
        }

        public static bool IsConnected => state != ClientState.Disconnected;
        public static bool InLobby => state == ClientState.JoinedLobby;
        public static bool InRoom => state == ClientState.Joined;
        public static Room CurrentRoom => InRoom ? room : null;

        public static void AddCallbackTarget(object target)
        {
            if (!targets.Contains(target))
                targets.Add(target);
        }

        public static void RemoveCallbackTarget(object target)
        {
            targets.Remove(target);
        }

        public static bool JoinLobby(TypedLobby typedLobby)
        {
            if (!OnMaster("JoinLobby")) return false;
            state = ClientState.JoiningLobby;
            Post(() =>
            {
                if (state != ClientState.JoiningLobby) return;
                state = ClientState.JoinedLobby;
                lobbyName = typedLobby?.Name ?? "";
                Each<ILobbyCallbacks>(c => c.OnJoinedLobby());
                var list = RoomList();
                Each<ILobbyCallbacks>(c => c.OnRoomListUpdate(list));
            });
            return true;
        }

        public static bool LeaveLobby()
        {
            if (!InLobby)
            {
                Debug.LogError("LeaveLobby failed: the client is not in a lobby.");
                return false;
            }
            state = ClientState.Leaving;
            Post(() =>
            {
                if (state != ClientState.Leaving) return;
                state = ClientState.ConnectedToMaster;
                lobbyName = null;
                Each<ILobbyCallbacks>(c => c.OnLeftLobby());
            });
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions)
        {
            if (!OnMaster("CreateRoom")) return false;
            var back = state;
            var lobby = InLobby ? lobbyName : "";
            var name = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
            state = ClientState.Joining;
            Post(() =>
            {
                if (state != ClientState.Joining) return;
                if (FindRoom(name) != null)
                {
                    state = back;
                    Each<IMatchmakingCallbacks>(c => c.OnCreateRoomFailed(GameIdAlreadyExists, "A game with the name '" + name + "' already exists."));
                    return;
                }
                var created = new Room(name, roomOptions ?? new RoomOptions(), lobby, GameVersion);
                rooms.Add(created);
                Enter(created);
                Each<IMatchmakingCallbacks>(c => c.OnCreatedRoom());
                Each<IMatchmakingCallbacks>(c => c.OnJoinedRoom());
            });
            return true;
        }

        public static bool JoinRoom(string roomName)
        {
            if (!OnMaster("JoinRoom")) return false;
            var back = state;
            state = ClientState.Joining;
            Post(() =>
            {
                if (state != ClientState.Joining) return;
                var found = FindRoom(roomName);
                if (found == null || found.IsFull)
                {
                    state = back;
                    if (found == null)
                        Each<IMatchmakingCallbacks>(c => c.OnJoinRoomFailed(GameDoesNotExist, "Game '" + roomName + "' does not exist."));
                    else
                        Each<IMatchmakingCallbacks>(c => c.OnJoinRoomFailed(GameFull, "Game '" + roomName + "' is full."));
                    return;
                }
                Enter(found);
                Each<IMatchmakingCallbacks>(c => c.OnJoinedRoom());
            });
            return true;
        }

        /// <summary>Leaves the room: OnLeftRoom, then the client goes back to the master (OnConnectedToMaster).</summary>
        public static bool LeaveRoom()
        {
            if (!InRoom)
            {
                Debug.LogError("LeaveRoom failed: the client is not in a room.");
                return false;
            }
            state = ClientState.Leaving;
            Post(() =>
            {
                if (state != ClientState.Leaving) return;
                Exit(room, localPlayer);
                room = null;
                state = ClientState.Connecting;
                Each<IMatchmakingCallbacks>(c => c.OnLeftRoom());
                ReachMaster();
            });
            return true;
        }

        /// <summary>Leaves the room if in one (OnLeftRoom), then OnDisconnected(DisconnectByClientLogic).</summary>
        public static void Disconnect()
        {
            if (state == ClientState.Disconnected || state == ClientState.Disconnecting) return;
            state = ClientState.Disconnecting;
            Post(() =>
            {
                if (state != ClientState.Disconnecting) return;
                var left = room != null;
                if (left) Exit(room, localPlayer);
                room = null;
                lobbyName = null;
                state = ClientState.Disconnected;
                if (left) Each<IMatchmakingCallbacks>(c => c.OnLeftRoom());
                Each<IConnectionCallbacks>(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
            });
        }

        /// <summary>Test entry: another client joins the named room, creating it (with the options, in the lobby this
        /// client last joined) when it does not exist. Returns its player, or null when the room is full.</summary>
        public static Player OtherClientJoin(string roomName, string nickName, RoomOptions createOptions = null)
        {
            var target = FindRoom(roomName);
            if (target == null)
                rooms.Add(target = new Room(roomName, createOptions ?? new RoomOptions(), lobbyName ?? "", GameVersion));
            else if (target.IsFull)
                return null;
            var player = new Player(nickName);
            target.Enter(player);
            if (target == room)
                Post(() => { if (player.Room == room) Each<IInRoomCallbacks>(c => c.OnPlayerEnteredRoom(player)); });
            LobbyChanged(target);
            return player;
        }

        /// <summary>Test entry: the other client's player leaves its room.</summary>
        public static void OtherClientLeave(Player player)
        {
            if (player.Room != null)
                Exit(player.Room, player);
        }

        internal static void PlayerPropertiesChanged(Player player, ExitGames.Client.Photon.Hashtable changed)
        {
            var where = player.Room;
            if (where == room)
                Post(() => { if (room == where) Each<IInRoomCallbacks>(c => c.OnPlayerPropertiesUpdate(player, changed)); });
        }

        /// <summary>Runs, once a frame, the answers queued before the frame; what they queue waits for the next frame.
        /// If a callback throws, the answers not yet run stay queued.</summary>
        private static void RunFrame()
        {
            for (var count = pending.Count; count > 0; count--)
                pending.Dequeue()();
        }

        private static bool OnMaster(string operation)
        {
            if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby)
                return true;
            Debug.LogError(operation + " failed: the client is not on the master server (state " + state + ").");
            return false;
        }

        private static void ReachMaster()
        {
            Post(() =>
            {
                if (state != ClientState.Connecting) return;
                state = ClientState.ConnectedToMaster;
                Each<IConnectionCallbacks>(c => c.OnConnectedToMaster());
            });
        }

        private static Room FindRoom(string name)
        {
            return rooms.FirstOrDefault(r => r.Name == name && r.Version == GameVersion);
        }

        private static List<RoomInfo> RoomList()
        {
            return rooms.Where(r => r.IsVisible && r.Version == GameVersion && r.Lobby == lobbyName).Select(r => r.ForLobby()).ToList();
        }

        private static void Enter(Room target)
        {
            target.Enter(localPlayer);
            room = target;
            state = ClientState.Joined;
            LobbyChanged(target);
        }

        private static void Exit(Room from, Player player)
        {
            from.Exit(player);
            if (from.Players.Count == 0)
                rooms.Remove(from);
            if (from == room && player != localPlayer)
                Post(() => { if (room == from) Each<IInRoomCallbacks>(c => c.OnPlayerLeftRoom(player)); });
            LobbyChanged(from);
        }

        private static void LobbyChanged(Room changed)
        {
            if (changed.Version != GameVersion) return;
            Post(() =>
            {
                if (!InLobby || lobbyName != changed.Lobby) return;
                var list = RoomList();
                Each<ILobbyCallbacks>(c => c.OnRoomListUpdate(list));
            });
        }

        private static void Each<T>(Action<T> call)
        {
            foreach (var target in targets.ToArray())
                if (target is T callbacks)
                    call(callbacks);
        }

        private static void Post(Action action)
        {
            pending.Enqueue(action);
        }
    }
}
