/*
 * Serializes resolver calls into a single XML Resolver element. The instance path, ToString,
 * writes the resolver id, the type code and flags from an IRuntimeDataInfo, and its string
 * properties, and then writes the data string as the element's text. The static GetRuntimeData
 * path takes a whole provider instead. It adds metadata, simple properties and complex properties
 * only when the provider also implements the matching interface. Each nested provider is
 * serialized by its own GetGetRuntimeData, and that XML string is stored as an attribute value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace SourceCode.Framework.Data
{
    public sealed class RuntimeDataBuilder
    {
        /// <summary>
        /// Resolver id; the constructor rejects null, but the setter does not.
        /// </summary>
        string _resolverId;
        /// <summary>
        /// Text written as the element content; the constructor turns null into an empty string.
        /// </summary>
        string _data;
        /// <summary>
        /// Value metadata written as attributes; ToString dereferences it, so setting it to null
        /// makes ToString throw.
        /// </summary>
        IRuntimeDataInfo _runtimeDataValueInfo;

        /// <summary>
        /// RuntimeDataValueInfo.Default builds a new instance on each call, so this builder's
        /// changes to that info stay with it. The default describes a readable, writable, non-list
        /// string.
        /// </summary>
        public RuntimeDataBuilder(string resolverId, string data)
            : this(resolverId, data, SourceCode.Framework.Data.RuntimeDataValueInfo.Default)
        {
        }

        /// <summary>
        /// Only resolverId and runtimeDataValueInfo are required. A null data is stored as empty,
        /// so the element is written with no text rather than failing.
        /// </summary>
        public RuntimeDataBuilder(string resolverId, string data, IRuntimeDataInfo runtimeDataValueInfo)
        {
            if (resolverId == null)
                throw new ArgumentNullException("resolverId");
            if (data == null)
                data = string.Empty;
            if (runtimeDataValueInfo == null)
                throw new ArgumentNullException("runtimeDataValueInfo");

            _data = data;
            _resolverId = resolverId;
            _runtimeDataValueInfo = runtimeDataValueInfo;
        }

        /// <summary>
        /// Unlike ToString, writes no data text. The provider's optional interfaces decide which
        /// parts appear. With none of them, the output is just the Resolver element carrying its id
        /// attribute.
        /// </summary>
        public static string GetRuntimeData(IRuntimeDataProvider2 runtimeDataProvider)
        {
            StringBuilder sb = null;
            XmlWriterSettings settings = null;

            try
            {
                sb = new StringBuilder();
                settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.ConformanceLevel = ConformanceLevel.Auto;

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    writer.WriteStartElement("Resolver");
                    writer.WriteAttributeString("id", runtimeDataProvider.ResolverId);

                    // Metadata is written only when the provider itself also implements
                    // IRuntimeDataInfo.
                    IRuntimeDataInfo rtdi = runtimeDataProvider as IRuntimeDataInfo;
                    if (rtdi != null)
                    {
                        // A missing type falls back to string, and that default is written back
                        // into the provider's own info.
                        if (rtdi.ValueType == null)
                            rtdi.ValueType = typeof(string);

                        // Examples: string gives TypeCode.String, written as "18". Int32 gives
                        // "9". Any class or struct without its own code gives Object, written as
                        // "1".
                        TypeCode tc = Type.GetTypeCode(rtdi.ValueType);

                        writer.WriteAttributeString("tc", ((int)tc).ToString());
                        // Only Object type codes need the assembly-qualified name, because the
                        // number alone cannot identify the type again.
                        if (tc == TypeCode.Object)
                            writer.WriteAttributeString("valueType", rtdi.ValueType.AssemblyQualifiedName);

                        // All four flags are written whether they are true or false, as "True" or
                        // "False". ToString instead omits the ones that are false.
                        writer.WriteAttributeString("isList", rtdi.IsList.ToString());
                        writer.WriteAttributeString("listType", rtdi.ListType.ToString());
                        writer.WriteAttributeString("canRead", rtdi.CanRead.ToString());
                        writer.WriteAttributeString("canWrite", rtdi.CanWrite.ToString());

                        // An empty dictionary produces no properties element at all.
                        if (rtdi.Properties.Count > 0)
                        {
                            writer.WriteStartElement("properties");

                            foreach (KeyValuePair<string, string> prop in rtdi.Properties)
                            {
                                writer.WriteStartElement("property");
                                writer.WriteAttributeString("name", prop.Key);
                                writer.WriteAttributeString("value", prop.Value);
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }
                    }

                    // The simpleProperties element is written whenever the interface is
                    // implemented, even if the map is empty.
                    ISimplePropertiesProvider simpleProps = runtimeDataProvider as ISimplePropertiesProvider;
                    if (simpleProps != null)
                    {
                        writer.WriteStartElement("simpleProperties");

                        foreach (KeyValuePair<string, IRuntimeDataProvider> prop in simpleProps.Properties)
                        {
                            writer.WriteStartElement("property");
                            writer.WriteAttributeString("name", prop.Key);
                            // A null entry yields a property with a name but no value attribute.
                            // The complex groups below write an empty value instead.
                            if (prop.Value != null)
                                writer.WriteAttributeString("value", prop.Value.GetGetRuntimeData());

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // The complexProperties element is always written for such a provider. Each of
                    // the three groups appears only when it has entries, and each group map must
                    // be non-null because its Count is read.
                    IComplexPropertiesProvider complexProps = runtimeDataProvider as IComplexPropertiesProvider;
                    if (complexProps != null)
                    {
                        writer.WriteStartElement("complexProperties");

                        // Locals, Inputs and Returns all write an empty value for a null entry.
                        if (complexProps.Locals.Count > 0)
                        {
                            writer.WriteStartElement("locals");

                            foreach (KeyValuePair<string, IRuntimeDataProvider> prop in complexProps.Locals)
                            {
                                writer.WriteStartElement("property");
                                writer.WriteAttributeString("name", prop.Key);
                                if (prop.Value == null)
                                    writer.WriteAttributeString("value", string.Empty);
                                else
                                    writer.WriteAttributeString("value", prop.Value.GetGetRuntimeData());
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        if (complexProps.Inputs.Count > 0)
                        {
                            writer.WriteStartElement("inputs");

                            foreach (KeyValuePair<string, IRuntimeDataProvider> prop in complexProps.Inputs)
                            {
                                writer.WriteStartElement("property");
                                writer.WriteAttributeString("name", prop.Key);
                                if (prop.Value == null)
                                    writer.WriteAttributeString("value", string.Empty);
                                else
                                    writer.WriteAttributeString("value", prop.Value.GetGetRuntimeData());
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        if (complexProps.Returns.Count > 0)
                        {
                            writer.WriteStartElement("returns");

                            foreach (KeyValuePair<string, IRuntimeDataProvider> prop in complexProps.Returns)
                            {
                                writer.WriteStartElement("property");
                                writer.WriteAttributeString("name", prop.Key);
                                if (prop.Value == null)
                                    writer.WriteAttributeString("value", string.Empty);
                                else
                                    writer.WriteAttributeString("value", prop.Value.GetGetRuntimeData());
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // Closes Resolver, then flushes, so all buffered output reaches the
                    // StringBuilder before it is read.
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                    return sb.ToString();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (settings != null)
                    settings = null;
                if (sb != null)
                    sb = null;
            }
        }

        /// <summary>
        /// Settable after construction, with no null check.
        /// </summary>
        public string Data 
        {
            get { return _data; }
            set { _data = value; }
        }

        public string ResolverId 
        {
            get { return _resolverId; }
            set { _resolverId = value; }
        }

        public IRuntimeDataInfo RuntimeDataValueInfo 
        {
            get { return _runtimeDataValueInfo; }
            set { _runtimeDataValueInfo = value; }
        }

        /// <summary>
        /// With the default info, new RuntimeDataBuilder("X", "abc") gives &lt;Resolver id="X"
        /// tc="18" canRead="True" canWrite="True"&gt;abc&lt;/Resolver&gt;. isList and listType are
        /// left out because the value is not a list.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = null;
            XmlWriterSettings settings = null;

            try
            {
                sb = new StringBuilder();
                settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.ConformanceLevel = ConformanceLevel.Auto;

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    writer.WriteStartElement("Resolver");
                    writer.WriteAttributeString("id", _resolverId);

                    // Fills in string as the type on the stored info itself, the same way the
                    // static path does.
                    if (_runtimeDataValueInfo.ValueType == null)
                        _runtimeDataValueInfo.ValueType = typeof(string);

                    TypeCode tc = Type.GetTypeCode(_runtimeDataValueInfo.ValueType);

                    writer.WriteAttributeString("tc", ((int)tc).ToString());
                    if (tc == TypeCode.Object)
                        writer.WriteAttributeString("valueType", _runtimeDataValueInfo.ValueType.AssemblyQualifiedName);

                    // Flags are written only when true. A missing isList, canRead or canWrite
                    // therefore means false.
                    if (_runtimeDataValueInfo.IsList)
                    {
                        writer.WriteAttributeString("isList", _runtimeDataValueInfo.IsList.ToString());
                        writer.WriteAttributeString("listType", _runtimeDataValueInfo.ListType.ToString());
                    }

                    if (_runtimeDataValueInfo.CanRead)
                        writer.WriteAttributeString("canRead", _runtimeDataValueInfo.CanRead.ToString());

                    if (_runtimeDataValueInfo.CanWrite)
                        writer.WriteAttributeString("canWrite", _runtimeDataValueInfo.CanWrite.ToString());

                    // Properties become child elements, so they must be written before the text
                    // content below.
                    if (_runtimeDataValueInfo.Properties.Count > 0)
                    {
                        writer.WriteStartElement("properties");

                        foreach (KeyValuePair<string, string> prop in _runtimeDataValueInfo.Properties)
                        {
                            writer.WriteStartElement("property");
                            writer.WriteAttributeString("name", prop.Key);
                            writer.WriteAttributeString("value", prop.Value);
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // The data is written as escaped text content after the attributes and child
                    // elements, then the element is closed.
                    writer.WriteValue(_data);
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                    return sb.ToString();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (settings != null)
                    settings = null;
                if (sb != null)
                    sb = null;
            }
        }
    }
}
