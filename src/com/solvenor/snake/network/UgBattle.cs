/*
 * Defines the protocol buffer messages for a snake battle: kill and bean-eating notices, bean and
 * visible-area refreshes, the UDP readiness check, score rankings and user verification.
 * protobuf-net reads and writes each class by the field numbers in ProtoMember, so those numbers
 * must match the peer's schema while the C# names may differ. Optional scalars and strings share
 * one pattern. A nullable backing field records whether the value is present, the public property
 * reads a default when it is absent, and a Specified property with ShouldSerialize and Reset
 * methods lets the serializer skip unset fields. Repeated fields are get-only lists created with
 * the object and filled in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace com.solvenor.snake.network {
  /// <summary>
  /// Carries two snake ids. A message with neither id set encodes to zero bytes; reading it back
  /// gives 0 for both ids, and both Specified flags report false.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"KillPush")]
  [global::System.Serializable]
  public class KillPush : global::ProtoBuf.IExtensible
  {
		
    /// <summary>
    /// Field 1 is a varint: tag byte 0x08, then the value, so killerId = 300 writes 08 AC 02.
    /// TwosComplement on a uint writes the plain unsigned varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killerId
    {
      // Returns 0 when the field was never set or read, so a caller that must tell a real 0 from
      // an absent id checks killerIdSpecified instead.
      get => _killerId ?? default(uint);
      // Any assignment, including 0, marks the field present, so it is written.
      set => _killerId = value;
    }
    /// <summary>
    /// XmlIgnore keeps this presence flag out of XML output, and Browsable(false) hides it from
    /// property grids; the binary serializer and callers use it.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killerIdSpecified
    {
      get => _killerId != null;
      // Setting true keeps the current value, which is 0 when the field was absent, so the field
      // is then written as 0. Setting false clears it to null and drops it from the output.
      set => _killerId = value ? killerId : (uint?)null;
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize{Name} by naming convention before writing the member;
    /// returning false skips it.
    /// </summary>
    private bool ShouldSerializekillerId() => killerIdSpecified;
    /// <summary>
    /// Reset{Name} is the System.ComponentModel convention for restoring a property's default, here
    /// by marking the field absent.
    /// </summary>
    private void ResetkillerId() => killerIdSpecified = false;

    /// <summary>
    /// Field 2, tag byte 0x10 on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killedId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killedId
    {
      get => _killedId ?? default(uint);
      set => _killedId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killedIdSpecified
    {
      get => _killedId != null;
      set => _killedId = value ? killedId : (uint?)null;
    }
    private bool ShouldSerializekilledId() => killedIdSpecified;
    private void ResetkilledId() => killedIdSpecified = false;

    /// <summary>
    /// Holds fields read from the wire that this class does not declare, so they survive a read
    /// followed by a write. It stays null until a call with createIfMissing true asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Null means absent; this field, not the public property, decides whether field 1 is written.
    /// </summary>
    private uint? _killerId;
    private uint? _killedId;
    /// <summary>
    /// Explicit IExtensible implementation through which protobuf-net reaches extensionObject; the
    /// helper creates the store on demand through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  


  /// <summary>
  /// Its field numbers start at 3, the same as EatBeanItem, and the wire numbers, not the order
  /// here, decide compatibility.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EatBeanRequest")]
  [global::System.Serializable]
  public class EatBeanRequest : global::ProtoBuf.IExtensible
  {
		
    /// <summary>
    /// Field 3, tag byte 0x18, so snakeId = 5 encodes as 18 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"snakeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint snakeId
    {
      get => _snakeId ?? default(uint);
      set => _snakeId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool snakeIdSpecified
    {
      get => _snakeId != null;
      set => _snakeId = value ? snakeId : (uint?)null;
    }
    private bool ShouldSerializesnakeId() => snakeIdSpecified;
    private void ResetsnakeId() => snakeIdSpecified = false;

    /// <summary>
    /// Field 4, tag byte 0x20.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint beanId
    {
      get => _beanId ?? default(uint);
      set => _beanId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beanIdSpecified
    {
      get => _beanId != null;
      set => _beanId = value ? beanId : (uint?)null;
    }
    private bool ShouldSerializebeanId() => beanIdSpecified;
    private void ResetbeanId() => beanIdSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    private uint? _snakeId;
    private uint? _beanId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 吃豆子返回（广播）
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EatBeanPush")]
  [global::System.Serializable]
  public class EatBeanPush : global::ProtoBuf.IExtensible
  {
		
    private global::ProtoBuf.IExtension extensionObject;
  
    /// <summary>
    /// Each EatBeanItem is written as its own length-delimited record under tag byte 0x0A. An empty
    /// list writes nothing, so an empty push looks the same as one with no list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"eatItem")]
    public global::System.Collections.Generic.List<EatBeanItem> eatItem
    {
      // Get-only: protobuf-net appends decoded items to this existing list. Deserializing into a
      // reused instance therefore adds to what it already holds, so clear the list first to start
      // fresh.
      get => _eatItem;
    }
    
    /// <summary>
    /// Created with the object, so eatItem is never null, even when the message carried no items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EatBeanItem> _eatItem = new global::System.Collections.Generic.List<EatBeanItem>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// One entry of the EatBeanPush list. It uses the same field numbers 3 and 4 as EatBeanRequest
  /// for snake and bean, plus field 5 for the area.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EatBeanItem")]
  [global::System.Serializable]
  public class EatBeanItem : global::ProtoBuf.IExtensible
  {
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"snakeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint snakeId
    {
      get => _snakeId ?? default(uint);
      set => _snakeId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool snakeIdSpecified
    {
      get => _snakeId != null;
      set => _snakeId = value ? snakeId : (uint?)null;
    }
    private bool ShouldSerializesnakeId() => snakeIdSpecified;
    private void ResetsnakeId() => snakeIdSpecified = false;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint beanId
    {
      get => _beanId ?? default(uint);
      set => _beanId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beanIdSpecified
    {
      get => _beanId != null;
      set => _beanId = value ? beanId : (uint?)null;
    }
    private bool ShouldSerializebeanId() => beanIdSpecified;
    private void ResetbeanId() => beanIdSpecified = false;

    /// <summary>
    /// Signed field 5 with TwosComplement. Non-negative values are short varints, but a negative
    /// value such as -1 is sign-extended to 64 bits and takes ten bytes after the tag byte 0x28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beanAreaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beanAreaId
    {
      get => _beanAreaId ?? default(int);
      set => _beanAreaId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beanAreaIdSpecified
    {
      get => _beanAreaId != null;
      // Setting true on an absent value stores 0, so area 0 is then written explicitly.
      set => _beanAreaId = value ? beanAreaId : (int?)null;
    }
    private bool ShouldSerializebeanAreaId() => beanAreaIdSpecified;
    private void ResetbeanAreaId() => beanAreaIdSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private uint? _snakeId;
    private uint? _beanId;
    private int? _beanAreaId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 刷新豆子
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RefreshBeanPush")]
  [global::System.Serializable]
  public class RefreshBeanPush : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Each Bean is written as a separate length-delimited entry under tag byte 0x0A; on read,
    /// entries are appended to the existing list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"beanList")]
    public global::System.Collections.Generic.List<Bean> beanList
    {
      get => _beanList;
    }
    
    private readonly global::System.Collections.Generic.List<Bean> _beanList = new global::System.Collections.Generic.List<Bean>();

    /// <summary>
    /// Optional id that travels with the bean list. It reads as 0 when absent, so check
    /// killedSnakeIdSpecified to know whether this refresh carried a snake id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killedSnakeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killedSnakeId
    {
      get => _killedSnakeId ?? default(uint);
      set => _killedSnakeId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killedSnakeIdSpecified
    {
      get => _killedSnakeId != null;
      set => _killedSnakeId = value ? killedSnakeId : (uint?)null;
    }
    private bool ShouldSerializekilledSnakeId() => killedSnakeIdSpecified;
    private void ResetkilledSnakeId() => killedSnakeIdSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private uint? _killedSnakeId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 游戏准备就绪（TCP连接上线）
  /// 登录game成功后首先要向服务端发送此请求，用于检测游戏UDP连接可用状态
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ConnectUdpRequest")]
  [global::System.Serializable]
  public class ConnectUdpRequest : global::ProtoBuf.IExtensible
  {
		
    /// <summary>
    /// Field 1, tag byte 0x08. It is left out entirely unless assigned, so a request built without
    /// setting snakeId sends an empty body.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"snakeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint snakeId
    {
      get => _snakeId ?? default(uint);
      set => _snakeId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool snakeIdSpecified
    {
      get => _snakeId != null;
      set => _snakeId = value ? snakeId : (uint?)null;
    }
    private bool ShouldSerializesnakeId() => snakeIdSpecified;
    private void ResetsnakeId() => snakeIdSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private uint? _snakeId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 刷新视野内事物
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RefreshVisualAreaPush")]
  [global::System.Serializable]
  public class RefreshVisualAreaPush : global::ProtoBuf.IExtensible
  {
		
    private global::ProtoBuf.IExtension extensionObject;
  
    /// <summary>
    /// Repeated int without IsPacked, so each area id carries its own tag byte 0x08; ids 3 and 7
    /// encode as 08 03 08 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"areaIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> areaIdList
    {
      get => _areaIdList;
    }

    /// <summary>
    /// Snakes are appended in arrival order. The three lists are independent, and nothing here ties
    /// a snake or bean to an area id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"snakeList")]
    public global::System.Collections.Generic.List<Snake> snakeList
    {
      get => _snakeList;
    }
    
    [global::ProtoBuf.ProtoMember(3, Name=@"beanList")]
    public global::System.Collections.Generic.List<Bean> beanList
    {
      get => _beanList;
    }
    
    /// <summary>
    /// All three lists exist from construction, so readers can iterate them without null checks.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _areaIdList = new global::System.Collections.Generic.List<int>();
    private readonly global::System.Collections.Generic.List<Snake> _snakeList = new global::System.Collections.Generic.List<Snake>();
    private readonly global::System.Collections.Generic.List<Bean> _beanList = new global::System.Collections.Generic.List<Bean>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 长度排行榜（积分排行榜）中的每一项，自己的记录放在最后一项
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PlayerScore")]
  [global::System.Serializable]
  public class PlayerScore : global::ProtoBuf.IExtensible
  {
		
    /// <summary>
    /// String field 1, UTF-8 and length-prefixed under tag byte 0x0A; the name "ab" encodes as 0A
    /// 02 61 62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      // Reads "" when absent, so an empty name and a missing one look the same here;
      // playerNameSpecified tells them apart.
      get => _playerName ?? "";
      // Assigning null makes the field absent again, the same as setting playerNameSpecified to
      // false.
      set => _playerName = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerNameSpecified
    {
      get => _playerName != null;
      // Setting true on an absent name stores "", which is then written as a zero-length string.
      set => _playerName = value ? playerName : (string)null;
    }
    private bool ShouldSerializeplayerName() => playerNameSpecified;
    private void ResetplayerName() => playerNameSpecified = false;

    /// <summary>
    /// A negative score costs ten bytes on the wire; non-negative scores take one to five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get => _score ?? default(int);
      set => _score = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get => _score != null;
      set => _score = value ? score : (int?)null;
    }
    private bool ShouldSerializescore() => scoreSpecified;
    private void Resetscore() => scoreSpecified = false;

    /// <summary>
    /// 64-bit id, field 3, tag byte 0x18. Values up to 127 fit in one byte, and each further seven
    /// bits adds a byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerId
    {
      get => _playerId ?? default(long);
      set => _playerId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerIdSpecified
    {
      get => _playerId != null;
      set => _playerId = value ? playerId : (long?)null;
    }
    private bool ShouldSerializeplayerId() => playerIdSpecified;
    private void ResetplayerId() => playerIdSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private string _playerName;
    private int? _score;
    private long? _playerId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// 长度排行榜推送（积分排行榜）
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RankListPush")]
  [global::System.Serializable]
  public class RankListPush : global::ProtoBuf.IExtensible
  {
		
    /// <summary>
    /// PlayerScore entries keep the order in which they are added or received, both in memory and
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"scoreList")]
    public global::System.Collections.Generic.List<PlayerScore> scoreList
    {
      get => _scoreList;
    }
    
    private readonly global::System.Collections.Generic.List<PlayerScore> _scoreList = new global::System.Collections.Generic.List<PlayerScore>();

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"todayMaxScoreName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string todayMaxScoreName
    {
      get => _todayMaxScoreName ?? "";
      set => _todayMaxScoreName = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool todayMaxScoreNameSpecified
    {
      get => _todayMaxScoreName != null;
      set => _todayMaxScoreName = value ? todayMaxScoreName : (string)null;
    }
    private bool ShouldSerializetodayMaxScoreName() => todayMaxScoreNameSpecified;
    private void ResettodayMaxScoreName() => todayMaxScoreNameSpecified = false;

    /// <summary>
    /// Unsigned 64-bit field 3, tag byte 0x18. Its type differs from the int score in PlayerScore,
    /// so copying between the two needs an explicit conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"todayMaxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong todayMaxScore
    {
      get => _todayMaxScore ?? default(ulong);
      set => _todayMaxScore = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool todayMaxScoreSpecified
    {
      get => _todayMaxScore != null;
      set => _todayMaxScore = value ? todayMaxScore : (ulong?)null;
    }
    private bool ShouldSerializetodayMaxScore() => todayMaxScoreSpecified;
    private void ResettodayMaxScore() => todayMaxScoreSpecified = false;

    /// <summary>
    /// Field 4, tag byte 0x20; reads 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerId
    {
      get => _playerId ?? default(long);
      set => _playerId = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerIdSpecified
    {
      get => _playerId != null;
      set => _playerId = value ? playerId : (long?)null;
    }
    private bool ShouldSerializeplayerId() => playerIdSpecified;
    private void ResetplayerId() => playerIdSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private string _todayMaxScoreName;
    private ulong? _todayMaxScore;
    private long? _playerId;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries a platform string and a token string, each optional and written only when assigned.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UserVerifyRequest")]
  [global::System.Serializable]
  public class UserVerifyRequest : global::ProtoBuf.IExtensible
  {
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string platform
    {
      get => _platform ?? "";
      set => _platform = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool platformSpecified
    {
      get => _platform != null;
      set => _platform = value ? platform : (string)null;
    }
    private bool ShouldSerializeplatform() => platformSpecified;
    private void Resetplatform() => platformSpecified = false;

    /// <summary>
    /// Field 2, tag byte 0x12. The token is written exactly as assigned; this class does not change
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get => _token ?? "";
      set => _token = value;
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tokenSpecified
    {
      get => _token != null;
      set => _token = value ? token : (string)null;
    }
    private bool ShouldSerializetoken() => tokenSpecified;
    private void Resettoken() => tokenSpecified = false;
  
    private global::ProtoBuf.IExtension extensionObject;
    private string _platform;
    private string _token;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
