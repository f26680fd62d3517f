/*
 * Contracts for self-serializing objects and for shape structs that create, write and read values.
 * Also holds Indexes, a path that narrows a read or write to one nested element, and the tag bytes
 * that start each encoded value.
 */
using System;

namespace GeneratedCommon.Perf.Serialization
{
    public interface ISerializable
    {
        int Discriminator { get; }
        void Serialize( ref Formatter f, Indexes i = default );
        void Deserialize( ref Parser p, Indexes i = default );
    }

    public interface IActivator
    {
        object CreateInstance( int discriminator );
    }

    public interface SActivator<T>
    {
        T CreateInstance( int discriminator );
    }

    public interface SWrite<T>
    {
        void Write( ref Formatter f, ref T x, Indexes i = default );
    }

    public interface SRead<T>
    {
        bool Read( ref Parser p, ref T x, Indexes i = default );
    }

    public struct Indexes
    {
        private readonly ArraySegment<int> _path;

        public Indexes( params int[] path )
            : this( new ArraySegment<int>( path ) )
        {
        }

        private Indexes( ArraySegment<int> path )
        {
            _path = path;
        }

        /// <summary>
        /// Splits off the first step. Indexes(2, 0) gives 2 and Indexes(0), which in turn gives 0
        /// and an empty path. An empty or default path gives -1, meaning the whole value.
        /// </summary>
        public void Deconstruct( out int index, out Indexes childIndexes )
        {
            if( _path.Count == 0 )
            {
                index = -1;
                childIndexes = default;
            }
            else
            {
                index = _path[0];
                childIndexes = new Indexes( _path.Slice( 1 ) );
            }
        }
    }

    internal static class Tag
    {
        public const byte Null = 0;
        public const byte Int32 = 1;
        public const byte Int64 = 2;
        public const byte Single = 3;
        public const byte Double = 4;
        public const byte String = 5;
    }
}
