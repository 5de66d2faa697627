/*
 * Defines protobuf-net message classes for user data, skin purchase and selection, and a gold
 * amount. Each scalar field is kept in a nullable backing field, so an object can tell a field
 * that was never set or received from one sent with its default value. The public property hides
 * this by returning 0, false or an empty string when the field is absent. The paired ...Specified
 * property and the ShouldSerialize... and Reset... methods read and change that presence, and
 * protobuf-net calls ShouldSerialize... to decide whether to write a field. Fields whose tags a
 * class does not declare are kept in a per-instance extension object through IExtensible.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.solvenor.snake.network
{
	/// <summary>
	/// Reply message with sixteen numbered fields: fifteen optional scalars and one repeated
	/// SkinProperty list at tag 4. Tags 1 to 16 identify the fields on the wire. Reordering the
	/// properties here changes nothing, but renumbering a ProtoMember breaks compatibility with any
	/// peer that encodes or decodes this message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserVerifyResponse")]
	public class UserVerifyResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each backing field below is a nullable value or a reference, so null means the field was
		/// neither received nor set. The public property turns that null into a default value.
		/// </summary>
		private string _nickName;
		private int? _playerId;
		private bool? _isNewUser;
		/// <summary>
		/// Allocated once and never replaced, because skinList has no setter. protobuf-net adds
		/// decoded entries to this same instance, so merging a second message into the same object
		/// appends to the list rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.solvenor.snake.network.SkinProperty> _skinList = new global::System.Collections.Generic.List<com.solvenor.snake.network.SkinProperty>();
		private int? _gold;
		private int? _historyRanking;
		private string _shareUrl;
		private int? _selectedSkinId;
		private int? _highestScore;
		private uint? _buyLifeGold;
		private uint? _buyVioceGold;
		private uint? _reviveWaitTime;
		private string _challengeBeginTime;
		private string _challengeEndTime;
		private string _realHost;
		private int? _realPort;

        /// <summary>
        /// protobuf-net can call this parameterless constructor to build an instance before it
        /// reads fields. It needs no body: the scalar backing fields start null and _skinList is
        /// created by its initializer.
        /// </summary>
        public UserVerifyResponse()
        {

        }

		
		/// <summary>
		/// Holds fields whose tags this class does not declare, so they survive a decode and
		/// re-encode. It stays null until protobuf-net asks for it with createIfMissing set to
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The explicit interface implementation keeps this method off the public surface.
		/// Extensible.GetExtensionObject creates the store through the ref parameter only when
		/// createIfMissing is true; otherwise it can return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Tag 1, a length-prefixed UTF-8 string on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string nickName
		{
			// An absent value and an empty one read the same here, since both return "". Use
			// nickNameSpecified to tell them apart.
			get { return _nickName ?? ""; }
			set { _nickName = value; }
		}
		/// <summary>
		/// Presence flag hidden from XmlSerializer and from property grids. It is computed from the
		/// backing field rather than stored separately, so it cannot disagree with the value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nickNameSpecified
		{
			get { return _nickName != null; }
			// Acts only when the request changes presence. Example: on a new object _nickName is
			// null, so setting true assigns this.nickName, which is "", and the field becomes
			// present but empty. Setting true again does nothing and keeps the current text, and
			// setting false nulls the field. Each optional scalar below follows the same pattern.
			set { if (value == (_nickName == null))_nickName = value ? this.nickName : (string)null; }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize&lt;Name&gt; by convention and writes the tag only
		/// when this returns true. An unset field therefore costs no bytes, while an explicit "" is
		/// still sent.
		/// </summary>
		private bool ShouldSerializenickName() { return nickNameSpecified; }
		/// <summary>
		/// Reset&lt;Name&gt; follows the same convention and returns the field to absent, the state
		/// a newly constructed object starts in.
		/// </summary>
		private void ResetnickName() { nickNameSpecified = false; }

		/// <summary>
		/// DataFormat.TwosComplement encodes the value as a plain varint. Small positive ids take
		/// one or two bytes, but any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerId
		{
			// An absent id reads as 0, so a caller that must tell a missing id from id 0 has to
			// check playerIdSpecified first.
			get { return _playerId ?? default(int); }
			set { _playerId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playerIdSpecified
		{
			get { return _playerId != null; }
			set { if (value == (_playerId == null))_playerId = value ? this.playerId : (int?)null; }
		}
		private bool ShouldSerializeplayerId() { return playerIdSpecified; }
		private void ResetplayerId() { playerIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isNewUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isNewUser
		{
			// An absent isNewUser reads as false, the same as an explicit false; only
			// isNewUserSpecified separates the two.
			get { return _isNewUser ?? default(bool); }
			set { _isNewUser = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isNewUserSpecified
		{
			get { return _isNewUser != null; }
			set { if (value == (_isNewUser == null))_isNewUser = value ? this.isNewUser : (bool?)null; }
		}
		private bool ShouldSerializeisNewUser() { return isNewUserSpecified; }
		private void ResetisNewUser() { isNewUserSpecified = false; }

		/// <summary>
		/// Repeated field with no IsRequired setting and no Specified companion, so its presence is
		/// just the element count. An empty list writes nothing, and each element is encoded as a
		/// nested SkinProperty message under tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"skinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkinProperty> skinList
		{
			// Getter only, so callers add to or clear the returned list itself rather than
			// assigning a new one.
			get { return _skinList; }
		}
		

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold ?? default(int); }
			set { _gold = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool goldSpecified
		{
			get { return _gold != null; }
			set { if (value == (_gold == null))_gold = value ? this.gold : (int?)null; }
		}
		private bool ShouldSerializegold() { return goldSpecified; }
		private void Resetgold() { goldSpecified = false; }

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"historyRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int historyRanking
		{
			get { return _historyRanking ?? default(int); }
			set { _historyRanking = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool historyRankingSpecified
		{
			get { return _historyRanking != null; }
			set { if (value == (_historyRanking == null))_historyRanking = value ? this.historyRanking : (int?)null; }
		}
		private bool ShouldSerializehistoryRanking() { return historyRankingSpecified; }
		private void ResethistoryRanking() { historyRankingSpecified = false; }

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"shareUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string shareUrl
		{
			get { return _shareUrl ?? ""; }
			set { _shareUrl = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shareUrlSpecified
		{
			get { return _shareUrl != null; }
			set { if (value == (_shareUrl == null))_shareUrl = value ? this.shareUrl : (string)null; }
		}
		private bool ShouldSerializeshareUrl() { return shareUrlSpecified; }
		private void ResetshareUrl() { shareUrlSpecified = false; }

		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"selectedSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int selectedSkinId
		{
			get { return _selectedSkinId ?? default(int); }
			set { _selectedSkinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool selectedSkinIdSpecified
		{
			get { return _selectedSkinId != null; }
			set { if (value == (_selectedSkinId == null))_selectedSkinId = value ? this.selectedSkinId : (int?)null; }
		}
		private bool ShouldSerializeselectedSkinId() { return selectedSkinIdSpecified; }
		private void ResetselectedSkinId() { selectedSkinIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"highestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int highestScore
		{
			get { return _highestScore ?? default(int); }
			set { _highestScore = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool highestScoreSpecified
		{
			get { return _highestScore != null; }
			set { if (value == (_highestScore == null))_highestScore = value ? this.highestScore : (int?)null; }
		}
		private bool ShouldSerializehighestScore() { return highestScoreSpecified; }
		private void ResethighestScore() { highestScoreSpecified = false; }

		/// <summary>
		/// On a uint, TwosComplement gives an unsigned varint. The full uint range round-trips, and
		/// no value takes more than five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"buyLifeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buyLifeGold
		{
			get { return _buyLifeGold ?? default(uint); }
			set { _buyLifeGold = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool buyLifeGoldSpecified
		{
			get { return _buyLifeGold != null; }
			set { if (value == (_buyLifeGold == null))_buyLifeGold = value ? this.buyLifeGold : (uint?)null; }
		}
		private bool ShouldSerializebuyLifeGold() { return buyLifeGoldSpecified; }
		private void ResetbuyLifeGold() { buyLifeGoldSpecified = false; }

		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"buyVioceGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buyVioceGold
		{
			get { return _buyVioceGold ?? default(uint); }
			set { _buyVioceGold = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool buyVioceGoldSpecified
		{
			get { return _buyVioceGold != null; }
			set { if (value == (_buyVioceGold == null))_buyVioceGold = value ? this.buyVioceGold : (uint?)null; }
		}
		private bool ShouldSerializebuyVioceGold() { return buyVioceGoldSpecified; }
		private void ResetbuyVioceGold() { buyVioceGoldSpecified = false; }

		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"reviveWaitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint reviveWaitTime
		{
			get { return _reviveWaitTime ?? default(uint); }
			set { _reviveWaitTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool reviveWaitTimeSpecified
		{
			get { return _reviveWaitTime != null; }
			set { if (value == (_reviveWaitTime == null))_reviveWaitTime = value ? this.reviveWaitTime : (uint?)null; }
		}
		private bool ShouldSerializereviveWaitTime() { return reviveWaitTimeSpecified; }
		private void ResetreviveWaitTime() { reviveWaitTimeSpecified = false; }

		/// <summary>
		/// The begin and end times travel as plain strings, so no date parsing happens here; an
		/// absent value reads as "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"challengeBeginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string challengeBeginTime
		{
			get { return _challengeBeginTime ?? ""; }
			set { _challengeBeginTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool challengeBeginTimeSpecified
		{
			get { return _challengeBeginTime != null; }
			set { if (value == (_challengeBeginTime == null))_challengeBeginTime = value ? this.challengeBeginTime : (string)null; }
		}
		private bool ShouldSerializechallengeBeginTime() { return challengeBeginTimeSpecified; }
		private void ResetchallengeBeginTime() { challengeBeginTimeSpecified = false; }

		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"challengeEndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string challengeEndTime
		{
			get { return _challengeEndTime ?? ""; }
			set { _challengeEndTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool challengeEndTimeSpecified
		{
			get { return _challengeEndTime != null; }
			set { if (value == (_challengeEndTime == null))_challengeEndTime = value ? this.challengeEndTime : (string)null; }
		}
		private bool ShouldSerializechallengeEndTime() { return challengeEndTimeSpecified; }
		private void ResetchallengeEndTime() { challengeEndTimeSpecified = false; }

		/// <summary>
		/// realHost and realPort are independent optional fields. One can be present without the
		/// other, so each has its own Specified flag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"realHost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string realHost
		{
			get { return _realHost ?? ""; }
			set { _realHost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool realHostSpecified
		{
			get { return _realHost != null; }
			set { if (value == (_realHost == null))_realHost = value ? this.realHost : (string)null; }
		}
		private bool ShouldSerializerealHost() { return realHostSpecified; }
		private void ResetrealHost() { realHostSpecified = false; }

		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"realPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int realPort
		{
			get { return _realPort ?? default(int); }
			set { _realPort = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool realPortSpecified
		{
			get { return _realPort != null; }
			set { if (value == (_realPort == null))_realPort = value ? this.realPort : (int?)null; }
		}
		private bool ShouldSerializerealPort() { return realPortSpecified; }
		private void ResetrealPort() { realPortSpecified = false; }
	}
	
	/// <summary>
	/// A single optional field at tag 1. Sending this with skinIdSpecified false produces an empty
	/// message, which a decoder reads back as skinId 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseSkinRequest")]
	public class PurchaseSkinRequest : global::ProtoBuf.IExtensible
	{
		private int? _skinId;
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skinId
		{
			get { return _skinId ?? default(int); }
			set { _skinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skinIdSpecified
		{
			get { return _skinId != null; }
			set { if (value == (_skinId == null))_skinId = value ? this.skinId : (int?)null; }
		}
		private bool ShouldSerializeskinId() { return skinIdSpecified; }
		private void ResetskinId() { skinIdSpecified = false; }
	}
	
	/// <summary>
	/// Same layout as PurchaseSkinRequest, with skinId at tag 1, so the bytes of one decode as the
	/// other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseSkinResponse")]
	public class PurchaseSkinResponse : global::ProtoBuf.IExtensible
	{
		private int? _skinId;
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skinId
		{
			get { return _skinId ?? default(int); }
			set { _skinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skinIdSpecified
		{
			get { return _skinId != null; }
			set { if (value == (_skinId == null))_skinId = value ? this.skinId : (int?)null; }
		}
		private bool ShouldSerializeskinId() { return skinIdSpecified; }
		private void ResetskinId() { skinIdSpecified = false; }
	}
	
	/// <summary>
	/// Element type of UserVerifyResponse.skinList, with three optional fields at tags 1 to 3. Each
	/// entry is decoded as its own nested message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkinProperty")]
	public class SkinProperty : global::ProtoBuf.IExtensible
	{
		private int? _skinId;
		private bool? _isUnlocked;
		private int? _price;

        /// <summary>
        /// Parameterless constructor protobuf-net can use to create each list entry before filling
        /// in its fields.
        /// </summary>
        public SkinProperty()
        {

        }

		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skinId
		{
			get { return _skinId ?? default(int); }
			set { _skinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skinIdSpecified
		{
			get { return _skinId != null; }
			set { if (value == (_skinId == null))_skinId = value ? this.skinId : (int?)null; }
		}
		private bool ShouldSerializeskinId() { return skinIdSpecified; }
		private void ResetskinId() { skinIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isUnlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isUnlocked
		{
			// An entry whose isUnlocked field is absent reads as false.
			get { return _isUnlocked ?? default(bool); }
			set { _isUnlocked = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isUnlockedSpecified
		{
			get { return _isUnlocked != null; }
			set { if (value == (_isUnlocked == null))_isUnlocked = value ? this.isUnlocked : (bool?)null; }
		}
		private bool ShouldSerializeisUnlocked() { return isUnlockedSpecified; }
		private void ResetisUnlocked() { isUnlockedSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price
		{
			// An absent price reads as 0, which looks the same as a price of 0 unless
			// priceSpecified is checked.
			get { return _price ?? default(int); }
			set { _price = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool priceSpecified
		{
			get { return _price != null; }
			set { if (value == (_price == null))_price = value ? this.price : (int?)null; }
		}
		private bool ShouldSerializeprice() { return priceSpecified; }
		private void Resetprice() { priceSpecified = false; }
	}
	
	/// <summary>
	/// skinId sits at tag 2 here, while the other single-field skin messages in this file use tag
	/// 1. An encoder must write tag 2 for the value to reach skinId; a value sent under tag 1 lands
	/// in the extension object instead.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelectSkinRequest")]
	public class SelectSkinRequest : global::ProtoBuf.IExtensible
	{
		private int? _skinId;
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public SelectSkinRequest()
        {

        }

		/// <summary>
		/// Because the tag is 2, an encoded message begins with key byte 0x10 rather than the 0x08
		/// used by tag-1 messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skinId
		{
			get { return _skinId ?? default(int); }
			set { _skinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skinIdSpecified
		{
			get { return _skinId != null; }
			set { if (value == (_skinId == null))_skinId = value ? this.skinId : (int?)null; }
		}
		private bool ShouldSerializeskinId() { return skinIdSpecified; }
		private void ResetskinId() { skinIdSpecified = false; }
	}
	
	/// <summary>
	/// Single optional skinId at tag 1; an absent value reads as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelectSkinResponse")]
	public class SelectSkinResponse : global::ProtoBuf.IExtensible
	{
		private int? _skinId;
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skinId
		{
			get { return _skinId ?? default(int); }
			set { _skinId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skinIdSpecified
		{
			get { return _skinId != null; }
			set { if (value == (_skinId == null))_skinId = value ? this.skinId : (int?)null; }
		}
		private bool ShouldSerializeskinId() { return skinIdSpecified; }
		private void ResetskinId() { skinIdSpecified = false; }
	}
	
	/// <summary>
	/// A single optional signed amount at tag 1; an absent amount reads as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoldPush")]
	public class GoldPush : global::ProtoBuf.IExtensible
	{
		private int? _goldNum;

        public GoldPush()
        {

        }

		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Signed int with the TwosComplement format, so a negative amount can be carried, at a
		/// cost of ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int goldNum
		{
			get { return _goldNum ?? default(int); }
			set { _goldNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool goldNumSpecified
		{
			get { return _goldNum != null; }
			set { if (value == (_goldNum == null))_goldNum = value ? this.goldNum : (int?)null; }
		}
		private bool ShouldSerializegoldNum() { return goldNumSpecified; }
		private void ResetgoldNum() { goldNumSpecified = false; }
	}

}
