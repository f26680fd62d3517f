/*
 * Gives a family of single-value wrapper structs their unit conversions and serialization hooks.
 * Time units convert through each type's explicit casts or by scaling their raw Value. Each
 * *Extensions class exposes a ValueRef that uses Unsafe.As to reinterpret a wrapper as a ref to
 * its one underlying field. Serialize, Deserialize and the nested Shapes structs pass those refs
 * to Formatter and Parser, so reading fills the wrapper in place. Array<T> and ShortPercentage are
 * full wrappers here, with equality, operators and Shapes for activation, reading and writing.
 */
using System.Runtime.CompilerServices;

using System;

using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.CommonTypes
{
    /// <summary>
    /// Conversions to or from TimeSpan go through each type's explicit cast. Conversions between
    /// units scale the raw Value: they multiply when going to a smaller unit and use integer
    /// division when going to a larger one, so any remainder below one whole target unit is
    /// dropped, truncated toward zero.
    /// </summary>
    public static class TimeExtensions
    {
        // ToTimeSpan
        public static TimeSpan ToTimeSpan(this Millisecond millisecond) => (TimeSpan) millisecond;
        public static TimeSpan ToTimeSpan(this Second second) => (TimeSpan) second;
        public static TimeSpan ToTimeSpan(this Minute minute) => (TimeSpan) minute;
        // ToMillisecond
        public static Millisecond ToMillisecond(this TimeSpan timeSpan) => (Millisecond) timeSpan;
        public static Millisecond ToMillisecond(this Second second) => Millisecond.Second * second.Value;
        public static Millisecond ToMillisecond(this Minute minute) => Millisecond.Minute * minute.Value;
        // ToSecond
        public static Second ToSecond(this TimeSpan timeSpan) => (Second) timeSpan;
        public static Second ToSecond(this Millisecond millisecond) => new Second(millisecond.Value / Millisecond.Second.Value);
        public static Second ToSecond(this Minute minute) => new Second(minute.Value * Second.Minute.Value);
        // ToMinute
        public static Minute ToMinute(this TimeSpan timeSpan) => (Minute) timeSpan;
        public static Minute ToMinute(this Millisecond millisecond) => new Minute(millisecond.Value / Millisecond.Minute.Value);
        public static Minute ToMinute(this Second second) => new Minute(second.Value / Second.Minute.Value);
    }
    public static class AngleAliasExtensions
    {
        /// <summary>
        /// Unsafe.As does no checking. The ref is only meaningful while the struct's layout is
        /// exactly one float field, and the same holds for every ValueRef below with its own field
        /// type.
        /// </summary>
        public static ref float ValueRef(ref this AngleAlias x) => ref Unsafe.As<AngleAlias, float>(ref x);
    }
    /// <summary>
    /// Wraps an array reference without copying it, so the wrapper shares its contents with whoever
    /// passed the array in.
    /// </summary>
    public struct Array<T> : ITypeAlias<T[]>, IEquatable<Array<T>>, ISerializable
    {
        private readonly T[] _value;

        public T[] Value => _value;
        object ITypeAlias.Value => _value;

        public Array(T[] value)
        {
            _value = value;
        }
        public static explicit operator T[](Array<T> x) => x._value;
        public static explicit operator Array<T>(T[] x) => new Array<T>(x);

        /// <summary>
        /// Equality is reference identity of the arrays, not an element comparison. Two wrappers
        /// over distinct arrays with equal contents are unequal, and two default wrappers holding
        /// null are equal.
        /// </summary>
        public static bool operator ==(Array<T> x, Array<T> y) => x._value == y._value;
        public static bool operator !=(Array<T> x, Array<T> y) => !(x._value == y._value);

        /// <summary>
        /// Checks for null first so a default wrapper compares without throwing. Otherwise it calls
        /// array Equals, which arrays do not override, so this is also reference identity.
        /// </summary>
        public bool Equals(Array<T> other) => _value == null ? other._value == null : _value.Equals(other._value);
        public override bool Equals(object obj) => ((obj is Array<T> x) && Equals(x));
        /// <summary>
        /// The hash follows the same reference identity and is 0 for a null array, which keeps it
        /// consistent with Equals.
        /// </summary>
        public override int GetHashCode() => _value?.GetHashCode() ?? 0;

        /// <summary>
        /// Always 0, and Shapes.CreateInstance ignores the discriminator it receives.
        /// </summary>
        public int Discriminator => 0;

        /// <summary>
        /// Passes the field by ref through ValueRef, so the formatter works on the array itself
        /// rather than on a copy of the wrapper.
        /// </summary>
        public void Serialize(ref Formatter f, Indexes i = new Indexes())
            => f.Write<T>(ref this.ValueRef(), i);

        /// <summary>
        /// ValueRef lets the parser store a new array straight into this instance's readonly field.
        /// </summary>
        public void Deserialize(ref Parser p, Indexes i = new Indexes())
            => p.Read<T>(ref this.ValueRef(), i);

        public struct Shapes : SActivator<Array<T>>, SRead<Array<T>>, SWrite<Array<T>>
        {
            public Array<T> CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Array<T> x, Indexes i = new Indexes())
                => f.Write<T>(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Array<T> x, Indexes i = new Indexes())
            {
                // Copies the current array into a local, lets the parser replace it, then rewraps
                // it. x is reassigned whether or not Read reports success.
                T[] temp = x.Value;
                bool result = p.Read<T>(ref temp, i);
                x = (Array<T>)temp;
                return result;
            }
        }
    }
    public static class ArrayExtensions
    {
        public static ref T[] ValueRef<T>(ref this Array<T> x) => ref Unsafe.As<Array<T>, T[]>(ref x);
    }
    public static class BitArray32Extensions
    {
        public static ref int ValueRef(ref this BitArray32 x) => ref Unsafe.As<BitArray32, int>(ref x);
    }
    public static class BitArray64Extensions
    {
        public static ref long ValueRef(ref this BitArray64 x) => ref Unsafe.As<BitArray64, long>(ref x);
    }
    public static class ByteAngleExtensions
    {
        public static ref byte ValueRef(ref this ByteAngle x) => ref Unsafe.As<ByteAngle, byte>(ref x);
    }
    public static class DayOfWeekAliasExtensions
    {
        private static ref int AsInt(ref this DayOfWeekAlias x) => ref Unsafe.As<DayOfWeekAlias, int>(ref x);
        
        public struct Shapes : SActivator<DayOfWeekAlias>, SRead<DayOfWeekAlias>, SWrite<DayOfWeekAlias>
        {
            /// <summary>
            /// Ignores the discriminator and always starts from Sunday.
            /// </summary>
            public DayOfWeekAlias CreateInstance(int discriminator) => DayOfWeekAlias.Sunday;
            /// <summary>
            /// Written as its int value.
            /// </summary>
            public void Write(ref Formatter f, ref DayOfWeekAlias x, Indexes i = new Indexes())
                => f.Write((int)x);
            public bool Read(ref Parser p, ref DayOfWeekAlias x, Indexes i = new Indexes())
            {
                // The parsed int is cast as is, with no range check, and x is assigned even when
                // Read returns false.
                bool result = p.Read(out int value);
                x = (DayOfWeekAlias)value;
                return result;
            }
            
        }
    }
    public static class DegreeExtensions
    {
        public static ref float ValueRef(ref this Degree x) => ref Unsafe.As<Degree, float>(ref x);
    }
    public static class ElapsedTimeAliasExtensions
    {
        public static ref TimeSpan ValueRef(ref this ElapsedTimeAlias x) => ref Unsafe.As<ElapsedTimeAlias, TimeSpan>(ref x);
    }
    public static class Id64Extensions
    {
        public static ref long ValueRef<TAssociated>(ref this Id64<TAssociated> x) => ref Unsafe.As<Id64<TAssociated>, long>(ref x);
    }
    public static class IdExtensions
    {
        public static ref int ValueRef<TAssociated>(ref this Id<TAssociated> x) => ref Unsafe.As<Id<TAssociated>, int>(ref x);
    }
    public static class IntPercentageExtensions
    {
        public static ref int ValueRef(ref this IntPercentage x) => ref Unsafe.As<IntPercentage, int>(ref x);
    }
    public static class MillisecondExtensions
    {
        public static ref int ValueRef(ref this Millisecond x) => ref Unsafe.As<Millisecond, int>(ref x);
    }
    public static class MinuteExtensions
    {
        public static ref int ValueRef(ref this Minute x) => ref Unsafe.As<Minute, int>(ref x);
    }
    public static class PercentageExtensions
    {
        public static ref double ValueRef(ref this Percentage x) => ref Unsafe.As<Percentage, double>(ref x);
    }
    public static class PerMillionExtensions
    {
        public static ref int ValueRef(ref this PerMillion x) => ref Unsafe.As<PerMillion, int>(ref x);
    }
    public static class PermyriadExtensions
    {
        public static ref int ValueRef(ref this Permyriad x) => ref Unsafe.As<Permyriad, int>(ref x);
    }
    public static class RatioExtensions
    {
        public static ref double ValueRef(ref this Ratio x) => ref Unsafe.As<Ratio, double>(ref x);
    }
    public static class SecondExtensions
    {
        public static ref int ValueRef(ref this Second x) => ref Unsafe.As<Second, int>(ref x);
    }
    public static class ShortAngleExtensions
    {
        public static ref ushort ValueRef(ref this ShortAngle x) => ref Unsafe.As<ShortAngle, ushort>(ref x);
    }
    public static class ShortPercentageExtensions
    {
        public static ref short ValueRef(ref this ShortPercentage x) => ref Unsafe.As<ShortPercentage, short>(ref x);
    }
    /// <summary>
    /// Stores a percentage as a whole number of hundredths in a short: Value 25 means 25% and a
    /// Quotient of 0.25.
    /// </summary>
    public struct ShortPercentage : ITypeAlias<short>, IEquatable<ShortPercentage>, ISerializable
    {
        internal const int Denominator = 100;

        private readonly short _value;

        /// <summary>
        /// The int is narrowed with a cast that is unchecked in the default context, so values
        /// outside the short range wrap instead of throwing (40000 becomes -25536). The integer
        /// operators below also build their results through this constructor.
        /// </summary>
        public ShortPercentage(int value) => _value = (short) value;
        /// <summary>
        /// Scales a fraction by 100 and truncates toward zero, so 0.257f gives 25.7 and then 25.
        /// The checked cast throws OverflowException when the product falls outside the short
        /// range, for example with 400f, which gives 40000.
        /// </summary>
        public ShortPercentage(float quotient)
            : this(checked((short) (quotient * Denominator))) {}

        /// <summary>
        /// Both are built from int values, so they use the int constructor. Unit is 100 hundredths,
        /// that is 100%.
        /// </summary>
        public static readonly ShortPercentage Zero = new ShortPercentage(0);
        public static readonly ShortPercentage Unit = new ShortPercentage(Denominator);
        
        public static ShortPercentage operator +(ShortPercentage x) => x;
        public static ShortPercentage operator -(ShortPercentage x) => new ShortPercentage(-x._value);
        public static ShortPercentage operator +(ShortPercentage x, ShortPercentage y) => new ShortPercentage(x._value + y._value);
        public static ShortPercentage operator -(ShortPercentage x, ShortPercentage y) => new ShortPercentage(x._value - y._value);
        /// <summary>
        /// Integer scaling goes through the int constructor, so results beyond the short range
        /// wrap.
        /// </summary>
        public static ShortPercentage operator *(int x, ShortPercentage y) => new ShortPercentage(x * y._value);
        
        /// <summary>
        /// The product is evaluated left to right in float and stays a float. For 3f * 50%, 3*50 =
        /// 150, and 150/100 = 1.5.
        /// </summary>
        public static float operator *(float x, ShortPercentage y) => x * y._value / Denominator;
        
        public static ShortPercentage operator *(ShortPercentage x, int y) => new ShortPercentage(x._value * y);
        
        public static float operator *(ShortPercentage x, float y) => y * x._value / Denominator;
        
        /// <summary>
        /// Multiplies the hundredths and divides by 100 with integer division. 50% * 50% is
        /// 2500/100 = 25, that is 25%, while 15% * 15% gives 225/100 = 2, dropping the fraction.
        /// </summary>
        public static ShortPercentage operator *(ShortPercentage x, ShortPercentage y) => new ShortPercentage(x._value * y._value / Denominator);

        /// <summary>
        /// Dividing by a float 100 keeps the result from being truncated, so Value 25 yields 0.25.
        /// </summary>
        public float Quotient { get => Value / (float)Denominator; }
        
        public short Value => _value;
        object ITypeAlias.Value => _value;

        /// <summary>
        /// This short overload is the one the float constructor and the explicit short cast resolve
        /// to, and it cannot overflow.
        /// </summary>
        public ShortPercentage(short value)
        {
            _value = value;
        }
        public static explicit operator short(ShortPercentage x) => x._value;
        public static explicit operator ShortPercentage(short x) => new ShortPercentage(x);
        
        public static bool operator ==(ShortPercentage x, ShortPercentage y) => x._value == y._value;
        public static bool operator !=(ShortPercentage x, ShortPercentage y) => !(x._value == y._value);

        public bool Equals(ShortPercentage other) => _value.Equals(other._value);
        public override bool Equals(object obj) => ((obj is ShortPercentage x) && _value.Equals(x._value));
        public override int GetHashCode() => _value.GetHashCode();
        
        /// <summary>
        /// Always 0, and Shapes.CreateInstance returns default regardless of the discriminator.
        /// </summary>
        public int Discriminator => 0;

        /// <summary>
        /// Writes the raw short of hundredths through ValueRef, not the Quotient.
        /// </summary>
        public void Serialize(ref Formatter f, Indexes i = new Indexes())
            => f.Write(ref this.ValueRef(), i);

        public void Deserialize(ref Parser p, Indexes i = new Indexes())
            => p.Read(ref this.ValueRef(), i);

        public struct Shapes : SActivator<ShortPercentage>, SRead<ShortPercentage>, SWrite<ShortPercentage>
        {
            public ShortPercentage CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref ShortPercentage x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref ShortPercentage x, Indexes i = new Indexes())
            {
                // Reads into a local short and then wraps it. x is replaced even if Read reports
                // failure.
                short temp = 0;
                bool result = p.Read(ref temp, i);
                x = (ShortPercentage)temp;
                return result;
            }
        }
    }

}
