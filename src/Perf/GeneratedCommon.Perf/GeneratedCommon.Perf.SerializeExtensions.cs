/*
 * Extension overloads that give each supported type a Write and Read pair over Formatter and
 * Parser, plus generic helpers that combine shape structs for arrays, nullables, classes and
 * structs. Small integers travel as Int32 and TimeSpan as Int64 ticks. Read methods return false
 * when the input does not match, and the Assign-based ones then leave the target untouched. An
 * Indexes path lets arrays write or read a single element instead of the whole array.
 */
using System;

namespace GeneratedCommon.Perf.Serialization
{
    public static class SerializeExetnsions
    {
        /// <summary>
        /// byte, short and ushort widen to the Int32 overload, costing 5 bytes each.
        /// </summary>
        public static void Write( this ref Formatter f, ref byte x, Indexes i = default ) => f.Write( x );
        /// <summary>
        /// The cast keeps only the low byte, so an Int32 of 300 reads as 44.
        /// </summary>
        public static bool Read( this ref Parser p, ref byte x, Indexes i = default ) => Assign( p.Read( out int y ), ref x, (byte)y );
        /// <summary>
        /// A null byte? is one null tag; a present value is written like a plain byte.
        /// </summary>
        public static void Write( this ref Formatter f, ref byte? x, Indexes i = default ) => f.WriteNullable<byte, DynamicShapes<byte>>( ref x, i );
        public static bool Read( this ref Parser p, ref byte? x, Indexes i = default ) => p.ReadNullable<byte, DynamicShapes<byte>>( ref x, i );
        public static void Write( this ref Formatter f, ref short x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref short x, Indexes i = default ) => Assign( p.Read( out int y ), ref x, (short)y );
        public static void Write( this ref Formatter f, ref ushort x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref ushort x, Indexes i = default ) => Assign( p.Read( out int y ), ref x, (ushort)y );
        public static void Write( this ref Formatter f, ref int x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref int x, Indexes i = default ) => Assign( p.Read( out int y ), ref x, y );
        public static void Write( this ref Formatter f, ref int? x, Indexes i = default ) => f.WriteNullable<int, DynamicShapes<int>>( ref x, i );
        public static bool Read( this ref Parser p, ref int? x, Indexes i = default ) => p.ReadNullable<int, DynamicShapes<int>>( ref x, i );
        public static void Write( this ref Formatter f, ref long x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref long x, Indexes i = default ) => Assign( p.Read( out long y ), ref x, y );
        public static void Write( this ref Formatter f, ref float x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref float x, Indexes i = default ) => Assign( p.Read( out float y ), ref x, y );
        public static void Write( this ref Formatter f, ref double x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref double x, Indexes i = default ) => Assign( p.Read( out double y ), ref x, y );
        public static void Write( this ref Formatter f, ref string x, Indexes i = default ) => f.Write( x );
        public static bool Read( this ref Parser p, ref string x, Indexes i = default ) => Assign( p.Read( out string y ), ref x, y );
        /// <summary>
        /// Only ticks are kept, so the round trip is exact.
        /// </summary>
        public static void Write( this ref Formatter f, ref TimeSpan x, Indexes i = default ) => f.Write( x.Ticks );
        public static bool Read( this ref Parser p, ref TimeSpan x, Indexes i = default ) => Assign( p.Read( out long y ), ref x, new TimeSpan( y ) );

        /// <summary>
        /// Written as two values: clock ticks as Int64, then the offset in whole minutes as Int32,
        /// so +05:30 writes 330.
        /// </summary>
        public static void Write( this ref Formatter f, ref DateTimeOffset x, Indexes i = default )
        {
            f.Write( x.Ticks );
            f.Write( (int)x.Offset.TotalMinutes );
        }

        public static bool Read( this ref Parser p, ref DateTimeOffset x, Indexes i = default )
        {
            // Reads through a copy of the parser and commits it only when both parts succeed, so
            // ticks without their minutes consume nothing.
            var q = p;
            if( !q.Read( out long ticks ) || !q.Read( out int minutes ) )
                return false;
            x = new DateTimeOffset( ticks, TimeSpan.FromMinutes( minutes ) );
            p = q;
            return true;
        }

        /// <summary>
        /// Elements go through DynamicShapes&lt;T&gt;, so any element type it can resolve works.
        /// </summary>
        public static void Write<T>( this ref Formatter f, ref T[] x, Indexes i = default )
            => f.WriteArray<T, DynamicShapes<T>>( ref x, i );

        public static bool Read<T>( this ref Parser p, ref T[] x, Indexes i = default )
            => p.ReadArray<T, DynamicShapes<T>>( ref x, i );

        public static void Write<T, TShape>( this ref Formatter f, ref T x, Indexes i = default )
            where TShape : struct, SWrite<T>
            => default(TShape).Write( ref f, ref x, i );

        public static bool Read<T, TShape>( this ref Parser p, ref T x, Indexes i = default )
            where TShape : struct, SRead<T>
            => default(TShape).Read( ref p, ref x, i );

        /// <summary>
        /// A non-empty path writes only x[index], with no length or null tag, and passes the rest
        /// of the path down. Otherwise the array is a null tag, or an Int32 length followed by its
        /// elements. For example, {7, 8} gives a length of 2 and two Int32 values, 15 bytes in all.
        /// </summary>
        public static void WriteArray<T, TShape>( this ref Formatter f, ref T[] x, Indexes i = default )
            where TShape : struct, SWrite<T>
        {
            (var index, var childIndexes) = i;
            var write = default(TShape);

            if( index != -1 )
                write.Write( ref f, ref x[index], childIndexes );
            else if( x == null )
                f.WriteNull();
            else
            {
                f.Write( x.Length );
                for( int j = 0; j < x.Length; j++ )
                    write.Write( ref f, ref x[j], childIndexes );
            }
        }

        public static bool ReadArray<T, TShape>( this ref Parser p, ref T[] x, Indexes i = default )
            where TShape : struct, SRead<T>
        {
            (var index, var childIndexes) = i;
            var read = default(TShape);

            // With a path, the read goes into the existing array at that index, so x must already
            // hold that element.
            if( index != -1 )
                return read.Read( ref p, ref x[index], childIndexes );
            if( TryReadNull( ref p, ref x ) )
                return true;
            if( !p.Read( out int count ) )
                return false;
            // The new array replaces x only after every element parses. A failure part-way leaves
            // x as it was, but the parser has moved past the elements already read.
            var array = new T[count];
            for( int j = 0; j < count; j++ )
            {
                if( !read.Read( ref p, ref array[j], childIndexes ) )
                    return false;
            }
            x = array;
            return true;
        }

        public static void WriteNullable<T, TShape>( this ref Formatter f, ref T? x, Indexes i = default )
            where T : struct
            where TShape : struct, SWrite<T>
            => default(NullableWrite<T, TShape>).Write( ref f, ref x, i );

        public static bool ReadNullable<T, TShape>( this ref Parser p, ref T? x, Indexes i = default )
            where T : struct
            where TShape : struct, SRead<T>
            => default(NullableRead<T, TShape>).Read( ref p, ref x, i );

        /// <summary>
        /// Each element is its own null tag or value.
        /// </summary>
        public static void WriteNullableArray<T, TShape>( this ref Formatter f, ref T?[] x, Indexes i = default )
            where T : struct
            where TShape : struct, SWrite<T>
            => f.WriteArray<T?, NullableWrite<T, TShape>>( ref x, i );

        public static bool ReadNullableArray<T, TShape>( this ref Parser p, ref T?[] x, Indexes i = default )
            where T : struct
            where TShape : struct, SRead<T>
            => p.ReadArray<T?, NullableRead<T, TShape>>( ref x, i );

        /// <summary>
        /// Writes a null tag, or the Int32 discriminator followed by the object's own body.
        /// </summary>
        public static void WriteClass<T>( this ref Formatter f, ref T x, Indexes i = default )
            where T : class, ISerializable
        {
            if( x == null )
            {
                f.WriteNull();
                return;
            }
            f.Write( x.Discriminator );
            x.Serialize( ref f, i );
        }

        /// <summary>
        /// Reuses x when its discriminator matches the one read, and otherwise asks TShape for a
        /// new instance. Returns true once Deserialize has run, because Deserialize reports no
        /// failure.
        /// </summary>
        public static bool ReadClass<T, TShape>( this ref Parser p, ref T x, Indexes i = default )
            where T : class, ISerializable
            where TShape : struct, SActivator<T>
        {
            if( TryReadNull( ref p, ref x ) )
                return true;
            if( !p.Read( out int discriminator ) )
                return false;
            if( x == null || x.Discriminator != discriminator )
                x = default(TShape).CreateInstance( discriminator );
            x.Deserialize( ref p, i );
            return true;
        }

        /// <summary>
        /// Structs carry no tag or discriminator; their body is written directly.
        /// </summary>
        public static void WriteStruct<T>( this ref Formatter f, ref T x, Indexes i = default )
            where T : struct, ISerializable
            => x.Serialize( ref f, i );

        public static bool ReadStruct<T, TShape>( this ref Parser p, ref T x, Indexes i = default )
            where T : struct, ISerializable
            where TShape : struct, SActivator<T>
        {
            // Only empty input is rejected before the body is parsed.
            if( p.IsEnd )
                return false;
            x.Deserialize( ref p, i );
            return true;
        }

        /// <summary>
        /// Consumes a null tag and sets x to default; otherwise consumes nothing and returns false.
        /// </summary>
        internal static bool TryReadNull<T>( ref Parser p, ref T x )
        {
            if( !p.PeekNull() )
                return false;
            p.ReadNull();
            x = default;
            return true;
        }

        /// <summary>
        /// Assigning only on success keeps a failed read from overwriting the target with a
        /// default.
        /// </summary>
        private static bool Assign<T>( bool result, ref T x, T value )
        {
            if( result )
                x = value;
            return result;
        }

        /// <summary>
        /// Unwraps a present value and writes it with TShape, so non-null values carry no extra
        /// marker.
        /// </summary>
        private struct NullableWrite<T, TShape> : SWrite<T?>
            where T : struct
            where TShape : struct, SWrite<T>
        {
            public void Write( ref Formatter f, ref T? x, Indexes i = default )
            {
                if( x == null )
                {
                    f.WriteNull();
                    return;
                }
                var value = x.Value;
                default(TShape).Write( ref f, ref value, i );
            }
        }

        private struct NullableRead<T, TShape> : SRead<T?>
            where T : struct
            where TShape : struct, SRead<T>
        {
            public bool Read( ref Parser p, ref T? x, Indexes i = default )
            {
                if( TryReadNull( ref p, ref x ) )
                    return true;
                // Starts from the current value, or default when it is null, and sets x only if
                // TShape succeeds.
                var value = x.GetValueOrDefault();
                return Assign( default(TShape).Read( ref p, ref value, i ), ref x, value );
            }
        }
    }
}
