/*
 * Defines the protobuf messages of the Proto3A.Account package and the reflection holder they
 * share. The static constructor of AccountProtoReflection decodes an embedded descriptor and binds
 * it to eleven CLR types and their property names. Each message's Descriptor property then picks
 * its entry from MessageTypes by position. UserGame and UserRoom use the protobuf wire format:
 * WriteTo and CalculateSize leave out fields at their zero or null default,
 * MergeFrom(CodedInputStream) reads tags until the input ends, and MergeFrom(message) copies over
 * only values that are not the default. UserRoom holds a nested UserGame, which it deep-copies on
 * Clone and merges into rather than replaces.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto3A.Account {

  /// <summary>Holder for reflection information generated from AccountProto.proto</summary>
  public static class AccountProtoReflection {
    #region Descriptor
    /// <summary>File descriptor for AccountProto.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once, by the static constructor below; the runtime runs that constructor before the
    /// first access to Descriptor, so callers never see it null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AccountProtoReflection() {
      // The pieces are joined into one Base64 string and decoded to bytes. Any change to this text
      // that breaks FromBase64String or descriptor parsing throws inside the static constructor.
      // That failure then surfaces as a TypeInitializationException on the first use of this
      // class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJBY2NvdW50UHJvdG8ucHJvdG8SD3Byb3RvM0EuQWNjb3VudCIqCghVc2Vy",
            "R2FtZRIOCgZ1c2VyaWQYASABKA0SDgoGZ2FtZWlkGAIgASgNIkMKCFVzZXJS",
            "b29tEicKBGdhbWUYASABKAsyGS5wcm90bzNBLkFjY291bnQuVXNlckdhbWUS",
            "DgoGcm9vbUlEGAIgASgNIk0KDFVzZXJSZWxhdGlvbhIOCgZ1c2VyaWQYASAB",
            "KA0SDgoGZ2FtZWlkGAIgASgNEg4KBnJvb21pZBgDIAEoDRINCgVzdGF0ZRgE",
            "IAEoDSJCCgtFbXB0eVJldHVybhIOCgZ1c2VyaWQYASABKA0SEQoJZXJyb3Jj",
            "b2RlGAIgASgNEhAKCGVycm9ybXNnGAMgASgJIo4BCgZQbGF5ZXISDgoGdXNl",
            "cmlkGAEgASgNEhAKCHJlYWxuYW1lGAIgASgJEg4KBmZhY2VpZBgDIAEoDRIM",
            "CgR0ZWFtGAQgASgNEhMKC3NlYXRfbnVtYmVyGAUgASgNEg0KBXN0YXRlGAYg",
            "ASgNEhEKCXJvb21vd25lchgHIAEoDRINCgVpc19haRgIIAEoDSKIAQoHUm9v",
            "bW1zZxIOCgZyb29taWQYASABKA0SEQoJbWF4X3RlYW1zGAIgASgNEhEKCXRl",
            "YW1wbGF5cxgDIAEoDRIOCgZnYW1laWQYBCABKA0SEQoJZXJyb3Jjb2RlGAUg",
            "ASgNEhMKC2JhdHRsZW1vZGVsGAYgASgNEg8KB3JhbmRudW0YByABKA0iTgoK",
            "UGxheWVySW5mbxIsCgttcGxheWVyaW5mbxgBIAMoCzIXLnByb3RvM0EuQWNj",
            "b3VudC5QbGF5ZXISEgoKc3pEZXNjcmliZRgCIAEoCSIhChBQbGF5ZXJBbGxJ",
            "bnN0YXRlEg0KBXN0YXRlGAEgASgNIlQKEVBsYXllckxvYWRQcm9jZXNzEikK",
            "Bm1fZ2FtZRgBIAEoCzIZLnByb3RvM0EuQWNjb3VudC5Vc2VyR2FtZRIUCgxs",
            "b2FkcHJvZ3Jlc3MYAiABKA0iUgoUUGxheWVyTG9hZFByb2Nlc3NTdWMSOgoO",
            "bXBsYXllcnByb2Nlc3MYASADKAsyIi5wcm90bzNBLkFjY291bnQuUGxheWVy",
            "TG9hZFByb2Nlc3MirQIKDFBsYXllckFjdGlvbhIWCg5jdXJyZW50X2FjdGlv",
            "bhgBIAEoDRIpCgZtX2dhbWUYAiABKAsyGS5wcm90bzNBLkFjY291bnQuVXNl",
            "ckdhbWUSDgoGcm9vbWlkGAMgASgNEg0KBXNjb3JlGAQgASgNEhIKCmZpc2hf",
            "Ym9uZXMYBSABKA0SDQoFY29pbnMYBiABKA0SEAoIaXNwYXVzZWQYByABKA0S",
            "EwoLY3VycmVudGxhbmUYCCABKA0SDQoFc3BlZWQYCSABKAISEgoKY29pbm1h",
            "Z25ldBgKIAEoAhIUCgxpbnZpbmNpYmlsdHkYCyABKAISFwoPc2NvcmVtdWx0",
            "aXBsaWVyGAwgASgCEhAKCGRpc3RhbmNlGA0gASgCEg0KBWlzaWNlGA4gASgN",
            "YgZwcm90bzM="));
      // The empty array means the descriptor imports no other descriptor files.
      // Descriptor.MessageTypes matches these entries by position, and UserGame reads index 0 and
      // UserRoom reads index 1. Reordering the list therefore changes which descriptor each class
      // reports, and each name array must match its class's property names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.UserGame), global::Proto3A.Account.UserGame.Parser, new[]{ "Userid", "Gameid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.UserRoom), global::Proto3A.Account.UserRoom.Parser, new[]{ "Game", "RoomID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.UserRelation), global::Proto3A.Account.UserRelation.Parser, new[]{ "Userid", "Gameid", "Roomid", "State" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.EmptyReturn), global::Proto3A.Account.EmptyReturn.Parser, new[]{ "Userid", "Errorcode", "Errormsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.Player), global::Proto3A.Account.Player.Parser, new[]{ "Userid", "Realname", "Faceid", "Team", "SeatNumber", "State", "Roomowner", "IsAi" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.Roommsg), global::Proto3A.Account.Roommsg.Parser, new[]{ "Roomid", "MaxTeams", "Teamplays", "Gameid", "Errorcode", "Battlemodel", "Randnum" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.PlayerInfo), global::Proto3A.Account.PlayerInfo.Parser, new[]{ "Mplayerinfo", "SzDescribe" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.PlayerAllInstate), global::Proto3A.Account.PlayerAllInstate.Parser, new[]{ "State" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.PlayerLoadProcess), global::Proto3A.Account.PlayerLoadProcess.Parser, new[]{ "MGame", "Loadprogress" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.PlayerLoadProcessSuc), global::Proto3A.Account.PlayerLoadProcessSuc.Parser, new[]{ "Mplayerprocess" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.Account.PlayerAction), global::Proto3A.Account.PlayerAction.Parser, new[]{ "CurrentAction", "MGame", "Roomid", "Score", "FishBones", "Coins", "Ispaused", "Currentlane", "Speed", "Coinmagnet", "Invincibilty", "Scoremultiplier", "Distance", "Isice" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class UserGame : pb::IMessage<UserGame>
  {
    /// <summary>
    /// The factory gives the parser an empty instance, which ParseFrom then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<UserGame> _parser = new pb::MessageParser<UserGame>(() => new UserGame());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserGame> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches UserGame's place as the first entry in the type list of the static
      // constructor.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserGame() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserGame(UserGame other) : this() {
      // Both fields are uint values, so the copy made by Clone shares no state with the source.
      userid_ = other.userid_;
      gameid_ = other.gameid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserGame Clone() {
      return new UserGame(this);
    }

    /// <summary>Field number for the "userid" field.</summary>
    public const int UseridFieldNumber = 1;
    private uint userid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Userid {
      get { return userid_; }
      set {
        userid_ = value;
      }
    }

    /// <summary>Field number for the "gameid" field.</summary>
    public const int GameidFieldNumber = 2;
    private uint gameid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Gameid {
      get { return gameid_; }
      set {
        gameid_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any object that is not a UserGame, so Equals(UserGame) returns
      // false for it.
      return Equals(other as UserGame);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserGame other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Userid != other.Userid) return false;
      if (Gameid != other.Gameid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Only fields that are not zero are mixed in. For example, Userid 5 and Gameid 0 give 1 ^ 5
      // = 4. Equal messages get equal hashes because Equals compares the same two fields.
      int hash = 1;
      if (Userid != 0) hash ^= Userid.GetHashCode();
      if (Gameid != 0) hash ^= Gameid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero is the proto3 default, so it is not written. After a round trip, a Userid of 0 cannot
      // be told apart from one that was never set.
      if (Userid != 0) {
        // Tag 8 is (field 1 << 3) | wire type 0, a varint.
        output.WriteRawTag(8);
        output.WriteUInt32(Userid);
      }
      if (Gameid != 0) {
        // Tag 16 is (field 2 << 3) | wire type 0.
        output.WriteRawTag(16);
        output.WriteUInt32(Gameid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Userid != 0) {
        // Each field costs one tag byte plus its varint length. For example, Userid 300 needs a
        // 2-byte varint, so it adds 3 bytes, and a Gameid of 0 adds nothing, which matches
        // WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Userid);
      }
      if (Gameid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Gameid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserGame other) {
      if (other == null) {
        return;
      }
      // Only values that are not zero are copied, so a merge can never reset a field back to 0.
      if (other.Userid != 0) {
        Userid = other.Userid;
      }
      if (other.Gameid != 0) {
        Gameid = other.Gameid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input ends, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are read past and thrown away; they are not kept, so writing the
            // message out again drops them.
            input.SkipLastField();
            break;
          case 8: {
            // If the same field appears more than once, the later value overwrites the earlier
            // one.
            Userid = input.ReadUInt32();
            break;
          }
          case 16: {
            Gameid = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

  public sealed class UserRoom : pb::IMessage<UserRoom>
  {
    private static readonly pb::MessageParser<UserRoom> _parser = new pb::MessageParser<UserRoom>(() => new UserRoom());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserRoom> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRoom() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRoom(UserRoom other) : this() {
      // Game is deep-cloned so that changes to the copy's nested message do not reach the source;
      // a null Game stays null.
      Game = other.game_ != null ? other.Game.Clone() : null;
      roomID_ = other.roomID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRoom Clone() {
      return new UserRoom(this);
    }

    /// <summary>Field number for the "game" field.</summary>
    public const int GameFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. WriteTo, CalculateSize and GetHashCode all check for null
    /// before using Game.
    /// </summary>
    private global::Proto3A.Account.UserGame game_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Proto3A.Account.UserGame Game {
      get { return game_; }
      set {
        game_ = value;
      }
    }

    /// <summary>Field number for the "roomID" field.</summary>
    public const int RoomIDFieldNumber = 2;
    private uint roomID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RoomID {
      get { return roomID_; }
      set {
        roomID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserRoom);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal. Otherwise it calls
      // UserGame.Equals, so the nested values are compared field by field.
      if (!object.Equals(Game, other.Game)) return false;
      if (RoomID != other.RoomID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The nested message adds its own field-based hash, so it stays consistent with the deep
      // comparison in Equals.
      if (game_ != null) hash ^= Game.GetHashCode();
      if (RoomID != 0) hash ^= RoomID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (game_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, length-delimited; WriteMessage writes the body's
        // length before the body.
        output.WriteRawTag(10);
        output.WriteMessage(Game);
      }
      if (RoomID != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(RoomID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (game_ != null) {
        // ComputeMessageSize counts the length prefix as well as the body. For example, a Game
        // holding only Userid 5 has a 2-byte body, so the result is 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Game);
      }
      if (RoomID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RoomID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserRoom other) {
      if (other == null) {
        return;
      }
      if (other.game_ != null) {
        // An empty target is created first, so the merge copies over only other.Game's fields that
        // are not zero instead of replacing the whole object.
        if (game_ == null) {
          Game = new global::Proto3A.Account.UserGame();
        }
        Game.MergeFrom(other.Game);
      }
      if (other.RoomID != 0) {
        RoomID = other.RoomID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into the same Game rather than replacing it,
            // which matches MergeFrom(UserRoom).
            if (game_ == null) {
              Game = new global::Proto3A.Account.UserGame();
            }
            input.ReadMessage(Game);
            break;
          }
          case 16: {
            RoomID = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
