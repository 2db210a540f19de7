/*
 * Defines the protobuf messages of the Proto3A.HeartBeat package: HeartBeatReq, which has no
 * fields, and HeartBeatSuc, which holds two signed 32-bit counts. HeartBeatProtoReflection's
 * static constructor builds the shared descriptor from embedded bytes, and each message's
 * Descriptor property picks its entry by position. Both classes follow the same wire rules: fields
 * at zero are not written, parsing reads tags until the input ends and skips unknown ones, and
 * merging from another message copies only values that are not zero.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto3A.HeartBeat {

  /// <summary>Holder for reflection information generated from HeartBeatProto.proto</summary>
  public static class HeartBeatProtoReflection {
    #region Descriptor
    /// <summary>File descriptor for HeartBeatProto.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once in the static constructor before any read of Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static HeartBeatProtoReflection() {
      // The decoded bytes go straight to FromGeneratedCode. If decoding or parsing fails here, the
      // error surfaces as a TypeInitializationException on the first use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRIZWFydEJlYXRQcm90by5wcm90bxIRcHJvdG8zQS5IZWFydEJlYXQiDgoM",
            "SGVhcnRCZWF0UmVxIjwKDEhlYXJ0QmVhdFN1YxIVCg1zZW5kdGlja2NvdW50",
            "GAEgASgFEhUKDXJlY3Z0aWNrY291bnQYAiABKAViBnByb3RvMw=="));
      // The two entries must stay in this order because HeartBeatReq reads MessageTypes[0] and
      // HeartBeatSuc reads MessageTypes[1]. HeartBeatReq passes null for property names because it
      // has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.HeartBeat.HeartBeatReq), global::Proto3A.HeartBeat.HeartBeatReq.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Proto3A.HeartBeat.HeartBeatSuc), global::Proto3A.HeartBeat.HeartBeatSuc.Parser, new[]{ "Sendtickcount", "Recvtickcount" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// A message with no fields: it serializes to zero bytes, and any two instances compare equal.
  /// </summary>
  public sealed class HeartBeatReq : pb::IMessage<HeartBeatReq>
  {
    private static readonly pb::MessageParser<HeartBeatReq> _parser = new pb::MessageParser<HeartBeatReq>(() => new HeartBeatReq());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HeartBeatReq> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Proto3A.HeartBeat.HeartBeatProtoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatReq() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatReq(HeartBeatReq other) : this() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatReq Clone() {
      return new HeartBeatReq(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HeartBeatReq);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HeartBeatReq other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no fields to compare, any non-null HeartBeatReq equals any other.
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Every instance hashes to 1, which matches Equals treating them all as equal.
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Nothing is written, which matches CalculateSize returning 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HeartBeatReq other) {
      if (other == null) {
        return;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Every tag falls to the default case, so input carrying fields still parses to an
            // empty message.
            input.SkipLastField();
            break;
        }
      }
    }
  }

  public sealed class HeartBeatSuc : pb::IMessage<HeartBeatSuc>
  {
    private static readonly pb::MessageParser<HeartBeatSuc> _parser = new pb::MessageParser<HeartBeatSuc>(() => new HeartBeatSuc());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HeartBeatSuc> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches HeartBeatSuc's place as the second entry in the type list.
      get { return global::Proto3A.HeartBeat.HeartBeatProtoReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatSuc() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatSuc(HeartBeatSuc other) : this() {
      sendtickcount_ = other.sendtickcount_;
      recvtickcount_ = other.recvtickcount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HeartBeatSuc Clone() {
      return new HeartBeatSuc(this);
    }

    /// <summary>Field number for the "sendtickcount" field.</summary>
    public const int SendtickcountFieldNumber = 1;
    /// <summary>
    /// This field and the one below are signed, so WriteInt32 and ReadInt32 handle them rather than
    /// the uint methods used in the account messages.
    /// </summary>
    private int sendtickcount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Sendtickcount {
      get { return sendtickcount_; }
      set {
        sendtickcount_ = value;
      }
    }

    /// <summary>Field number for the "recvtickcount" field.</summary>
    public const int RecvtickcountFieldNumber = 2;
    private int recvtickcount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Recvtickcount {
      get { return recvtickcount_; }
      set {
        recvtickcount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HeartBeatSuc);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HeartBeatSuc other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Sendtickcount != other.Sendtickcount) return false;
      if (Recvtickcount != other.Recvtickcount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // For example, Sendtickcount 5 and Recvtickcount 0 give 1 ^ 5 = 4, because an int hashes to
      // its own value.
      if (Sendtickcount != 0) hash ^= Sendtickcount.GetHashCode();
      if (Recvtickcount != 0) hash ^= Recvtickcount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Sendtickcount != 0) {
        output.WriteRawTag(8);
        // A negative value is sign-extended to a 10-byte varint, so -1 costs 11 bytes with its
        // tag.
        output.WriteInt32(Sendtickcount);
      }
      if (Recvtickcount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Recvtickcount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Sendtickcount != 0) {
        // For example, Sendtickcount 1000 needs a 2-byte varint, so it adds 3 bytes, and -1 adds 1
        // + 10 = 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sendtickcount);
      }
      if (Recvtickcount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Recvtickcount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HeartBeatSuc other) {
      if (other == null) {
        return;
      }
      // Only values that are not zero are copied, so merging cannot set a count back to 0.
      if (other.Sendtickcount != 0) {
        Sendtickcount = other.Sendtickcount;
      }
      if (other.Recvtickcount != 0) {
        Recvtickcount = other.Recvtickcount;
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
          case 8: {
            // If field 1 appears more than once in the input, the last value read wins.
            Sendtickcount = input.ReadInt32();
            break;
          }
          case 16: {
            Recvtickcount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion


}

#endregion Designer generated code
