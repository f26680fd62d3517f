// Stand-in for the maker's WelneLio library, which can't be had: only the vector members that GeneratedCommon calls.
namespace WelneLio
{
    public struct Vector
    {
        public float X;
        public float Y;

        public Vector( float x, float y )
        {
            X = x;
            Y = y;
        }
    }
}
