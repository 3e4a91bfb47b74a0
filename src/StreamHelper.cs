/*
 * Converts values to and from a MemoryStream in a fixed binary layout. Primitives are stored as
 * their BitConverter bytes, strings and byte arrays as a uint length followed by the bytes, and
 * lists, dictionaries and hash sets as a uint count followed by each element. Readers move the
 * stream's Position past exactly what they consumed, so values must be read in the order they were
 * written. Element types known only as a generic T go through GenericStreamHelper.Specializer,
 * while ISerializable types read and write themselves. A null input and an empty input both write
 * a zero count.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public static class StreamHelper
{
	//  called to convert stream to entity.
	private static void FromStream<T>(out T entity, MemoryStream stream)
	{
		// Inside the generic container methods T is not known at compile time, so element reads
		// bind to this overload, which passes the work to GenericStreamHelper.Specializer<T>.
		GenericStreamHelper.Specializer<T>.CallFrom(out entity, stream);
	}

	//  called to convert entity to stream.
	private static void ToStream<T>(T entity, MemoryStream stream)
	{
		// Element writes in the generic container methods bind here for the same reason as the
		// reader above.
		GenericStreamHelper.Specializer<T>.CallTo(entity, stream);
	}

	//	char to stream.
	//          2 bytes
	public static void FromStream(out char entity, MemoryStream stream)
	{
		// Reads straight from the underlying buffer at Position rather than through Read, so
		// Position has to be advanced by hand afterwards; BitConverter uses the machine's byte
		// order, the same as the writer below.
		entity = BitConverter.ToChar(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 2;
	}
	public static void ToStream(char entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		// GetBytes returns 2 bytes for a char, matching the 2-byte advance in the reader.
		stream.Write(buffer, 0, buffer.Length);
	}

	//	bool to stream.
	//          1 byte
	public static void FromStream(out bool entity, MemoryStream stream)
	{
		// ToBoolean looks at one byte, and any nonzero byte gives true.
		entity = BitConverter.ToBoolean(stream.GetBuffer(), (int)stream.Position);
		stream.Position++;
	}
	public static void ToStream(bool entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	float to stream.
	//          4 bytes
	public static void FromStream(out float entity, MemoryStream stream)
	{
		entity = BitConverter.ToSingle(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 4;
	}
	public static void ToStream(float entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	double to stream.
	//          8 bytes
	public static void FromStream(out double entity, MemoryStream stream)
	{
		entity = BitConverter.ToDouble(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 8;
	}
	public static void ToStream(double entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	sbyte to stream.
	//          1 byte
	public static void FromStream(out sbyte entity, MemoryStream stream)
	{
		// ReadByte advances Position itself; at the end of the stream it returns -1, which this
		// cast keeps as -1.
		entity = (sbyte)stream.ReadByte();
	}
	public static void ToStream(sbyte entity, MemoryStream stream)
	{
		stream.WriteByte((byte)entity);
	}

	//	byte to stream.
	//          1 byte
	public static void FromStream(out byte entity, MemoryStream stream)
	{
		// At the end of the stream ReadByte returns -1, which this cast turns into 255.
		entity = (byte)stream.ReadByte();
	}
	public static void ToStream(byte entity, MemoryStream stream)
	{
		stream.WriteByte(entity);
	}

	//	short to stream.
	//          2 bytes
	public static void FromStream(out short entity, MemoryStream stream)
	{
		entity = BitConverter.ToInt16(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 2;
	}
	public static void ToStream(short entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	ushort to stream.
	//          2 bytes
	public static void FromStream(out ushort entity, MemoryStream stream)
	{
		entity = BitConverter.ToUInt16(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 2;
	}
	public static void ToStream(ushort entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	int to stream.
	//          4 bytes
	public static void FromStream(out int entity, MemoryStream stream)
	{
		entity = BitConverter.ToInt32(stream.GetBuffer(), (int)stream.Position);
		// Advancing by the 4 bytes ToInt32 consumed makes the next read start at the following
		// value.
		stream.Position += 4;
	}
	public static void ToStream(int entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	uint to stream.
	//          4 bytes
	public static void FromStream(out uint entity, MemoryStream stream)
	{
		entity = BitConverter.ToUInt32(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 4;
	}
	public static void ToStream(uint entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	long to stream.
	//          8 bytes
	public static void FromStream(out long entity, MemoryStream stream)
	{
		entity = BitConverter.ToInt64(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 8;
	}
	public static void ToStream(long entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	ulong to stream.
	//          8 bytes
	public static void FromStream(out ulong entity, MemoryStream stream)
	{
		entity = BitConverter.ToUInt64(stream.GetBuffer(), (int)stream.Position);
		stream.Position += 8;
	}
	public static void ToStream(ulong entity, MemoryStream stream)
	{
		byte[] buffer = BitConverter.GetBytes(entity);
		stream.Write(buffer, 0, buffer.Length);
	}

	//	string to stream.
	//          4 bytes + UTF-8 byte count
	public static void FromStream(out string entity, MemoryStream stream)
	{
		uint count;
		// The length prefix counts UTF-8 bytes, not characters; for example "héllo" is written
		// with count 6.
		FromStream(out count, stream);
		if (count > 0)
		{
			// Comparing against the bytes left means an oversized prefix throws
			// EndOfStreamException instead of decoding past the data.
			if (count > RemainingBytes(stream))
			{
				throw new EndOfStreamException();
			}
			entity = Encoding.UTF8.GetString(stream.GetBuffer(), (int)stream.Position, (int)count);
			stream.Position += count;
		}
		else
		{
			// A zero count reads back as an empty string, so a null string written by ToStream
			// comes back empty, not null.
			entity = string.Empty;
		}
	}
	public static void ToStream(string entity, MemoryStream stream)
	{
		// Null and empty both write only the zero prefix, four bytes in all.
		if (entity != null && entity != string.Empty)
		{
			byte[] buffer = Encoding.UTF8.GetBytes(entity);
			ToStream((uint)buffer.Length, stream);
			stream.Write(buffer, 0, buffer.Length);
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	//	byte array to stream.
	//          4 bytes + count * 1 byte
	public static void FromStream(out byte[] entity, MemoryStream stream)
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			if (count > RemainingBytes(stream))
			{
				throw new EndOfStreamException();
			}
			entity = new byte[count];
			// Read advances Position by count itself; the check above ensures that many bytes are
			// present.
			stream.Read(entity, 0, (int)count);
		}
		else
		{
			// A zero count reads back as null, so an empty array written below also comes back as
			// null.
			entity = null;
		}
	}
	public static void ToStream(byte[] entity, MemoryStream stream)
	{
		if (entity != null)
		{
			ToStream((uint)entity.Length, stream);
			stream.Write(entity, 0, entity.Length);
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	//  bytes left to read in the stream.
	private static long RemainingBytes(MemoryStream stream)
	{
		// Clamped at zero so that a Position set past Length gives no negative result.
		long remaining = stream.Length - stream.Position;
		return remaining > 0 ? remaining : 0;
	}

	//  initial capacity for a container, bounded by the bytes left to read.
	private static int InitialCapacity(uint count, MemoryStream stream)
	{
		// Caps the preallocated size at the bytes still unread: a count of 1,000,000 with 12 bytes
		// left gives capacity 12, and the collection grows as needed if more elements follow.
		return (int)Math.Min((long)count, RemainingBytes(stream));
	}

	//	sequence to stream.
	public static void SequenceFromStream<T>(out List<T> entity, MemoryStream stream)
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			// Elements are read one after another in written order; the loop runs for the prefix
			// count, not for the bytes that remain.
			entity = new List<T>(InitialCapacity(count, stream));
			for (uint v = 0; v != count; ++v)
			{
				FromStream(out T value, stream);
				entity.Add(value);
			}
		}
		else
		{
			// An empty list and a null list both read back as null.
			entity = null;
		}
	}
	public static void SequenceToStream<T>(List<T> entity, MemoryStream stream)
	{
		if (entity != null)
		{
			// The count goes first so the reader knows how many elements follow.
			ToStream((uint)entity.Count, stream);
			var iter = entity.GetEnumerator();
			while (iter.MoveNext())
			{
				ToStream(iter.Current, stream);
			}
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	// load a sequence, stream all the item.
	public static void BlockSequenceFromStream<T>(out List<T> entity, MemoryStream stream) where T : ISerializable, new()
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			entity = new List<T>(InitialCapacity(count, stream));
			for (uint v = 0; v != count; ++v)
			{
				// Each element is constructed with new T() and then fills itself from the stream.
				LoadFromStream(out T value, stream);
				entity.Add(value);
			}
		}
		else
		{
			entity = null;
		}
	}
	//a sequence to write all the item to stream.
	public static void BlockSequenceToStream<T>(List<T> entity, MemoryStream stream) where T : ISerializable, new()
	{
		if (entity != null)
		{
			ToStream((uint)entity.Count, stream);
			var iter = entity.GetEnumerator();
			while (iter.MoveNext())
			{
				// A null element is written as a fresh new T(); see SaveToStream.
				SaveToStream(iter.Current, stream);
			}
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	//	associative container to stream.
	public static void AssociativeFromStream<K, V>(out Dictionary<K, V> entity, MemoryStream stream)
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			entity = new Dictionary<K, V>(InitialCapacity(count, stream));
			for (uint v = 0; v != count; ++v)
			{
				FromStream(out K key, stream);
				FromStream(out V value, stream);
				// Using the indexer rather than Add means a repeated key keeps its last value
				// instead of throwing.
				entity[key] = value;
			}
		}
		else
		{
			entity = null;
		}
	}
	public static void AssociativeToStream<K, V>(Dictionary<K, V> entity, MemoryStream stream)
	{
		if (entity != null)
		{
			ToStream((uint)entity.Count, stream);
			// Keys and values alternate, key first, matching the read order above; the order of
			// the pairs follows the dictionary's enumeration.
			var iter = entity.GetEnumerator();
			while (iter.MoveNext())
			{
				ToStream(iter.Current.Key, stream);
				ToStream(iter.Current.Value, stream);
			}
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	/// <summary>
	/// Same layout as AssociativeFromStream, except each value is built by LoadFromStream through
	/// ISerializable.
	/// </summary>
	public static void BlockAssociativeFromStream<K, V>(out Dictionary<K, V> entity, MemoryStream stream) where V : ISerializable, new()
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			entity = new Dictionary<K, V>(InitialCapacity(count, stream));
			for (uint v = 0; v != count; ++v)
			{
				FromStream(out K key, stream);
				LoadFromStream(out V value, stream);
				entity[key] = value;
			}
		}
		else
		{
			entity = null;
		}
	}
	public static void BlockAssociativeToStream<K, V>(Dictionary<K, V> entity, MemoryStream stream) where V : ISerializable, new()
	{
		if (entity != null)
		{
			ToStream((uint)entity.Count, stream);
			var iter = entity.GetEnumerator();
			while (iter.MoveNext())
			{
				ToStream(iter.Current.Key, stream);
				SaveToStream(iter.Current.Value, stream);
			}
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	//  unique container to stream.
	public static void UniqueFromStream<T>(out HashSet<T> entity, MemoryStream stream)
	{
		uint count;
		FromStream(out count, stream);
		if (count > 0)
		{
			// No capacity hint is passed here; duplicate items in the data collapse, so the set
			// can end up smaller than count.
			entity = new HashSet<T>();
			for (uint index = 0; index != count; ++index)
			{
				FromStream(out T item, stream);
				entity.Add(item);
			}
		}
		else
		{
			entity = null;
		}
	}
	public static void UniqueToStream<T>(HashSet<T> entity, MemoryStream stream)
	{
		if (entity != null)
		{
			ToStream((uint)entity.Count, stream);
			var iter = entity.GetEnumerator();
			while (iter.MoveNext())
			{
				ToStream(iter.Current, stream);
			}
		}
		else
		{
			ToStream((uint)0, stream);
		}
	}

	// this interface ISerializable is for class, not for basic data types
	public interface ISerializable
	{
		// called to convert stream to entity.
		void LoadFromStream(MemoryStream stream);
		// called to convert entity to stream.
		void SaveToStream(MemoryStream stream);
	}

	// load entity from stream.
	public static void LoadFromStream<T>(out T entity, MemoryStream stream) where T : ISerializable, new()
	{
		// new T() runs before any data is read, so the parameterless constructor's defaults hold
		// for anything the type's LoadFromStream leaves unset.
		entity = new T();
		entity.LoadFromStream(stream);
	}

	// save entity to stream.
	public static void SaveToStream<T>(T entity, MemoryStream stream) where T : ISerializable, new()
	{
		// Replacing null with a fresh instance writes one object's bytes on every call, so a
		// reader calling LoadFromStream stays aligned with the next value.
		entity = entity != null ? entity : new T();
		entity.SaveToStream(stream);
	}
}
