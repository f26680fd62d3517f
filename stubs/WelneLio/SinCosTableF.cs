// Stand-in for the maker's WelneLio library, which can't be had: a 256-step sine table and Atan2, as ByteAngle calls them.
using System;

namespace WelneLio
{
    public static class SinCosTableF
    {
        public struct Angle
        {
            public readonly byte Value;

            public Angle( byte value )
            {
                Value = value;
            }
        }

        private static readonly float[] sinTable = CreateSinTable();

        private static float[] CreateSinTable()
        {
            var table = new float[256];
            for( int i = 0; i < table.Length; i++ )
                table[i] = (float)Math.Sin( i * 2 * Math.PI / table.Length );
            return table;
        }

        public static void SinCos( Angle angle, out float sin, out float cos )
        {
            sin = sinTable[angle.Value];
            cos = sinTable[(byte)(angle.Value + 64)];
        }

        public static float Atan2( float y, float x ) => MathF.Atan2( y, x );
    }
}
