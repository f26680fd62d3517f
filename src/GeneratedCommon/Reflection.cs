/*
 * Process-wide registry of type metadata. Each ComplexTypeInfo lists a type's fields with their
 * indexes, plus a hash, a base type and a factory. Record accessors read and write fields by those
 * indexes, either as objects or as Number values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Reflection
{
    public interface IRecordAccessor
    {
        object Get(int index);
        void Set(int index, object value);
    }

    public interface IRecordNumberAccessor
    {
        Number GetNumber(int index);
        void SetNumber(int index, Number value);
    }

    public class RecordFieldInfo
    {
        public Type Type { get; }
        public string Name { get; }
        public int Index { get; }
        public bool IsNumber { get; }

        public RecordFieldInfo(Type type, string name, int index, bool isNumber)
        {
            Type = type;
            Name = name;
            Index = index;
            IsNumber = isNumber;
        }
    }

    public class ComplexTypeInfo
    {
        private readonly Func<object> _createInstance;

        public Type Type { get; }
        public IReadOnlyList<RecordFieldInfo> Fields { get; }
        public int TypeHash { get; }
        public Type BaseType { get; }

        public ComplexTypeInfo(Type type, IReadOnlyList<RecordFieldInfo> fields, int typeHash, Func<object> createInstance, Type baseType)
        {
            Type = type;
            Fields = fields;
            TypeHash = typeHash;
            _createInstance = createInstance;
            BaseType = baseType;
        }

        public object CreateInstance() => _createInstance();
    }

    public static class TypeRepository
    {
        /// <summary>
        /// The registry is shared across threads, and a later Register for the same type replaces
        /// the earlier entry.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, ComplexTypeInfo> types = new ConcurrentDictionary<Type, ComplexTypeInfo>();

        public static void Register(Type type, ComplexTypeInfo info) => types[type] = info;

        public static ComplexTypeInfo Get(Type type)
        {
            // Running the static constructor first means a type that registers itself there is
            // found on its first lookup. Unregistered types give null.
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return types.TryGetValue(type, out var info) ? info : null;
        }
    }
}
