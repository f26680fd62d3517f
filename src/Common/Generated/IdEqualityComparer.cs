/*
 * Compares Id values by their int value, giving the same result as Id's own equality and hash.
 */
using System.Collections.Generic;

namespace GeneratedCommon.CommonTypes
{
	public struct IdEqualityComparer<T> : IEqualityComparer<Id<T>>
	{
		public bool Equals(Id<T> x, Id<T> y)
		{
			return x.Value == y.Value;
		}

		public int GetHashCode(Id<T> obj)
		{
			return obj.Value.GetHashCode();
		}
	}
}
