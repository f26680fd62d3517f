/*
 * Number wraps a nullable long for field accessors. The factory interfaces write an object to a
 * stream and read objects back by type.
 */
using System;
using System.IO;

namespace GeneratedCommon.Serialization
{
    public struct Number
    {
        private readonly long? _value;

        private Number(long? value)
        {
            _value = value;
        }

        public static implicit operator Number(long? value) => new Number(value);
        public static explicit operator long?(Number x) => x._value;
        public static explicit operator int?(Number x) => (int?)x._value;
        /// <summary>
        /// Unlike the int? conversion, this one throws when the value is null.
        /// </summary>
        public static explicit operator int(Number x) => (int)x._value;
    }

    public interface ISerializerFactory
    {
        void Serialize(object value, Stream stream);
        IDeserializer GetDeserializer(ArraySegment<byte> bytes);
    }

    public interface IDeserializer : IDisposable
    {
        object Deserialize(Type type);
    }
}
