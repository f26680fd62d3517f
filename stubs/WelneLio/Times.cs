// Stand-in for the maker's WelneLio library, which can't be had: only the time members that GeneratedCommon calls.
using System;

namespace WelneLio.Times
{
    public struct ElapsedTime
    {
        public readonly TimeSpan Value;

        public ElapsedTime( TimeSpan value )
        {
            Value = value;
        }
    }
}
