/*
 * Stores one setting's value per platform name, plus optional per-platform metadata kept as raw
 * XML bytes, with platform lookups ignoring case. Values arrive either already typed or as raw
 * objects that CleanValue converts, turning byte arrays into XDocument or XmlDocument when TValue
 * is one of those. Custom serialization writes each dictionary as a count and numbered key/value
 * entries; XML documents are written as bytes and parsed on the way back in, so both serialization
 * paths must branch on TValue the same way. ToXDocument and ToXmlDocument turn a byte-array
 * setting into a typed XML setting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.Data.SqlTypes;
using System.Linq;

namespace SourceCode.EnvironmentServices
{
	[Serializable]
	public sealed class Setting<TValue> : ISerializable
	{
		[NonSerialized]
		Dictionary<string, TValue> _platformValues = new Dictionary<string, TValue>(StringComparer.OrdinalIgnoreCase);
		[NonSerialized]
		Dictionary<string, byte[]> _metadata = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		public string UniqueIdentifier { get; private set; }

		public bool HasData { get; private set; }

		public Setting(bool hasData, IEnumerable<KeyValuePair<string, object>> platformValues, IEnumerable<KeyValuePair<string, byte[]>> platformMetadata, string uniqueIdentifier) : this(hasData, platformValues, platformMetadata)
		{
			this.UniqueIdentifier = uniqueIdentifier;
		}

		/// <summary>
		/// Used for untyped values, each passed through CleanValue; removing before adding means
		/// that, of several keys equal ignoring case, the last one wins, with that key's spelling.
		/// </summary>
		public Setting(bool hasData, IEnumerable<KeyValuePair<string, object>> platformValues, IEnumerable<KeyValuePair<string, byte[]>> platformMetadata)
		{
			HasData = hasData;

			foreach (KeyValuePair<string, object> kv in platformValues)
			{
				_platformValues.Remove(kv.Key);
				_platformValues.Add(kv.Key, CleanValue(kv.Value));
			}

			foreach (KeyValuePair<string, byte[]> kv in platformMetadata)
			{
				_metadata.Remove(kv.Key);
				_metadata.Add(kv.Key, kv.Value);
			}
		}

		public Setting(bool hasData, IEnumerable<KeyValuePair<string, TValue>> platformValues, IEnumerable<KeyValuePair<string, byte[]>> platformMetadata, string uniqueIdentifier) : this(hasData, platformValues, platformMetadata)
		{
			this.UniqueIdentifier = uniqueIdentifier;
		}

		/// <summary>
		/// Values are stored as given, with the same last-wins rule for keys that are equal
		/// ignoring case.
		/// </summary>
		public Setting(bool hasData, IEnumerable<KeyValuePair<string, TValue>> platformValues, IEnumerable<KeyValuePair<string, byte[]>> platformMetadata)
		{
			HasData = hasData;

			foreach (KeyValuePair<string, TValue> kv in platformValues)
			{
				_platformValues.Remove(kv.Key);
				_platformValues.Add(kv.Key, kv.Value);
			}

			foreach (KeyValuePair<string, byte[]> kv in platformMetadata)
			{
				_metadata.Remove(kv.Key);
				_metadata.Add(kv.Key, kv.Value);
			}
		}

		/// <summary>
		/// XML value types are stored as bytes and reparsed here, so the stream never carries
		/// XDocument or XmlDocument objects; a null entry stays a null value.
		/// </summary>
		Setting(SerializationInfo info, StreamingContext context)
		{
			this.UniqueIdentifier = info.GetString("UniqueIdentifier");
			this.HasData = info.GetBoolean("HasData");

			if (typeof(TValue) == typeof(XDocument))
			{
				// Bytes are read into a separate byte-array dictionary first, because
				// _platformValues holds parsed documents rather than byte arrays.
				Dictionary<string, byte[]> dict = new Dictionary<string, byte[]>();
				GetDictionary(info, "PlatformValues", dict);

				foreach (KeyValuePair<string, byte[]> kv in dict)
				{
					if (kv.Value == null)
					{
						_platformValues.Add(kv.Key, default(TValue));
					}
					else
					{
						using (MemoryStream ms = new MemoryStream(kv.Value))
						using (XmlReader reader = XmlReader.Create(ms))
						{
							_platformValues.Add(kv.Key, (TValue)(object)XDocument.Load(reader));
						}
					}
				}
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				Dictionary<string, byte[]> dict = new Dictionary<string, byte[]>();
				GetDictionary(info, "PlatformValues", dict);

				foreach (KeyValuePair<string, byte[]> kv in dict)
				{
					if (kv.Value == null)
					{
						_platformValues.Add(kv.Key, default(TValue));
					}
					else
					{
						using (MemoryStream ms = new MemoryStream(kv.Value))
						using (XmlReader reader = XmlReader.Create(ms))
						{
							XmlDocument doc = new XmlDocument();
							doc.Load(reader);
							_platformValues.Add(kv.Key, (TValue)(object)doc);
						}
					}
				}
			}
			else
			{
				// Other value types are read straight into the live dictionary as TValue.
				GetDictionary(info, "PlatformValues", _platformValues);
			}

			GetDictionary(info, "Metadata", _metadata);
		}

		/// <summary>
		/// For the XML types, null and DBNull become default(TValue), and any other value must be a
		/// byte array holding an XML document, or the cast or the parse throws. For every other
		/// TValue the object is cast directly, so it must already be a TValue.
		/// </summary>
		static TValue CleanValue(object value)
		{
			if (typeof(TValue) == typeof(XDocument))
			{
				if (value == null || value == DBNull.Value)
				{
					return default(TValue);
				}

				using (MemoryStream ms = new MemoryStream((byte[])value))
				using (XmlReader reader = XmlReader.Create(ms))
				{
					return (TValue)(object)XDocument.Load(reader);
				}
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				if (value == null || value == DBNull.Value)
				{
					return default(TValue);
				}

				using (MemoryStream ms = new MemoryStream((byte[])value))
				using (XmlReader reader = XmlReader.Create(ms))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(reader);
					return (TValue)(object)doc;
				}
			}
			else
			{
				return (TValue)value;
			}
		}

		public bool TryGetValue(string platform, out TValue result)
		{
			return _platformValues.TryGetValue(platform, out result);
		}

		public IEnumerable<string> AvailablePlatforms
		{
			get
			{
				// Returns the dictionary's live key collection, not a copy.
				return _platformValues.Keys;
			}
		}

		/// <summary>
		/// A missing platform returns default(TValue), which looks the same as a stored null; use
		/// TryGetValue or HasPlatform when the difference matters.
		/// </summary>
		public TValue this[string platform]
		{
			get
			{
				TValue result;
				_platformValues.TryGetValue(platform, out result);
				return result;
			}
		}

		public bool HasPlatform(string platform)
		{
			return _platformValues.ContainsKey(platform);
		}

		/// <summary>
		/// Parses the stored bytes on every call, so each caller gets a new XDocument; a missing
		/// platform and a stored null both give null.
		/// </summary>
		public XDocument GetMetadata(string platform)
		{
			byte[] metadata = null;

			if (_metadata.TryGetValue(platform, out metadata))
			{
				if (metadata == null)
				{
					return null;
				}

				using (MemoryStream ms = new MemoryStream(metadata))
				using (XmlReader reader = XmlReader.Create(ms))
				{
					return XDocument.Load(reader);
				}
			}
			return null;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("UniqueIdentifier", this.UniqueIdentifier);
			info.AddValue("HasData", this.HasData);

			// XML documents are written as byte arrays and null values as null entries, which the
			// deserialization constructor turns back into null.
			if (typeof(TValue) == typeof(XDocument))
			{
				Dictionary<string, byte[]> d = new Dictionary<string, byte[]>();
				foreach (KeyValuePair<string, TValue> kv in _platformValues)
				{
					if (kv.Value == null)
					{
						d.Add(kv.Key, null);
					}
					else
					{
						XDocument doc = (XDocument)(object)kv.Value;
						using (MemoryStream ms = new MemoryStream())
						using (XmlWriter writer = XmlWriter.Create(ms))
						{
							doc.WriteTo(writer);
							// Flushing before ToArray makes sure the writer's buffered output has
							// reached the stream.
							writer.Flush();

							d.Add(kv.Key, ms.ToArray());
						}
					}
				}

				AddDictionary(info, "PlatformValues", d);
			}
			else if (typeof(TValue) == typeof(XmlDocument))
			{
				Dictionary<string, byte[]> d = new Dictionary<string, byte[]>();
				foreach (KeyValuePair<string, TValue> kv in _platformValues)
				{
					if (kv.Value == null)
					{
						d.Add(kv.Key, null);
					}
					else
					{
						XmlDocument doc = (XmlDocument)(object)kv.Value;
						using (MemoryStream ms = new MemoryStream())
						using (XmlWriter writer = XmlWriter.Create(ms))
						{
							doc.WriteTo(writer);
							writer.Flush();

							d.Add(kv.Key, ms.ToArray());
						}
					}
				}

				AddDictionary(info, "PlatformValues", d);
			}
			else
			{
				AddDictionary(info, "PlatformValues", _platformValues);
			}

			AddDictionary(info, "Metadata", _metadata);
		}

		/// <summary>
		/// Writes dictName.Count, then an indexed Key and Value for each entry; for "Metadata" with
		/// two entries the names are Metadata.Count, Metadata[0].Key, Metadata[0].Value,
		/// Metadata[1].Key and Metadata[1].Value. In the format arguments {1} is the name and {0}
		/// the index.
		/// </summary>
		static void AddDictionary<T>(SerializationInfo info, string dictName, Dictionary<string, T> dict)
		{
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.Count", new object[] { dictName } ), dict.Count);
			int count = 0;
			foreach (KeyValuePair<string, T> kv in dict)
			{
				info.AddValue(String.Format(CultureInfo.InvariantCulture, "{1}[{0}].Key", new object[] { count, dictName } ), kv.Key);
				info.AddValue(String.Format(CultureInfo.InvariantCulture, "{1}[{0}].Value", new object[] { count++, dictName } ), kv.Value);
			}
		}

		/// <summary>
		/// Reads back exactly the names AddDictionary writes, in index order; a key already present
		/// in the target makes Add throw.
		/// </summary>
		static void GetDictionary<T>(SerializationInfo info, string dictName, Dictionary<string, T> dict)
		{
			int count = info.GetInt32(String.Format(CultureInfo.InvariantCulture, "{0}.Count", new object[] { dictName } ));
			for (int i = 0; i < count; i++)
			{
				string key = info.GetString(String.Format(CultureInfo.InvariantCulture, "{1}[{0}].Key", new object[] { i, dictName } ));
				T value = (T)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{1}[{0}].Value", new object[] { i, dictName } ), typeof(T));
				dict.Add(key, value);
			}
		}

		/// <summary>
		/// Valid only when this instance is a Setting&lt;byte[]&gt;; for any other TValue the cast
		/// through object throws InvalidCastException. Metadata bytes are copied into a new
		/// dictionary, and null values stay null instead of being parsed.
		/// </summary>
		internal Setting<XDocument> ToXDocument()
		{
			Setting<byte[]> setting = (Setting<byte[]>)(object)this;
			Dictionary<string, XDocument> platformValues = new Dictionary<string, XDocument>();
			Dictionary<string, byte[]> metadata = new Dictionary<string, byte[]>(setting._metadata);

			foreach (KeyValuePair<string, byte[]> kv in setting._platformValues)
			{
				if (kv.Value != null)
				{
					using (MemoryStream ms = new MemoryStream(kv.Value))
					using (XmlReader reader = XmlReader.Create(ms))
					{
						platformValues.Add(kv.Key, XDocument.Load(reader));
					}
				}
				else
				{
					platformValues.Add(kv.Key, null);
				}
			}
			return new Setting<XDocument>(setting.HasData, platformValues, metadata, setting.UniqueIdentifier);
		}

		internal Setting<XmlDocument> ToXmlDocument()
		{
			Setting<byte[]> setting = (Setting<byte[]>)(object)this;
			Dictionary<string, XmlDocument> platformValues = new Dictionary<string, XmlDocument>();
			Dictionary<string, byte[]> metadata = new Dictionary<string, byte[]>(setting._metadata);

			foreach (KeyValuePair<string, byte[]> kv in setting._platformValues)
			{
				if (kv.Value != null)
				{
					using (MemoryStream ms = new MemoryStream(kv.Value))
					{
						XmlDocument doc = new XmlDocument();
						// A null resolver stops XmlDocument from fetching external resources, such
						// as a referenced DTD, while loading.
						doc.XmlResolver = null;
						doc.Load(ms);
						platformValues.Add(kv.Key, doc);
					}
				}
				else
				{
					platformValues.Add(kv.Key, null);
				}
			}
			return new Setting<XmlDocument>(setting.HasData, platformValues, metadata, setting.UniqueIdentifier);
		}
	}
}
