/*
 * Defines MetaGraphDef, a protobuf message that bundles meta info, a graph, saver settings, named
 * collection and signature maps, and a list of asset file entries. It also nests MetaInfoDef,
 * which holds version strings, tags, a stripped op list and a flag. Both classes follow the same
 * cycle: Parser creates an empty instance, MergeFrom(CodedInputStream) fills it tag by tag,
 * WriteTo emits the set fields in field-number order, and CalculateSize must count exactly the
 * bytes WriteTo writes. Default-valued fields (a null message, an empty string, false) are skipped
 * when writing, hashing and merging. Unrecognized tags are kept and written back out, so that data
 * survives a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Tensorflow {

  /// <summary>
  /// NOTE: This protocol buffer is evolving, and will go through revisions in the
  /// coming months.
  ///
  /// Protocol buffer containing the following which are necessary to restart
  /// training, run inference. It can be used to serialize/de-serialize memory
  /// objects necessary for inference.
  ///
  ///  Specific usages include:
  ///    - Run inference by using the serialized graph_def and SaverDef.
  ///    - Serialize the optimized arbitrary tensor_flow compute graphs.
  ///    - Generate and store readable and binary proto for Tensorboard/Tensorflow
  ///      model visualization.
  /// </summary>
  public sealed partial class MetaGraphDef : pb::IMessage<MetaGraphDef> {
    /// <summary>
    /// A single shared parser whose factory builds an empty MetaGraphDef; parsing then fills that
    /// instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<MetaGraphDef> _parser = new pb::MessageParser<MetaGraphDef>(() => new MetaGraphDef());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, which is why hashing, writing and
    /// sizing each check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MetaGraphDef> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves the message's schema by position in the file descriptor's message list, so the
      // index must match this message's position in that list.
      get { return global::Tensorflow.MetaGraphReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MetaGraphDef() {
      // A partial method with no implementation is removed by the C# compiler, so this call costs
      // nothing unless another part of the class supplies a body.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MetaGraphDef(MetaGraphDef other) : this() {
      // Nested messages are cloned rather than shared, so editing the copy's graph never changes
      // the source. An unset (null) message stays null in the copy.
      metaInfoDef_ = other.metaInfoDef_ != null ? other.metaInfoDef_.Clone() : null;
      graphDef_ = other.graphDef_ != null ? other.graphDef_.Clone() : null;
      saverDef_ = other.saverDef_ != null ? other.saverDef_.Clone() : null;
      // The maps and the asset list are readonly and always initialized, so they can be cloned
      // without a null check.
      collectionDef_ = other.collectionDef_.Clone();
      signatureDef_ = other.signatureDef_.Clone();
      assetFileDef_ = other.assetFileDef_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MetaGraphDef Clone() {
      return new MetaGraphDef(this);
    }

    /// <summary>Field number for the "meta_info_def" field.</summary>
    public const int MetaInfoDefFieldNumber = 1;
    /// <summary>
    /// Null means the field is unset; WriteTo, CalculateSize and GetHashCode all skip it in that
    /// case.
    /// </summary>
    private global::Tensorflow.MetaGraphDef.Types.MetaInfoDef metaInfoDef_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Tensorflow.MetaGraphDef.Types.MetaInfoDef MetaInfoDef {
      get { return metaInfoDef_; }
      set {
        // Assigning null is allowed and clears the field, so it is omitted from the next
        // serialization.
        metaInfoDef_ = value;
      }
    }

    /// <summary>Field number for the "graph_def" field.</summary>
    public const int GraphDefFieldNumber = 2;
    private global::Tensorflow.GraphDef graphDef_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Tensorflow.GraphDef GraphDef {
      get { return graphDef_; }
      set {
        graphDef_ = value;
      }
    }

    /// <summary>Field number for the "saver_def" field.</summary>
    public const int SaverDefFieldNumber = 3;
    private global::Tensorflow.SaverDef saverDef_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Tensorflow.SaverDef SaverDef {
      get { return saverDef_; }
      set {
        saverDef_ = value;
      }
    }

    /// <summary>Field number for the "collection_def" field.</summary>
    public const int CollectionDefFieldNumber = 4;
    /// <summary>
    /// Each map entry is written as its own nested message under tag 34, which is field 4 shifted
    /// left 3 and combined with wire type 2 (length-delimited). Inside the entry, tag 10 carries
    /// the string key (entry field 1) and tag 18 carries the CollectionDef value (entry field 2).
    /// </summary>
    private static readonly pbc::MapField<string, global::Tensorflow.CollectionDef>.Codec _map_collectionDef_codec
        = new pbc::MapField<string, global::Tensorflow.CollectionDef>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::Tensorflow.CollectionDef.Parser), 34);
    /// <summary>
    /// There is no setter, so callers add and remove entries through the returned map instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::MapField<string, global::Tensorflow.CollectionDef> collectionDef_ = new pbc::MapField<string, global::Tensorflow.CollectionDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::Tensorflow.CollectionDef> CollectionDef {
      get { return collectionDef_; }
    }

    /// <summary>Field number for the "signature_def" field.</summary>
    public const int SignatureDefFieldNumber = 5;
    /// <summary>
    /// Same entry layout as the collection map, but under tag 42, which is field 5 with wire type
    /// 2.
    /// </summary>
    private static readonly pbc::MapField<string, global::Tensorflow.SignatureDef>.Codec _map_signatureDef_codec
        = new pbc::MapField<string, global::Tensorflow.SignatureDef>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::Tensorflow.SignatureDef.Parser), 42);
    private readonly pbc::MapField<string, global::Tensorflow.SignatureDef> signatureDef_ = new pbc::MapField<string, global::Tensorflow.SignatureDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::Tensorflow.SignatureDef> SignatureDef {
      get { return signatureDef_; }
    }

    /// <summary>Field number for the "asset_file_def" field.</summary>
    public const int AssetFileDefFieldNumber = 6;
    /// <summary>
    /// Each AssetFileDef is written as a separate element under tag 50, which is field 6 with wire
    /// type 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Tensorflow.AssetFileDef> _repeated_assetFileDef_codec
        = pb::FieldCodec.ForMessage(50, global::Tensorflow.AssetFileDef.Parser);
    private readonly pbc::RepeatedField<global::Tensorflow.AssetFileDef> assetFileDef_ = new pbc::RepeatedField<global::Tensorflow.AssetFileDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Tensorflow.AssetFileDef> AssetFileDef {
      get { return assetFileDef_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MetaGraphDef);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MetaGraphDef other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The static object.Equals counts two nulls as equal and one null as unequal, and otherwise
      // defers to the message's own Equals, giving a deep value comparison.
      if (!object.Equals(MetaInfoDef, other.MetaInfoDef)) return false;
      if (!object.Equals(GraphDef, other.GraphDef)) return false;
      if (!object.Equals(SaverDef, other.SaverDef)) return false;
      // The maps are compared by their contents, and the asset list is compared element by element
      // in order, so the same assets in a different order make the messages unequal.
      if (!CollectionDef.Equals(other.CollectionDef)) return false;
      if (!SignatureDef.Equals(other.SignatureDef)) return false;
      if(!assetFileDef_.Equals(other.assetFileDef_)) return false;
      // Unknown fields take part in equality, so two messages that differ only in unparsed data
      // are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Per-field hashes are combined with XOR from a start of 1. Unset messages are skipped,
      // which keeps the hash consistent with Equals, since both look at the same fields.
      int hash = 1;
      if (metaInfoDef_ != null) hash ^= MetaInfoDef.GetHashCode();
      if (graphDef_ != null) hash ^= GraphDef.GetHashCode();
      if (saverDef_ != null) hash ^= SaverDef.GetHashCode();
      hash ^= CollectionDef.GetHashCode();
      hash ^= SignatureDef.GetHashCode();
      hash ^= assetFileDef_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text meant for logs and debugging, not for round-trip storage.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order. Tag 10 is field 1 with wire type 2, and
      // WriteMessage writes the length prefix before the message body.
      if (metaInfoDef_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(MetaInfoDef);
      }
      if (graphDef_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(GraphDef);
      }
      if (saverDef_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(SaverDef);
      }
      // An empty map or list writes no bytes at all, so empty collections cost nothing on the
      // wire.
      collectionDef_.WriteTo(output, _map_collectionDef_codec);
      signatureDef_.WriteTo(output, _map_signatureDef_codec);
      assetFileDef_.WriteTo(output, _repeated_assetFileDef_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (metaInfoDef_ != null) {
        // The 1 is the tag byte: every tag here is below 128 and fits in one varint byte.
        // ComputeMessageSize already includes the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MetaInfoDef);
      }
      if (graphDef_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GraphDef);
      }
      if (saverDef_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SaverDef);
      }
      size += collectionDef_.CalculateSize(_map_collectionDef_codec);
      size += signatureDef_.CalculateSize(_map_signatureDef_codec);
      size += assetFileDef_.CalculateSize(_repeated_assetFileDef_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MetaGraphDef other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // A set nested message is merged into the existing one instead of replacing it. For example,
      // if this graph has nodes and the other graph has only a version, both the nodes and the
      // version survive.
      if (other.metaInfoDef_ != null) {
        if (metaInfoDef_ == null) {
          metaInfoDef_ = new global::Tensorflow.MetaGraphDef.Types.MetaInfoDef();
        }
        MetaInfoDef.MergeFrom(other.MetaInfoDef);
      }
      if (other.graphDef_ != null) {
        if (graphDef_ == null) {
          graphDef_ = new global::Tensorflow.GraphDef();
        }
        GraphDef.MergeFrom(other.GraphDef);
      }
      if (other.saverDef_ != null) {
        if (saverDef_ == null) {
          saverDef_ = new global::Tensorflow.SaverDef();
        }
        SaverDef.MergeFrom(other.SaverDef);
      }
      // Map entries from the other message are added to this one's maps, and assets are appended,
      // so two assets here plus three in the other leaves five.
      collectionDef_.Add(other.collectionDef_);
      signatureDef_.Add(other.signatureDef_);
      assetFileDef_.Add(other.assetFileDef_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // nested message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are stored rather than dropped, so WriteTo can emit them
            // again. The position of the default label within the switch does not affect matching.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the same message field appears more than once in the input, later occurrences
            // merge into the instance created the first time.
            if (metaInfoDef_ == null) {
              metaInfoDef_ = new global::Tensorflow.MetaGraphDef.Types.MetaInfoDef();
            }
            input.ReadMessage(metaInfoDef_);
            break;
          }
          case 18: {
            if (graphDef_ == null) {
              graphDef_ = new global::Tensorflow.GraphDef();
            }
            input.ReadMessage(graphDef_);
            break;
          }
          case 26: {
            if (saverDef_ == null) {
              saverDef_ = new global::Tensorflow.SaverDef();
            }
            input.ReadMessage(saverDef_);
            break;
          }
          case 34: {
            // Each occurrence of tag 34 carries exactly one key/value entry, so a map with n
            // entries is read over n loop iterations.
            collectionDef_.AddEntriesFrom(input, _map_collectionDef_codec);
            break;
          }
          case 42: {
            signatureDef_.AddEntriesFrom(input, _map_signatureDef_codec);
            break;
          }
          case 50: {
            assetFileDef_.AddEntriesFrom(input, _repeated_assetFileDef_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the MetaGraphDef message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Meta information regarding the graph to be exported.  To be used by users
      /// of this protocol buffer to encode information regarding their meta graph.
      /// </summary>
      public sealed partial class MetaInfoDef : pb::IMessage<MetaInfoDef> {
        /// <summary>
        /// This is the parser for the nested message; MetaGraphDef's reading code does not use it
        /// directly, because it reads into an existing instance.
        /// </summary>
        private static readonly pb::MessageParser<MetaInfoDef> _parser = new pb::MessageParser<MetaInfoDef>(() => new MetaInfoDef());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<MetaInfoDef> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up this nested type by position among the parent descriptor's nested types.
          get { return global::Tensorflow.MetaGraphDef.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MetaInfoDef() {
          OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MetaInfoDef(MetaInfoDef other) : this() {
          // Strings are immutable, so sharing the references is as good as copying them. The op
          // list and the Any value are cloned deeply.
          metaGraphVersion_ = other.metaGraphVersion_;
          strippedOpList_ = other.strippedOpList_ != null ? other.strippedOpList_.Clone() : null;
          anyInfo_ = other.anyInfo_ != null ? other.anyInfo_.Clone() : null;
          tags_ = other.tags_.Clone();
          tensorflowVersion_ = other.tensorflowVersion_;
          tensorflowGitVersion_ = other.tensorflowGitVersion_;
          strippedDefaultAttrs_ = other.strippedDefaultAttrs_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MetaInfoDef Clone() {
          return new MetaInfoDef(this);
        }

        /// <summary>Field number for the "meta_graph_version" field.</summary>
        public const int MetaGraphVersionFieldNumber = 1;
        /// <summary>
        /// Starts as "", the proto3 default, and the setter rejects null, so the field is never
        /// null and Length can be checked without a guard.
        /// </summary>
        private string metaGraphVersion_ = "";
        /// <summary>
        /// User specified Version string. Can be the name of the model and revision,
        /// or any other dataset specific information.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string MetaGraphVersion {
          get { return metaGraphVersion_; }
          set {
            // CheckNotNull throws ArgumentNullException for null. To clear the field, assign ""
            // instead.
            metaGraphVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "stripped_op_list" field.</summary>
        public const int StrippedOpListFieldNumber = 2;
        private global::Tensorflow.OpList strippedOpList_;
        /// <summary>
        /// A copy of the OpDefs used by the producer of this graph_def.
        /// Descriptions and Ops not used in graph_def are stripped out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Tensorflow.OpList StrippedOpList {
          get { return strippedOpList_; }
          set {
            // Unlike the string setters, this accepts null, which marks the op list as unset.
            strippedOpList_ = value;
          }
        }

        /// <summary>Field number for the "any_info" field.</summary>
        public const int AnyInfoFieldNumber = 3;
        private global::Google.Protobuf.WellKnownTypes.Any anyInfo_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Google.Protobuf.WellKnownTypes.Any AnyInfo {
          get { return anyInfo_; }
          set {
            anyInfo_ = value;
          }
        }

        /// <summary>Field number for the "tags" field.</summary>
        public const int TagsFieldNumber = 4;
        /// <summary>
        /// Each tag is written as its own string element under tag 34, which is field 4 with wire
        /// type 2.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_tags_codec
            = pb::FieldCodec.ForString(34);
        private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
        /// <summary>
        /// A list of strings describing the purpose of the metagraph and its content.
        ///  Main use is for discovery and organization. Examples: "evaluation",
        /// "training", "serving". Various tools should support this.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> Tags {
          get { return tags_; }
        }

        /// <summary>Field number for the "tensorflow_version" field.</summary>
        public const int TensorflowVersionFieldNumber = 5;
        private string tensorflowVersion_ = "";
        /// <summary>
        /// Version of the Tensorflow backend this meta graph is compatible with.
        /// Will be used to see if the meta graph needs migrating on import
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string TensorflowVersion {
          get { return tensorflowVersion_; }
          set {
            tensorflowVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "tensorflow_git_version" field.</summary>
        public const int TensorflowGitVersionFieldNumber = 6;
        private string tensorflowGitVersion_ = "";
        /// <summary>Git version of Tensorflow used to generate this MetaGraphDef</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string TensorflowGitVersion {
          get { return tensorflowGitVersion_; }
          set {
            tensorflowGitVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "stripped_default_attrs" field.</summary>
        public const int StrippedDefaultAttrsFieldNumber = 7;
        /// <summary>
        /// Defaults to false; only true is written to the wire.
        /// </summary>
        private bool strippedDefaultAttrs_;
        /// <summary>
        /// A flag to denote whether default-valued attrs have been stripped from
        /// the nodes in this graph_def.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool StrippedDefaultAttrs {
          get { return strippedDefaultAttrs_; }
          set {
            strippedDefaultAttrs_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as MetaInfoDef);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(MetaInfoDef other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // The string operators compare by ordinal value, not by reference.
          if (MetaGraphVersion != other.MetaGraphVersion) return false;
          if (!object.Equals(StrippedOpList, other.StrippedOpList)) return false;
          if (!object.Equals(AnyInfo, other.AnyInfo)) return false;
          if(!tags_.Equals(other.tags_)) return false;
          if (TensorflowVersion != other.TensorflowVersion) return false;
          if (TensorflowGitVersion != other.TensorflowGitVersion) return false;
          if (StrippedDefaultAttrs != other.StrippedDefaultAttrs) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // An empty string contributes nothing to the hash, matching WriteTo, which also treats
          // "" as absent.
          if (MetaGraphVersion.Length != 0) hash ^= MetaGraphVersion.GetHashCode();
          if (strippedOpList_ != null) hash ^= StrippedOpList.GetHashCode();
          if (anyInfo_ != null) hash ^= AnyInfo.GetHashCode();
          hash ^= tags_.GetHashCode();
          if (TensorflowVersion.Length != 0) hash ^= TensorflowVersion.GetHashCode();
          if (TensorflowGitVersion.Length != 0) hash ^= TensorflowGitVersion.GetHashCode();
          if (StrippedDefaultAttrs != false) hash ^= StrippedDefaultAttrs.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // An empty version string is omitted, so a reader sees the default "" either way.
          if (MetaGraphVersion.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(MetaGraphVersion);
          }
          if (strippedOpList_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(StrippedOpList);
          }
          if (anyInfo_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(AnyInfo);
          }
          // Writing the tags here, between fields 3 and 5, keeps the output in field-number order.
          tags_.WriteTo(output, _repeated_tags_codec);
          if (TensorflowVersion.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(TensorflowVersion);
          }
          if (TensorflowGitVersion.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(TensorflowGitVersion);
          }
          // Tag 56 is field 7 with wire type 0 (varint), because a bool is encoded as a varint.
          if (StrippedDefaultAttrs != false) {
            output.WriteRawTag(56);
            output.WriteBool(StrippedDefaultAttrs);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (MetaGraphVersion.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(MetaGraphVersion);
          }
          if (strippedOpList_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StrippedOpList);
          }
          if (anyInfo_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(AnyInfo);
          }
          size += tags_.CalculateSize(_repeated_tags_codec);
          if (TensorflowVersion.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TensorflowVersion);
          }
          if (TensorflowGitVersion.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TensorflowGitVersion);
          }
          if (StrippedDefaultAttrs != false) {
            // One byte for the tag and one byte for the bool's varint value.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(MetaInfoDef other) {
          if (other == null) {
            return;
          }
          // Only non-default values overwrite, so a merge can never reset a string to "" or the
          // flag to false. For example, a target of "v1" merged with "" stays "v1".
          if (other.MetaGraphVersion.Length != 0) {
            MetaGraphVersion = other.MetaGraphVersion;
          }
          if (other.strippedOpList_ != null) {
            if (strippedOpList_ == null) {
              strippedOpList_ = new global::Tensorflow.OpList();
            }
            StrippedOpList.MergeFrom(other.StrippedOpList);
          }
          if (other.anyInfo_ != null) {
            if (anyInfo_ == null) {
              anyInfo_ = new global::Google.Protobuf.WellKnownTypes.Any();
            }
            AnyInfo.MergeFrom(other.AnyInfo);
          }
          // Tags are appended without removing duplicates: ["a"] merged with ["a","b"] gives
          // ["a","a","b"].
          tags_.Add(other.tags_);
          if (other.TensorflowVersion.Length != 0) {
            TensorflowVersion = other.TensorflowVersion;
          }
          if (other.TensorflowGitVersion.Length != 0) {
            TensorflowGitVersion = other.TensorflowGitVersion;
          }
          if (other.StrippedDefaultAttrs != false) {
            StrippedDefaultAttrs = other.StrippedDefaultAttrs;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // Scalar fields use last-one-wins: if tag 10 appears twice, the second string
                // replaces the first.
                MetaGraphVersion = input.ReadString();
                break;
              }
              case 18: {
                if (strippedOpList_ == null) {
                  strippedOpList_ = new global::Tensorflow.OpList();
                }
                input.ReadMessage(strippedOpList_);
                break;
              }
              case 26: {
                if (anyInfo_ == null) {
                  anyInfo_ = new global::Google.Protobuf.WellKnownTypes.Any();
                }
                input.ReadMessage(anyInfo_);
                break;
              }
              case 34: {
                // Each tag-34 occurrence appends one string to the tag list.
                tags_.AddEntriesFrom(input, _repeated_tags_codec);
                break;
              }
              case 42: {
                TensorflowVersion = input.ReadString();
                break;
              }
              case 50: {
                TensorflowGitVersion = input.ReadString();
                break;
              }
              case 56: {
                // Goes through the property setter, so a repeated tag 56 overwrites the earlier
                // value.
                StrippedDefaultAttrs = input.ReadBool();
                break;
              }
            }
          }
        }
      }

    }
    #endregion

  }

  #endregion Designer generated code
}
