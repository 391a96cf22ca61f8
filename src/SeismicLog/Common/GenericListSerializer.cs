/*
 * Copies an object's non-public instance fields into SerializationInfo entries and back, handling
 * generic list fields specially. SerializeFields and DeserializeFields skip the same fields and
 * use the same keys, so data written by one can be read by the other. A generic field must be a
 * closed List<T> or ReadOnlyCollection<T>, which may be nested. It is stored as a plain ArrayList,
 * with nested lists as ArrayLists of ArrayLists. FromArrayList rebuilds the declared list shape,
 * and the static constructor caches the types that all the static methods share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SeismicLog.Common
{
    public class GenericListSerializer
    {
        /// <summary>
        /// These hold the open definitions List&lt;&gt; and ReadOnlyCollection&lt;&gt;. They are
        /// compared with a field type's definition and passed to MakeGenericType when lists are
        /// rebuilt.
        /// </summary>
        static Type listDefinition;
        static Type readOnlyCollectionDefinition;
        static Type arrayListType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GenericListSerializer()
        {
            RuntimeInit.Loader.Initialize();
            listDefinition = typeof(List<string>).GetGenericTypeDefinition();
            readOnlyCollectionDefinition = typeof(ReadOnlyCollection<string>).GetGenericTypeDefinition();
            arrayListType = typeof(ArrayList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GenericListSerializer()
        {
            RuntimeInit.Loader.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ValidateListType(Type type)
        {
            // Callers pass only generic types, and an open type with unbound parameters is
            // rejected before its definition is inspected.
            if (type.ContainsGenericParameters) throw new SerializationException(StringStore.Strings.Get(23996));
            Type definition = type.GetGenericTypeDefinition();
            if (definition != listDefinition && definition != readOnlyCollectionDefinition) throw new SerializationException(StringStore.Strings.Get(24112));
            Type elementType = type.GetGenericArguments()[0];
            // Nesting is checked to any depth, so List<ReadOnlyCollection<int>> passes at both
            // levels while List<Dictionary<int,int>> fails at the inner one.
            if (elementType.IsGenericType) ValidateListType(elementType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ArrayList ToArrayList(object value, Type elementType)
        {
            ArrayList result = null;
            // A null list maps to null, so the field round-trips as null rather than as an empty
            // list.
            if (value == null) return null;
            // Each inner list is converted recursively, so a List<List<int>> holding {1,2} and {3}
            // becomes an ArrayList holding ArrayList[1,2] and ArrayList[3].
            if (elementType.IsGenericType)
            {
                Type innerType = elementType.GetGenericArguments()[0];
                result = new ArrayList();
                foreach (object item in (ICollection)value)
                {
                    result.Add(ToArrayList(item, innerType));
                }
            }
            else
            {
                result = new ArrayList((ICollection)value);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object FromArrayList(ArrayList list, Type elementType, ConstructorInfo constructor)
        {
            object result = null;
            if (list == null) return null;
            // A type with a parameterless constructor, such as List<T>, is built directly. A type
            // without one, such as ReadOnlyCollection<T>, is built by filling a List<T> first and
            // wrapping it at the end.
            result = constructor != null ? constructor.Invoke(new Type[0]) : Activator.CreateInstance(listDefinition.MakeGenericType(elementType));
            if (elementType.IsGenericType)
            {
                // The constructor is looked up on the element type, so each nested level is
                // rebuilt as its own declared type.
                ConstructorInfo innerConstructor = elementType.GetConstructor(new Type[0]);
                Type innerType = elementType.GetGenericArguments()[0];
                foreach (ArrayList inner in list)
                {
                    ((IList)result).Add(FromArrayList(inner, innerType, innerConstructor));
                }
            }
            else
            {
                foreach (object item in list)
                {
                    ((IList)result).Add(item);
                }
            }
            // The wrapping runs only when no constructor was given, so the returned object fits a
            // ReadOnlyCollection<T> field.
            if (constructor == null) result = Activator.CreateInstance(readOnlyCollectionDefinition.MakeGenericType(elementType), result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SerializeFields(object target, Type type, SerializationInfo info, StreamingContext context)
        {
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            object value = null;
            if (type.IsGenericType) throw new SerializationException(StringStore.Strings.Get(24202));
            foreach (FieldInfo field in fields)
            {
                if (!field.IsNotSerialized)
                {
                    Type fieldType = field.FieldType;
                    object[] attributes = field.GetCustomAttributes(typeof(SerializedNameAttribute), true);
                    // The first SerializedNameAttribute overrides the field name as the key.
                    // Renaming a field that has no attribute changes its key, so data written
                    // earlier can no longer be read.
                    string name = attributes.Length == 0 ? field.Name : ((SerializedNameAttribute)attributes[0]).Name;
                    if (fieldType.IsGenericType)
                    {
                        ValidateListType(fieldType);
                        value = ToArrayList(field.GetValue(target), fieldType.GetGenericArguments()[0]);
                        // The entry is recorded as ArrayList to match the type that
                        // DeserializeFields requests.
                        fieldType = arrayListType;
                    }
                    else
                    {
                        value = field.GetValue(target);
                    }
                    info.AddValue(name, value, fieldType);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeserializeFields(object target, Type type, SerializationInfo info, StreamingContext context)
        {
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            object value = null;
            if (type.IsGenericType) throw new SerializationException(StringStore.Strings.Get(24286));
            foreach (FieldInfo field in fields)
            {
                if (!field.IsNotSerialized)
                {
                    Type fieldType = field.FieldType;
                    object[] attributes = field.GetCustomAttributes(typeof(SerializedNameAttribute), true);
                    string name = attributes.Length == 0 ? field.Name : ((SerializedNameAttribute)attributes[0]).Name;
                    if (fieldType.IsGenericType)
                    {
                        ValidateListType(fieldType);
                        // For ReadOnlyCollection<T> the field's parameterless constructor lookup
                        // returns null, which sends FromArrayList down its wrapping path.
                        value = FromArrayList((ArrayList)info.GetValue(name, arrayListType), fieldType.GetGenericArguments()[0], fieldType.GetConstructor(new Type[0]));
                    }
                    else
                    {
                        value = info.GetValue(name, fieldType);
                    }
                    field.SetValue(target, value);
                }
            }
        }
    }
}
