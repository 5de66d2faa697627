/*
 * Encodes and decodes UInt64 values through ProtoReader.ReadUInt64 and ProtoWriter.WriteUInt64. It
 * needs no previous value, and Read always returns the value just read.
 */
using System;
namespace ProtoBuf.Serializers
{
	sealed class UInt64Serializer : IProtoSerializer
	{
		public UInt64Serializer(ProtoBuf.Meta.TypeModel model) { }

		static readonly Type expectedType = typeof(UInt64);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }
		public Type ExpectedType { get { return expectedType; } }
		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt64();
		}
		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt64((UInt64)value, dest);
		}
	}
}
