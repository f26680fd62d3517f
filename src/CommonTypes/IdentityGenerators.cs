/*
 * Three counters that use atomic increments to hand out consecutive ids: as int, as long, or as an
 * int reduced to its low 14 bits.
 */
using WelneLio.Inventories;
using System.Threading;

namespace GeneratedCommon.CommonTypes {
    public struct IncrementalIntIdentityGenerator : IIdentityGenerator, IIdentityGenerator<int> {
        int _id;
        public IncrementalIntIdentityGenerator(int startId) {
            // Stores one less than the start so the first Generate returns startId. For example,
            // startId 1 stores 0 and the first call yields 1.
            _id = startId - 1;
        }
        Identity IIdentityGenerator.Generate() => Generate().ToIdentity();
        /// <summary>
        /// Interlocked.Increment wraps from int.MaxValue to int.MinValue instead of throwing.
        /// </summary>
        public int Generate() => Interlocked.Increment(ref _id);
    }

    public struct IncrementalLongIdentityGenerator : IIdentityGenerator, IIdentityGenerator<long> {
        long _id;

        public IncrementalLongIdentityGenerator(long startId) {
            _id = startId - 1;
        }

        Identity IIdentityGenerator.Generate() => Generate().ToIdentity();
        public long Generate() => Interlocked.Increment(ref _id);
    }

    public struct IndexesIdentityGenerator : IIdentityGenerator, IIdentityGenerator<int> {
        const int Mask = 0x3fff;
        int _id;

        public IndexesIdentityGenerator(int startId) {
            _id = startId - 1;
        }

        Identity IIdentityGenerator.Generate() => Generate().ToIdentity();
        /// <summary>
        /// The mask keeps results in 0 to 16383, so the counter value 16384 yields 0. Results stay
        /// non-negative even after the counter itself wraps.
        /// </summary>
        public int Generate() => Interlocked.Increment(ref _id) & Mask;
    }
}
