/*
 * Adds null-aware conversions from the Id and Id64 wrappers to Identity, and serialization support
 * for InventoryItemChangedAction as a plain int. The enum's Shapes struct holds the read and write
 * logic. The Pse class exposes Formatter and Parser extension methods for bare, array, nullable
 * and nullable-array values. Bare values call Shapes directly, while the other three forms go
 * through the generic SerializeExetnsions helpers with Shapes as the type argument.
 */
using GeneratedCommon.CommonTypes;

#pragma warning disable
namespace WelneLio.Inventories
{
    public static class IdExtensions
    {
        /// <summary>
        /// A null id maps to the default Identity instead of throwing. A present id is converted by
        /// its own ToIdentity.
        /// </summary>
        public static Identity ToIdentity<T>( this Id<T>? id )
            => id.HasValue ? id.Value.ToIdentity() : default;
    }

    public static class Id64Extensions
    {
        /// <summary>
        /// Same rule for Id64: null yields the default Identity.
        /// </summary>
        public static Identity ToIdentity<T>( this Id64<T>? id )
            => id.HasValue ? id.Value.ToIdentity() : default;
    }
}
namespace WelneLio.Inventories
{
    public static class InventoryItemChangedActionExtensions
    {
        /// <summary>
        /// Reinterprets the enum's storage as an int by reference, with no conversion.
        /// </summary>
        private static ref int AsInt(this ref InventoryItemChangedAction x)
            => ref System.Runtime.CompilerServices.Unsafe.As<InventoryItemChangedAction, int>( ref x );

        /// <summary>
        /// Field-less shape that stores InventoryItemChangedAction as its int number.
        /// </summary>
        public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<InventoryItemChangedAction>, GeneratedCommon.Perf.Serialization.SRead<InventoryItemChangedAction>, GeneratedCommon.Perf.Serialization.SWrite<InventoryItemChangedAction>
        {
            /// <summary>
            /// Returns the number-0 value whatever discriminator is passed.
            /// </summary>
            public InventoryItemChangedAction CreateInstance( int discriminator ) => default;

            public void Write( ref GeneratedCommon.Perf.Serialization.Formatter f, ref InventoryItemChangedAction x, GeneratedCommon.Perf.Serialization.Indexes i = default )
                => f.Write( (int)x );
            /// <summary>
            /// Casts any int read without a range check. x is assigned even if the parser reports
            /// failure.
            /// </summary>
            public bool Read( ref GeneratedCommon.Perf.Serialization.Parser p, ref InventoryItemChangedAction x, GeneratedCommon.Perf.Serialization.Indexes i = default )
            {
                var ret = p.Read( out int tmp );
                x = (InventoryItemChangedAction)tmp;
                return ret;
            }
        }
    }
}
namespace WelneLio.Inventories.Perf
{
    public static class Pse
    {
        /// <summary>
        /// Bare values skip the generic helper and call a new Shapes instance. Shapes has no
        /// fields, so a new instance behaves like any other.
        /// </summary>
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref InventoryItemChangedAction x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => new WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes().Write( ref f, ref x, i );
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref InventoryItemChangedAction[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref f, ref x, i );
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref InventoryItemChangedAction? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref f, ref x, i );
        public static void Write( this ref GeneratedCommon.Perf.Serialization.Formatter f, ref InventoryItemChangedAction?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref f, ref x, i );

        /// <summary>
        /// Returns the parser's success flag from Shapes.Read; x has already been overwritten by
        /// then.
        /// </summary>
        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref InventoryItemChangedAction x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => new WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes().Read( ref p, ref x, i );
        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref InventoryItemChangedAction[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref p, ref x, i );
        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref InventoryItemChangedAction? x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref p, ref x, i );
        public static bool Read( this ref GeneratedCommon.Perf.Serialization.Parser p, ref InventoryItemChangedAction?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default)
            => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<InventoryItemChangedAction, WelneLio.Inventories.InventoryItemChangedActionExtensions.Shapes>( ref p, ref x, i );
    }
}
