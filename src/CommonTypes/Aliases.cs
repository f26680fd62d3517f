/*
 * Single-value wrapper structs give a plain number a distinct type. AngleAlias, Degree,
 * Millisecond, Percentage and the others each hold one readonly primitive and expose it both typed
 * and boxed. Each wrapper's nested Shapes struct serializes it as that one value. Write and Read
 * pass the reference returned by ValueRef to the Formatter or Parser together with the indexes, so
 * an alias occupies the stream like the primitive it wraps. The three time units add fixed
 * constants and explicit TimeSpan conversions that truncate toward zero.
 */
using System;

using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.CommonTypes
{
    /// <summary>
    /// Lets code read any alias's value without knowing its type, at the cost of boxing it.
    /// </summary>
    public interface ITypeAlias
    {
        object Value { get; }
    }
    /// <summary>
    /// The `new` Value hides the object-typed one, so callers holding the generic interface get the
    /// value unboxed.
    /// </summary>
    public interface ITypeAlias<T> : ITypeAlias
    {
        new T Value { get; }
    }
    public struct AngleAlias : ITypeAlias<float>
    {
        private readonly float _value;

        public AngleAlias(float value) => _value = value;

        public float Value => _value;
        /// <summary>
        /// The explicit interface member boxes the stored float. The public Value above returns it
        /// unboxed.
        /// </summary>
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<AngleAlias>, SRead<AngleAlias>, SWrite<AngleAlias>
        {
            /// <summary>
            /// Every Shapes.CreateInstance in this file ignores the discriminator and returns the
            /// default alias, whose wrapped value is zero.
            /// </summary>
            public AngleAlias CreateInstance(int discriminator) => default;
            /// <summary>
            /// Reads fill the alias through the same ref that writes use. That is why a default
            /// instance from CreateInstance can be populated despite the readonly field.
            /// SerializationTests shows a Millisecond of 1500 coming back as 1500.
            /// </summary>
            public void Write(ref Formatter f, ref AngleAlias x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref AngleAlias x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Holds the int as given. This type adds no bit accessors, masks or range checks.
    /// </summary>
    public struct BitArray32 : ITypeAlias<int>
    {
        private readonly int _value;

        public BitArray32(int value) => _value = value;

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<BitArray32>, SRead<BitArray32>, SWrite<BitArray32>
        {
            public BitArray32 CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref BitArray32 x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref BitArray32 x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct BitArray64 : ITypeAlias<long>
    {
        private readonly long _value;

        public BitArray64(long value) => _value = value;

        public long Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<BitArray64>, SRead<BitArray64>, SWrite<BitArray64>
        {
            public BitArray64 CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref BitArray64 x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref BitArray64 x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Like AngleAlias, it wraps a float with no conversion or wrapping into any range.
    /// </summary>
    public struct Degree : ITypeAlias<float>
    {
        private readonly float _value;

        public Degree(float value) => _value = value;

        public float Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Degree>, SRead<Degree>, SWrite<Degree>
        {
            public Degree CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Degree x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Degree x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Stores the int unscaled. Conversion to a fraction is left to callers.
    /// </summary>
    public struct IntPercentage : ITypeAlias<int>
    {
        private readonly int _value;

        public IntPercentage(int value) => _value = value;

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<IntPercentage>, SRead<IntPercentage>, SWrite<IntPercentage>
        {
            public IntPercentage CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref IntPercentage x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref IntPercentage x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct Millisecond : ITypeAlias<int>
    {
        private readonly int _value;

        public Millisecond(int value) => _value = value;

        /// <summary>
        /// Second and Minute are the millisecond counts 1000 and 60000, so they can be scaled with
        /// the * operator below.
        /// </summary>
        public static readonly Millisecond Second = new Millisecond(1000);
        public static readonly Millisecond Minute = new Millisecond(60000);

        /// <summary>
        /// Multiplies the raw count, e.g. Minute * 3 gives new Millisecond(180000). The product is
        /// plain int arithmetic.
        /// </summary>
        public static Millisecond operator *(Millisecond x, int y) => new Millisecond(x._value * y);
        public static explicit operator TimeSpan(Millisecond x) => TimeSpan.FromMilliseconds(x._value);
        /// <summary>
        /// TotalMilliseconds is a double, and the cast drops any fraction toward zero. A TimeSpan
        /// of 1.9 ms becomes Millisecond(1).
        /// </summary>
        public static explicit operator Millisecond(TimeSpan x) => new Millisecond((int)x.TotalMilliseconds);

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Millisecond>, SRead<Millisecond>, SWrite<Millisecond>
        {
            public Millisecond CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Millisecond x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Millisecond x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct Minute : ITypeAlias<int>
    {
        private readonly int _value;

        public Minute(int value) => _value = value;

        public static explicit operator TimeSpan(Minute x) => TimeSpan.FromMinutes(x._value);
        /// <summary>
        /// Partial minutes are truncated: 90 seconds gives TotalMinutes 1.5 and so Minute(1).
        /// </summary>
        public static explicit operator Minute(TimeSpan x) => new Minute((int)x.TotalMinutes);

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Minute>, SRead<Minute>, SWrite<Minute>
        {
            public Minute CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Minute x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Minute x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct Second : ITypeAlias<int>
    {
        private readonly int _value;

        public Second(int value) => _value = value;

        /// <summary>
        /// Sixty seconds, as a Second rather than a bare int.
        /// </summary>
        public static readonly Second Minute = new Second(60);

        public static explicit operator TimeSpan(Second x) => TimeSpan.FromSeconds(x._value);
        /// <summary>
        /// The cast truncates toward zero, so 2.5 seconds becomes Second(2).
        /// </summary>
        public static explicit operator Second(TimeSpan x) => new Second((int)x.TotalSeconds);

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Second>, SRead<Second>, SWrite<Second>
        {
            public Second CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Second x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Second x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Holds a double as given. Nothing here fixes whether 1 means one percent or the whole.
    /// </summary>
    public struct Percentage : ITypeAlias<double>
    {
        private readonly double _value;

        public Percentage(double value) => _value = value;

        public double Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Percentage>, SRead<Percentage>, SWrite<Percentage>
        {
            public Percentage CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Percentage x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Percentage x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Like Permyriad below, it stores the int count as passed, with no scaling applied by this
    /// type.
    /// </summary>
    public struct PerMillion : ITypeAlias<int>
    {
        private readonly int _value;

        public PerMillion(int value) => _value = value;

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<PerMillion>, SRead<PerMillion>, SWrite<PerMillion>
        {
            public PerMillion CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref PerMillion x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref PerMillion x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct Permyriad : ITypeAlias<int>
    {
        private readonly int _value;

        public Permyriad(int value) => _value = value;

        public int Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Permyriad>, SRead<Permyriad>, SWrite<Permyriad>
        {
            public Permyriad CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Permyriad x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Permyriad x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    public struct Ratio : ITypeAlias<double>
    {
        private readonly double _value;

        public Ratio(double value) => _value = value;

        public double Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<Ratio>, SRead<Ratio>, SWrite<Ratio>
        {
            public Ratio CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref Ratio x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref Ratio x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
    /// <summary>
    /// Wraps a ushort. The Shapes struct serializes that ushort, so the alias stays as small on the
    /// wire as the raw value.
    /// </summary>
    public struct ShortAngle : ITypeAlias<ushort>
    {
        private readonly ushort _value;

        public ShortAngle(ushort value) => _value = value;

        public ushort Value => _value;
        object ITypeAlias.Value => _value;

        public struct Shapes : SActivator<ShortAngle>, SRead<ShortAngle>, SWrite<ShortAngle>
        {
            public ShortAngle CreateInstance(int discriminator) => default;
            public void Write(ref Formatter f, ref ShortAngle x, Indexes i = new Indexes())
                => f.Write(ref x.ValueRef(), i);
            public bool Read(ref Parser p, ref ShortAngle x, Indexes i = new Indexes())
                => p.Read(ref x.ValueRef(), i);
        }
    }
}
