/*
 * Exposes one authoring XmlField to COM callers, passing most properties straight through to it.
 * The Schema getter turns the stored SchemaURI text into a single schema string. It reads either
 * several schemas from a wrapping document or one schema from the text itself, and takes the first
 * schema. If that schema has more than one top-level item, it is replaced with an inferred one,
 * and the result is cached. SimplifySchema, CreateSafeReaderSettings, the empty validation handler
 * and GetSchemaString serve that path.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.IO;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Xml;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// XmlField
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("92510E56-BBAE-42db-968C-F036B52C50BC")]
    public class XmlFieldClass : XmlField, IXmlField
    {
        SourceCode.Workflow.Authoring.XmlField _authoringXmlField;

        /// <summary>
        /// Together with _schema this forms a one-entry cache: the hash of the SchemaURI text last
        /// turned into a schema, and the string produced from it.
        /// </summary>
        int _schemaURIHash;
        string _schema = string.Empty;

        /// <summary>
        /// XmlFieldClass default Constructor
        /// </summary>
        /// <remarks>For example this constructor is called when this class is used in a scripting environment, i.e. VBScript/JScript</remarks>
        public XmlFieldClass()
        {
        }

        internal XmlFieldClass(SourceCode.Workflow.Authoring.XmlField authoringXmlField)
        {
            this._authoringXmlField = authoringXmlField;
        }

        #region XmlField Members

        /// <summary>
        /// Set or Retrieve the Audit flag for the XmlField
        /// </summary>
        public virtual bool Audit
        {
            // This and the other simple properties read and write the wrapped authoring XmlField
            // directly.
            get{return this._authoringXmlField.Audit;}
            set{this._authoringXmlField.Audit = value;}
        }


        /// <summary>
        /// Set or Retrieve the Hidden flag for the XmlField
        /// </summary>
        public virtual bool Hidden
        {
            get{return this._authoringXmlField.Hidden;}
            set{this._authoringXmlField.Hidden = value;}
        }


        /// <summary>
        /// Set or Retrieve the MetaData for the XmlField
        /// </summary>
        public virtual string MetaData
        {
            get{return this._authoringXmlField.MetaData;}
            set{this._authoringXmlField.MetaData = value;}
        }

        /// <summary>
        /// Set or Retrieve the Name for the XmlField
        /// </summary>
        public virtual string Name
        {
            get{return this._authoringXmlField.Name;}
            set{this._authoringXmlField.Name = value;}
        }


        /// <summary>
        /// Set or Retrieve the OnDemand flag for the XmlField
        /// </summary>
        public virtual bool OnDemand
        {
            get{return this._authoringXmlField.OnDemand;}
            set{this._authoringXmlField.OnDemand = value;}
        }



        /// <summary>
        /// Set or Retrieve the Schema for the XmlField
        /// </summary>
        public virtual string Schema
        {
            get
            {
                // A null or empty SchemaURI gives an empty string without touching the cache.
                if (string.IsNullOrEmpty(_authoringXmlField.SchemaURI))
                    return string.Empty;

                // If the hash of SchemaURI matches the one stored after the last full build, the
                // cached string is returned without parsing again. Setting Schema changes
                // SchemaURI, so the next read normally builds anew.
                if (_authoringXmlField.SchemaURI.GetHashCode() == _schemaURIHash)
                    return _schema;

                int schemaURIHash = _authoringXmlField.SchemaURI.GetHashCode();

                XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
                
                XmlSchema xmlSchema = null;

                // When IsSchemaSet is true, SchemaURI holds an XML document whose top-level child
                // nodes each carry one schema as their inner text. Each is read on its own and
                // added to the set.
                if (_authoringXmlField.IsSchemaSet)
                {                    
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.LoadXml(_authoringXmlField.SchemaURI);

                    foreach (XmlNode schemaNode in xmlDocument.DocumentElement)
                    {
                        StringReader reader = new StringReader(schemaNode.InnerText);
                        XmlSchema schema = XmlSchema.Read(XmlReader.Create(reader, CreateSafeReaderSettings()), new ValidationEventHandler(SchemaValidationEventHandler));
                        xmlSchemaSet.Add(schema);
                    }

                    // Several schemas are compiled together as one set. Only the first schema the
                    // set yields is then kept; for example, of three schemas only the first is
                    // used.
                    if (xmlSchemaSet.Count > 1)
                        xmlSchemaSet.Compile();

                    foreach (XmlSchema outPutSchema in xmlSchemaSet.Schemas())
                    {
                        xmlSchema = outPutSchema;
                        break;
                    }
                }
                else if (!string.IsNullOrEmpty(_authoringXmlField.SchemaURI))
                {
                    // Otherwise the SchemaURI text is itself one schema, read and compiled on its
                    // own. Validation problems go to the empty handler instead of being thrown.
                    StringReader reader = new StringReader(_authoringXmlField.SchemaURI);
                    xmlSchema = XmlSchema.Read(XmlReader.Create(reader, CreateSafeReaderSettings()), new ValidationEventHandler(SchemaValidationEventHandler));
                    if (xmlSchema != null)
                        xmlSchema.Compile(new ValidationEventHandler(SchemaValidationEventHandler));
                }

                // An empty set, or text that is no schema, gives no schema to show.
                if (xmlSchema == null)
                    return string.Empty;

                // A schema with more than one top-level item is replaced by one inferred from a
                // sample document.
                if (xmlSchema.Items.Count > 1)
                    xmlSchema = this.SimplifySchema(xmlSchema);

                // The hash is stored only after the string is built, so a read that throws part
                // way leaves the previous cache in place.
                _schema = GetSchemaString(xmlSchema);
                _schemaURIHash = schemaURIHash;

                // give the garbage collector a hint
                xmlSchemaSet = null;
                return _schema;

            }
            // Setting only replaces SchemaURI; the cache is checked against the new text on the
            // next read.
            set { _authoringXmlField.SchemaURI = value; }
        }

        /// <summary>
        /// Reader settings used for each schema read here: DTDs are parsed, and with a null
        /// resolver no external file is loaded.
        /// </summary>
        private static XmlReaderSettings CreateSafeReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            return settings;
        }

        /// <summary>
        /// Builds a sample XML document from the schema, with XmlQualifiedName.Empty as root and
        /// ListLength 2, then infers a fresh schema from that sample. The result describes the
        /// sample document instead of every top-level item of the input.
        /// </summary>
        private XmlSchema SimplifySchema(XmlSchema schema)
        {

            XmlQualifiedName root = XmlQualifiedName.Empty;
            XmlSampleGenerator xsg = new XmlSampleGenerator(schema, root);
            xsg.ListLength = 2;
            string doc = null;

            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(ms, null))
            {
                // The sample is written unformatted into memory, then rewound and read back as
                // text.
                xmlTextWriter.Formatting = Formatting.None;
                xsg.WriteXml(xmlTextWriter);
                ms.Position = 0;
                using (StreamReader streamReader = new StreamReader(ms))
                {
                    doc = streamReader.ReadToEnd();
                }
            }

            //Add the Namespaces
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(doc);

            XmlElement rootElement = xmlDoc.DocumentElement;
            XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDoc.NameTable);
            XmlQualifiedName[] namespaces = schema.Namespaces.ToArray();

            // Each namespace declared on the schema is registered. Every prefix other than "xsd"
            // also becomes a prefix:noNamespaceSchemaLocation attribute in that namespace on the
            // root element, if there is one.
            foreach (XmlQualifiedName ns in namespaces)
            {
                nsManager.AddNamespace(ns.Name, ns.Namespace);
                if (ns.Name != "xsd")
                {
                    //if not XML schema namespace then add \ append to document element
                    XmlAttribute nsAttr = xmlDoc.CreateAttribute(ns.Name, "noNamespaceSchemaLocation", ns.Namespace);
                    nsAttr.Prefix = ns.Name;
                    if (rootElement != null) rootElement.SetAttributeNode(nsAttr);
                }
            }

            doc = xmlDoc.OuterXml;
            using (StringReader stringReader = new StringReader(doc))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    XmlSchemaInference schemaInference = new XmlSchemaInference();
                    XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
                    // Inference fills the set, which is then compiled, and the first schema it
                    // yields is returned; the result is null if it yields none.
                    schemaInference.InferSchema(xmlReader, xmlSchemaSet);
                    xmlSchemaSet.Compile();
                    XmlSchema outPutSchema = null;
                    foreach (XmlSchema xmlSchema in xmlSchemaSet.Schemas())
                    {
                        outPutSchema = xmlSchema;
                        break;
                    }

                    return outPutSchema;
                }
            }
        }

        /// <summary>
        /// Left empty, so that the XmlSchema.Read and Compile calls that pass it report problems
        /// here instead of throwing, and those problems are dropped.
        /// </summary>
        private void SchemaValidationEventHandler(object sender, ValidationEventArgs e)
        { }

        internal static string GetSchemaString(XmlSchema schema)
        {
            // Writes the schema into memory, rewinds to the start and reads everything back as one
            // string.
            using (MemoryStream mem = new MemoryStream())
            {
                schema.Write(mem);
                mem.Flush();
                mem.Seek(0, SeekOrigin.Begin);

                StreamReader reader = new StreamReader(mem);
                string schemaString = reader.ReadToEnd();

                reader.Close();
                mem.Close();

                return schemaString;
            }
        }

        /// <summary>
        /// Set or Retrieve the Xsl for the XmlField
        /// </summary>
        public virtual string Xsl
        {
            get{return this._authoringXmlField.XslDocument;}
            set{this._authoringXmlField.XslDocument = value;}
        }

        #endregion
    }
}
