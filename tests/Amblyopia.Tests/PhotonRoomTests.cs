/*
 * Drives a PhotonManagerMain instance through hot-fix code and checks that each Photon callback
 * reaches the delegate stored in its matching field. Every delegate field is first replaced by a
 * hot-fix lambda. Init is then called through the domain, and the test walks the whole path in
 * order: offline connect, lobby, room list, failed join and create, joining, other players
 * entering, changing properties and leaving, and the leave chain back to disconnect. After each
 * step, Hears compares the callbacks logged since the previous check, so the steps depend on their
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AllCommon.Scripts.Photon;
using Amblyopia.Tests.Driver;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using Xunit;

namespace Amblyopia.Tests
{
    public class PhotonRoomTests
    {
        [Fact]
        public void RoomManagerSetUpByHotFixCodeForwardsEachPhotonCallbackToItsDelegate()
        {
            using var program = new ProgramSession(null);
            var d = HotFixDomain.Start();
            var type = typeof(PhotonManagerMain);
            var manager = (PhotonManagerMain)d.Call(type, "get_Instance", null);
            Assert.Same(PhotonManagerMain.Instance, manager);
            // Each public delegate-typed field must be redirected into the domain. It gets a
            // lambda named after the field with "Dele" removed, so a field XDele gets lambda X.
            // Reading the field natively and through LoadField must give the same object.
            foreach (var f in type.GetFields().Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                Assert.True(d.IsRedirected(f), f.Name);
                d.StoreField(f, manager, d.Lambda(f.FieldType, f.Name.Replace("Dele", "")));
                Assert.IsType(f.FieldType, f.GetValue(manager));
                Assert.Same(f.GetValue(manager), d.LoadField(f, manager));
            }
            d.Call(type, "Init", manager, 20, 10, "me", "1.0");
            Assert.Equal((20, 10, "me", "1.0"), (PhotonNetwork.SendRate, PhotonNetwork.SerializationRate, PhotonNetwork.NickName, PhotonNetwork.GameVersion));

            // The Heard.All log keeps every earlier entry, so heard accumulates each expected
            // batch plus "|". After two checks it holds
            // "ConnectedToMaster|JoinedLobby|RoomListUpdate |".
            string heard = "";
            void Hears(string lines) // the hot-fix delegates heard these since the last call
            {
                program.Run("wait 0.2");
                Assert.Equal(heard + lines, d.HotFix("Heard", "All"));
                heard += lines + "|";
            }
            try
            {
                manager.SetOfflineMode(true);
                Hears("ConnectedToMaster");
                manager.JoinLobby("hall");
                // Nothing after "RoomListUpdate " means the lobby's room list is empty.
                Hears("JoinedLobby|RoomListUpdate ");
                var first = PhotonNetwork.OtherClientJoin("room2", "other", new RoomOptions
                {
                    MaxPlayers = 3, CustomRoomProperties = new Hashtable { { "GameID", "G9" } }, CustomRoomPropertiesForLobby = new[] { "GameID" },
                });
                // A listed room reads as name:GameID:player count. GameID appears because it is
                // listed in CustomRoomPropertiesForLobby.
                Hears("RoomListUpdate room2:G9:1");
                var listed = ((List<RoomInfo>)d.LoadedTypes["HotFix.Heard"].TypeForCLR.GetField("Rooms").GetValue(null))[0];
                d.Same(typeof(RoomInfo), listed, "ToStringFull PlayerCount MaxPlayers CustomProperties Name");
                manager.JoinRoom("nowhere");
                // Joining an unknown room and creating the already open room2 each fail with their
                // own code.
                Hears("JoinRoomFailed 32758");
                manager.CreateRoom(4, "G7", "room2");
                Hears("CreateRoomFailed 32766");
                manager.JoinRoom("room2");
                Hears("JoinedRoom");
                Assert.True(manager.InRoom);
                var room = PhotonNetwork.CurrentRoom;
                d.Same(typeof(Room), room, "Name PlayerCount MaxPlayers Players");
                Assert.Equal(2, d.Call(typeof(RoomInfo).GetMethod("get_PlayerCount"), room));

                var second = PhotonNetwork.OtherClientJoin("room2", "second");
                Hears("PlayerEnteredRoom second");
                Assert.Equal(true, d.Call(typeof(Player).GetMethod("SetCustomProperties"), second, new Hashtable { { "score", 5 } }, null, null));
                Hears("PlayerPropertiesUpdate second 5");
                d.Same(typeof(Player), second, "ToStringFull CustomProperties");
                PhotonNetwork.OtherClientLeave(second);
                Hears("PlayerLeftRoom second");
                // Each Level call steps back one stage: out of the room to the master server, then
                // out of the lobby, then a disconnect.
                manager.Level();
                Hears("LeftRoom|ConnectedToMaster");

                manager.JoinLobby("hall");
                Hears("JoinedLobby|RoomListUpdate room2:G9:1");
                manager.CreateRoom(4, "G7", "room1");
                Hears("CreatedRoom|JoinedRoom");
                Assert.Equal("G7", ((Hashtable)d.Call(typeof(RoomInfo).GetMethod("get_CustomProperties"), PhotonNetwork.CurrentRoom))["GameID"]);
                manager.Level();
                Hears("LeftRoom|ConnectedToMaster");
                manager.JoinLobby("hall");
                Hears("JoinedLobby|RoomListUpdate room2:G9:1");
                PhotonNetwork.OtherClientLeave(first);
                Hears("RoomListUpdate ");
                manager.Level();
                Hears("LeftLobby");
                manager.Level();
                Hears("Disconnected DisconnectByClientLogic");
                Assert.False(manager.IsConnected);
            }
            finally
            {
                // Runs even when an assertion fails, so the client never stays connected for later
                // tests.
                PhotonNetwork.Disconnect();
                program.Run("wait 0.1");
            }
        }
    }
}
