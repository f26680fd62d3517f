/*
 * Adapts the Perf format to ISerializerFactory. Objects are written as a discriminator and a body,
 * and read back by building an instance from TypeRepository and letting it parse itself.
 */
using System;
using System.IO;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Perf.Serialization
{
    public class PerfSerializerFactory : ISerializerFactory
    {
        public void Serialize( object value, Stream stream )
        {
            var f = default(Formatter);
            var x = (ISerializable)value;
            f.WriteClass( ref x );
            stream.Write( f.ToArray() );
        }

        public IDeserializer GetDeserializer( ArraySegment<byte> bytes )
            => new Deserializer( bytes );

        private class Deserializer : IDeserializer
        {
            private Parser _parser;

            public Deserializer( ArraySegment<byte> bytes )
            {
                _parser = new Parser( bytes );
            }

            public object Deserialize( Type type )
            {
                // A leading null tag yields null without consuming it. Otherwise the discriminator
                // is read and dropped, because the requested type decides what is built.
                if( _parser.PeekNull() || !_parser.Read( out int _ ) )
                    return null;
                var x = (ISerializable)TypeRepository.Get( type ).CreateInstance();
                x.Deserialize( ref _parser );
                return x;
            }

            public void Dispose()
            {
            }
        }
    }
}
