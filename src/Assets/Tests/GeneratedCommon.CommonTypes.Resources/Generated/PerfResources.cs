/*
 * Adds ref-extension overloads on Formatter and Parser for ResourceContainer and ResourceLink,
 * each as a single value and as an array, so callers can write f.Write(ref x) and let overload
 * resolution pick the type. Every overload forwards to the generic Write/Read or
 * WriteArray/ReadArray, passing the type's nested Shapes struct as the second type argument. The
 * Read overloads return the parser's bool result unchanged.
 */
using System.Runtime.CompilerServices;
using GeneratedCommon.Collections;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.CommonTypes.Resources;
using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.CommonTypes.Resources.Perf
{
	public static class Pse
	{
		public static void Write(this ref Formatter f, ref ResourceContainer x, Indexes i = default(Indexes)) => f.Write<ResourceContainer, ResourceContainer.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref ResourceContainer x, Indexes i = default(Indexes)) => p.Read<ResourceContainer, ResourceContainer.Shapes>(ref x, i);
		/// <summary>
		/// x is taken by ref, so ReadArray in the matching Read overload can assign a different
		/// array to the caller's variable.
		/// </summary>
		public static void Write(this ref Formatter f, ref ResourceContainer[] x, Indexes i = default(Indexes)) => f.WriteArray<ResourceContainer, ResourceContainer.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref ResourceContainer[] x, Indexes i = default(Indexes)) => p.ReadArray<ResourceContainer, ResourceContainer.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref ResourceLink x, Indexes i = default(Indexes)) => f.Write<ResourceLink, ResourceLink.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref ResourceLink x, Indexes i = default(Indexes)) => p.Read<ResourceLink, ResourceLink.Shapes>(ref x, i);
		/// <summary>
		/// ResourceContainer's Serialize and Deserialize reach these two overloads for their link
		/// array field through the Perf namespace import.
		/// </summary>
		public static void Write(this ref Formatter f, ref ResourceLink[] x, Indexes i = default(Indexes)) => f.WriteArray<ResourceLink, ResourceLink.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref ResourceLink[] x, Indexes i = default(Indexes)) => p.ReadArray<ResourceLink, ResourceLink.Shapes>(ref x, i);
	}
}
