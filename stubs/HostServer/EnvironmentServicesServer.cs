// Stands in for the host server's environment services (settings store): each user's settings,
// by name and unique identifier, hold one value and metadata per platform, kept in the Store.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using SourceCode.EnvironmentServices;

namespace HostServer
{
    [HostedServer("SourceCode.EnvironmentServices.EnvironmentServicesServer")]
    internal class EnvironmentServicesServer
    {
        private const string ImpersonatedUser = "EnvironmentServices.ImpersonatedUser";

        /// <summary>One setting entry: its values and metadata by platform (case-insensitive).</summary>
        private class Entry
        {
            public string UniqueIdentifier;
            public Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            public Dictionary<string, byte[]> Metadata = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>user -> setting name -> unique identifier ("" for a plain setting) -> entry.</summary>
        private readonly Dictionary<string, Dictionary<string, Dictionary<string, Entry>>> _settings;

        public EnvironmentServicesServer(HostServer host)
        {
            host.Store.Items["EnvironmentServices"] = _settings = new Dictionary<string, Dictionary<string, Dictionary<string, Entry>>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The settings of the user the session acts as (the impersonated one, else its own).</summary>
        private Dictionary<string, Dictionary<string, Entry>> UserSettings
        {
            get
            {
                object user;
                var name = Session.Current.Items.TryGetValue(ImpersonatedUser, out user) ? (string)user : Session.Current.UserName;
                Dictionary<string, Dictionary<string, Entry>> settings;
                if (!_settings.TryGetValue(name, out settings))
                    _settings[name] = settings = new Dictionary<string, Dictionary<string, Entry>>(StringComparer.OrdinalIgnoreCase);
                return settings;
            }
        }

        private Dictionary<string, Entry> Entries(string settingName)
        {
            Dictionary<string, Entry> entries;
            if (!UserSettings.TryGetValue(settingName, out entries))
                UserSettings[settingName] = entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
            return entries;
        }

        /// <summary>XML values are stored as bytes.</summary>
        private static Type ValueType(string typeName)
        {
            if (typeName == "XDocument" || typeName == "XmlDocument" || typeName == "Byte[]")
                return typeof(byte[]);
            var type = Type.GetType("System." + typeName);
            if (type == null)
                throw new ArgumentException(string.Format("Settings of type '{0}' are not supported.", typeName));
            return type;
        }

        private static object ToSetting(string typeName, Entry entry, bool hasData)
        {
            var settingType = typeof(Setting<>).MakeGenericType(ValueType(typeName));
            var values = entry == null ? new KeyValuePair<string, object>[0] : entry.Values.ToArray();
            var metadata = entry == null ? new KeyValuePair<string, byte[]>[0] : entry.Metadata.ToArray();
            return Activator.CreateInstance(settingType, hasData && entry != null, (IEnumerable<KeyValuePair<string, object>>)values,
                (IEnumerable<KeyValuePair<string, byte[]>>)metadata, entry == null ? null : entry.UniqueIdentifier);
        }

        public object GetSetting(string typeName, string settingName)
        {
            return GetSetting(typeName, settingName, string.Empty);
        }

        public object GetSetting(string typeName, string settingName, string uniqueIdentifier)
        {
            Entry entry;
            Entries(settingName).TryGetValue(uniqueIdentifier ?? string.Empty, out entry);
            return ToSetting(typeName, entry, true);
        }

        /// <summary>Every keyed entry of the setting (their values only when includeData).</summary>
        public object GetSetting(string typeName, string settingName, bool includeData)
        {
            var listType = typeof(ListSetting<>).MakeGenericType(ValueType(typeName));
            var items = Entries(settingName).Values.Where(e => e.UniqueIdentifier.Length > 0)
                .Select(e => ToSetting(typeName, includeData ? e : new Entry { UniqueIdentifier = e.UniqueIdentifier }, includeData)).ToList();
            return Activator.CreateInstance(listType, (IEnumerable<object>)items);
        }

        public void SetSetting(string typeName, string settingName, string platformName, object[] value, byte[] metadata)
        {
            AddSetting(typeName, settingName, platformName, string.Empty, value, metadata);
        }

        /// <summary>Sets the platform's value and metadata (none when empty) of the keyed entry, creating it.</summary>
        public void AddSetting(string typeName, string settingName, string platformName, string uniqueIdentifier, object[] value, byte[] metadata)
        {
            var type = ValueType(typeName);
            var stored = value[0] is SqlBytes && ((SqlBytes)value[0]).IsNull ? null : value[0];
            if (stored != null && !type.IsInstanceOfType(stored))
                throw new ArgumentException(string.Format("The value of setting '{0}' is not of type {1}.", settingName, typeName));
            var entries = Entries(settingName);
            Entry entry;
            if (!entries.TryGetValue(uniqueIdentifier, out entry))
                entries[uniqueIdentifier] = entry = new Entry { UniqueIdentifier = uniqueIdentifier };
            entry.Values[platformName] = stored;
            if (metadata.Length > 0)
                entry.Metadata[platformName] = metadata;
            else
                entry.Metadata.Remove(platformName);
        }

        public void DeleteSetting(string settingName)
        {
            UserSettings.Remove(settingName);
        }

        public void DeleteSetting(string settingName, string uniqueIdentifier)
        {
            Entries(settingName).Remove(uniqueIdentifier);
        }

        public bool SettingExists(string settingName)
        {
            return Entries(settingName).Count > 0;
        }

        public bool SettingExists(string settingName, string uniqueIdentifier)
        {
            return Entries(settingName).ContainsKey(uniqueIdentifier);
        }

        /// <summary>Acts as the named user from now on; an empty name reverts to the session's own user.</summary>
        public void Impersonate(string userName)
        {
            if (string.IsNullOrEmpty(userName))
                Session.Current.Items.Remove(ImpersonatedUser);
            else
                Session.Current.Items[ImpersonatedUser] = userName;
        }
    }
}
