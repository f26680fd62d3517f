/*
 * Compares Id64 values by their long value, giving the same result as Id64's own equality and
 * hash.
 */
using System.Collections.Generic;

namespace GeneratedCommon.CommonTypes
{
	public struct Id64EqualityComparer<T> : IEqualityComparer<Id64<T>>
	{
		public bool Equals(Id64<T> x, Id64<T> y)
		{
			return x.Value == y.Value;
		}

		public int GetHashCode(Id64<T> obj)
		{
			return obj.Value.GetHashCode();
		}
	}
}
