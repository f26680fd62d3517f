/*
 * Gives three enums, SpriteEffects, ActorAnimation and PortraitAlignment, a binary form in the
 * Perf serialization layer, where each value is written and read as a plain int. Each enum's
 * extension class holds a field-less Shapes struct that implements the activator, reader and
 * writer interfaces. The Pse class in the Perf namespace turns these into Formatter and Parser
 * extension methods for bare, nullable, array and nullable-array values. Those methods pass the
 * Shapes struct as a type argument to the generic SerializeExetnsions helpers, which handle each
 * form. SpriteEffects also gets two flag tests that accept a nullable value.
 */
#pragma warning disable
namespace GeneratedCommon.Drama
{
    public static class SpriteEffectsExtensions
    {
        /// <summary>
        /// Returns a reference to the enum's own storage viewed as an int, with no conversion, so a
        /// write through the returned ref changes the enum itself. The view only makes sense while
        /// the enum's storage is int-sized.
        /// </summary>
        private static ref int AsInt(this ref SpriteEffects x)
            => ref System.Runtime.CompilerServices.Unsafe.As<SpriteEffects, int>( ref x );

        /// <summary>
        /// Serialization shape for SpriteEffects. The struct has no fields, so a default instance
        /// behaves exactly like any other, which is what lets it be named only as a type argument
        /// in the Pse overloads.
        /// </summary>
        public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<SpriteEffects>, GeneratedCommon.Perf.Serialization.SRead<SpriteEffects>, GeneratedCommon.Perf.Serialization.SWrite<SpriteEffects>
        {
            /// <summary>
            /// Ignores the discriminator and always returns the value whose number is 0.
            /// </summary>
            public SpriteEffects CreateInstance( int discriminator ) => default;

            /// <summary>
            /// Stores the enum's number, not its member name, so renumbering a member changes what
            /// earlier data reads back as.
            /// </summary>
            public void Write( ref GeneratedCommon.Perf.Serialization.Formatter f, ref SpriteEffects x, GeneratedCommon.Perf.Serialization.Indexes i = default )
                => f.Write( (int)x );
            /// <summary>
            /// Accepts any int without a range check: a number no member names, such as 7, comes
            /// back as a SpriteEffects holding 7. x is assigned even when the parser reports
            /// failure, so callers must rely on the returned flag rather than on the value.
            /// </summary>
            public bool Read( ref GeneratedCommon.Perf.Serialization.Parser p, ref SpriteEffects x, GeneratedCommon.Perf.Serialization.Indexes i = default )
            {
                var ret = p.Read( out int tmp );
                x = (SpriteEffects)tmp;
                return ret;
            }
        }
    
        /// <summary>
        /// Returns false for null. Otherwise it is a bit test, so a value with both flip flags set
        /// counts as flipped horizontally here and as flipped vertically in IsFlipVertically.
        /// </summary>
        public static bool IsFlipHorizontally(this SpriteEffects? effects) 
            => effects.HasValue && (effects.Value & SpriteEffects.FlipHorizontally) != 0;

        /// <summary>
        /// Same null rule: a missing effects value means no vertical flip.
        /// </summary>
        public static bool IsFlipVertically(this SpriteEffects? effects) 
            => effects.HasValue && (effects.Value & SpriteEffects.FlipVertically) != 0;
    }
    /// <summary>
    /// ActorAnimation gets its own copy of the int-based shape without flag helpers, so a format
    /// change made in one enum's Shapes does not reach the others.
    /// </summary>
    public static class ActorAnimationExtensions
	{
        private static ref int AsInt(this ref ActorAnimation x)
            => ref System.Runtime.CompilerServices.Unsafe.As<ActorAnimation, int>( ref x );

        public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<ActorAnimation>, GeneratedCommon.Perf.Serialization.SRead<ActorAnimation>, GeneratedCommon.Perf.Serialization.SWrite<ActorAnimation>
        {
            /// <summary>
            /// Every created instance is the number-0 value, whatever discriminator is given.
            /// </summary>
            public ActorAnimation CreateInstance( int discriminator ) => default;

            public void Write( ref GeneratedCommon.Perf.Serialization.Formatter f, ref ActorAnimation x, GeneratedCommon.Perf.Serialization.Indexes i = default )
                => f.Write( (int)x );
            /// <summary>
            /// No range check is made: out-of-range ints pass through as ActorAnimation values. x
            /// is set even when the read fails.
            /// </summary>
            public bool Read( ref GeneratedCommon.Perf.Serialization.Parser p, ref ActorAnimation x, GeneratedCommon.Perf.Serialization.Indexes i = default )
            {
                var ret = p.Read( out int tmp );
                x = (ActorAnimation)tmp;
                return ret;
            }
        }
    }
	/// <summary>
	/// PortraitAlignment uses the same int layout as the other two enums.
	/// </summary>
	public static class PortraitAlignmentExtensions
	{
        private static ref int AsInt(this ref PortraitAlignment x)
            => ref System.Runtime.CompilerServices.Unsafe.As<PortraitAlignment, int>( ref x );

        public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<PortraitAlignment>, GeneratedCommon.Perf.Serialization.SRead<PortraitAlignment>, GeneratedCommon.Perf.Serialization.SWrite<PortraitAlignment>
        {
            /// <summary>
            /// Returns the number-0 value regardless of the discriminator.
            /// </summary>
            public PortraitAlignment CreateInstance( int discriminator ) => default;

            public void Write( ref GeneratedCommon.Perf.Serialization.Formatter f, ref PortraitAlignment x, GeneratedCommon.Perf.Serialization.Indexes i = default )
                => f.Write( (int)x );
            /// <summary>
            /// Any int is accepted and cast unchecked, and x is overwritten before the success flag
            /// is returned.
            /// </summary>
            public bool Read( ref GeneratedCommon.Perf.Serialization.Parser p, ref PortraitAlignment x, GeneratedCommon.Perf.Serialization.Indexes i = default )
            {
                var ret = p.Read( out int tmp );
                x = (PortraitAlignment)tmp;
                return ret;
            }
        }
    }
}

namespace GeneratedCommon.Drama.Perf
{
    /// <summary>
    /// Each enum gets eight overloads here: a Write and a Read for bare, nullable, array and
    /// nullable-array values. All of them forward to the matching SerializeExetnsions helper with
    /// that enum's Shapes struct as the type argument. Overload resolution picks the form from the
    /// static type of the ref argument, so a variable declared as ActorAnimation? goes through the
    /// nullable helpers.
    /// </summary>
    public static class Pse
    {
        /// <summary>
        /// The bare form still goes through the generic Write helper rather than calling Shapes
        /// directly. The formatter, value and indexes are handed on unchanged.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ActorAnimation x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref ActorAnimation x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref p, ref x, i );

        /// <summary>
        /// How a missing value is encoded is left to WriteNullable; nothing here inspects HasValue.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ActorAnimation? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref ActorAnimation? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref p, ref x, i );

        /// <summary>
        /// The Indexes argument is passed through untouched for the array helper to interpret.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ActorAnimation[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref ActorAnimation[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ActorAnimation?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref ActorAnimation?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<ActorAnimation, GeneratedCommon.Drama.ActorAnimationExtensions.Shapes>( ref p, ref x, i );

        /// <summary>
        /// The PortraitAlignment overloads mirror the ActorAnimation ones, differing only in the
        /// Shapes type they name.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref PortraitAlignment x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref PortraitAlignment x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref PortraitAlignment? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref PortraitAlignment? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref PortraitAlignment[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref PortraitAlignment[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref PortraitAlignment?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref PortraitAlignment?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<PortraitAlignment, GeneratedCommon.Drama.PortraitAlignmentExtensions.Shapes>( ref p, ref x, i );

        /// <summary>
        /// SpriteEffects gets the same eight forwarding overloads, naming
        /// SpriteEffectsExtensions.Shapes.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref SpriteEffects x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref SpriteEffects x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref SpriteEffects? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref SpriteEffects? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref SpriteEffects[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref SpriteEffects[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref p, ref x, i );

        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref SpriteEffects?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref f, ref x, i );

        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref SpriteEffects?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<SpriteEffects, GeneratedCommon.Drama.SpriteEffectsExtensions.Shapes>( ref p, ref x, i );
    }
}
