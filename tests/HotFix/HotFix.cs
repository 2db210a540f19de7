// Hot-fix code for BindingTests and PhotonRoomTests, as a hot-fix DLL (SubGameController.bytes) would hold it: classes
// that derive from or implement CLR types through the registered adaptors, and lambdas handed to CLR delegates.
using System;
using System.Collections.Generic;
using System.IO;
using AllCommon.Scripts.Event;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

namespace HotFix
{
    /// <summary>
    /// Collects, as plain strings in Lines, what hot-fix code hears from CLR callers. Each Note
    /// method returns a delegate that, when invoked, appends its label and a text form of its
    /// arguments. The classes below override or implement CLR members, and the ones with a body add
    /// a fixed line or give a fixed result, so a caller can see which override ran.
    /// </summary>
    public static class Heard
    {
        public static readonly List<string> Lines = new List<string>();
        public static List<RoomInfo> Rooms;
        public static string All() => string.Join("|", Lines);
        public static Action Note(string what) => () => Lines.Add(what);
        public static Action<string> NoteString(string what) => s => Lines.Add(what + " " + s);
        public static Action<int> NoteInt32(string what) => i => Lines.Add(what + " " + i);
        public static Action<bool> NoteBoolean(string what) => b => Lines.Add(what + " " + b);
        public static Action<DisconnectCause> NoteDisconnectCause(string what) => c => Lines.Add(what + " " + c);
        /// <summary>
        /// Only the code is recorded; the message string is dropped.
        /// </summary>
        public static Action<short, string> NoteInt16String(string what) => (code, message) => Lines.Add(what + " " + code);
        public static Action<Player> NotePlayer(string what) => p => Lines.Add(what + " " + p.NickName);
        public static Action<Player, Hashtable> NotePlayerHashtable(string what) => (p, props) => Lines.Add(what + " " + p.NickName + " " + string.Join(",", props.Values));
        public static Action<List<RoomInfo>> NoteList(string what) => rooms =>
        {
            // The latest list is kept, so the rooms can be checked after the line is written;
            // every room needs a "GameID" entry in CustomProperties to build the line.
            Rooms = rooms;
            Lines.Add(what + " " + string.Join(",", rooms.ConvertAll(r => r.Name + ":" + r.CustomProperties["GameID"] + ":" + r.PlayerCount)));
        };
    }

    public class Callbacks : MonoBehaviourPunCallbacks
    {
        public override void OnConnectedToMaster() => Heard.Lines.Add("hot-fix OnConnectedToMaster");
    }

    public class Pun : MonoBehaviourPun
    {
        public override string ToString() => "hot-fix Pun";
    }

    public class Buffer : MemoryStream
    {
        /// <summary>
        /// Returns the one byte 7 whatever was written, so the result differs from what
        /// MemoryStream would give.
        /// </summary>
        public override byte[] ToArray() => new byte[] { 7 };
    }

    public class Events : Notifier
    {
    }

    public class WebRpc : IWebRpcCallback
    {
        public void OnWebRpcResponse(OperationResponse response) => Heard.Lines.Add("hot-fix OnWebRpcResponse");
    }

    public class Descending : IComparer<double>
    {
        /// <summary>
        /// Arguments are swapped to reverse the order: Compare(1, 2) gives 2.CompareTo(1) = 1, so
        /// larger values sort first.
        /// </summary>
        public int Compare(double x, double y) => y.CompareTo(x);
    }

    public class Lobby : ILobbyCallbacks
    {
        public void OnJoinedLobby() => Heard.Lines.Add("hot-fix OnJoinedLobby");
        public void OnLeftLobby() { }
        public void OnRoomListUpdate(List<RoomInfo> roomList) { }
        public void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics) { }
    }

    public class Behaviour : MonoBehaviour
    {
        /// <summary>
        /// Each adds its own line, so the order of the lines shows the order in which Awake and
        /// Start were called.
        /// </summary>
        void Awake() => Heard.Lines.Add("hot-fix Awake");
        void Start() => Heard.Lines.Add("hot-fix Start");
    }
}
