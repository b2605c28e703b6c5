using System;
using System.Collections.Generic;
using System.IO;

namespace SourceCode.Workflow.Runtime
{
    /// <summary>
    /// A message of the workflow server's binary protocol: typed values written in order with the
    /// Add methods and read back in the same order with the Get methods, plus the protocol version
    /// of its writer. Update finishes a message before it is sent. On the wire each value is a
    /// type tag and its bytes, after the version and the value count.
    /// </summary>
    [Serializable]
    public class ArchiveX
    {
        /// <summary>The protocol version this side speaks.</summary>
        public const int CurrentVersion = 10;

        private enum Tag : byte { Null, String, Int16, Int32, Int64, Bool, DateTime, Byte, Bytes, Guid, Version }

        private readonly List<KeyValuePair<Tag, object>> _values = new List<KeyValuePair<Tag, object>>();

        public ArchiveX()
        {
            Version = CurrentVersion;
        }

        public int Version { get; set; }

        /// <summary>Index of the next value Get reads.</summary>
        public int Position { get; private set; }

        /// <summary>Number of values in the message.</summary>
        public int Size { get { return _values.Count; } }

        private void Add(Tag tag, object value) { _values.Add(new KeyValuePair<Tag, object>(value == null ? Tag.Null : tag, value)); }

        public void AddString(string value) { Add(Tag.String, value); }
        public void AddInt16(short value) { Add(Tag.Int16, value); }
        public void AddInt32(int value) { Add(Tag.Int32, value); }
        public void AddInt64(long value) { Add(Tag.Int64, value); }
        public void AddBool(bool value) { Add(Tag.Bool, value); }
        public void AddDateTime(DateTime value) { Add(Tag.DateTime, value); }
        public void AddByte(byte value) { Add(Tag.Byte, value); }
        public void AddByteArray(byte[] value) { Add(Tag.Bytes, value); }
        public void AddGuid(Guid value) { Add(Tag.Guid, value); }
        public void AddVersion(int version) { Add(Tag.Version, version); }

        /// <summary>Adds a value of any of the types above (or null).</summary>
        public void AddObject(object value)
        {
            Add(value == null ? Tag.Null : TagOf(value.GetType()), value);
        }

        private static Tag TagOf(Type type)
        {
            if (type == typeof(string)) return Tag.String;
            if (type == typeof(short)) return Tag.Int16;
            if (type == typeof(int)) return Tag.Int32;
            if (type == typeof(long)) return Tag.Int64;
            if (type == typeof(bool)) return Tag.Bool;
            if (type == typeof(DateTime)) return Tag.DateTime;
            if (type == typeof(byte)) return Tag.Byte;
            if (type == typeof(byte[])) return Tag.Bytes;
            if (type == typeof(Guid)) return Tag.Guid;
            throw new ArgumentException(string.Format("Values of type {0} cannot be archived.", type));
        }

        /// <summary>Finishes the message: reading starts again from the first value.</summary>
        public void Update()
        {
            Position = 0;
        }

        private object Get(Tag tag)
        {
            if (Position >= _values.Count)
                throw new InvalidOperationException("The archive has no more values.");
            var value = _values[Position];
            if (value.Key != tag && !(value.Key == Tag.Null && tag == Tag.String))
                throw new InvalidOperationException(string.Format("The archive holds a {0} where a {1} was read.", value.Key, tag));
            Position++;
            return value.Value;
        }

        public string GetString() { return (string)Get(Tag.String); }
        public short GetInt16() { return (short)Get(Tag.Int16); }
        public int GetInt32() { return (int)Get(Tag.Int32); }
        public long GetInt64() { return (long)Get(Tag.Int64); }
        public bool GetBool() { return (bool)Get(Tag.Bool); }
        public DateTime GetDateTime() { return (DateTime)Get(Tag.DateTime); }
        public byte GetByte() { return (byte)Get(Tag.Byte); }
        public byte[] GetByteArray() { return (byte[])Get(Tag.Bytes); }
        public Guid GetGuid() { return (Guid)Get(Tag.Guid); }
        public int GetVersion() { return (int)Get(Tag.Version); }

        public object GetObject()
        {
            if (Position >= _values.Count)
                throw new InvalidOperationException("The archive has no more values.");
            return _values[Position++].Value;
        }

        /// <summary>True when the next value is a version (requests may start with the sender's version).</summary>
        public bool NextIsVersion
        {
            get { return Position < _values.Count && _values[Position].Key == Tag.Version; }
        }

        public byte[] ToBytes()
        {
            using (var buffer = new MemoryStream())
            using (var writer = new BinaryWriter(buffer))
            {
                writer.Write(Version);
                writer.Write(_values.Count);
                foreach (var value in _values)
                {
                    writer.Write((byte)value.Key);
                    switch (value.Key)
                    {
                        case Tag.String: writer.Write((string)value.Value); break;
                        case Tag.Int16: writer.Write((short)value.Value); break;
                        case Tag.Int32: case Tag.Version: writer.Write((int)value.Value); break;
                        case Tag.Int64: writer.Write((long)value.Value); break;
                        case Tag.Bool: writer.Write((bool)value.Value); break;
                        case Tag.DateTime: writer.Write(((DateTime)value.Value).ToBinary()); break;
                        case Tag.Byte: writer.Write((byte)value.Value); break;
                        case Tag.Bytes: writer.Write(((byte[])value.Value).Length); writer.Write((byte[])value.Value); break;
                        case Tag.Guid: writer.Write(((Guid)value.Value).ToByteArray()); break;
                    }
                }
                writer.Flush();
                return buffer.ToArray();
            }
        }

        public static ArchiveX FromBytes(byte[] data)
        {
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                var archive = new ArchiveX { Version = reader.ReadInt32() };
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var tag = (Tag)reader.ReadByte();
                    object value = null;
                    switch (tag)
                    {
                        case Tag.String: value = reader.ReadString(); break;
                        case Tag.Int16: value = reader.ReadInt16(); break;
                        case Tag.Int32: case Tag.Version: value = reader.ReadInt32(); break;
                        case Tag.Int64: value = reader.ReadInt64(); break;
                        case Tag.Bool: value = reader.ReadBoolean(); break;
                        case Tag.DateTime: value = DateTime.FromBinary(reader.ReadInt64()); break;
                        case Tag.Byte: value = reader.ReadByte(); break;
                        case Tag.Bytes: value = reader.ReadBytes(reader.ReadInt32()); break;
                        case Tag.Guid: value = new Guid(reader.ReadBytes(16)); break;
                    }
                    archive._values.Add(new KeyValuePair<Tag, object>(tag, value));
                }
                return archive;
            }
        }
    }
}
