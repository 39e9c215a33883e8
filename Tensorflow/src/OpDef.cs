/*
 * Defines the OpDef protocol buffer message and its nested ArgDef and AttrDef messages. OpDef
 * describes an operation by a name, ordered lists of input and output argument definitions,
 * attribute definitions, an optional deprecation sub-message, two text fields and four flags. Each
 * of the three classes follows the same cycle: MergeFrom(CodedInputStream) reads tagged fields
 * into private backing fields, WriteTo emits the non-default ones in ascending field-number order,
 * and CalculateSize predicts WriteTo's byte count, so these methods must change together. OpDef
 * owns its ArgDef and AttrDef lists and passes them to static codecs for reading, writing and
 * sizing. Single-valued fields left at their default (empty string, false, zero, DtInvalid or a
 * null sub-message) are not written, and tags no case recognises are kept in an unknown-field set
 * and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Tensorflow {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class OpDef : pb::IMessage<OpDef> {
    /// <summary>
    /// One shared parser whose factory builds a fresh empty OpDef for every parse, so parsing never
    /// reuses or mutates an existing instance; the Parser property below exposes it.
    /// </summary>
    private static readonly pb::MessageParser<OpDef> _parser = new pb::MessageParser<OpDef>(() => new OpDef());
    /// <summary>
    /// Holds wire fields whose tags match no case in MergeFrom. It stays null until the first such
    /// field arrives, and the copy, equality, hash, write, size and merge code all handle the null
    /// case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OpDef> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type in the file descriptor held by OpDefReflection. The
      // nested types below use NestedTypes[0] and [1] in the same way, so these positions must
      // match the descriptor's declaration order.
      get { return OpDefReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code that only holds the interface gets the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpDef() {
    }

    /// <summary>
    /// Strings and bools are copied by assignment, and sharing a string is harmless because strings
    /// are immutable. The three lists, the optional deprecation and the unknown-field set are
    /// cloned, so the copy does not share those container instances with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpDef(OpDef other) : this() {
      name_ = other.name_;
      inputArg_ = other.inputArg_.Clone();
      outputArg_ = other.outputArg_.Clone();
      attr_ = other.attr_.Clone();
      // A null deprecation means the field is absent, so it stays null here. An empty non-null
      // message would instead be written as field 8 with length zero.
      deprecation_ = other.deprecation_ != null ? other.deprecation_.Clone() : null;
      summary_ = other.summary_;
      description_ = other.description_;
      isCommutative_ = other.isCommutative_;
      isAggregate_ = other.isAggregate_;
      isStateful_ = other.isStateful_;
      allowsUninitializedInput_ = other.allowsUninitializedInput_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates to the copy constructor, so any field added to the class must also be copied there
    /// or Clone will drop it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpDef Clone() {
      return new OpDef(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Strings start as "" rather than null, and every setter rejects null. As a result, the Length
    /// checks in WriteTo, CalculateSize, GetHashCode and MergeFrom never meet a null, and an empty
    /// string counts as unset and is not serialised.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so clearing the name means assigning
        // "".
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "input_arg" field.</summary>
    public const int InputArgFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2 = 18), so each ArgDef becomes its own
    /// length-prefixed record. The same codec is used for reading, writing and sizing the list.
    /// </summary>
    private static readonly pb::FieldCodec<global::Tensorflow.OpDef.Types.ArgDef> _repeated_inputArg_codec
        = pb::FieldCodec.ForMessage(18, global::Tensorflow.OpDef.Types.ArgDef.Parser);
    /// <summary>
    /// The list is readonly and created once, which is why InputArg has no setter. Callers add,
    /// remove or clear entries on the returned list, and that same instance is what WriteTo
    /// serialises.
    /// </summary>
    private readonly pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef> inputArg_ = new pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef> InputArg {
      get { return inputArg_; }
    }

    /// <summary>Field number for the "output_arg" field.</summary>
    public const int OutputArgFieldNumber = 3;
    /// <summary>
    /// Tag 26 = field 3 &lt;&lt; 3 | 2. Output arguments use the same ArgDef type as inputs but are
    /// kept in a separate list.
    /// </summary>
    private static readonly pb::FieldCodec<global::Tensorflow.OpDef.Types.ArgDef> _repeated_outputArg_codec
        = pb::FieldCodec.ForMessage(26, global::Tensorflow.OpDef.Types.ArgDef.Parser);
    private readonly pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef> outputArg_ = new pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Tensorflow.OpDef.Types.ArgDef> OutputArg {
      get { return outputArg_; }
    }

    /// <summary>Field number for the "attr" field.</summary>
    public const int AttrFieldNumber = 4;
    /// <summary>
    /// Tag 34 = field 4 &lt;&lt; 3 | 2, with one length-prefixed AttrDef per entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Tensorflow.OpDef.Types.AttrDef> _repeated_attr_codec
        = pb::FieldCodec.ForMessage(34, global::Tensorflow.OpDef.Types.AttrDef.Parser);
    private readonly pbc::RepeatedField<global::Tensorflow.OpDef.Types.AttrDef> attr_ = new pbc::RepeatedField<global::Tensorflow.OpDef.Types.AttrDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Tensorflow.OpDef.Types.AttrDef> Attr {
      get { return attr_; }
    }

    /// <summary>Field number for the "deprecation" field.</summary>
    public const int DeprecationFieldNumber = 8;
    /// <summary>
    /// Optional sub-message: null means absent, and unlike the string setters this setter accepts
    /// null, which clears the field.
    /// </summary>
    private global::Tensorflow.OpDeprecation deprecation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Tensorflow.OpDeprecation Deprecation {
      get { return deprecation_; }
      set {
        deprecation_ = value;
      }
    }

    /// <summary>Field number for the "summary" field.</summary>
    public const int SummaryFieldNumber = 5;
    /// <summary>
    /// Field 5; although it is declared after deprecation, WriteTo emits it before field 8 because
    /// output follows field-number order.
    /// </summary>
    private string summary_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Summary {
      get { return summary_; }
      set {
        summary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 6;
    /// <summary>
    /// Field 6; the same empty-means-unset rule as Name applies.
    /// </summary>
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_commutative" field.</summary>
    public const int IsCommutativeFieldNumber = 18;
    /// <summary>
    /// Flags default to false, and a false flag is never written. After a round trip, an explicitly
    /// false flag and an unset one cannot be told apart.
    /// </summary>
    private bool isCommutative_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsCommutative {
      get { return isCommutative_; }
      set {
        isCommutative_ = value;
      }
    }

    /// <summary>Field number for the "is_aggregate" field.</summary>
    public const int IsAggregateFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first flag whose tag needs two varint bytes; see WriteTo.
    /// </summary>
    private bool isAggregate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsAggregate {
      get { return isAggregate_; }
      set {
        isAggregate_ = value;
      }
    }

    /// <summary>Field number for the "is_stateful" field.</summary>
    public const int IsStatefulFieldNumber = 17;
    /// <summary>
    /// Field 17, written with the raw tag bytes 136, 1.
    /// </summary>
    private bool isStateful_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsStateful {
      get { return isStateful_; }
      set {
        isStateful_ = value;
      }
    }

    /// <summary>Field number for the "allows_uninitialized_input" field.</summary>
    public const int AllowsUninitializedInputFieldNumber = 19;
    /// <summary>
    /// Field 19, written with the raw tag bytes 152, 1.
    /// </summary>
    private bool allowsUninitializedInput_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool AllowsUninitializedInput {
      get { return allowsUninitializedInput_; }
      set {
        allowsUninitializedInput_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as cast turns any object that is not an OpDef into null, and the typed overload
      // reports null as unequal.
      return Equals(other as OpDef);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OpDef other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one at a time, and the first difference returns false. Strings use
      // ordinal value equality through the != operator.
      if (Name != other.Name) return false;
      // RepeatedField.Equals compares the lists element by element, so the same ArgDefs in a
      // different order make two OpDefs unequal.
      if (!inputArg_.Equals(other.inputArg_)) return false;
      if (!outputArg_.Equals(other.outputArg_)) return false;
      if (!attr_.Equals(other.attr_)) return false;
      // object.Equals treats two null deprecations as equal and a null against a non-null as
      // unequal; otherwise it defers to OpDeprecation.Equals.
      if (!object.Equals(Deprecation, other.Deprecation)) return false;
      if (Summary != other.Summary) return false;
      if (Description != other.Description) return false;
      if (IsCommutative != other.IsCommutative) return false;
      if (IsAggregate != other.IsAggregate) return false;
      if (IsStateful != other.IsStateful) return false;
      if (AllowsUninitializedInput != other.AllowsUninitializedInput) return false;
      // Unknown fields take part in equality. Two messages with identical known fields still
      // differ if only one of them carried an unrecognised wire field.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. For example, an OpDef with
      // only Name set hashes to 1 ^ Name.GetHashCode().
      int hash = 1;
      // Only non-empty strings, true flags and non-null sub-messages are mixed in, mirroring
      // WriteTo. Messages that are equal under Equals hold identical values and so produce the
      // same hash.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // The lists are hashed unconditionally from their contents, so changing an OpDef's lists
      // while it is used as a dictionary key can move it to a different bucket.
      hash ^= inputArg_.GetHashCode();
      hash ^= outputArg_.GetHashCode();
      hash ^= attr_.GetHashCode();
      if (deprecation_ != null) hash ^= Deprecation.GetHashCode();
      if (Summary.Length != 0) hash ^= Summary.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      // Equal flags can cancel under XOR. With IsCommutative and IsAggregate both true, each
      // contributes true.GetHashCode() (1), and the hash goes 1 → 0 → 1. This is only a collision
      // and is permitted, because just equal messages must hash alike.
      if (IsCommutative != false) hash ^= IsCommutative.GetHashCode();
      if (IsAggregate != false) hash ^= IsAggregate.GetHashCode();
      if (IsStateful != false) hash ^= IsStateful.GetHashCode();
      if (AllowsUninitializedInput != false) hash ^= AllowsUninitializedInput.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces a JSON rendering meant for diagnostics and logging, built from the same field
      // values that WriteTo serialises.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are emitted in ascending field number (1, 2, 3, 4, 5, 6, 8, 16, 17, 18, 19), not
      // declaration order. Raw tag 10 is field 1 with wire type 2, meaning length-delimited.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      // Each list entry is written through its codec as a tag, a length and the ArgDef's own
      // bytes, and an empty list writes nothing.
      inputArg_.WriteTo(output, _repeated_inputArg_codec);
      outputArg_.WriteTo(output, _repeated_outputArg_codec);
      attr_.WriteTo(output, _repeated_attr_codec);
      if (Summary.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Summary);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Description);
      }
      if (deprecation_ != null) {
        // Tag 66 = field 8 << 3 | 2. WriteMessage writes the sub-message's size and then its
        // contents, so a non-null but empty deprecation still produces the two bytes 66, 0.
        output.WriteRawTag(66);
        output.WriteMessage(Deprecation);
      }
      if (IsAggregate != false) {
        // Field 16 with wire type 0 gives tag value 128, which does not fit in one varint byte. It
        // is encoded as 0x80 0x01, hence the two raw bytes. Fields 16 to 19 give tag values 128,
        // 136, 144 and 152, each written as that byte followed by 1.
        output.WriteRawTag(128, 1);
        output.WriteBool(IsAggregate);
      }
      if (IsStateful != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsStateful);
      }
      if (IsCommutative != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(IsCommutative);
      }
      if (AllowsUninitializedInput != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(AllowsUninitializedInput);
      }
      // Unrecognised fields read earlier are appended last, so they survive a read-then-write
      // round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // The result must agree byte for byte with WriteTo, because the library uses it as the
      // length prefix when this OpDef is written nested inside another message or list. Summing in
      // a different order from WriteTo is harmless.
      int size = 0;
      if (Name.Length != 0) {
        // One byte for tag 10 plus the string's varint length prefix and its UTF-8 bytes. For
        // example, Name "Add" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      size += inputArg_.CalculateSize(_repeated_inputArg_codec);
      size += outputArg_.CalculateSize(_repeated_outputArg_codec);
      size += attr_.CalculateSize(_repeated_attr_codec);
      if (deprecation_ != null) {
        // One tag byte plus the nested message's size and its varint length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Deprecation);
      }
      if (Summary.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Summary);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (IsCommutative != false) {
        // Two bytes for the two-byte tag (such as 144, 1) plus one byte for the bool value,
        // matching the raw tags written in WriteTo.
        size += 2 + 1;
      }
      if (IsAggregate != false) {
        size += 2 + 1;
      }
      if (IsStateful != false) {
        size += 2 + 1;
      }
      if (AllowsUninitializedInput != false) {
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OpDef other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source holds a non-default value, so a merge can set a
      // field but never reset it. For example, merging an OpDef whose Name is "" leaves this Name
      // unchanged.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // Lists are appended, not replaced: merging OpDefs with 2 and 3 input arguments leaves 5
      // here.
      inputArg_.Add(other.inputArg_);
      outputArg_.Add(other.outputArg_);
      attr_.Add(other.attr_);
      // The source deprecation is merged field by field into this one, and an empty OpDeprecation
      // is created first if none exists. This object therefore never stores the source's own
      // instance.
      if (other.deprecation_ != null) {
        if (deprecation_ == null) {
          deprecation_ = new global::Tensorflow.OpDeprecation();
        }
        Deprecation.MergeFrom(other.Deprecation);
      }
      if (other.Summary.Length != 0) {
        Summary = other.Summary;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.IsCommutative != false) {
        IsCommutative = other.IsCommutative;
      }
      if (other.IsAggregate != false) {
        IsAggregate = other.IsAggregate;
      }
      if (other.IsStateful != false) {
        IsStateful = other.IsStateful;
      }
      if (other.AllowsUninitializedInput != false) {
        AllowsUninitializedInput = other.AllowsUninitializedInput;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges into the current values rather than clearing them first. Calling this on a fresh
    /// instance, as the shared parser does, amounts to a plain parse.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // nested message, which ends the loop. Each case matches one full tag value, combining field
      // number and wire type.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag with no case here is kept in the unknown-field set, and this includes a
            // known field number arriving with a different wire type, since that gives a different
            // tag value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If a single-valued field appears more than once, the later value overwrites the
            // earlier one, so the last occurrence on the wire wins.
            Name = input.ReadString();
            break;
          }
          case 18: {
            // AddEntriesFrom appends one ArgDef per record: a stream holding 3 records with tag 18
            // adds 3 entries after any already present.
            inputArg_.AddEntriesFrom(input, _repeated_inputArg_codec);
            break;
          }
          case 26: {
            outputArg_.AddEntriesFrom(input, _repeated_outputArg_codec);
            break;
          }
          case 34: {
            attr_.AddEntriesFrom(input, _repeated_attr_codec);
            break;
          }
          case 42: {
            Summary = input.ReadString();
            break;
          }
          case 50: {
            Description = input.ReadString();
            break;
          }
          case 66: {
            // An existing deprecation is reused, so a second field-8 record merges into the first
            // instead of replacing it.
            if (deprecation_ == null) {
              deprecation_ = new global::Tensorflow.OpDeprecation();
            }
            input.ReadMessage(deprecation_);
            break;
          }
          case 128: {
            // The cases match decoded tag values (128, 136, 144, 152), not the raw two-byte
            // sequences that WriteTo emits.
            IsAggregate = input.ReadBool();
            break;
          }
          case 136: {
            IsStateful = input.ReadBool();
            break;
          }
          case 144: {
            IsCommutative = input.ReadBool();
            break;
          }
          case 152: {
            AllowsUninitializedInput = input.ReadBool();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the OpDef message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static partial class Types {
      public sealed partial class ArgDef : pb::IMessage<ArgDef> {
        /// <summary>
        /// A shared parser for ArgDef; OpDef's list codecs use it to build one ArgDef per input or
        /// output record.
        /// </summary>
        private static readonly pb::MessageParser<ArgDef> _parser = new pb::MessageParser<ArgDef>(() => new ArgDef());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<ArgDef> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Index 0 among OpDef's nested descriptors; this ordering must match the descriptor
          // built by OpDefReflection.
          get { return global::Tensorflow.OpDef.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ArgDef() {
        }

        /// <summary>
        /// Every field is a string, an enum or a bool, so plain assignment gives an independent
        /// copy, and only the unknown-field set needs cloning.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ArgDef(ArgDef other) : this() {
          name_ = other.name_;
          description_ = other.description_;
          type_ = other.type_;
          typeAttr_ = other.typeAttr_;
          numberAttr_ = other.numberAttr_;
          typeListAttr_ = other.typeListAttr_;
          isRef_ = other.isRef_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ArgDef Clone() {
          return new ArgDef(this);
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 1;
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "description" field.</summary>
        public const int DescriptionFieldNumber = 2;
        private string description_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Description {
          get { return description_; }
          set {
            description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 3;
        /// <summary>
        /// DtInvalid is the default. It is never written and counts as unset for hashing and
        /// merging.
        /// </summary>
        private global::Tensorflow.DataType type_ = global::Tensorflow.DataType.DtInvalid;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Tensorflow.DataType Type {
          get { return type_; }
          set {
            type_ = value;
          }
        }

        /// <summary>Field number for the "type_attr" field.</summary>
        public const int TypeAttrFieldNumber = 4;
        /// <summary>
        /// The setters for the three attribute-name fields accept any non-null string. The
        /// constraints described in their property comments are not checked within this class.
        /// </summary>
        private string typeAttr_ = "";
        /// <summary>
        ///  if specified, attr must have type "type"
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TypeAttr {
          get { return typeAttr_; }
          set {
            typeAttr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "number_attr" field.</summary>
        public const int NumberAttrFieldNumber = 5;
        private string numberAttr_ = "";
        /// <summary>
        ///  if specified, attr must have type "int"
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NumberAttr {
          get { return numberAttr_; }
          set {
            numberAttr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "type_list_attr" field.</summary>
        public const int TypeListAttrFieldNumber = 6;
        private string typeListAttr_ = "";
        /// <summary>
        ///  If specified, attr must have type "list(type)", and none of
        ///  type, type_attr, and number_attr may be specified.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TypeListAttr {
          get { return typeListAttr_; }
          set {
            typeListAttr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "is_ref" field.</summary>
        public const int IsRefFieldNumber = 16;
        /// <summary>
        /// Field 16 with wire type 0, so like OpDef's flags it uses the two-byte tag 128, 1.
        /// </summary>
        private bool isRef_;
        /// <summary>
        ///  For inputs: if true, the inputs are required to be refs.
        ///    By default, inputs can be either refs or non-refs.
        ///  For outputs: if true, outputs are refs, otherwise they are not.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsRef {
          get { return isRef_; }
          set {
            isRef_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as ArgDef);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(ArgDef other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Same pattern as OpDef.Equals: ordinal string comparison, enum value comparison, and
          // then unknown fields.
          if (Name != other.Name) return false;
          if (Description != other.Description) return false;
          if (Type != other.Type) return false;
          if (TypeAttr != other.TypeAttr) return false;
          if (NumberAttr != other.NumberAttr) return false;
          if (TypeListAttr != other.TypeListAttr) return false;
          if (IsRef != other.IsRef) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          // Type is mixed in only when it is not DtInvalid, matching the rule WriteTo uses.
          if (Type != global::Tensorflow.DataType.DtInvalid) hash ^= Type.GetHashCode();
          if (TypeAttr.Length != 0) hash ^= TypeAttr.GetHashCode();
          if (NumberAttr.Length != 0) hash ^= NumberAttr.GetHashCode();
          if (TypeListAttr.Length != 0) hash ^= TypeListAttr.GetHashCode();
          if (IsRef != false) hash ^= IsRef.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
          }
          if (Description.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Description);
          }
          // Tag 24 = field 3 << 3 | 0 (varint), and the enum is written as its int value.
          if (Type != global::Tensorflow.DataType.DtInvalid) {
            output.WriteRawTag(24);
            output.WriteEnum((int) Type);
          }
          if (TypeAttr.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(TypeAttr);
          }
          if (NumberAttr.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(NumberAttr);
          }
          if (TypeListAttr.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(TypeListAttr);
          }
          if (IsRef != false) {
            // Tag value 128 needs two varint bytes, 0x80 and 0x01.
            output.WriteRawTag(128, 1);
            output.WriteBool(IsRef);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (Description.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
          }
          if (Type != global::Tensorflow.DataType.DtInvalid) {
            // One tag byte plus the varint size of the enum's int value. A value below 128 takes
            // one byte, giving 2 bytes in total, while a negative value takes 10.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
          }
          if (TypeAttr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TypeAttr);
          }
          if (NumberAttr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(NumberAttr);
          }
          if (TypeListAttr.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TypeListAttr);
          }
          if (IsRef != false) {
            // A two-byte tag plus a one-byte bool value makes 3.
            size += 2 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(ArgDef other) {
          if (other == null) {
            return;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          // A DtInvalid source type is skipped, so a merge cannot clear a type already set here.
          if (other.Type != global::Tensorflow.DataType.DtInvalid) {
            Type = other.Type;
          }
          if (other.TypeAttr.Length != 0) {
            TypeAttr = other.TypeAttr;
          }
          if (other.NumberAttr.Length != 0) {
            NumberAttr = other.NumberAttr;
          }
          if (other.TypeListAttr.Length != 0) {
            TypeListAttr = other.TypeListAttr;
          }
          if (other.IsRef != false) {
            IsRef = other.IsRef;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Same read loop as OpDef's. Unknown tags are preserved, and repeated single-valued
          // fields resolve to the last value read.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                Name = input.ReadString();
                break;
              }
              case 18: {
                Description = input.ReadString();
                break;
              }
              case 24: {
                // The backing field is assigned through a cast, so any int read from the wire is
                // kept even if it matches no named DataType member. WriteTo writes it back unless
                // it equals DtInvalid.
                type_ = (global::Tensorflow.DataType) input.ReadEnum();
                break;
              }
              case 34: {
                TypeAttr = input.ReadString();
                break;
              }
              case 42: {
                NumberAttr = input.ReadString();
                break;
              }
              case 50: {
                TypeListAttr = input.ReadString();
                break;
              }
              case 128: {
                IsRef = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class AttrDef : pb::IMessage<AttrDef> {
        /// <summary>
        /// A shared parser for AttrDef, used by OpDef's attribute codec for each attribute record.
        /// </summary>
        private static readonly pb::MessageParser<AttrDef> _parser = new pb::MessageParser<AttrDef>(() => new AttrDef());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<AttrDef> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 among OpDef's nested descriptors, so it depends on AttrDef being declared
          // second.
          get { return global::Tensorflow.OpDef.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AttrDef() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AttrDef(AttrDef other) : this() {
          name_ = other.name_;
          type_ = other.type_;
          // The two AttrValue sub-messages are cloned when present so the copy can be changed on
          // its own, and a null stays null.
          defaultValue_ = other.defaultValue_ != null ? other.defaultValue_.Clone() : null;
          description_ = other.description_;
          hasMinimum_ = other.hasMinimum_;
          minimum_ = other.minimum_;
          allowedValues_ = other.allowedValues_ != null ? other.allowedValues_.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AttrDef Clone() {
          return new AttrDef(this);
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 1;
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 2;
        /// <summary>
        /// Unlike ArgDef.Type, this Type is a plain string rather than a DataType enum.
        /// </summary>
        private string type_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Type {
          get { return type_; }
          set {
            type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "default_value" field.</summary>
        public const int DefaultValueFieldNumber = 3;
        /// <summary>
        /// Null means no default value, and assigning null removes field 3 from the output.
        /// </summary>
        private global::Tensorflow.AttrValue defaultValue_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Tensorflow.AttrValue DefaultValue {
          get { return defaultValue_; }
          set {
            defaultValue_ = value;
          }
        }

        /// <summary>Field number for the "description" field.</summary>
        public const int DescriptionFieldNumber = 4;
        private string description_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Description {
          get { return description_; }
          set {
            description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "has_minimum" field.</summary>
        public const int HasMinimumFieldNumber = 5;
        /// <summary>
        /// HasMinimum and Minimum are stored and serialised independently. A Minimum of 0 is never
        /// written whatever HasMinimum holds, and a non-zero Minimum is written even when
        /// HasMinimum is false.
        /// </summary>
        private bool hasMinimum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool HasMinimum {
          get { return hasMinimum_; }
          set {
            hasMinimum_ = value;
          }
        }

        /// <summary>Field number for the "minimum" field.</summary>
        public const int MinimumFieldNumber = 6;
        /// <summary>
        /// Signed 64-bit value with a default of 0; see WriteTo and CalculateSize for its encoding
        /// cost.
        /// </summary>
        private long minimum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long Minimum {
          get { return minimum_; }
          set {
            minimum_ = value;
          }
        }

        /// <summary>Field number for the "allowed_values" field.</summary>
        public const int AllowedValuesFieldNumber = 7;
        /// <summary>
        /// Optional AttrValue where null means absent, handled just like DefaultValue.
        /// </summary>
        private global::Tensorflow.AttrValue allowedValues_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Tensorflow.AttrValue AllowedValues {
          get { return allowedValues_; }
          set {
            allowedValues_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as AttrDef);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(AttrDef other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Name != other.Name) return false;
          if (Type != other.Type) return false;
          // Two null default values compare equal; otherwise AttrValue.Equals decides.
          if (!object.Equals(DefaultValue, other.DefaultValue)) return false;
          if (Description != other.Description) return false;
          if (HasMinimum != other.HasMinimum) return false;
          if (Minimum != other.Minimum) return false;
          if (!object.Equals(AllowedValues, other.AllowedValues)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (Type.Length != 0) hash ^= Type.GetHashCode();
          if (defaultValue_ != null) hash ^= DefaultValue.GetHashCode();
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          if (HasMinimum != false) hash ^= HasMinimum.GetHashCode();
          // Zero minimums are skipped, mirroring WriteTo, so a Minimum of 0 and an unset one hash
          // alike.
          if (Minimum != 0L) hash ^= Minimum.GetHashCode();
          if (allowedValues_ != null) hash ^= AllowedValues.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // All seven AttrDef fields have numbers 1 to 7, so every tag fits in one byte: 10, 18,
          // 26, 34, 40, 48 and 58.
          if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
          }
          if (Type.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Type);
          }
          if (defaultValue_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(DefaultValue);
          }
          if (Description.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(Description);
          }
          if (HasMinimum != false) {
            // Tag 40 = field 5 << 3 | 0 (varint).
            output.WriteRawTag(40);
            output.WriteBool(HasMinimum);
          }
          if (Minimum != 0L) {
            output.WriteRawTag(48);
            // Tag 48 = field 6 << 3 | 0. WriteInt64 writes a plain varint rather than a zigzag
            // encoding, so a negative minimum costs 10 bytes.
            output.WriteInt64(Minimum);
          }
          if (allowedValues_ != null) {
            output.WriteRawTag(58);
            output.WriteMessage(AllowedValues);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (Type.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
          }
          if (defaultValue_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultValue);
          }
          if (Description.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
          }
          if (HasMinimum != false) {
            // One tag byte plus one bool byte.
            size += 1 + 1;
          }
          if (Minimum != 0L) {
            // For example, Minimum 1 costs 1 + 1 = 2 bytes, Minimum 300 costs 1 + 2 = 3, and
            // Minimum -1 costs 1 + 10 = 11.
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(Minimum);
          }
          if (allowedValues_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(AllowedValues);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(AttrDef other) {
          if (other == null) {
            return;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.Type.Length != 0) {
            Type = other.Type;
          }
          // The source's default value is merged field by field into this one, and an empty
          // AttrValue is created first if none exists.
          if (other.defaultValue_ != null) {
            if (defaultValue_ == null) {
              defaultValue_ = new global::Tensorflow.AttrValue();
            }
            DefaultValue.MergeFrom(other.DefaultValue);
          }
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          if (other.HasMinimum != false) {
            HasMinimum = other.HasMinimum;
          }
          // Default source values are skipped, so merging cannot reset Minimum to 0 or HasMinimum
          // to false.
          if (other.Minimum != 0L) {
            Minimum = other.Minimum;
          }
          if (other.allowedValues_ != null) {
            if (allowedValues_ == null) {
              allowedValues_ = new global::Tensorflow.AttrValue();
            }
            AllowedValues.MergeFrom(other.AllowedValues);
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                Name = input.ReadString();
                break;
              }
              case 18: {
                Type = input.ReadString();
                break;
              }
              case 26: {
                // An existing AttrValue is reused, so repeated field-3 records merge into one
                // default value instead of replacing it.
                if (defaultValue_ == null) {
                  defaultValue_ = new global::Tensorflow.AttrValue();
                }
                input.ReadMessage(defaultValue_);
                break;
              }
              case 34: {
                Description = input.ReadString();
                break;
              }
              case 40: {
                HasMinimum = input.ReadBool();
                break;
              }
              case 48: {
                // Reads the varint back as a signed 64-bit value, so a negative minimum written by
                // WriteInt64 round-trips unchanged.
                Minimum = input.ReadInt64();
                break;
              }
              case 58: {
                // The same reuse rule as default_value applies: repeated field-7 records merge
                // into a single AllowedValues.
                if (allowedValues_ == null) {
                  allowedValues_ = new global::Tensorflow.AttrValue();
                }
                input.ReadMessage(allowedValues_);
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
