/*
 * Pairs a typed identifier with an integer value and exposes the pair three ways: to a type
 * registry, to index-based field accessors and to a binary formatter. Field 0 is always the
 * identifier and field 1 the value, and the registry metadata, the accessors and the serializers
 * all rely on that order. Shapes lets generic create, read and write helpers work with the struct.
 */
using System;
using GeneratedCommon.Perf.Serialization;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System.Runtime.CompilerServices;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.CommonTypes {
    public struct IdValue<TAssociated> : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, GeneratedCommon.Perf.Serialization.ISerializable {
        Id<TAssociated> _Id;
        int _Value;

        /// <summary>
        /// Casts the raw int explicitly to the typed identifier, then chains to the main
        /// constructor.
        /// </summary>
        public IdValue(int id, int value) : this((Id<TAssociated>)id, value) {
        }

        public Id<TAssociated> Id {
            get => _Id;
            set => _Id = value;
        }

        public int Value {
            get => _Value;
            set => _Value = value;
        }

        /// <summary>
        /// With both defaults this gives the same state as default(IdValue), which is also what the
        /// registered factory returns.
        /// </summary>
        public IdValue(Id<TAssociated> id = default(Id<TAssociated>), int value = 0) {
            _Id = id;
            _Value = value;
        }

        static IdValue() {
            // Runs once for each closed generic type. The field indexes registered here must match
            // the switch cases in the accessors below.
            TypeRepository.Register(typeof(IdValue<TAssociated>),
                new ComplexTypeInfo(typeof(IdValue<TAssociated>),
                    new[] {
                        new RecordFieldInfo(typeof(Id<TAssociated>), "id", 0, true),
                        new RecordFieldInfo(typeof(int), "value", 1, true)
                    },
                    59536375,
                    () => default(IdValue<TAssociated>),
                    null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Id;
                case 1: return Value;
            }
            // An unknown index returns null instead of throwing. Set and SetNumber also ignore
            // unknown indexes.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (int)Id;
                case 1: return Value;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Any object whose runtime type does not match throws InvalidCastException.
                case 0: Id = (Id<TAssociated>)value; break;
                case 1: Value = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                // The number goes through int before the explicit conversion to the identifier,
                // which mirrors GetNumber.
                case 0: Id = (Id<TAssociated>)(int)value; break;
                case 1: Value = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => Id.Value.ToIdentity();

        int GeneratedCommon.Perf.Serialization.ISerializable.Discriminator => 0;

        public void Serialize(ref Formatter f, Indexes i = default(Indexes)) {
            // Writes the identifier first and then the value, so Deserialize must read them in the
            // same order. The incoming indexes are not passed on.
            Perf.Pse.Write<TAssociated>(ref f, ref _Id, default(Indexes));
            SerializeExetnsions.Write(ref f, ref _Value, default(Indexes));
        }

        public void Deserialize(ref Parser p, Indexes i = default(Indexes)) {
            Perf.Pse.Read<TAssociated>(ref p, ref _Id, default(Indexes));
            SerializeExetnsions.Read(ref p, ref _Value, default(Indexes));
        }

        public static IActivator Activator => default(Shapes);

        public struct Shapes : SActivator<IdValue<TAssociated>>, SRead<IdValue<TAssociated>>, SWrite<IdValue<TAssociated>>, IActivator {
            /// <summary>
            /// The discriminator is ignored because this type reports a Discriminator of 0.
            /// </summary>
            public IdValue<TAssociated> CreateInstance(int discriminator) => default(IdValue<TAssociated>);
            object IActivator.CreateInstance(int discriminator) => CreateInstance(discriminator);
            public void Write(ref Formatter f, ref IdValue<TAssociated> x, Indexes i = default(Indexes)) => SerializeExetnsions.WriteStruct<IdValue<TAssociated>>(ref f, ref x, i);
            public bool Read(ref Parser p, ref IdValue<TAssociated> x, Indexes i = default(Indexes)) => SerializeExetnsions.ReadStruct<IdValue<TAssociated>, Shapes>(ref p, ref x, i);
        }
    }
}
