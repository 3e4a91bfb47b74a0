using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// Reaches StreamHelper's typed methods from generic code. Overloads bind at compile time, so a
/// container method reading or writing a T cannot call FromStream(out int, ...) itself;
/// Specializer&lt;T&gt; picks, once per T, the StreamHelper method that handles T.
/// </summary>
public static class GenericStreamHelper
{
    /// <summary>
    /// For T: the typed overload (char, bool, float, double, sbyte, byte, short, ushort, int, uint,
    /// long, ulong, string, byte[]); for List, Dictionary and HashSet the sequence, associative and
    /// unique forms; for a StreamHelper.ISerializable class LoadFromStream / SaveToStream. Any other
    /// T throws NotSupportedException when used.
    /// </summary>
    public static class Specializer<T>
    {
        private delegate void FromHandler(out T entity, MemoryStream stream);
        private delegate void ToHandler(T entity, MemoryStream stream);

        private static readonly FromHandler mFrom;
        private static readonly ToHandler mTo;

        static Specializer()
        {
            MethodInfo from = null;
            MethodInfo to = null;
            Type type = typeof(T);
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                from = typeof(StreamHelper).GetMethod("SequenceFromStream", flags).MakeGenericMethod(type.GetGenericArguments());
                to = typeof(StreamHelper).GetMethod("SequenceToStream", flags).MakeGenericMethod(type.GetGenericArguments());
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                from = typeof(StreamHelper).GetMethod("AssociativeFromStream", flags).MakeGenericMethod(type.GetGenericArguments());
                to = typeof(StreamHelper).GetMethod("AssociativeToStream", flags).MakeGenericMethod(type.GetGenericArguments());
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(HashSet<>))
            {
                from = typeof(StreamHelper).GetMethod("UniqueFromStream", flags).MakeGenericMethod(type.GetGenericArguments());
                to = typeof(StreamHelper).GetMethod("UniqueToStream", flags).MakeGenericMethod(type.GetGenericArguments());
            }
            else if (typeof(StreamHelper.ISerializable).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                from = typeof(StreamHelper).GetMethod("LoadFromStream", flags).MakeGenericMethod(type);
                to = typeof(StreamHelper).GetMethod("SaveToStream", flags).MakeGenericMethod(type);
            }
            else
            {
                // The typed overloads; the generic FromStream<T> / ToStream<T> are private and are
                // not found here.
                from = typeof(StreamHelper).GetMethod("FromStream", flags, null, new Type[] { type.MakeByRefType(), typeof(MemoryStream) }, null);
                to = typeof(StreamHelper).GetMethod("ToStream", flags, null, new Type[] { type, typeof(MemoryStream) }, null);
            }
            if (from != null && to != null)
            {
                mFrom = (FromHandler)Delegate.CreateDelegate(typeof(FromHandler), from);
                mTo = (ToHandler)Delegate.CreateDelegate(typeof(ToHandler), to);
            }
        }

        public static void CallFrom(out T entity, MemoryStream stream)
        {
            if (mFrom == null)
            {
                throw new NotSupportedException("StreamHelper cannot read " + typeof(T).FullName);
            }
            mFrom(out entity, stream);
        }

        public static void CallTo(T entity, MemoryStream stream)
        {
            if (mTo == null)
            {
                throw new NotSupportedException("StreamHelper cannot write " + typeof(T).FullName);
            }
            mTo(entity, stream);
        }
    }
}
