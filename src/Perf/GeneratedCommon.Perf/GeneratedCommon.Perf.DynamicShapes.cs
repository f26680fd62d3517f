/*
 * Chooses once per T, in its static constructor, how to create, write and read values of T, and
 * forwards every call to the chosen delegates. Other shapes can therefore serialize any member
 * type through default(DynamicShapes<T>).
 */
using System;

namespace GeneratedCommon.Perf.Serialization
{
    public struct DynamicShapes<T> : SActivator<T>, SRead<T>, SWrite<T>
    {
        private delegate void WriteFunc( ref Formatter f, ref T x, Indexes i );
        private delegate bool ReadFunc( ref Parser p, ref T x, Indexes i );

        private static readonly WriteFunc write;
        private static readonly ReadFunc read;
        /// <summary>
        /// Without a Shapes type, CreateInstance returns default(T) whatever the discriminator.
        /// </summary>
        private static readonly Func<int, T> create = discriminator => default;

        static DynamicShapes()
        {
            var type = typeof(T);
            // A nested type named Shapes wins. For Map<string, int> this is the open
            // Map<,>.Shapes, which is then closed with string and int.
            var shapesType = type.GetNestedType( "Shapes" );
            if( shapesType != null )
            {
                if( shapesType.IsGenericTypeDefinition )
                    shapesType = shapesType.MakeGenericType( type.GetGenericArguments() );
                var shapes = Activator.CreateInstance( shapesType );
                write = ((SWrite<T>)shapes).Write;
                read = ((SRead<T>)shapes).Read;
                create = ((SActivator<T>)shapes).CreateInstance;
            }
            else if( type.IsEnum )
            {
                // Enums travel as an Int32 tag holding their numeric value.
                write = WriteEnum;
                read = ReadEnum;
            }
            else
            {
                // Otherwise the Write and Read overloads of SerializeExetnsions whose parameters
                // match T exactly by ref are bound. If none matches, the type initializer throws
                // and DynamicShapes<T> cannot be used.
                write = (WriteFunc)Delegate.CreateDelegate( typeof(WriteFunc), typeof(SerializeExetnsions).GetMethod( "Write", new[] { typeof(Formatter).MakeByRefType(), type.MakeByRefType(), typeof(Indexes) } ) );
                read = (ReadFunc)Delegate.CreateDelegate( typeof(ReadFunc), typeof(SerializeExetnsions).GetMethod( "Read", new[] { typeof(Parser).MakeByRefType(), type.MakeByRefType(), typeof(Indexes) } ) );
            }
        }

        private static void WriteEnum( ref Formatter f, ref T x, Indexes i )
            => f.Write( Convert.ToInt32( x ) );

        private static bool ReadEnum( ref Parser p, ref T x, Indexes i )
        {
            if( !p.Read( out int value ) )
                return false;
            x = (T)Enum.ToObject( typeof(T), value );
            return true;
        }

        public T CreateInstance( int discriminator )
            => create( discriminator );

        public void Write( ref Formatter f, ref T x, Indexes i = default )
            => write( ref f, ref x, i );

        public bool Read( ref Parser p, ref T x, Indexes i = default )
            => read( ref p, ref x, i );
    }
}
