/*
 * Reinterprets arrays between Id<T> and int element types without copying.
 */
using System.Runtime.CompilerServices;
using GeneratedCommon.CommonTypes;

namespace GeneratedCommon.CommonTypes.Unsafe
{
	public static class UnsafeIdExtensions
	{
		/// <summary>
		/// Unsafe.As does no type check and returns the same array object, so writes through either
		/// view show in the other; it relies on Id&lt;T&gt; having one int's size and layout.
		/// </summary>
		public static int[] UnsafeToIntArray<T>(this Id<T>[] array) => System.Runtime.CompilerServices.Unsafe.As<Id<T>[], int[]>(ref array);
		public static Id<T>[] UnsafeToIdArray<T>(this int[] array) => System.Runtime.CompilerServices.Unsafe.As<int[], Id<T>[]>(ref array);
	}
}
