/*
 * Declares the protobuf-net contracts for the snake game's network traffic: SnakeMessage is an
 * envelope holding a Cmd, an optional ResultCode and an opaque byte payload, and the other classes
 * describe payload shapes such as snakes, movement updates, notices and small requests. Optional
 * scalars share one scheme: a nullable backing field where null means absent, a property that
 * reads a default when absent, an XxxSpecified flag, and private ShouldSerializeXxx and ResetXxx
 * hooks that protobuf-net uses to decide whether to write the field. Nested messages and lists use
 * null or empty to mean absent.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace com.solvenor.snake.network
{

    /// <summary>
    /// The envelope for every command: field 1 says which Cmd it is, field 2 carries an outcome,
    /// and field 3 holds a payload as raw bytes that this class never decodes, so the reader must
    /// choose the payload contract itself. The contract Name fixes only the schema name; on the
    /// binary wire fields are matched by their numbers 1, 2 and 3, so those numbers must not
    /// change.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnakeMessage")]
    public class SnakeMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not nullable, so cmd is always present; a new SnakeMessage starts at 0, which no Cmd
        /// member names, until cmd is assigned.
        /// </summary>
        private Cmd _cmd;
        /// <summary>
        /// Null marks result as absent, which is different from an explicitly sent RESULT_SUCCESS.
        /// </summary>
        private ResultCode? _result;
        /// <summary>
        /// Null means no payload, while an empty array is a present payload of zero length.
        /// </summary>
        private byte[] _data;
        /// <summary>
        /// Holds fields met during decoding that this contract does not know; it is created lazily
        /// through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write cmd even when it equals the default, and treats a
        /// message lacking field 1 as incomplete on decode. TwosComplement sends the enum as a
        /// plain varint of its number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cmd cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResultCode result
        {
            // An absent result reads as RESULT_SUCCESS, so a reply without field 2 looks
            // successful; check resultSpecified to tell the two apart.
            get { return _result ?? ResultCode.RESULT_SUCCESS; }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Acts only when the flag would change. Example: with _result null, setting true
            // stores this.result, which is RESULT_SUCCESS, so the field becomes present with value
            // 0; with _result RESULT_FAILED, setting false clears it to null; setting true while
            // already present keeps RESULT_FAILED.
            set { if (value == (_result == null)) _result = value ? this.result : (ResultCode?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention before writing field 2; returning false
        /// skips the field, so an unset result costs no bytes.
        /// </summary>
        private bool ShouldSerializeresult() { return resultSpecified; }
        /// <summary>
        /// Returns result to its absent state, not merely to RESULT_SUCCESS.
        /// </summary>
        private void Resetresult() { resultSpecified = false; }

        /// <summary>
        /// A byte array in the default format is written as a length-prefixed blob, so any bytes,
        /// including an already encoded inner message, pass through untouched.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dataSpecified
        {
            get { return _data != null; }
            // Unlike the scalar flags, setting true while _data is null changes nothing: it
            // assigns this.data, which is still null, so the payload stays absent until an array
            // is assigned.
            set { if (value == (_data == null)) _data = value ? this.data : (byte[])null; }
        }
        private bool ShouldSerializedata() { return dataSpecified; }
        private void Resetdata() { dataSpecified = false; }

        /// <summary>
        /// Explicit IExtensible member: Extensible.GetExtensionObject returns the stored extension
        /// and creates and stores one in extensionObject only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A pair of floats used both for points and for directions; heads, bodies and movement lists
    /// all reuse it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Position")]
    public class Position : global::ProtoBuf.IExtensible
    {
        private float? _x;
        private float? _y;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// FixedSize stores the float as four raw bytes, so each present coordinate costs the same
        /// on the wire whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            // An absent x reads as 0, which looks the same as an explicit 0 unless xSpecified is
            // checked.
            get { return _x ?? default(float); }
            set { _x = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool xSpecified
        {
            get { return _x != null; }
            // Example: in a new Position _x is null; xSpecified = true stores this.x, which is 0f,
            // so x is then written as an explicit 0; xSpecified = false on x = 3.5f drops it back
            // to absent.
            set { if (value == (_x == null)) _x = value ? this.x : (float?)null; }
        }
        private bool ShouldSerializex() { return xSpecified; }
        private void Resetx() { xSpecified = false; }

        /// <summary>
        /// Encoded like x; the two coordinates are independent, so one can be present while the
        /// other is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y ?? default(float); }
            set { _y = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ySpecified
        {
            get { return _y != null; }
            set { if (value == (_y == null)) _y = value ? this.y : (float?)null; }
        }
        private bool ShouldSerializey() { return ySpecified; }
        private void Resety() { ySpecified = false; }

        /// <summary>
        /// Keeps unknown fields of a Position so that re-encoding a decoded value does not lose
        /// them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A full snake description: id, display name, weight, rank, skin, state and nested head and
    /// body messages. Every member is optional, so a Snake carrying only a few fields is valid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Snake")]
    public class Snake : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// uint values go out as unsigned varints, so a small id such as 5 takes a single byte.
        /// </summary>
        private uint? _id;
        private string _name;
        private uint? _weight;
        private int? _rank;
        private uint? _skinId;
        private SnakeHead _head;
        private SnakeBody _body;
        private uint? _state;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id ?? default(uint); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            // An absent name reads as an empty string, never null, so callers need no null check
            // on read.
            get { return _name ?? ""; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            // Example: with _name null, nameSpecified = true stores this.name, which is the empty
            // string, so an empty name field is then written; assigning name = null makes it
            // absent again.
            set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        /// <summary>
        /// rank is the only signed field in Snake; with TwosComplement a negative value such as -1
        /// is sign-extended and takes ten varint bytes, while 0 to 127 take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank ?? default(int); }
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            set { if (value == (_rank == null)) _rank = value ? this.rank : (int?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// An unset skinId reads as 0; skinIdSpecified separates that from an explicit skin 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint skinId
        {
            get { return _skinId ?? default(uint); }
            set { _skinId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skinIdSpecified
        {
            get { return _skinId != null; }
            set { if (value == (_skinId == null)) _skinId = value ? this.skinId : (uint?)null; }
        }
        private bool ShouldSerializeskinId() { return skinIdSpecified; }
        private void ResetskinId() { skinIdSpecified = false; }

        /// <summary>
        /// Nested messages have no Specified flag: a null head is simply not written, and
        /// DefaultValue(null) records null as the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SnakeHead head
        {
            get { return _head; }
            set { _head = value; }
        }

        /// <summary>
        /// Same rule as head: a null body is omitted, and a present one is written as a
        /// length-prefixed nested SnakeBody.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SnakeBody body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// state is an unsigned number whose values this file gives no meaning to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint state
        {
            get { return _state ?? default(uint); }
            set { _state = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? this.state : (uint?)null; }
        }
        private bool ShouldSerializestate() { return stateSpecified; }
        private void Resetstate() { stateSpecified = false; }

        /// <summary>
        /// Keeps unrecognised Snake fields so they survive a decode and re-encode.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Head data of a snake: a position, a direction and a whole-number radius, each optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnakeHead")]
    public class SnakeHead : global::ProtoBuf.IExtensible
    {
        private Position _position;
        /// <summary>
        /// direction reuses Position, so its x and y follow the same absent-reads-as-zero rule as a
        /// point.
        /// </summary>
        private Position _direction;
        private uint? _radius;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// Radius is an unsigned integer, so fractional sizes cannot be carried in this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A snake body as a count plus a list of points.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnakeBody")]
    public class SnakeBody : global::ProtoBuf.IExtensible
    {
        private uint? _count;
        /// <summary>
        /// Readonly and created with the object, so positionList is never null and the list
        /// instance is never replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Position> _positionList = new global::System.Collections.Generic.List<Position>();
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// count is a separate field; nothing in this class keeps it equal to positionList.Count,
        /// so the two can differ on a received message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count ?? default(uint); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }

        /// <summary>
        /// A repeated field with no Specified flag or setter: decoding adds each Position into the
        /// existing list, and an empty list writes nothing, so empty and absent are the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"positionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Position> positionList { get { return _positionList; } }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A movement update that can carry a base part, an upgrade part, both or neither, each as an
    /// optional nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveSnake")]
    public class MoveSnake : global::ProtoBuf.IExtensible
    {
        private MoveSnakeBase _basex;
        private MoveSnakeUpgrade _upgrade;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The contract name stays base while the C# property is basex, since base is a C# keyword;
        /// on the binary wire only field number 1 identifies it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MoveSnakeBase basex
        {
            get { return _basex; }
            set { _basex = value; }
        }

        /// <summary>
        /// Null when the update has no upgrade part; nothing here requires either part to be
        /// present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"upgrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MoveSnakeUpgrade upgrade
        {
            get { return _upgrade; }
            set { _upgrade = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Per-snake movement data: id, weight, rank, speed, state and a count, plus two lists of head
    /// points and head directions.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveSnakeBase")]
    public class MoveSnakeBase : global::ProtoBuf.IExtensible
    {
        private uint? _id;
        private uint? _weight;
        private int? _rank;
        private uint? _speed;
        private uint? _state;
        private uint? _count;
        /// <summary>
        /// Both lists are created with the object and never replaced, so they are never null;
        /// nothing here makes their lengths equal or ties them to count.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Position> _headPostionList = new global::System.Collections.Generic.List<Position>();
        private readonly global::System.Collections.Generic.List<Position> _headDirectionList = new global::System.Collections.Generic.List<Position>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id ?? default(uint); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank ?? default(int); }
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            set { if (value == (_rank == null)) _rank = value ? this.rank : (int?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// Speed is an unsigned whole number; unset reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint speed
        {
            get { return _speed ?? default(uint); }
            set { _speed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool speedSpecified
        {
            get { return _speed != null; }
            set { if (value == (_speed == null)) _speed = value ? this.speed : (uint?)null; }
        }
        private bool ShouldSerializespeed() { return speedSpecified; }
        private void Resetspeed() { speedSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint state
        {
            get { return _state ?? default(uint); }
            set { _state = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? this.state : (uint?)null; }
        }
        private bool ShouldSerializestate() { return stateSpecified; }
        private void Resetstate() { stateSpecified = false; }

        /// <summary>
        /// As in SnakeBody, this count is independent of the list lengths and is never checked
        /// against them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count ?? default(uint); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }

        /// <summary>
        /// Field 7 is a repeated list of head points; each element is written as its own
        /// length-prefixed Position and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"headPostionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Position> headPostionList { get { return _headPostionList; } }

        /// <summary>
        /// Field 8 is a repeated list of head directions, also Position values; like field 7 it is
        /// filled on decode and omitted when empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"headDirectionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Position> headDirectionList { get { return _headDirectionList; } }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Extra movement data: a radius and a region flag string, both optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveSnakeUpgrade")]
    public class MoveSnakeUpgrade : global::ProtoBuf.IExtensible
    {
        private uint? _radius;
        private string _regionFlag;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// An absent regionFlag reads as an empty string; regionFlagSpecified tells whether it was
        /// actually sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"regionFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string regionFlag
        {
            get { return _regionFlag ?? ""; }
            set { _regionFlag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool regionFlagSpecified
        {
            get { return _regionFlag != null; }
            set { if (value == (_regionFlag == null)) _regionFlag = value ? this.regionFlag : (string)null; }
        }
        private bool ShouldSerializeregionFlag() { return regionFlagSpecified; }
        private void ResetregionFlag() { regionFlagSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A one-field message holding notice text; it has exactly the same shape as AnnouncementPush,
    /// so the same bytes decode as either type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomNoticePush")]
    public class RoomNoticePush : global::ProtoBuf.IExtensible
    {
        private string _content;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content ?? ""; }
            set { _content = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool contentSpecified
        {
            get { return _content != null; }
            set { if (value == (_content == null)) _content = value ? this.content : (string)null; }
        }
        private bool ShouldSerializecontent() { return contentSpecified; }
        private void Resetcontent() { contentSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same single content field as RoomNoticePush, read as an empty string when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnnouncementPush")]
    public class AnnouncementPush : global::ProtoBuf.IExtensible
    {
        private string _content;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content ?? ""; }
            set { _content = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool contentSpecified
        {
            get { return _content != null; }
            // Setting contentSpecified true while content is absent stores an empty string, so an
            // empty content field is then written.
            set { if (value == (_content == null)) _content = value ? this.content : (string)null; }
        }
        private bool ShouldSerializecontent() { return contentSpecified; }
        private void Resetcontent() { contentSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a signed nextPrice; unset reads as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseVoiceResp")]
    public class PurchaseVoiceResp : global::ProtoBuf.IExtensible
    {
        private int? _nextPrice;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// int with TwosComplement: a negative price would take ten varint bytes, while values up
        /// to 127 take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextPrice
        {
            get { return _nextPrice ?? default(int); }
            set { _nextPrice = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextPriceSpecified
        {
            get { return _nextPrice != null; }
            set { if (value == (_nextPrice == null)) _nextPrice = value ? this.nextPrice : (int?)null; }
        }
        private bool ShouldSerializenextPrice() { return nextPriceSpecified; }
        private void ResetnextPrice() { nextPriceSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A request carrying only a regionFlag string; sent with the flag unset, it writes no field at
    /// all and has an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RegionRequest")]
    public class RegionRequest : global::ProtoBuf.IExtensible
    {
        private string _regionFlag;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"regionFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string regionFlag
        {
            get { return _regionFlag ?? ""; }
            set { _regionFlag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool regionFlagSpecified
        {
            get { return _regionFlag != null; }
            set { if (value == (_regionFlag == null)) _regionFlag = value ? this.regionFlag : (string)null; }
        }
        private bool ShouldSerializeregionFlag() { return regionFlagSpecified; }
        private void ResetregionFlag() { regionFlagSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single signed step index.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuideClickRequest")]
    public class GuideClickRequest : global::ProtoBuf.IExtensible
    {
        private int? _stepIndex;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// An absent stepIndex reads as 0, the same as an explicit 0; stepIndexSpecified separates
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stepIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stepIndex
        {
            get { return _stepIndex ?? default(int); }
            set { _stepIndex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stepIndexSpecified
        {
            get { return _stepIndex != null; }
            set { if (value == (_stepIndex == null)) _stepIndex = value ? this.stepIndex : (int?)null; }
        }
        private bool ShouldSerializestepIndex() { return stepIndexSpecified; }
        private void ResetstepIndex() { stepIndexSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Numeric command ids for SnakeMessage.cmd. Each ProtoEnum Value must equal the member's
    /// number, and these numbers are what travel on the wire, so renumbering breaks agreement with
    /// the other side. No member uses 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Cmd")]
    public enum Cmd
    {
        /// <summary>
        /// Most commands come in pairs, an odd request id followed by the next even id for its
        /// reply, as with 1 and 2.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_USER_VERIFY_REQ", Value=1)]
        CMD_USER_VERIFY_REQ = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_USER_VERIFY_RESP", Value=2)]
        CMD_USER_VERIFY_RESP = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_JOIN_ROOM_REQ", Value=3)]
        CMD_JOIN_ROOM_REQ = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_JOIN_ROOM_RESP", Value=4)]
        CMD_JOIN_ROOM_RESP = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_MOVE_REQ", Value=5)]
        CMD_MOVE_REQ = 5,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_MOVE_PUSH", Value=6)]
        CMD_MOVE_PUSH = 6,
        /// <summary>
        /// Ids 7 through 14 are pushes with no matching request in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_KILL_PUSH", Value=7)]
        CMD_KILL_PUSH = 7,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_EAT_BEAN_PUSH", Value=8)]
        CMD_EAT_BEAN_PUSH = 8,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_REFRESH_BEAN_PUSH", Value=9)]
        CMD_REFRESH_BEAN_PUSH = 9,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_JOIN_VISUAL_AREA_PUSH", Value=10)]
        CMD_JOIN_VISUAL_AREA_PUSH = 10,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_REFRESH_VISUAL_AREA_PUSH", Value=11)]
        CMD_REFRESH_VISUAL_AREA_PUSH = 11,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_RANK_LIST_PUSH", Value=12)]
        CMD_RANK_LIST_PUSH = 12,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_ROOM_NOTICE_PUSH", Value=13)]
        CMD_ROOM_NOTICE_PUSH = 13,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_ANNOUNCEMENT_PUSH", Value=14)]
        CMD_ANNOUNCEMENT_PUSH = 14,
        /// <summary>
        /// Ids 15 to 28 return to the request-then-response pairing, seven pairs in a row.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_BUY_LIFE_REQ", Value=15)]
        CMD_BUY_LIFE_REQ = 15,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_BUY_LIFE_RESP", Value=16)]
        CMD_BUY_LIFE_RESP = 16,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_USER_BUY_VIOCE_REQ", Value=17)]
        CMD_USER_BUY_VIOCE_REQ = 17,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_USER_BUY_VIOCE_RESP", Value=18)]
        CMD_USER_BUY_VIOCE_RESP = 18,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_EXIT_ROOM_REQ", Value=19)]
        CMD_EXIT_ROOM_REQ = 19,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_EXIT_ROOM_RESP", Value=20)]
        CMD_EXIT_ROOM_RESP = 20,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_REGION_REQ", Value=21)]
        CMD_REGION_REQ = 21,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_REGION_RESP", Value=22)]
        CMD_REGION_RESP = 22,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_FIRST_OPERATE_REQ", Value=23)]
        CMD_FIRST_OPERATE_REQ = 23,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_FIRST_OPERATE_RESP", Value=24)]
        CMD_FIRST_OPERATE_RESP = 24,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_PURCHASE_SKIN_REQ", Value=25)]
        CMD_PURCHASE_SKIN_REQ = 25,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_PURCHASE_SKIN_RESP", Value=26)]
        CMD_PURCHASE_SKIN_RESP = 26,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_SELECT_SKIN_REQ", Value=27)]
        CMD_SELECT_SKIN_REQ = 27,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_SELECT_SKIN_RESP", Value=28)]
        CMD_SELECT_SKIN_RESP = 28,
        /// <summary>
        /// 29 is a push and 30 a request with no reply id, so from here the odd and even pattern no
        /// longer tells a request from a response.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_GOLD_PUSH", Value=29)]
        CMD_GOLD_PUSH = 29,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_GUIDE_CLICK_REQ", Value=30)]
        CMD_GUIDE_CLICK_REQ = 30,
        /// <summary>
        /// Ids 31 to 33 are the heartbeat request, its response, then a confirm request.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_HEART_BEAT_REQ", Value=31)]
        CMD_HEART_BEAT_REQ = 31,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_HEART_BEAT_RESP", Value=32)]
        CMD_HEART_BEAT_RESP = 32,
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_HEART_BEAT_CONFIRM_REQ", Value=33)]
        CMD_HEART_BEAT_CONFIRM_REQ = 33,
        /// <summary>
        /// The highest id; a new command needs an unused number with a matching ProtoEnum Value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CONNECT_UDP_REQ", Value=34)]
        CMD_CONNECT_UDP_REQ = 34,
    }

    /// <summary>
    /// Outcome codes for SnakeMessage.result.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResultCode")]
    public enum ResultCode
    {
        /// <summary>
        /// 0 is also what SnakeMessage.result reads when the field is absent, so success and no
        /// result look alike unless resultSpecified is checked.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_SUCCESS", Value=0)]
        RESULT_SUCCESS = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_FAILED", Value=1)]
        RESULT_FAILED = 1,
        /// <summary>
        /// Codes 2 to 5 are specific failures alongside the generic RESULT_FAILED.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_NOT_ENOUGH_MONEY", Value=2)]
        RESULT_NOT_ENOUGH_MONEY = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_NAME_LENGTH_SHORT", Value=3)]
        RESULT_NAME_LENGTH_SHORT = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_NAME_LENGTH_LONG", Value=4)]
        RESULT_NAME_LENGTH_LONG = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"RESULT_NAME_SCREEN_FONT", Value=5)]
        RESULT_NAME_SCREEN_FONT = 5,
    }

    /// <summary>
    /// Only one battle type exists, and no field in this file uses BattleType.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BattleType")]
    public enum BattleType
    {
        /// <summary>
        /// 0 is also default(BattleType), so an unset value already equals this member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_TYPE_NORMAL", Value=0)]
        BATTLE_TYPE_NORMAL = 0,
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
