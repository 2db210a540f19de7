/*
 * Protocol Buffers messages for account, room and player data, built on Google.Protobuf. Each
 * class keeps its fields in private backing members with zero or empty defaults. WriteTo and
 * CalculateSize skip every field still at its default, so a new message encodes to zero bytes, and
 * MergeFrom(CodedInputStream) reads tags back into the same properties. Parsing goes through each
 * static Parser, which makes a new instance and fills it. Player is the repeated element of
 * PlayerInfo, PlayerLoadProcess is the repeated element of PlayerLoadProcessSuc, and UserGame is
 * nested in PlayerLoadProcess.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto3A.Account {

  #region Messages
  /// <summary>
  /// Four uint fields numbered 1 to 4, all encoded as varints. A value of 0 is both the default and
  /// absent on the wire, so after parsing a field sent as 0 cannot be told apart from one never
  /// sent.
  /// </summary>
  public sealed class UserRelation : pb::IMessage<UserRelation>
  {
    /// <summary>
    /// Shared parser whose factory lambda makes a new UserRelation for each parse, so every
    /// ParseFrom result starts from all-zero fields.
    /// </summary>
    private static readonly pb::MessageParser<UserRelation> _parser = new pb::MessageParser<UserRelation>(() => new UserRelation());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserRelation> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // MessageTypes lists the top-level messages of the account proto file in declaration order,
      // 0-based, so index 2 is the third one. The index must match that order or reflection and
      // JSON formatting would describe the wrong message.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRelation() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRelation(UserRelation other) : this() {
      userid_ = other.userid_;
      gameid_ = other.gameid_;
      roomid_ = other.roomid_;
      state_ = other.state_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserRelation Clone() {
      return new UserRelation(this);
    }

    /// <summary>Field number for the "userid" field.</summary>
    public const int UseridFieldNumber = 1;
    /// <summary>
    /// 0 is the proto3 default here: WriteTo leaves it out and MergeFrom(UserRelation) never copies
    /// it over an existing value.
    /// </summary>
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

    /// <summary>Field number for the "roomid" field.</summary>
    public const int RoomidFieldNumber = 3;
    private uint roomid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Roomid {
      get { return roomid_; }
      set {
        roomid_ = value;
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 4;
    private uint state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserRelation);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserRelation other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Userid != other.Userid) return false;
      if (Gameid != other.Gameid) return false;
      if (Roomid != other.Roomid) return false;
      if (State != other.State) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each non-zero field, and a uint hashes to its own value:
      // Userid 5 and State 3 give 1^5^3 = 7. Equal values cancel (Userid 5 with Gameid 5 gives 1),
      // which only adds collisions because Equals still tells them apart.
      int hash = 1;
      if (Userid != 0) hash ^= Userid.GetHashCode();
      if (Gameid != 0) hash ^= Gameid.GetHashCode();
      if (Roomid != 0) hash ^= Roomid.GetHashCode();
      if (State != 0) hash ^= State.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Userid != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Userid);
      }
      if (Gameid != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Gameid);
      }
      if (Roomid != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Roomid);
      }
      if (State != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(State);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Userid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Userid);
      }
      if (Gameid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Gameid);
      }
      if (Roomid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Roomid);
      }
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(State);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserRelation other) {
      if (other == null) {
        return;
      }
      if (other.Userid != 0) {
        Userid = other.Userid;
      }
      if (other.Gameid != 0) {
        Gameid = other.Gameid;
      }
      if (other.Roomid != 0) {
        Roomid = other.Roomid;
      }
      if (other.State != 0) {
        State = other.State;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type. Type 4 ends a group, so returning here
      // hands the stream back to whoever is reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          // Tag 8 is field 1 as a varint. The case labels must equal the tags written in WriteTo,
          // or a round trip loses the field.
          case 8: {
            Userid = input.ReadUInt32();
            break;
          }
          case 16: {
            Gameid = input.ReadUInt32();
            break;
          }
          case 24: {
            Roomid = input.ReadUInt32();
            break;
          }
          case 32: {
            State = input.ReadUInt32();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// Holds a uint field 1, a uint field 2 and a string field 3. Each of them is left off the wire
  /// when it is zero or empty.
  /// </summary>
  public sealed class EmptyReturn : pb::IMessage<EmptyReturn>
  {
    private static readonly pb::MessageParser<EmptyReturn> _parser = new pb::MessageParser<EmptyReturn>(() => new EmptyReturn());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EmptyReturn> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the account file's message list, so the fourth top-level message.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmptyReturn() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmptyReturn(EmptyReturn other) : this() {
      userid_ = other.userid_;
      errorcode_ = other.errorcode_;
      errormsg_ = other.errormsg_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmptyReturn Clone() {
      return new EmptyReturn(this);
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

    /// <summary>Field number for the "errorcode" field.</summary>
    public const int ErrorcodeFieldNumber = 2;
    private uint errorcode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Errorcode {
      get { return errorcode_; }
      set {
        errorcode_ = value;
      }
    }

    /// <summary>Field number for the "errormsg" field.</summary>
    public const int ErrormsgFieldNumber = 3;
    /// <summary>
    /// Starts as "" rather than null, so the Length checks in GetHashCode, WriteTo, CalculateSize
    /// and MergeFrom never meet null. The setter keeps that rule by throwing ArgumentNullException
    /// for null.
    /// </summary>
    private string errormsg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Errormsg {
      get { return errormsg_; }
      set {
        errormsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EmptyReturn);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EmptyReturn other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Userid != other.Userid) return false;
      if (Errorcode != other.Errorcode) return false;
      // The string != operator compares contents, so two messages whose texts are equal count as
      // equal even when they hold different string objects.
      if (Errormsg != other.Errormsg) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Userid != 0) hash ^= Userid.GetHashCode();
      if (Errorcode != 0) hash ^= Errorcode.GetHashCode();
      // An empty Errormsg is treated like a zero number and left out of the hash, so a default
      // message still hashes to 1.
      if (Errormsg.Length != 0) hash ^= Errormsg.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Userid != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Userid);
      }
      if (Errorcode != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Errorcode);
      }
      if (Errormsg.Length != 0) {
        // Tag 26 is field 3 with wire type 2, length-delimited: 3<<3 | 2. WriteString writes the
        // UTF-8 byte length as a varint, then the bytes.
        output.WriteRawTag(26);
        output.WriteString(Errormsg);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Userid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Userid);
      }
      if (Errorcode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Errorcode);
      }
      if (Errormsg.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. "abc" is 1 + 3, so with
        // the tag this field adds 5 bytes; non-ASCII characters take more than one byte each.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Errormsg);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EmptyReturn other) {
      if (other == null) {
        return;
      }
      if (other.Userid != 0) {
        Userid = other.Userid;
      }
      if (other.Errorcode != 0) {
        Errorcode = other.Errorcode;
      }
      // An empty Errormsg in other does not clear text already held here.
      if (other.Errormsg.Length != 0) {
        Errormsg = other.Errormsg;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 8: {
            Userid = input.ReadUInt32();
            break;
          }
          case 16: {
            Errorcode = input.ReadUInt32();
            break;
          }
          case 26: {
            // ReadString reads the length prefix and decodes that many UTF-8 bytes; the setter
            // then stores the result.
            Errormsg = input.ReadString();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// Eight fields: a uint number 1, a string number 2 and six more uint fields numbered 3 to 8.
  /// Inside PlayerInfo each Player is written as a nested length-delimited record.
  /// </summary>
  public sealed class Player : pb::IMessage<Player>
  {
    private static readonly pb::MessageParser<Player> _parser = new pb::MessageParser<Player>(() => new Player());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Player> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4, the fifth top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player(Player other) : this() {
      userid_ = other.userid_;
      realname_ = other.realname_;
      faceid_ = other.faceid_;
      team_ = other.team_;
      seatNumber_ = other.seatNumber_;
      state_ = other.state_;
      roomowner_ = other.roomowner_;
      isAi_ = other.isAi_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Player Clone() {
      return new Player(this);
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

    /// <summary>Field number for the "realname" field.</summary>
    public const int RealnameFieldNumber = 2;
    private string realname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Realname {
      get { return realname_; }
      set {
        // Rejecting null here keeps Realname at "" when it is unset, which the Length checks below
        // rely on.
        realname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "faceid" field.</summary>
    public const int FaceidFieldNumber = 3;
    private uint faceid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Faceid {
      get { return faceid_; }
      set {
        faceid_ = value;
      }
    }

    /// <summary>Field number for the "team" field.</summary>
    public const int TeamFieldNumber = 4;
    private uint team_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Team {
      get { return team_; }
      set {
        team_ = value;
      }
    }

    /// <summary>Field number for the "seat_number" field.</summary>
    public const int SeatNumberFieldNumber = 5;
    private uint seatNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SeatNumber {
      get { return seatNumber_; }
      set {
        seatNumber_ = value;
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 6;
    private uint state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "roomowner" field.</summary>
    public const int RoomownerFieldNumber = 7;
    private uint roomowner_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Roomowner {
      get { return roomowner_; }
      set {
        roomowner_ = value;
      }
    }

    /// <summary>Field number for the "is_ai" field.</summary>
    public const int IsAiFieldNumber = 8;
    private uint isAi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint IsAi {
      get { return isAi_; }
      set {
        isAi_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Player);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Player other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Userid != other.Userid) return false;
      if (Realname != other.Realname) return false;
      if (Faceid != other.Faceid) return false;
      if (Team != other.Team) return false;
      if (SeatNumber != other.SeatNumber) return false;
      if (State != other.State) return false;
      if (Roomowner != other.Roomowner) return false;
      if (IsAi != other.IsAi) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Realname goes in through string.GetHashCode, which is not guaranteed to be stable across
      // processes or runtimes. Keep this hash for in-memory collections; do not store it or send
      // it.
      int hash = 1;
      if (Userid != 0) hash ^= Userid.GetHashCode();
      if (Realname.Length != 0) hash ^= Realname.GetHashCode();
      if (Faceid != 0) hash ^= Faceid.GetHashCode();
      if (Team != 0) hash ^= Team.GetHashCode();
      if (SeatNumber != 0) hash ^= SeatNumber.GetHashCode();
      if (State != 0) hash ^= State.GetHashCode();
      if (Roomowner != 0) hash ^= Roomowner.GetHashCode();
      if (IsAi != 0) hash ^= IsAi.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Userid != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Userid);
      }
      if (Realname.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Realname);
      }
      if (Faceid != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Faceid);
      }
      if (Team != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(Team);
      }
      if (SeatNumber != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(SeatNumber);
      }
      if (State != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(State);
      }
      if (Roomowner != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(Roomowner);
      }
      if (IsAi != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(IsAi);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Userid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Userid);
      }
      if (Realname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Realname);
      }
      if (Faceid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Faceid);
      }
      if (Team != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Team);
      }
      if (SeatNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SeatNumber);
      }
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(State);
      }
      if (Roomowner != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Roomowner);
      }
      if (IsAi != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(IsAi);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Player other) {
      if (other == null) {
        return;
      }
      if (other.Userid != 0) {
        Userid = other.Userid;
      }
      if (other.Realname.Length != 0) {
        Realname = other.Realname;
      }
      if (other.Faceid != 0) {
        Faceid = other.Faceid;
      }
      if (other.Team != 0) {
        Team = other.Team;
      }
      if (other.SeatNumber != 0) {
        SeatNumber = other.SeatNumber;
      }
      if (other.State != 0) {
        State = other.State;
      }
      if (other.Roomowner != 0) {
        Roomowner = other.Roomowner;
      }
      if (other.IsAi != 0) {
        IsAi = other.IsAi;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 8: {
            Userid = input.ReadUInt32();
            break;
          }
          // Tag 18 is field 2, length-delimited; the string setter stores the decoded text.
          case 18: {
            Realname = input.ReadString();
            break;
          }
          case 24: {
            Faceid = input.ReadUInt32();
            break;
          }
          case 32: {
            Team = input.ReadUInt32();
            break;
          }
          case 40: {
            SeatNumber = input.ReadUInt32();
            break;
          }
          case 48: {
            State = input.ReadUInt32();
            break;
          }
          case 56: {
            Roomowner = input.ReadUInt32();
            break;
          }
          case 64: {
            IsAi = input.ReadUInt32();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// Seven uint fields numbered 1 to 7, all encoded as varints and all omitted when 0.
  /// </summary>
  public sealed class Roommsg : pb::IMessage<Roommsg>
  {
    private static readonly pb::MessageParser<Roommsg> _parser = new pb::MessageParser<Roommsg>(() => new Roommsg());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Roommsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5, the sixth top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Roommsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Roommsg(Roommsg other) : this() {
      roomid_ = other.roomid_;
      maxTeams_ = other.maxTeams_;
      teamplays_ = other.teamplays_;
      gameid_ = other.gameid_;
      errorcode_ = other.errorcode_;
      battlemodel_ = other.battlemodel_;
      randnum_ = other.randnum_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Roommsg Clone() {
      return new Roommsg(this);
    }

    /// <summary>Field number for the "roomid" field.</summary>
    public const int RoomidFieldNumber = 1;
    /// <summary>
    /// Varint sizes for these uint fields: values up to 127 take one byte, 128 to 16383 take two,
    /// and the largest uint takes five.
    /// </summary>
    private uint roomid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Roomid {
      get { return roomid_; }
      set {
        roomid_ = value;
      }
    }

    /// <summary>Field number for the "max_teams" field.</summary>
    public const int MaxTeamsFieldNumber = 2;
    private uint maxTeams_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MaxTeams {
      get { return maxTeams_; }
      set {
        maxTeams_ = value;
      }
    }

    /// <summary>Field number for the "teamplays" field.</summary>
    public const int TeamplaysFieldNumber = 3;
    private uint teamplays_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Teamplays {
      get { return teamplays_; }
      set {
        teamplays_ = value;
      }
    }

    /// <summary>Field number for the "gameid" field.</summary>
    public const int GameidFieldNumber = 4;
    private uint gameid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Gameid {
      get { return gameid_; }
      set {
        gameid_ = value;
      }
    }

    /// <summary>Field number for the "errorcode" field.</summary>
    public const int ErrorcodeFieldNumber = 5;
    private uint errorcode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Errorcode {
      get { return errorcode_; }
      set {
        errorcode_ = value;
      }
    }

    /// <summary>Field number for the "battlemodel" field.</summary>
    public const int BattlemodelFieldNumber = 6;
    private uint battlemodel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Battlemodel {
      get { return battlemodel_; }
      set {
        battlemodel_ = value;
      }
    }

    /// <summary>Field number for the "randnum" field.</summary>
    public const int RandnumFieldNumber = 7;
    private uint randnum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Randnum {
      get { return randnum_; }
      set {
        randnum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Roommsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Roommsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Roomid != other.Roomid) return false;
      if (MaxTeams != other.MaxTeams) return false;
      if (Teamplays != other.Teamplays) return false;
      if (Gameid != other.Gameid) return false;
      if (Errorcode != other.Errorcode) return false;
      if (Battlemodel != other.Battlemodel) return false;
      if (Randnum != other.Randnum) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Worked case: Roomid 12 and MaxTeams 2 with the rest zero give 1^12 = 13, then 13^2 = 15.
      if (Roomid != 0) hash ^= Roomid.GetHashCode();
      if (MaxTeams != 0) hash ^= MaxTeams.GetHashCode();
      if (Teamplays != 0) hash ^= Teamplays.GetHashCode();
      if (Gameid != 0) hash ^= Gameid.GetHashCode();
      if (Errorcode != 0) hash ^= Errorcode.GetHashCode();
      if (Battlemodel != 0) hash ^= Battlemodel.GetHashCode();
      if (Randnum != 0) hash ^= Randnum.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Roomid != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Roomid);
      }
      if (MaxTeams != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(MaxTeams);
      }
      if (Teamplays != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Teamplays);
      }
      if (Gameid != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(Gameid);
      }
      if (Errorcode != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Errorcode);
      }
      if (Battlemodel != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(Battlemodel);
      }
      if (Randnum != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(Randnum);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Roomid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Roomid);
      }
      if (MaxTeams != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MaxTeams);
      }
      if (Teamplays != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Teamplays);
      }
      if (Gameid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Gameid);
      }
      if (Errorcode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Errorcode);
      }
      if (Battlemodel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Battlemodel);
      }
      if (Randnum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Randnum);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Roommsg other) {
      if (other == null) {
        return;
      }
      if (other.Roomid != 0) {
        Roomid = other.Roomid;
      }
      if (other.MaxTeams != 0) {
        MaxTeams = other.MaxTeams;
      }
      if (other.Teamplays != 0) {
        Teamplays = other.Teamplays;
      }
      if (other.Gameid != 0) {
        Gameid = other.Gameid;
      }
      if (other.Errorcode != 0) {
        Errorcode = other.Errorcode;
      }
      if (other.Battlemodel != 0) {
        Battlemodel = other.Battlemodel;
      }
      if (other.Randnum != 0) {
        Randnum = other.Randnum;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 8: {
            Roomid = input.ReadUInt32();
            break;
          }
          case 16: {
            MaxTeams = input.ReadUInt32();
            break;
          }
          case 24: {
            Teamplays = input.ReadUInt32();
            break;
          }
          case 32: {
            Gameid = input.ReadUInt32();
            break;
          }
          case 40: {
            Errorcode = input.ReadUInt32();
            break;
          }
          case 48: {
            Battlemodel = input.ReadUInt32();
            break;
          }
          case 56: {
            Randnum = input.ReadUInt32();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// A repeated list of Player messages as field 1 plus a string as field 2.
  /// </summary>
  public sealed class PlayerInfo : pb::IMessage<PlayerInfo>
  {
    private static readonly pb::MessageParser<PlayerInfo> _parser = new pb::MessageParser<PlayerInfo>(() => new PlayerInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6, the seventh top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfo(PlayerInfo other) : this() {
      // The list is cloned rather than shared, so adding or removing entries on the copy leaves
      // the original's list unchanged.
      mplayerinfo_ = other.mplayerinfo_.Clone();
      szDescribe_ = other.szDescribe_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfo Clone() {
      return new PlayerInfo(this);
    }

    /// <summary>Field number for the "mplayerinfo" field.</summary>
    public const int MplayerinfoFieldNumber = 1;
    /// <summary>
    /// Codec for the repeated field: tag 10 is field 1 with wire type 2, and Player.Parser builds
    /// each element. WriteTo, CalculateSize and the parse loop all use this one codec, so both
    /// directions encode the same way.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto3A.Account.Player> _repeated_mplayerinfo_codec
        = pb::FieldCodec.ForMessage(10, global::Proto3A.Account.Player.Parser);
    /// <summary>
    /// Readonly with no setter on the property. Callers change the contents but cannot swap in
    /// another list, so the field is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto3A.Account.Player> mplayerinfo_ = new pbc::RepeatedField<global::Proto3A.Account.Player>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Proto3A.Account.Player> Mplayerinfo {
      get { return mplayerinfo_; }
    }

    /// <summary>Field number for the "szDescribe" field.</summary>
    public const int SzDescribeFieldNumber = 2;
    private string szDescribe_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SzDescribe {
      get { return szDescribe_; }
      set {
        szDescribe_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so the same players in
      // another order make the messages unequal.
      if(!mplayerinfo_.Equals(other.mplayerinfo_)) return false;
      if (SzDescribe != other.SzDescribe) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is mixed in even when the list is empty, unlike the scalar fields, which
      // are skipped at their default.
      hash ^= mplayerinfo_.GetHashCode();
      if (SzDescribe.Length != 0) hash ^= SzDescribe.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each Player goes out as its own tag-10 record followed by its length and bytes. An empty
      // list writes nothing.
      mplayerinfo_.WriteTo(output, _repeated_mplayerinfo_codec);
      if (SzDescribe.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SzDescribe);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each element costs one tag byte, a length prefix and its body. Two players of 9 and 4
      // bytes add (1+1+9) + (1+1+4) = 17.
      size += mplayerinfo_.CalculateSize(_repeated_mplayerinfo_codec);
      if (SzDescribe.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SzDescribe);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerInfo other) {
      if (other == null) {
        return;
      }
      // Repeated fields are appended, not replaced: merging a message with 3 players into one with
      // 2 leaves 5, with the original two first.
      mplayerinfo_.Add(other.mplayerinfo_);
      if (other.SzDescribe.Length != 0) {
        SzDescribe = other.SzDescribe;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 10: {
            // Each tag-10 record appends to the list, so players arrive in wire order and several
            // records build up one list.
            mplayerinfo_.AddEntriesFrom(input, _repeated_mplayerinfo_codec);
            break;
          }
          case 18: {
            SzDescribe = input.ReadString();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// A single uint State as field 1. With State 0 the message encodes to zero bytes.
  /// </summary>
  public sealed class PlayerAllInstate : pb::IMessage<PlayerAllInstate>
  {
    private static readonly pb::MessageParser<PlayerAllInstate> _parser = new pb::MessageParser<PlayerAllInstate>(() => new PlayerAllInstate());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerAllInstate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7, the eighth top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerAllInstate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerAllInstate(PlayerAllInstate other) : this() {
      state_ = other.state_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerAllInstate Clone() {
      return new PlayerAllInstate(this);
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 1;
    private uint state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerAllInstate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerAllInstate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (State != other.State) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // State 4 gives 1^4 = 5, and a default message hashes to 1.
      if (State != 0) hash ^= State.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(State);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(State);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerAllInstate other) {
      if (other == null) {
        return;
      }
      // A State of 0 in other leaves the current value.
      if (other.State != 0) {
        State = other.State;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 8: {
            State = input.ReadUInt32();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// Pairs a nested UserGame (field 1) with a uint progress value (field 2). Unlike the scalar
  /// fields, MGame has presence: null means absent, while a non-null but empty UserGame is still
  /// written.
  /// </summary>
  public sealed class PlayerLoadProcess : pb::IMessage<PlayerLoadProcess>
  {
    private static readonly pb::MessageParser<PlayerLoadProcess> _parser = new pb::MessageParser<PlayerLoadProcess>(() => new PlayerLoadProcess());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerLoadProcess> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8, the ninth top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcess() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcess(PlayerLoadProcess other) : this() {
      // Clones the nested message, so a change to the copy's MGame does not reach the original; a
      // null MGame stays null.
      mGame_ = other.mGame_ != null ? other.mGame_.Clone() : null;
      loadprogress_ = other.loadprogress_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcess Clone() {
      return new PlayerLoadProcess(this);
    }

    /// <summary>Field number for the "m_game" field.</summary>
    public const int MGameFieldNumber = 1;
    /// <summary>
    /// Stays null until it is set or a tag-10 record is parsed.
    /// </summary>
    private global::Proto3A.Account.UserGame mGame_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Proto3A.Account.UserGame MGame {
      get { return mGame_; }
      set {
        mGame_ = value;
      }
    }

    /// <summary>Field number for the "loadprogress" field.</summary>
    public const int LoadprogressFieldNumber = 2;
    private uint loadprogress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Loadprogress {
      get { return loadprogress_; }
      set {
        loadprogress_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerLoadProcess);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerLoadProcess other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles null on either side. Both null are equal and one null is unequal;
      // otherwise UserGame's own Equals decides.
      if (!object.Equals(MGame, other.MGame)) return false;
      if (Loadprogress != other.Loadprogress) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A null MGame adds nothing, so a default message hashes to 1.
      if (mGame_ != null) hash ^= MGame.GetHashCode();
      if (Loadprogress != 0) hash ^= Loadprogress.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (mGame_ != null) {
        // Tag 10 is field 1, length-delimited; WriteMessage writes MGame's size and then its
        // fields.
        output.WriteRawTag(10);
        output.WriteMessage(MGame);
      }
      if (Loadprogress != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Loadprogress);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (mGame_ != null) {
        // An empty but present UserGame still costs 2 bytes: the tag plus a zero length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MGame);
      }
      if (Loadprogress != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Loadprogress);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerLoadProcess other) {
      if (other == null) {
        return;
      }
      // Nested messages merge recursively. A missing MGame is created first, then other's set
      // fields are laid over it, so fields here that other leaves unset survive.
      if (other.mGame_ != null) {
        if (mGame_ == null) {
          MGame = new global::Proto3A.Account.UserGame();
        }
        MGame.MergeFrom(other.MGame);
      }
      if (other.Loadprogress != 0) {
        Loadprogress = other.Loadprogress;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 10: {
            // Repeated tag-10 records merge into the same UserGame instead of replacing it, which
            // matches the object merge above.
            if (mGame_ == null) {
              MGame = new global::Proto3A.Account.UserGame();
            }
            input.ReadMessage(MGame);
            break;
          }
          case 16: {
            // Tag 16 is field 2 as a varint.
            Loadprogress = input.ReadUInt32();
            break;
          }
        }
      }
    }


  }

  /// <summary>
  /// Holds only a repeated list of PlayerLoadProcess entries as field 1.
  /// </summary>
  public sealed class PlayerLoadProcessSuc : pb::IMessage<PlayerLoadProcessSuc>
  {
    private static readonly pb::MessageParser<PlayerLoadProcessSuc> _parser = new pb::MessageParser<PlayerLoadProcessSuc>(() => new PlayerLoadProcessSuc());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerLoadProcessSuc> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9, the tenth top-level message of the account proto file.
      get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcessSuc() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcessSuc(PlayerLoadProcessSuc other) : this() {
      // The list is cloned, so the copy gets its own list instead of sharing the original's.
      mplayerprocess_ = other.mplayerprocess_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerLoadProcessSuc Clone() {
      return new PlayerLoadProcessSuc(this);
    }

    /// <summary>Field number for the "mplayerprocess" field.</summary>
    public const int MplayerprocessFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited. PlayerLoadProcess.Parser builds each entry, and the
    /// same codec serves writing, sizing and reading.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto3A.Account.PlayerLoadProcess> _repeated_mplayerprocess_codec
        = pb::FieldCodec.ForMessage(10, global::Proto3A.Account.PlayerLoadProcess.Parser);
    private readonly pbc::RepeatedField<global::Proto3A.Account.PlayerLoadProcess> mplayerprocess_ = new pbc::RepeatedField<global::Proto3A.Account.PlayerLoadProcess>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Proto3A.Account.PlayerLoadProcess> Mplayerprocess {
      get { return mplayerprocess_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerLoadProcessSuc);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerLoadProcessSuc other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only when both lists hold equal entries in the same order.
      if(!mplayerprocess_.Equals(other.mplayerprocess_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= mplayerprocess_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 record per entry; an empty list gives an empty message.
      mplayerprocess_.WriteTo(output, _repeated_mplayerprocess_codec);
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // One entry with Loadprogress 50 and no MGame has a 2-byte body, so it adds 1 tag + 1 length
      // + 2 = 4 bytes.
      size += mplayerprocess_.CalculateSize(_repeated_mplayerprocess_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerLoadProcessSuc other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones instead of replacing them.
      mplayerprocess_.Add(other.mplayerprocess_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            break;
          case 10: {
            // Each tag-10 record parses one PlayerLoadProcess and appends it in wire order.
            mplayerprocess_.AddEntriesFrom(input, _repeated_mplayerprocess_codec);
            break;
          }
        }
      }
    }


  }

  #endregion

}

#endregion Designer generated code
