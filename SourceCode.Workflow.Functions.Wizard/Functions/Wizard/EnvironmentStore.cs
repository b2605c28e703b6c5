/*
 * Keeps reusable field parts as settings in the environment's setting store, one XML document per
 * setting in a fixed category, keyed by the part's name. Each public method opens its own
 * SettingClient with the connection string from the given IEnvironmentLibraryService and disposes
 * it when done. Each method treats a null service as an empty store: it returns no parts or false,
 * or does nothing. SaveFieldPart writes parts with SerializationInfoProvider, and GetFieldParts
 * reads them back and wraps them in FieldPartMetadata.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using SourceCode.EnvironmentServices;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.Functions.Wizard
{
    /// <summary>
    /// Stores reusable field parts in the environment settings.
    /// </summary>
    public static class EnvironmentStore
    {
        /// <summary>
        /// Category that holds every field part setting; each setting's identifier is the part's
        /// name.
        /// </summary>
        private const string FieldPartsCategory = "SourceCode.Workflow.Design.CannedFieldParts";
        /// <summary>
        /// Key of the value that holds the serialized XML within each setting.
        /// </summary>
        private const string FieldPartValueKey = "SourceCode.VisualStudio";

        /// <summary>
        /// Returns all field parts that are stored in the environment.
        /// </summary>
        public static IEnumerable<FieldPartMetadata> GetFieldParts(IEnvironmentLibraryService service)
        {
            if (service == null)
                yield break;

            // Because this is an iterator, nothing runs until enumeration starts, and the
            // connection stays open until enumeration finishes or the enumerator is disposed.
            using (SettingClient client = new SettingClient())
            {
                client.CreateConnection();
                client.Connection.Open(service.EnvironmentSettingsManager.ConnectionString);

                foreach (Setting<XDocument> setting in client.GetSetting<XDocument>(FieldPartsCategory, true))
                {
                    XDocument document = null;
                    // Skips settings that have no value under the key or hold a null document.
                    if (!setting.TryGetValue(FieldPartValueKey, out document) || document == null)
                        continue;

                    using (XmlReader reader = document.CreateReader())
                    {
                        FieldPartMetadata metadata = Deserialize(setting.UniqueIdentifier, reader);
                        // A part that fails to load comes back as null and is skipped instead of
                        // ending the enumeration.
                        if (metadata != null)
                            yield return metadata;
                    }
                }
            }
        }

        /// <summary>
        /// Loads one part from XML; any exception, including a failed cast to SolriVoPart, yields
        /// null.
        /// </summary>
        private static FieldPartMetadata Deserialize(string name, XmlReader reader)
        {
            try
            {
                using (SerializationInfoProvider provider = new SerializationInfoProvider())
                {
                    return new FieldPartMetadata(name, (SolriVoPart)provider.Load(reader));
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the field part to the environment.
        /// </summary>
        public static void SaveFieldPart(IEnvironmentLibraryService service, FieldPartMetadata metadata)
        {
            if (service == null)
                return;

            using (SettingClient client = new SettingClient())
            {
                client.CreateConnection();
                client.Connection.Open(service.EnvironmentSettingsManager.ConnectionString);

                XDocument document = new XDocument();
                using (XmlWriter writer = document.CreateWriter())
                {
                    using (SerializationInfoProvider provider = new SerializationInfoProvider())
                    {
                        // Instantiate returns a copy, so saving does not change the metadata's
                        // template.
                        provider.Save(metadata.Instantiate(), writer);
                    }
                }

                // Stored under metadata.Title, the same name that FieldPartExists and
                // DeleteFieldPart look up.
                client.AddSetting<XDocument>(FieldPartsCategory, metadata.Title, FieldPartValueKey, document);
            }
        }

        /// <summary>
        /// Returns true if a field part with the given name is stored in the environment.
        /// </summary>
        public static bool FieldPartExists(IEnvironmentLibraryService service, string name)
        {
            if (service == null)
                return false;

            using (SettingClient client = new SettingClient())
            {
                client.CreateConnection();
                client.Connection.Open(service.EnvironmentSettingsManager.ConnectionString);
                return client.SettingExists(FieldPartsCategory, name);
            }
        }

        /// <summary>
        /// Removes the field part with the given name from the environment.
        /// </summary>
        public static void DeleteFieldPart(IEnvironmentLibraryService service, string name)
        {
            if (service == null)
                return;

            using (SettingClient client = new SettingClient())
            {
                client.CreateConnection();
                client.Connection.Open(service.EnvironmentSettingsManager.ConnectionString);
                client.DeleteSetting(FieldPartsCategory, name);
            }
        }
    }
}
