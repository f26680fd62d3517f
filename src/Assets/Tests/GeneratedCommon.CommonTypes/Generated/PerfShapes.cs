/*
 * Adds ref-extension overloads on Formatter and Parser for the shape types Circle, Point and
 * Rectangle, each in four forms: plain value, nullable, array, and array of nullables. Each
 * overload only forwards to the matching generic method, naming the type's nested Shapes struct as
 * the second type argument so the generic code can create, read and write items. Separate
 * overloads for T and T? compile only because these types are value types, so T? is Nullable<T>
 * and a distinct parameter type.
 */
using System.Runtime.CompilerServices;
using GeneratedCommon.Collections;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.CommonTypes.Shapes;
using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.CommonTypes.Shapes.Perf
{
	public static class Pse
	{
		/// <summary>
		/// Write returns nothing, while Read passes the parser's bool back as it is; every overload
		/// below pairs the same way.
		/// </summary>
		public static void Write(this ref Formatter f, ref Circle x, Indexes i = default(Indexes)) => f.Write<Circle, Circle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Circle x, Indexes i = default(Indexes)) => p.Read<Circle, Circle.Shapes>(ref x, i);
		/// <summary>
		/// Nullable values go to WriteNullable and ReadNullable rather than the plain methods,
		/// which take a T that is always present.
		/// </summary>
		public static void Write(this ref Formatter f, ref Circle? x, Indexes i = default(Indexes)) => f.WriteNullable<Circle, Circle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Circle? x, Indexes i = default(Indexes)) => p.ReadNullable<Circle, Circle.Shapes>(ref x, i);
		/// <summary>
		/// Arrays are passed by ref so ReadArray can assign a different array to the caller's
		/// variable.
		/// </summary>
		public static void Write(this ref Formatter f, ref Circle[] x, Indexes i = default(Indexes)) => f.WriteArray<Circle, Circle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Circle[] x, Indexes i = default(Indexes)) => p.ReadArray<Circle, Circle.Shapes>(ref x, i);
		/// <summary>
		/// Circle?[] differs from Circle[] because each element may be null on its own, so the
		/// NullableArray methods handle element nullness item by item.
		/// </summary>
		public static void Write(this ref Formatter f, ref Circle?[] x, Indexes i = default(Indexes)) => f.WriteNullableArray<Circle, Circle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Circle?[] x, Indexes i = default(Indexes)) => p.ReadNullableArray<Circle, Circle.Shapes>(ref x, i);
		/// <summary>
		/// Point has the same four forms as Circle, each forwarding with Point.Shapes.
		/// </summary>
		public static void Write(this ref Formatter f, ref Point x, Indexes i = default(Indexes)) => f.Write<Point, Point.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Point x, Indexes i = default(Indexes)) => p.Read<Point, Point.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Point? x, Indexes i = default(Indexes)) => f.WriteNullable<Point, Point.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Point? x, Indexes i = default(Indexes)) => p.ReadNullable<Point, Point.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Point[] x, Indexes i = default(Indexes)) => f.WriteArray<Point, Point.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Point[] x, Indexes i = default(Indexes)) => p.ReadArray<Point, Point.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Point?[] x, Indexes i = default(Indexes)) => f.WriteNullableArray<Point, Point.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Point?[] x, Indexes i = default(Indexes)) => p.ReadNullableArray<Point, Point.Shapes>(ref x, i);
		/// <summary>
		/// Rectangle completes the set the same way, with Rectangle.Shapes as the second type
		/// argument.
		/// </summary>
		public static void Write(this ref Formatter f, ref Rectangle x, Indexes i = default(Indexes)) => f.Write<Rectangle, Rectangle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Rectangle x, Indexes i = default(Indexes)) => p.Read<Rectangle, Rectangle.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Rectangle? x, Indexes i = default(Indexes)) => f.WriteNullable<Rectangle, Rectangle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Rectangle? x, Indexes i = default(Indexes)) => p.ReadNullable<Rectangle, Rectangle.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Rectangle[] x, Indexes i = default(Indexes)) => f.WriteArray<Rectangle, Rectangle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Rectangle[] x, Indexes i = default(Indexes)) => p.ReadArray<Rectangle, Rectangle.Shapes>(ref x, i);
		public static void Write(this ref Formatter f, ref Rectangle?[] x, Indexes i = default(Indexes)) => f.WriteNullableArray<Rectangle, Rectangle.Shapes>(ref x, i);
		public static bool Read(this ref Parser p, ref Rectangle?[] x, Indexes i = default(Indexes)) => p.ReadNullableArray<Rectangle, Rectangle.Shapes>(ref x, i);
	}
}
