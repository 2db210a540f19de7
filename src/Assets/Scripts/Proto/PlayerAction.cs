/*
 * Holds one player action snapshot as a protobuf message: a nested UserGame, thirteen scalar
 * fields, and their wire encoding. WriteTo and CalculateSize both skip fields left at their
 * default (zero or null), so they must stay in step, or a length prefix taken from CalculateSize
 * will not match the bytes written. MergeFrom(CodedInputStream) reverses WriteTo by switching on
 * each tag. MergeFrom(PlayerAction) overlays only the non-default values of another instance.
 * Clone goes through the copy constructor, which calls UserGame.Clone for the nested message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto3A.Account {

#region Messages
  /// <summary>
  /// 动作信息
  /// </summary>
  public sealed class PlayerAction : pb::IMessage<PlayerAction>
  {
      /// <summary>
      /// Shared parser whose factory supplies a fresh empty PlayerAction for each parse, which
      /// MergeFrom(CodedInputStream) then fills.
      /// </summary>
      private static readonly pb::MessageParser<PlayerAction> _parser = new pb::MessageParser<PlayerAction>(() => new PlayerAction());
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<PlayerAction> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
          // Resolves this message's schema from the account proto reflection descriptor, by
          // position in its list of message types.
          get { return global::Proto3A.Account.AccountProtoReflection.Descriptor.MessageTypes[10]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerAction() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerAction(PlayerAction other) : this() {
          currentAction_ = other.currentAction_;
          // Scalars are copied by value. The nested UserGame goes through its own Clone rather
          // than reusing the reference, and a null stays null.
          mGame_ = other.mGame_ != null ? other.mGame_.Clone() : null;
          roomid_ = other.roomid_;
          score_ = other.score_;
          fishBones_ = other.fishBones_;
          coins_ = other.coins_;
          ispaused_ = other.ispaused_;
          currentlane_ = other.currentlane_;
          speed_ = other.speed_;
          coinmagnet_ = other.coinmagnet_;
          invincibilty_ = other.invincibilty_;
          scoremultiplier_ = other.scoremultiplier_;
          distance_ = other.distance_;
          isice_ = other.isice_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PlayerAction Clone() {
          return new PlayerAction(this);
      }

      /// <summary>Field number for the "CurrentAction" field.</summary>
      public const int CurrentActionFieldNumber = 1;
      /// <summary>
      /// As with every scalar here, zero is the default and is treated as unset, so a zero value is
      /// neither written, sized, hashed nor merged.
      /// </summary>
      private uint currentAction_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint CurrentAction {
          get { return currentAction_; }
          set {
              currentAction_ = value;
          }
      }

      /// <summary>Field number for the "m_Game" field.</summary>
      public const int MGameFieldNumber = 2;
      /// <summary>
      /// Null means the nested message is absent. The MGame setter stores null without complaint,
      /// and WriteTo, CalculateSize and GetHashCode then skip the field.
      /// </summary>
      private global::Proto3A.Account.UserGame mGame_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Proto3A.Account.UserGame MGame {
          get { return mGame_; }
          set {
              mGame_ = value;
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

      /// <summary>Field number for the "score" field.</summary>
      public const int ScoreFieldNumber = 4;
      private uint score_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint Score {
          get { return score_; }
          set {
              score_ = value;
          }
      }

      /// <summary>Field number for the "fishBones" field.</summary>
      public const int FishBonesFieldNumber = 5;
      private uint fishBones_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint FishBones {
          get { return fishBones_; }
          set {
              fishBones_ = value;
          }
      }

      /// <summary>Field number for the "coins" field.</summary>
      public const int CoinsFieldNumber = 6;
      private uint coins_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint Coins {
          get { return coins_; }
          set {
              coins_ = value;
          }
      }

      /// <summary>Field number for the "ispaused" field.</summary>
      public const int IspausedFieldNumber = 7;
      private uint ispaused_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint Ispaused {
          get { return ispaused_; }
          set {
              ispaused_ = value;
          }
      }

      /// <summary>Field number for the "currentlane" field.</summary>
      public const int CurrentlaneFieldNumber = 8;
      private uint currentlane_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint Currentlane {
          get { return currentlane_; }
          set {
              currentlane_ = value;
          }
      }

      /// <summary>Field number for the "speed" field.</summary>
      public const int SpeedFieldNumber = 9;
      /// <summary>
      /// Float fields are sent as fixed 4-byte values, unlike the uint fields, which use
      /// variable-length varints.
      /// </summary>
      private float speed_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Speed {
          get { return speed_; }
          set {
              speed_ = value;
          }
      }

      /// <summary>Field number for the "coinmagnet" field.</summary>
      public const int CoinmagnetFieldNumber = 10;
      private float coinmagnet_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Coinmagnet {
          get { return coinmagnet_; }
          set {
              coinmagnet_ = value;
          }
      }

      /// <summary>Field number for the "invincibilty" field.</summary>
      public const int InvincibiltyFieldNumber = 11;
      private float invincibilty_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Invincibilty {
          get { return invincibilty_; }
          set {
              invincibilty_ = value;
          }
      }

      /// <summary>Field number for the "scoremultiplier" field.</summary>
      public const int ScoremultiplierFieldNumber = 12;
      private float scoremultiplier_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Scoremultiplier {
          get { return scoremultiplier_; }
          set {
              scoremultiplier_ = value;
          }
      }

      /// <summary>Field number for the "distance" field.</summary>
      public const int DistanceFieldNumber = 13;
      private float distance_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Distance {
          get { return distance_; }
          set {
              distance_ = value;
          }
      }

      /// <summary>Field number for the "isice" field.</summary>
      public const int IsiceFieldNumber = 14;
      private uint isice_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public uint Isice {
          get { return isice_; }
          set {
              isice_ = value;
          }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
          return Equals(other as PlayerAction);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(PlayerAction other) {
          // A null argument, including one produced by the failed cast in Equals(object), is never
          // equal. The same instance is equal without checking any field.
          if (ReferenceEquals(other, null)) {
              return false;
          }
          if (ReferenceEquals(other, this)) {
              return true;
          }
          // Fields are compared in declaration order, and the first mismatch returns false. Floats
          // use ==, so two NaN values compare unequal while 0 and -0 compare equal.
          if (CurrentAction != other.CurrentAction) return false;
          if (!object.Equals(MGame, other.MGame)) return false;
          if (Roomid != other.Roomid) return false;
          if (Score != other.Score) return false;
          if (FishBones != other.FishBones) return false;
          if (Coins != other.Coins) return false;
          if (Ispaused != other.Ispaused) return false;
          if (Currentlane != other.Currentlane) return false;
          if (Speed != other.Speed) return false;
          if (Coinmagnet != other.Coinmagnet) return false;
          if (Invincibilty != other.Invincibilty) return false;
          if (Scoremultiplier != other.Scoremultiplier) return false;
          if (Distance != other.Distance) return false;
          if (Isice != other.Isice) return false;
          return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
          // Starts at 1 and XORs in the hash of each non-default field, so an all-default message
          // hashes to 1. Because XOR cancels equal values, a message with Score 5 and Coins 5 also
          // hashes to 1 (5 ^ 5 = 0). Equals still tells the two apart.
          int hash = 1;
          if (CurrentAction != 0) hash ^= CurrentAction.GetHashCode();
          if (mGame_ != null) hash ^= MGame.GetHashCode();
          if (Roomid != 0) hash ^= Roomid.GetHashCode();
          if (Score != 0) hash ^= Score.GetHashCode();
          if (FishBones != 0) hash ^= FishBones.GetHashCode();
          if (Coins != 0) hash ^= Coins.GetHashCode();
          if (Ispaused != 0) hash ^= Ispaused.GetHashCode();
          if (Currentlane != 0) hash ^= Currentlane.GetHashCode();
          if (Speed != 0F) hash ^= Speed.GetHashCode();
          if (Coinmagnet != 0F) hash ^= Coinmagnet.GetHashCode();
          if (Invincibilty != 0F) hash ^= Invincibilty.GetHashCode();
          if (Scoremultiplier != 0F) hash ^= Scoremultiplier.GetHashCode();
          if (Distance != 0F) hash ^= Distance.GetHashCode();
          if (Isice != 0) hash ^= Isice.GetHashCode();
          return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
          // Renders the message as JSON through the protobuf library's JsonFormatter, for logs and
          // debugging only.
          return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        if (CurrentAction != 0) {
          // Each raw tag is the field number shifted left three bits, ORed with the wire type.
          // Here 8 = (1 << 3) | 0, which is field 1 as a varint.
          output.WriteRawTag(8);
          output.WriteUInt32(CurrentAction);
        }
        if (mGame_ != null) {
          // 18 = (2 << 3) | 2, the length-delimited wire type, so WriteMessage prefixes the nested
          // message with its byte size.
          output.WriteRawTag(18);
          output.WriteMessage(MGame);
        }
        if (Roomid != 0) {
          output.WriteRawTag(24);
          output.WriteUInt32(Roomid);
        }
        if (Score != 0) {
          output.WriteRawTag(32);
          output.WriteUInt32(Score);
        }
        if (FishBones != 0) {
          output.WriteRawTag(40);
          output.WriteUInt32(FishBones);
        }
        if (Coins != 0) {
          output.WriteRawTag(48);
          output.WriteUInt32(Coins);
        }
        if (Ispaused != 0) {
          output.WriteRawTag(56);
          output.WriteUInt32(Ispaused);
        }
        if (Currentlane != 0) {
          output.WriteRawTag(64);
          output.WriteUInt32(Currentlane);
        }
        if (Speed != 0F) {
          // 77 = (9 << 3) | 5. Wire type 5 is a fixed 32-bit value, matching the 4-byte float.
          output.WriteRawTag(77);
          output.WriteFloat(Speed);
        }
        if (Coinmagnet != 0F) {
          output.WriteRawTag(85);
          output.WriteFloat(Coinmagnet);
        }
        if (Invincibilty != 0F) {
          output.WriteRawTag(93);
          output.WriteFloat(Invincibilty);
        }
        if (Scoremultiplier != 0F) {
          output.WriteRawTag(101);
          output.WriteFloat(Scoremultiplier);
        }
        if (Distance != 0F) {
          output.WriteRawTag(109);
          output.WriteFloat(Distance);
        }
        if (Isice != 0) {
          // 112 = (14 << 3) | 0, a varint like the other uint fields.
          output.WriteRawTag(112);
          output.WriteUInt32(Isice);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // Mirrors WriteTo field for field. Every field number is below 16, so each tag fits in one
        // byte, which is the leading 1 in every term.
        int size = 0;
        if (CurrentAction != 0) {
          // A uint varint takes 1 to 5 bytes. For example, CurrentAction 300 needs 2 bytes, so
          // this field adds 3.
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CurrentAction);
        }
        if (mGame_ != null) {
          // ComputeMessageSize counts the length prefix as well as the nested body.
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(MGame);
        }
        if (Roomid != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Roomid);
        }
        if (Score != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Score);
        }
        if (FishBones != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FishBones);
        }
        if (Coins != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Coins);
        }
        if (Ispaused != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Ispaused);
        }
        if (Currentlane != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Currentlane);
        }
        if (Speed != 0F) {
          // A non-zero float always costs 1 tag byte plus 4 data bytes, whatever its value.
          size += 1 + 4;
        }
        if (Coinmagnet != 0F) {
          size += 1 + 4;
        }
        if (Invincibilty != 0F) {
          size += 1 + 4;
        }
        if (Scoremultiplier != 0F) {
          size += 1 + 4;
        }
        if (Distance != 0F) {
          size += 1 + 4;
        }
        if (Isice != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Isice);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(PlayerAction other) {
        // A null source leaves this instance unchanged.
        if (other == null) {
          return;
        }
        // Only non-default values overwrite, so a source field of 0 cannot reset a field set here.
        // For example, merging Score 0 into Score 7 leaves 7.
        if (other.CurrentAction != 0) {
          CurrentAction = other.CurrentAction;
        }
        if (other.mGame_ != null) {
          if (mGame_ == null) {
            // The nested message is merged, not replaced. It is created empty when absent, the
            // source's fields are merged into it, and this instance keeps its own UserGame object.
            mGame_ = new global::Proto3A.Account.UserGame();
          }
          MGame.MergeFrom(other.MGame);
        }
        if (other.Roomid != 0) {
          Roomid = other.Roomid;
        }
        if (other.Score != 0) {
          Score = other.Score;
        }
        if (other.FishBones != 0) {
          FishBones = other.FishBones;
        }
        if (other.Coins != 0) {
          Coins = other.Coins;
        }
        if (other.Ispaused != 0) {
          Ispaused = other.Ispaused;
        }
        if (other.Currentlane != 0) {
          Currentlane = other.Currentlane;
        }
        // A source value of -0.0 compares equal to 0F and is skipped, just as WriteTo skips it.
        if (other.Speed != 0F) {
          Speed = other.Speed;
        }
        if (other.Coinmagnet != 0F) {
          Coinmagnet = other.Coinmagnet;
        }
        if (other.Invincibilty != 0F) {
          Invincibilty = other.Invincibilty;
        }
        if (other.Scoremultiplier != 0F) {
          Scoremultiplier = other.Scoremultiplier;
        }
        if (other.Distance != 0F) {
          Distance = other.Distance;
        }
        if (other.Isice != 0) {
          Isice = other.Isice;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop. A scalar field seen
        // twice is overwritten, so its last occurrence wins.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Tags not listed are skipped, so unknown data does not stop parsing. This includes
              // a known field number sent with a different wire type.
              input.SkipLastField();
              break;
            case 8: {
              CurrentAction = input.ReadUInt32();
              break;
            }
            case 18: {
              // A second occurrence of field 2 merges into the existing UserGame instead of
              // replacing it, the same rule MergeFrom(PlayerAction) follows.
              if (mGame_ == null) {
                mGame_ = new global::Proto3A.Account.UserGame();
              }
              input.ReadMessage(mGame_);
              break;
            }
            case 24: {
              Roomid = input.ReadUInt32();
              break;
            }
            case 32: {
              Score = input.ReadUInt32();
              break;
            }
            case 40: {
              FishBones = input.ReadUInt32();
              break;
            }
            case 48: {
              Coins = input.ReadUInt32();
              break;
            }
            case 56: {
              Ispaused = input.ReadUInt32();
              break;
            }
            case 64: {
              Currentlane = input.ReadUInt32();
              break;
            }
            case 77: {
              // Case 77 reads exactly four bytes, the fixed-size encoding that WriteTo used for
              // Speed.
              Speed = input.ReadFloat();
              break;
            }
            case 85: {
              Coinmagnet = input.ReadFloat();
              break;
            }
            case 93: {
              Invincibilty = input.ReadFloat();
              break;
            }
            case 101: {
              Scoremultiplier = input.ReadFloat();
              break;
            }
            case 109: {
              Distance = input.ReadFloat();
              break;
            }
            case 112: {
              // Field 14 is read as a varint into a uint, matching the tag 112 that WriteTo emits.
              Isice = input.ReadUInt32();
              break;
            }
          }
        }
      }
  }

  #endregion

}


#endregion Designer generated code
