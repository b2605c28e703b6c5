using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    /// <summary>
    /// Static helpers for reading add-in settings, adding process and activity fields, loading
    /// embedded resources and URL-encoding field values. The dispose pattern holds no resources of
    /// its own; derived classes release theirs in Dispose(bool).
    /// </summary>
    public class Shared : IDisposable
    {
        bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="Shared"/> class.
        /// </summary>
        public Shared()
        {
        }

        /// <summary>
        /// Deconstructor ~Shared will run only if Disposed has not been called.
        /// </summary>
        ~Shared()
        {
            // Runs only when Dispose() was never called, because Dispose() suppresses
            // finalization. Passing false means managed members must not be touched here.
            Dispose(false);
            _isDisposed = true;
        }

        /// <summary>
        /// Gets the plugin setting.
        /// </summary>
        /// <param name="PlugInName">Name of the plug in.</param>
        /// <param name="Setting">The setting.</param>
        /// <returns></returns>
        public static string GetPluginSettings(string PlugInName, string Setting)
        {
            // The method returns an empty string, never null, both when the plugin is unknown and
            // when the setting has no value.
            string retval = String.Empty;
            PluginElement plug = ConfigurationManager.Plugins[PlugInName];
            if (plug != null)
            {
                // Only the plugin is checked for null. An unknown setting name fails here if the
                // indexer returns null for it.
                retval = plug.Settings[Setting].Value;
                if (String.IsNullOrEmpty(retval)) retval = string.Empty;
            }
            return retval;
        }

        /// <summary>
        /// Checks if the process has a datafield with the specified name.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="dataFields">The data fields.</param>
        /// <returns></returns>
        static bool HasDataField(string dataFieldName, DataFieldCollection dataFields)
        {
            // Names are compared with string.Equals, so the match is ordinal and case-sensitive:
            // "Status" and "status" count as different fields.
            foreach (DataField current in dataFields)
            {
                if (dataFieldName.Equals(current.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a process datafield of type string if it does not exist in the specified process
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="metaData">The meta data.</param>
        public static void CreateProcessDataField(Authoring.Process process, string fieldName, string metaData)
        {
            // The new string field is used only when no field of that name exists. An existing
            // field keeps its own type and value, and only its metadata is replaced.
            var field = new DataField(DataTypes.String);
            if (HasDataField(fieldName, process.DataFields))
            {
                field = process.DataFields[fieldName];
                field.MetaData = metaData;
            }
            else
            {
                field.Name = fieldName;
                field.MetaData = metaData;
                process.DataFields.Add(field);
            }
        }

        /// <summary>
        /// Creates an activity datafield of type string if it does not exist in the current activity
        /// </summary>
        /// <param name="activity">The current activity.</param>
        /// <param name="fieldName">Name of the datafield.</param>
        /// <param name="metaData">The metadata used to describe the datafield.</param>
        public static void CreateActivityDataField(Authoring.Activity activity, string fieldName, string metaData)
        {
            // Same rule as the process overload: an existing activity field keeps its type and
            // value, and only its metadata changes.
            var field = new DataField(DataTypes.String);
            if (HasDataField(fieldName, activity.DataFields))
            {
                field = activity.DataFields[fieldName];
                field.MetaData = metaData;
            }
            else
            {
                field.Name = fieldName;
                field.MetaData = metaData;
                activity.DataFields.Add(field);
            }
        }

        /// <summary>
        /// Checks if the process has a xmlfield with the specified name.
        /// </summary>
        /// <param name="xmlFieldName">Name of the field.</param>
        /// <param name="xmlFields">The process xml fields.</param>
        /// <returns></returns>
        static bool HasProcessXmlField(string xmlFieldName, XmlFieldCollection xmlFields)
        {
            foreach (XmlField current in xmlFields)
            {
                if (xmlFieldName.Equals(current.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if the process has a datafield with the specified name.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="dataFields">The data fields.</param>
        /// <returns></returns>
        static bool HasProcessDataField(string dataFieldName, DataFieldCollection dataFields)
        {
            foreach (DataField current in dataFields)
            {
                if (dataFieldName.Equals(current.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the process xml field.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="xml">The XML.</param>
        /// <param name="setAsSystem">if set to <c>true</c> [set as system].</param>
        public static void CreateProcessXmlField(Authoring.Process process, string fieldName, string schema, string xml, bool setAsSystem)
        {
            // An existing XML field keeps its schema and category. Only its value is overwritten,
            // and setAsSystem is not applied to it.
            if (HasProcessXmlField(fieldName, process.XmlFields))
            {
                process.XmlFields[fieldName].Value = xml;
                return;
            }

            var field = new XmlField(fieldName, schema);
            process.XmlFields.Add(field);
            // The category is set after Add, so the field is already in the collection when it is
            // marked as a system field.
            if (setAsSystem) field.Category = "System";
            field.Value = xml;
        }

        /// <summary>
        /// Creates the process data field.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <param name="setAsSystem">if set to <c>true</c> [set as system].</param>
        public static void CreateProcessDataField(Authoring.Process process, string fieldName, string value, bool setAsSystem)
        {
            // An existing field keeps its type and metadata, and only its value changes. The
            // setAsSystem argument is not read anywhere in this overload.
            if (HasProcessDataField(fieldName, process.DataFields))
            {
                process.DataFields[fieldName].Value = value;
                return;
            }

            var field = new DataField(fieldName, value);
            process.DataFields.Add(field);
            field.Value = value;
        }

        /// <summary>
        /// Sets the activity datafield's metadata.
        /// </summary>
        /// <param name="CurrentActivity">The current activity.</param>
        /// <param name="Field">The datafield.</param>
        /// <param name="MetaData">The meta data.</param>
        public static void SetActivityDataFieldMetaData(Authoring.Activity CurrentActivity, string Field, string MetaData)
        {
            // The field must already exist, because the indexer is used without a check. Call
            // CreateActivityDataField first.
            CurrentActivity.DataFields[Field].MetaData = MetaData;
        }

        /// <summary>
        /// Gets the resource string.
        /// </summary>
        /// <param name="ResourceName">Name of the resource.</param>
        /// <returns></returns>
        public static string GetResourceString(string ResourceName)
        {
            // The resource is looked up in the assembly that called this method, not in this one.
            // A helper in between would change which assembly is searched.
            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(ResourceName))
            {
                try
                {
                    using (var sr = new StreamReader(stream))
                    {
                        return sr.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    // Read failures are rethrown as a plain Exception whose message names the
                    // resource and includes the original error text.
                    throw new Exception("Error retrieving from Resources. Tried '" + ResourceName + "'\r\n" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Encodes the URL.
        /// </summary>
        /// <param name="field">The filed.</param>
        /// <returns></returns>
        public static SolriVo EncodeURL(SolriVo field)
        {
            // A field whose value contains no '&' is returned as the same instance, not a copy.
            // Callers that dispose the result can therefore dispose the input.
            if (!field.DesignTimeValue.Contains("&")) return field;

            var retVal = new SolriVo();
            foreach (SolriVoPart part in field.Parts)
            {
                // if this is a value element then url encode it
                if (part.DesignTimeValue.Contains("&") && part is ValueTypePart)
                {
                    retVal.Parts.Add(new ValueTypePart(HttpUtility.UrlEncode(part.DesignTimeValue)));
                }
                else    // ignore and add
                {
                    retVal.Parts.Add(part);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the metadata encoded.
        /// </summary>
        /// <param name="metaDataDetail">The meta data detail.</param>
        /// <returns></returns>
        public static List<SolriVoPart> GetDecoratedMetaDataParts(SolriVo metaDataDetail)
        {
            // The output keeps every part outside a <Value>...</Value> pair as it is. The parts
            // between the markers are gathered into one DecoratorPart with Encode, placed just
            // before the closing marker.
            var retVal = new List<SolriVoPart>();
            bool dropMeBaby = false;
            SolriVo drop = new SolriVo();
            // The input is cloned before encoding, so disposing the result of EncodeURL never
            // disposes the caller's field.
            using (SolriVo scrubbedFields = EncodeURL(metaDataDetail.Clone<SolriVo>()))
            {
                foreach (SolriVoPart rawSubPart in scrubbedFields.Parts)
                {
                    // While inside a <Value> block, every part except the closing marker goes to
                    // the pending group instead of the output.
                    if (dropMeBaby && !rawSubPart.DesignTimeValue.Equals("</Value>"))
                    {
                        drop.Parts.Add(rawSubPart.Clone<SolriVoPart>());
                    }
                    else
                    {
                        // The opening marker itself is copied to the output, and collection starts
                        // with the next part.
                        if (rawSubPart.DesignTimeValue.Equals("<Value>")) dropMeBaby = true;
                        else if (rawSubPart.DesignTimeValue.Equals("</Value>"))
                        {
                            // An empty <Value></Value> pair still produces a DecoratorPart, just
                            // an empty one. If a block is never closed, its parts are dropped.
                            retVal.Add(new DecoratorPart(drop, DecoratorPartOptions.Encode));
                            dropMeBaby = false;
                            drop = new SolriVo();
                        }
                        retVal.Add(rawSubPart.Clone<SolriVoPart>());
                    }
                }
            }
            return retVal;
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing after the first.
            if (_isDisposed) return;
            Dispose(true);
            GC.SuppressFinalize(this);
            _isDisposed = true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        #endregion
    }
}
