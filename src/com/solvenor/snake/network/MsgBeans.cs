/*
 * Protobuf-net message contracts for a networked snake game: the Bean map item, the join-room
 * request and reply, match-wait progress, visible-area and move messages, and kill reports. Every
 * class follows one pattern: each optional scalar sits in a nullable backing field, where null
 * means "not on the wire", and is paired with a Specified flag and ShouldSerialize/Reset methods
 * that the serializer uses to skip absent fields. Nested messages are plain references, and
 * repeated fields are read-only lists. Each message keeps unknown-tag data in an extension object,
 * so fields this code does not know survive a read-then-write round trip. The warnings disabled
 * here are doc-comment, obsolete-member, CLS-compliance and naming warnings, and they are restored
 * at the end.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace com.solvenor.snake.network
{

    /// <summary>
    /// Describes one bean with an identifier, kind and sub-kind, weight, radius, position, area and
    /// color. The contract name is the message name protobuf-net uses when it builds a schema.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Bean")]
    public class Bean : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A null backing field marks the field as absent. Assigning through the property,
        /// including assigning 0, makes it present and causes it to be written.
        /// </summary>
        private uint? _id;
        private int? _type;
        private int? _subType;
        private uint? _weight;
        private uint? _radius;
        private Position _position;
        private int? _areaId;
        private int? _colorId;
        /// <summary>
        /// Holds field data whose tags match no member here. GetExtensionObject at the end of the
        /// class creates it lazily.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// TwosComplement stores a uint as a plain varint. For example, id 300 is written as the
        /// two bytes 0xAC 0x02 after the tag, and id 0 as one byte, but only when the field is
        /// present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            // Returns 0 when absent, so a reader cannot tell "missing" from "zero" through this
            // getter and must check idSpecified.
            get { return _id ?? default(uint); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            // The flag changes only when the requested presence differs from the current one. For
            // example, with _id null, setting true stores this.id (0), so 0 is then serialized.
            // Setting true again does nothing. Setting false makes the field absent again.
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net looks up ShouldSerialize methods by name and writes the field only when
        /// this returns true. Reset follows the same naming pattern and makes the field absent.
        /// </summary>
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        /// <summary>
        /// For a signed int, TwosComplement writes negative values as ten-byte varints. A type of
        /// -1 therefore costs ten bytes, while 1 costs one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Same presence toggle as idSpecified. Turning it on while absent stores 0 as an
            // explicit type.
            set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int subType
        {
            get { return _subType ?? default(int); }
            set { _subType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool subTypeSpecified
        {
            get { return _subType != null; }
            set { if (value == (_subType == null)) _subType = value ? this.subType : (int?)null; }
        }
        private bool ShouldSerializesubType() { return subTypeSpecified; }
        private void ResetsubType() { subTypeSpecified = false; }

        /// <summary>
        /// Weight is unsigned, so a negative value cannot be assigned here. Larger values only
        /// lengthen the varint, for example 128 needs two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint weight
        {
            get { return _weight ?? default(uint); }
            set { _weight = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool weightSpecified
        {
            get { return _weight != null; }
            set { if (value == (_weight == null)) _weight = value ? this.weight : (uint?)null; }
        }
        private bool ShouldSerializeweight() { return weightSpecified; }
        private void Resetweight() { weightSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint radius
        {
            get { return _radius ?? default(uint); }
            set { _radius = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool radiusSpecified
        {
            get { return _radius != null; }
            set { if (value == (_radius == null)) _radius = value ? this.radius : (uint?)null; }
        }
        private bool ShouldSerializeradius() { return radiusSpecified; }
        private void Resetradius() { radiusSpecified = false; }

        /// <summary>
        /// The nested message has no Specified flag. A null reference means absent and nothing is
        /// written, which is also what DefaultValue(null) declares.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// A signed area id. Like type, a negative value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaId
        {
            get { return _areaId ?? default(int); }
            set { _areaId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool areaIdSpecified
        {
            get { return _areaId != null; }
            set { if (value == (_areaId == null)) _areaId = value ? this.areaId : (int?)null; }
        }
        private bool ShouldSerializeareaId() { return areaIdSpecified; }
        private void ResetareaId() { areaIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"colorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int colorId
        {
            // Returns 0 when the color is absent. colorIdSpecified distinguishes an explicit 0
            // from a missing value.
            get { return _colorId ?? default(int); }
            set { _colorId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool colorIdSpecified
        {
            get { return _colorId != null; }
            set { if (value == (_colorId == null)) _colorId = value ? this.colorId : (int?)null; }
        }
        private bool ShouldSerializecolorId() { return colorIdSpecified; }
        private void ResetcolorId() { colorIdSpecified = false; }

        /// <summary>
        /// The explicit interface implementation keeps this hook off the public surface. The
        /// serializer passes createIfMissing true when it has unknown data to store, and false when
        /// it only reads.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The client's request to enter a room. It carries the player's name and id, an optional
    /// region flag and friend id, and the desired battle type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinRoomRequest")]
    public class JoinRoomRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Only the two required fields use non-nullable or plain reference storage with no
        /// presence tracking, because they are always written.
        /// </summary>
        private string _playerName;
        private ulong _playerId;
        private string _regionFlag;
        private ulong? _friendId;
        private BattleType? _battleType;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this field on every serialization, even when it
        /// holds a default value, so it has no Specified flag or ShouldSerialize method.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// The player id is a 64-bit unsigned varint here. JoinRoomResponse carries its playerId as
        /// a 32-bit uint under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"regionFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string regionFlag
        {
            // The getter never returns null: an absent flag reads as an empty string. Presence is
            // therefore tracked only through _regionFlag and regionFlagSpecified.
            get { return _regionFlag ?? ""; }
            set { _regionFlag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool regionFlagSpecified
        {
            get { return _regionFlag != null; }
            // Turning the flag on while absent stores the getter's non-null fallback, so the
            // string field is then written explicitly.
            set { if (value == (_regionFlag == null)) _regionFlag = value ? this.regionFlag : (string)null; }
        }
        private bool ShouldSerializeregionFlag() { return regionFlagSpecified; }
        private void ResetregionFlag() { regionFlagSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong friendId
        {
            // Returns 0 when no friend id was sent. friendIdSpecified tells whether one was.
            get { return _friendId ?? default(ulong); }
            set { _friendId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool friendIdSpecified
        {
            get { return _friendId != null; }
            set { if (value == (_friendId == null)) _friendId = value ? this.friendId : (ulong?)null; }
        }
        private bool ShouldSerializefriendId() { return friendIdSpecified; }
        private void ResetfriendId() { friendIdSpecified = false; }

        /// <summary>
        /// Tags identify fields on the wire, and this message has no member for tag 5. Renumbering
        /// or reusing tags breaks compatibility with peers that use the current numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BattleType battleType
        {
            // When absent, the value reads as BATTLE_TYPE_NORMAL rather than the enum's zero
            // value. The enum is written as a varint of its underlying number.
            get { return _battleType ?? BattleType.BATTLE_TYPE_NORMAL; }
            set { _battleType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool battleTypeSpecified
        {
            get { return _battleType != null; }
            // Turning the flag on while absent stores BATTLE_TYPE_NORMAL explicitly, so that value
            // is then sent on the wire.
            set { if (value == (_battleType == null)) _battleType = value ? this.battleType : (BattleType?)null; }
        }
        private bool ShouldSerializebattleType() { return battleTypeSpecified; }
        private void ResetbattleType() { battleTypeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The server's reply to a join. It carries room and player ids, the snakes and beans already
    /// present, the map size, a move rate and a countdown.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinRoomResponse")]
    public class JoinRoomResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Repeated fields are read-only lists that are created once and never null. Deserializing
        /// into an existing instance appends to them, so merging twice accumulates duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Snake> _snakeList = new global::System.Collections.Generic.List<Snake>();

        private readonly global::System.Collections.Generic.List<Bean> _beanList = new global::System.Collections.Generic.List<Bean>();

        /// <summary>
        /// Each optional scalar in the reply tracks presence separately. An unset map size reads as
        /// 0 and is not sent.
        /// </summary>
        private uint? _roomId;
        private uint? _playerId;
        private uint? _mapWidth;
        private uint? _mapHeight;
        private float? _moveRate;
        private uint? _countDown;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint roomId
        {
            get { return _roomId ?? default(uint); }
            set { _roomId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roomIdSpecified
        {
            get { return _roomId != null; }
            set { if (value == (_roomId == null)) _roomId = value ? this.roomId : (uint?)null; }
        }
        private bool ShouldSerializeroomId() { return roomIdSpecified; }
        private void ResetroomId() { roomIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerId
        {
            get { return _playerId ?? default(uint); }
            set { _playerId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerIdSpecified
        {
            get { return _playerId != null; }
            set { if (value == (_playerId == null)) _playerId = value ? this.playerId : (uint?)null; }
        }
        private bool ShouldSerializeplayerId() { return playerIdSpecified; }
        private void ResetplayerId() { playerIdSpecified = false; }

        /// <summary>
        /// Each element is written as its own tag-3 entry, with no Specified flag. An empty list
        /// writes nothing and reads back as an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"snakeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Snake> snakeList { get { return _snakeList; } }

        /// <summary>
        /// Beans are appended in wire order. Their count is bounded only by what the sender put in
        /// the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"beanList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Bean> beanList { get { return _beanList; } }

        /// <summary>
        /// Tag 5 is unused in this message, so mapWidth starts at 6. Keep these numbers unchanged
        /// for wire compatibility.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mapWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapWidth
        {
            get { return _mapWidth ?? default(uint); }
            set { _mapWidth = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool mapWidthSpecified
        {
            get { return _mapWidth != null; }
            set { if (value == (_mapWidth == null)) _mapWidth = value ? this.mapWidth : (uint?)null; }
        }
        private bool ShouldSerializemapWidth() { return mapWidthSpecified; }
        private void ResetmapWidth() { mapWidthSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mapHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapHeight
        {
            get { return _mapHeight ?? default(uint); }
            set { _mapHeight = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool mapHeightSpecified
        {
            get { return _mapHeight != null; }
            set { if (value == (_mapHeight == null)) _mapHeight = value ? this.mapHeight : (uint?)null; }
        }
        private bool ShouldSerializemapHeight() { return mapHeightSpecified; }
        private void ResetmapHeight() { mapHeightSpecified = false; }

        /// <summary>
        /// FixedSize writes the float as exactly four bytes instead of a varint. An absent rate
        /// reads as 0.0f.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"moveRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float moveRate
        {
            get { return _moveRate ?? default(float); }
            set { _moveRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moveRateSpecified
        {
            get { return _moveRate != null; }
            // Turning the flag on while absent stores 0.0f explicitly, so a zero rate is then
            // sent.
            set { if (value == (_moveRate == null)) _moveRate = value ? this.moveRate : (float?)null; }
        }
        private bool ShouldSerializemoveRate() { return moveRateSpecified; }
        private void ResetmoveRate() { moveRateSpecified = false; }

        /// <summary>
        /// An unsigned countdown. When absent it reads as 0, the same as an explicit zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint countDown
        {
            get { return _countDown ?? default(uint); }
            set { _countDown = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countDownSpecified
        {
            get { return _countDown != null; }
            set { if (value == (_countDown == null)) _countDown = value ? this.countDown : (uint?)null; }
        }
        private bool ShouldSerializecountDown() { return countDownSpecified; }
        private void ResetcountDown() { countDownSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Progress of room matching: how many players are waiting and the maximum count. Both fields
    /// are optional and read as 0 when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomMatchInfoPush")]
    public class RoomMatchInfoPush : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Presence is tracked per field, so a push may carry only one of the two counts.
        /// </summary>
        private uint? _waitCount;
        private uint? _maxWaitCount;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"waitCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint waitCount
        {
            get { return _waitCount ?? default(uint); }
            set { _waitCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool waitCountSpecified
        {
            get { return _waitCount != null; }
            set { if (value == (_waitCount == null)) _waitCount = value ? this.waitCount : (uint?)null; }
        }
        private bool ShouldSerializewaitCount() { return waitCountSpecified; }
        private void ResetwaitCount() { waitCountSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxWaitCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxWaitCount
        {
            get { return _maxWaitCount ?? default(uint); }
            set { _maxWaitCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxWaitCountSpecified
        {
            get { return _maxWaitCount != null; }
            // Same toggle rule: the flag flips only when the requested presence differs from the
            // current state.
            set { if (value == (_maxWaitCount == null)) _maxWaitCount = value ? this.maxWaitCount : (uint?)null; }
        }
        private bool ShouldSerializemaxWaitCount() { return maxWaitCountSpecified; }
        private void ResetmaxWaitCount() { maxWaitCountSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a single nested snake message. A null snake means the field is absent and the push
    /// serializes with no body fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinVisualAreaPush")]
    public class JoinVisualAreaPush : global::ProtoBuf.IExtensible
    {

        private Snake _snake;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"snake", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Snake snake
        {
            get { return _snake; }
            set { _snake = value; }
        }
        /// <summary>
        /// Preserves unknown tags for this push, as in every other message here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same shape as JoinVisualAreaPush, one optional nested snake under tag 1, but is a
    /// distinct contract name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveRequest")]
    public class MoveRequest : global::ProtoBuf.IExtensible
    {

        private Snake _snake;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"snake", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Snake snake
        {
            get { return _snake; }
            set { _snake = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A batch of snake movements tagged with a 64-bit sequence number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MovePush")]
    public class MovePush : global::ProtoBuf.IExtensible
    {

        private readonly global::System.Collections.Generic.List<MoveSnake> _snakeList = new global::System.Collections.Generic.List<MoveSnake>();

        /// <summary>
        /// seq is a ulong varint. Absent reads as 0, so seqSpecified is the only way to tell a real
        /// sequence 0 from none.
        /// </summary>
        private ulong? _seq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong seq
        {
            get { return _seq ?? default(ulong); }
            set { _seq = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool seqSpecified
        {
            get { return _seq != null; }
            set { if (value == (_seq == null)) _seq = value ? this.seq : (ulong?)null; }
        }
        private bool ShouldSerializeseq() { return seqSpecified; }
        private void Resetseq() { seqSpecified = false; }

        /// <summary>
        /// Entries are appended on read in the order they appear on the wire. The list itself
        /// cannot be replaced, only filled or cleared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"snakeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MoveSnake> snakeList { get { return _snakeList; } }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reports one snake killing another by their 32-bit ids. Each id is optional on its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KillRequest")]
    public class KillRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null means the id was not sent. Both getters then return 0.
        /// </summary>
        private uint? _killerId;
        private uint? _killedId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint killerId
        {
            get { return _killerId ?? default(uint); }
            set { _killerId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool killerIdSpecified
        {
            get { return _killerId != null; }
            set { if (value == (_killerId == null)) _killerId = value ? this.killerId : (uint?)null; }
        }
        private bool ShouldSerializekillerId() { return killerIdSpecified; }
        private void ResetkillerId() { killerIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killedId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint killedId
        {
            get { return _killedId ?? default(uint); }
            set { _killedId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool killedIdSpecified
        {
            get { return _killedId != null; }
            // Clearing the flag nulls the backing field, so a later read returns 0 and
            // serialization skips the field.
            set { if (value == (_killedId == null)) _killedId = value ? this.killedId : (uint?)null; }
        }
        private bool ShouldSerializekilledId() { return killedIdSpecified; }
        private void ResetkilledId() { killedIdSpecified = false; }
        /// <summary>
        /// Holds unknown-tag data for the kill report, created only on demand through the method
        /// below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
