/*
 * Serializes a Map keyed by int, either whole or as one entry selected by Indexes. A whole map is
 * written as a null marker, or as a count followed by key and value pairs, with each value written
 * by the TWrite struct. ReadMap reverses this with a TRead struct into a new map.
 */
using GeneratedCommon.Collections;
using GeneratedCommon.CommonTypes;
using System.Runtime.CompilerServices;

namespace GeneratedCommon.Perf.Serialization
{
    public static class MapSerializeExetnsions
    {
        public static void WriteMap<T, TWrite>( ref Formatter f, ref Map<int, T> x, Indexes i = default )
            where TWrite : struct, SWrite<T>
        {
            (var index, var childIndexes) = i;
            var write = default(TWrite);

            // An index other than -1 selects one entry. Only its value is written, with no count
            // or key, and the child indexes go on to the value's writer.
            if( index != -1 )
            {
                T value = x[index];
                write.Write( ref f, ref value, childIndexes );
            }
            else if( x == null )
                f.WriteNull();
            else
            {
                f.Write( x.Count );
                foreach( var it in x )
                {
                    (var key, var value) = it;
                    f.Write( key );
                    write.Write( ref f, ref value, childIndexes );
                }
            }
        }

        public static bool ReadMap<T, TRead>( ref Parser p, ref Map<int, T> x, Indexes i = default )
            where TRead : struct, SRead<T>
        {
            (var index, var childIndexes) = i;
            var read = default(TRead);

            // With an index, the value is read into the existing map's slot for that key rather
            // than replacing the map.
            if( index != -1 )
                return read.Read( ref p, ref x.GetOrAddValueRef( index ), childIndexes );
            else if( p.PeekNull() )
            {
                p.ReadNull();
                x = null;
                return true;
            }
            else if( p.Read( out int count ) )
            {
                // A count of 0 or less yields an empty map, not null. Any failed key or value read
                // drops the partly built map and returns false.
                x = new Map<int, T>();
                for( int j = 0; j < count; j++ )
                {
                    if( !p.Read( out int key ) || !read.Read( ref p, ref x.GetOrAddValueRef( key ), childIndexes ) )
                    {
                        x = null;
                        return false;
                    }
                }
                return true;
            }
            else
            {
                x = null;
                return false;
            }
        }
    }
}
