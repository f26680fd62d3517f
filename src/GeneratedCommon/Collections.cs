/*
 * Dictionary subclass with in-place value access. Its nested Shapes struct is found by
 * DynamicShapes and serializes the map as a single null tag, or as a count followed by alternating
 * key and value encodings.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GeneratedCommon.Perf.Serialization;

namespace GeneratedCommon.Collections
{
    public class Map<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// The returned reference is valid only until the dictionary is next changed.
        /// </summary>
        public ref TValue GetOrAddValueRef(TKey key) => ref CollectionsMarshal.GetValueRefOrAddDefault(this, key, out _);

        public struct Shapes : SActivator<Map<TKey, TValue>>, SRead<Map<TKey, TValue>>, SWrite<Map<TKey, TValue>>
        {
            public Map<TKey, TValue> CreateInstance(int discriminator) => new Map<TKey, TValue>();

            public void Write(ref Formatter f, ref Map<TKey, TValue> x, Indexes i = default)
            {
                if (x == null)
                {
                    f.WriteNull();
                    return;
                }
                f.Write(x.Count);
                foreach (var (key, value) in x)
                {
                    // The copies are needed because the deconstructed loop variables cannot be
                    // passed by ref.
                    var k = key;
                    var v = value;
                    default(DynamicShapes<TKey>).Write(ref f, ref k);
                    default(DynamicShapes<TValue>).Write(ref f, ref v);
                }
            }

            public bool Read(ref Parser p, ref Map<TKey, TValue> x, Indexes i = default)
            {
                if (SerializeExetnsions.TryReadNull(ref p, ref x))
                    return true;
                if (!p.Read(out int count))
                    return false;
                var map = new Map<TKey, TValue>();
                for (int j = 0; j < count; j++)
                {
                    TKey key = default;
                    // Each value is parsed straight into its dictionary slot, so a repeated key
                    // overwrites the earlier value. On any failure the partly filled map is
                    // dropped and x keeps its old value.
                    if (!default(DynamicShapes<TKey>).Read(ref p, ref key) || !default(DynamicShapes<TValue>).Read(ref p, ref map.GetOrAddValueRef(key)))
                        return false;
                }
                x = map;
                return true;
            }
        }
    }
}
