/*
 * Reads the tagged values that Formatter writes, moving a position through a byte segment. Each
 * Read returns false on a wrong tag or too few bytes, and then leaves the position where it was.
 */
using System;
using System.Buffers.Binary;
using System.Text;

namespace GeneratedCommon.Perf.Serialization
{
    public struct Parser
    {
        private readonly ArraySegment<byte> _bytes;
        private int _position;

        public Parser( ArraySegment<byte> bytes )
        {
            _bytes = bytes;
            _position = 0;
        }

        /// <summary>
        /// Positions are relative to the segment, not to its underlying array.
        /// </summary>
        internal bool IsEnd => _position >= _bytes.Count;

        /// <summary>
        /// Returns false at the end of input, so a missing value is not taken for null.
        /// </summary>
        public bool PeekNull()
            => !IsEnd && _bytes[_position] == Tag.Null;

        public void ReadNull()
        {
            if( PeekNull() )
                _position++;
        }

        public bool Read( out int value )
        {
            var result = Take( Tag.Int32, 4, out var body );
            // On failure the value is 0 rather than whatever the body held.
            value = result ? BinaryPrimitives.ReadInt32LittleEndian( body ) : default;
            return result;
        }

        internal bool Read( out long value )
        {
            var result = Take( Tag.Int64, 8, out var body );
            value = result ? BinaryPrimitives.ReadInt64LittleEndian( body ) : default;
            return result;
        }

        internal bool Read( out float value )
        {
            var result = Take( Tag.Single, 4, out var body );
            value = result ? BinaryPrimitives.ReadSingleLittleEndian( body ) : default;
            return result;
        }

        internal bool Read( out double value )
        {
            var result = Take( Tag.Double, 8, out var body );
            value = result ? BinaryPrimitives.ReadDoubleLittleEndian( body ) : default;
            return result;
        }

        internal bool Read( out string value )
        {
            value = null;
            // A null string is a lone null tag.
            if( PeekNull() )
            {
                ReadNull();
                return true;
            }
            var start = _position;
            if( !Take( Tag.String, 4, out var header ) )
                return false;
            var length = BinaryPrimitives.ReadInt32LittleEndian( header );
            // With a declared length of 10 and only 6 bytes left, the header is given back too, so
            // the position returns to the tag.
            if( _bytes.Count - _position < length )
            {
                _position = start;
                return false;
            }
            value = Encoding.UTF8.GetString( _bytes.AsSpan( _position, length ) );
            _position += length;
            return true;
        }

        /// <summary>
        /// Checks that there is room for the tag and body, and that the tag matches, before
        /// consuming anything. The body is default on failure.
        /// </summary>
        private bool Take( byte tag, int size, out ReadOnlySpan<byte> body )
        {
            body = default;
            if( _bytes.Count - _position < 1 + size || _bytes[_position] != tag )
                return false;
            body = _bytes.AsSpan( _position + 1, size );
            _position += 1 + size;
            return true;
        }
    }
}
