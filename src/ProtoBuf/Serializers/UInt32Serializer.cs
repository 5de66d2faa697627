/*
 * Handles UInt32 values for protobuf-net by forwarding to ProtoReader.ReadUInt32 and
 * ProtoWriter.WriteUInt32. Any old value is ignored, and Read always returns the newly decoded
 * number.
 */
using System;

namespace ProtoBuf.Serializers
{
	sealed class UInt32Serializer : IProtoSerializer
	{
		public UInt32Serializer(ProtoBuf.Meta.TypeModel model) { }

		static readonly Type expectedType = typeof(UInt32);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }
		public Type ExpectedType { get { return expectedType; } }
		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt32();
		}
		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt32((UInt32)value, dest);
		}
	}
}
