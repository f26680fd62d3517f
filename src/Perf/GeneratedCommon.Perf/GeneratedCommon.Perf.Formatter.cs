/*
 * Appends values to a growable byte buffer, each as one tag byte followed by a little-endian body.
 * ToArray copies out the written part.
 */
using System;
using System.Buffers.Binary;
using System.Text;

namespace GeneratedCommon.Perf.Serialization
{
    public struct Formatter
    {
        private byte[] _buffer;
        private int _length;

        public void Write( int value )
            => BinaryPrimitives.WriteInt32LittleEndian( Append( Tag.Int32, 4 ), value );

        internal void Write( long value )
            => BinaryPrimitives.WriteInt64LittleEndian( Append( Tag.Int64, 8 ), value );

        internal void Write( float value )
            => BinaryPrimitives.WriteSingleLittleEndian( Append( Tag.Single, 4 ), value );

        internal void Write( double value )
            => BinaryPrimitives.WriteDoubleLittleEndian( Append( Tag.Double, 8 ), value );

        internal void Write( string value )
        {
            if( value == null )
            {
                WriteNull();
                return;
            }
            var length = Encoding.UTF8.GetByteCount( value );
            // A string is the tag, its UTF-8 byte count as Int32, then the bytes, so "abc" takes 1
            // + 4 + 3 = 8 bytes.
            var body = Append( Tag.String, 4 + length );
            BinaryPrimitives.WriteInt32LittleEndian( body, length );
            Encoding.UTF8.GetBytes( value, body.Slice( 4 ) );
        }

        public void WriteNull()
            => Append( Tag.Null, 0 );

        public byte[] ToArray()
            => _buffer.AsSpan( 0, _length ).ToArray();

        private Span<byte> Append( byte tag, int size )
        {
            // Grows to twice the needed length, with a minimum of 256. The first Write(int) needs
            // 5 bytes and gets 256. With 254 bytes already written, a 10-byte string needs 269, so
            // the buffer becomes 538.
            if( _buffer == null || _buffer.Length - _length < 1 + size )
                Array.Resize( ref _buffer, Math.Max( 256, ( _length + 1 + size ) * 2 ) );
            _buffer[_length] = tag;
            var body = _buffer.AsSpan( _length + 1, size );
            _length += 1 + size;
            return body;
        }
    }
}
