/*
 * Checks that three generated protobuf message types come back unchanged after being written to
 * bytes and parsed again: a player list with a repeated nested field, an action with a nested game
 * and a float, and a heartbeat.
 */
using Google.Protobuf;
using Proto3A.Account;
using Proto3A.HeartBeat;
using Xunit;

namespace Amblyopia.Tests
{
    public class ProtoMessageTests
    {
        [Fact]
        public void AccountPlayerActionAndHeartBeatMessagesRoundTrip()
        {
            var player = new PlayerInfo { SzDescribe = "room 7" };
            player.Mplayerinfo.Add(new Player { Userid = 12, Realname = "Li", SeatNumber = 2, IsAi = 1 });
            var playerBack = PlayerInfo.Parser.ParseFrom(player.ToByteArray());
            // Generated protobuf messages compare by value, so this equality also covers the
            // repeated player entries; the read at index 0 confirms the entry kept its fields.
            Assert.Equal(player, playerBack);
            Assert.Equal("Li", playerBack.Mplayerinfo[0].Realname);

            var action = new PlayerAction { CurrentAction = 3, MGame = new UserGame { Userid = 12, Gameid = 5 }, Score = 900, Speed = 1.5f };
            var actionBack = PlayerAction.Parser.ParseFrom(action.ToByteArray());
            Assert.Equal(5u, actionBack.MGame.Gameid);
            // 1.5 is exactly representable as a float, so exact equality after the round trip is
            // valid.
            Assert.Equal(1.5f, actionBack.Speed);
            Assert.Equal(900u, actionBack.Score);

            var beat = new HeartBeatSuc { Sendtickcount = 41, Recvtickcount = 42 };
            Assert.Equal(beat, HeartBeatSuc.Parser.ParseFrom(beat.ToByteArray()));
        }
    }
}
