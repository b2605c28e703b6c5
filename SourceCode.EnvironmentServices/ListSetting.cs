/*
 * Holds a set of Setting objects keyed by their UniqueIdentifier and enumerates them as the
 * settings themselves. Both public constructors filter and de-duplicate input the same way. Custom
 * serialization flattens the dictionary into a count plus numbered entries, which the private
 * constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentServices
{
	[Serializable]
	public sealed class ListSetting<TValue> : IEnumerable<Setting<TValue>>, ISerializable
	{
		/// <summary>
		/// Keys use the default ordinal, case-sensitive comparer, so identifiers that differ only
		/// in case stay separate entries.
		/// </summary>
		Dictionary<string, Setting<TValue>> _settings = new Dictionary<string, Setting<TValue>>();
		public ListSetting(IEnumerable<object> settings)
		{
			foreach (object o in settings)
			{
				Setting<TValue> setting = o as Setting<TValue>;

				// Items that are not Setting<TValue>, null items and settings without an
				// identifier are skipped; removing before adding lets a later duplicate replace an
				// earlier one.
				if (setting != null && setting.UniqueIdentifier != null)
				{
					_settings.Remove(setting.UniqueIdentifier);
					_settings.Add(setting.UniqueIdentifier, setting);
				}
			}
		}

		public ListSetting(IEnumerable<Setting<TValue>> settings)
		{
			foreach (Setting<TValue> setting in settings)
			{
				if (setting != null && setting.UniqueIdentifier != null)
				{
					_settings.Remove(setting.UniqueIdentifier);
					_settings.Add(setting.UniqueIdentifier, setting);
				}
			}
		}

		IEnumerator<Setting<TValue>> IEnumerable<Setting<TValue>>.GetEnumerator()
		{
			return _settings.Values.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _settings.Values.GetEnumerator() as System.Collections.IEnumerator;
		}

		ListSetting(SerializationInfo info, StreamingContext context)
		{
			int count = info.GetInt32("Settings.Count");
			for (int i = 0; i < count; i++)
			{
				// Entries are read as Setting[0] through Setting[count-1], the names GetObjectData
				// wrote; keys are unique because they came from the dictionary.
				Setting<TValue> setting = (Setting<TValue>)info.GetValue(String.Format(CultureInfo.InvariantCulture, "Setting[{0}]", new object[] { i } ), typeof(Setting<TValue>));
				_settings.Add(setting.UniqueIdentifier, setting);
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Settings.Count", _settings.Count);
			int i = 0;
			foreach (KeyValuePair<string, Setting<TValue>> kv in _settings)
			{
				info.AddValue(String.Format(CultureInfo.InvariantCulture, "Setting[{0}]", new object[] { i++ } ), kv.Value);
			}
		}
	}
}
