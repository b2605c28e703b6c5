/*
 * Static helpers shared by the CRM wizard pages. One group turns ListView rows into XML templates:
 * column 4 gives the element name, column 0 the Title text and column 1 the schema type. Each
 * template is stored with an XSD as a named XmlField on a process or activity, and a SolriVo is
 * then pointed at that field. A second group sets up K2TextBox controls (plugin context, owner
 * window, flags) and validates site, list, folder, group, item and page values, falling back to
 * the wizard definition's value when the control's own value is empty. The rest inspect ListView
 * rows and mouse targets, sort a list view and wrap bitmaps as WPF images. The class keeps no
 * state, so its methods can be called in any order and work only on their arguments.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Wizards.Validation;
using System.Windows;
using Reflection = System.Reflection;
using Input = System.Windows.Input;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    using Controls = System.Windows.Controls;

    public class Shared
    {
        public const string SharePointResource = "SourceCode.Workflow.Wizards.SharePoint.SPSharedResources";

        /// <summary>
        /// The process XmlField is named after the supplied value's DesignTimeValue, and the same
        /// Folder/Documents text is stored as both Value and MetaData. Any field already using that
        /// name is removed first, so the new field takes its place. The text box is then reset to a
        /// single part that references the stored field.
        /// </summary>
        internal static void CreateNewDocumentsXMLField(SolriVo suppliedValue, Process process, K2TextBox k2TextBox, Controls.ListView listView)
        {
            // Create a new XmlField and fill it with the newly created xml.
            XmlField xmlField = new XmlField();
            StringBuilder xml = BuildDocumentsXMLStructure(listView);
            String name = suppliedValue.DesignTimeValue;
            xmlField.Name = name;
            xmlField.Value = xml.ToString();
            xmlField.MetaData = xml.ToString();
            // SchemaURI receives the XSD text inferred from the sample instance, not a location.
            xmlField.SchemaURI = InferXmlAsString(xml.ToString());
            if (process.XmlFields.Contains(name))
            {
                // The existing field is fetched by name and removed as an object, because Remove
                // is called with the field rather than the name.
                process.XmlFields.Remove(process.XmlFields[name]);
            }
            process.XmlFields.Add(xmlField);

            // Clearing first leaves the text box with exactly one part, whatever it held before.
            k2TextBox.SolriVo.Parts.Clear();
            // The part is built from the field looked up by name after Add, so it references the
            // entry now held by the collection.
            k2TextBox.SolriVo.Parts.Add(new XmlFieldPart(process.XmlFields[name], ""));
        }

        /// <summary>
        /// Infers an XSD from a sample document, compiles the schema set and returns its first
        /// schema, or null when the set has none. The builders in this class write no namespaces,
        /// so inference gives one schema for their output.
        /// </summary>
        internal static XmlSchema InferXml(string xml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            XmlSchemaInference inference = new XmlSchemaInference();
            // Malformed sample XML makes the reader or the inference throw, and that exception
            // leaves this method unhandled.
            XmlSchemaSet schemaSet = inference.InferSchema(reader);
            // Compile resolves and checks the inferred set before any schema is read from it.
            schemaSet.Compile();

            XmlSchema returnValue = null;
            // Schemas() returns an ICollection with no indexer, so the loop only takes the first
            // item and then breaks.
            foreach (Object schema in schemaSet.Schemas())
            {
                returnValue = (XmlSchema)schema;
                break;
            }

            return returnValue;
        }

        /// <summary>
        /// Chains inference and serialization so that a sample instance becomes XSD text. The
        /// Documents and ListItems field builders use it for SchemaURI.
        /// </summary>
        internal static string InferXmlAsString(string xml)
        {
            XmlSchema schema = InferXml(xml);
            return GetSchemaString(schema);
        }

        /// <summary>
        /// Serializes the schema into a memory stream and reads the whole stream back as a string.
        /// </summary>
        internal static string GetSchemaString(XmlSchema schema)
        {
            // write the schema to memory
            MemoryStream stream = new MemoryStream();
            schema.Write(stream);
            stream.Flush();

            // get it to a stream reader
            stream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(stream);
            string xsd = reader.ReadToEnd();
            // Closing the StreamReader also closes the MemoryStream under it, so the later
            // stream.Close has nothing left to release.
            reader.Close();

            stream.Close();
            return xsd;
        }

        /// <summary>
        /// Hand-writes a tab-indented Folder/Documents/Document template with empty GUID, Name and
        /// SiteURL placeholders and one empty child element per row. For example, a row with column
        /// 0 "Due Date" and column 4 "DueDate" adds &lt;DueDate Title="Due Date"
        /// Name="DueDate"&gt;&lt;/DueDate&gt; at three tabs. An empty list view leaves Document
        /// with no children.
        /// </summary>
        internal static StringBuilder BuildDocumentsXMLStructure(Controls.ListView listView)
        {
            StringBuilder returnValue = new StringBuilder();
            // This is the tab character, passed to Append(char, count) to indent each line by its
            // nesting depth.
            char tab = '\u0009';

            returnValue.Append("<Folder GUID=\"\" Name=\"\" SiteURL=\"\">");
            returnValue.Append(Environment.NewLine);
            returnValue.Append(tab, 1);
            returnValue.Append("<Documents>");
            returnValue.Append(Environment.NewLine);
            returnValue.Append(tab, 2);
            returnValue.Append("<Document>");
            returnValue.Append(Environment.NewLine);

            // The rows are read through the DataRowView indexer, by column position.
            foreach (DataRowView documentDataRow in listView.Items)
            {
                returnValue.Append(tab, 3);
                // Only the Title text goes through SecurityElement.Escape, which turns <, >, &, "
                // and ' into entities. Column 4 is written unchanged as the element name and the
                // Name value, so it must already be a valid XML name, or InferXml fails to parse
                // the result.
                returnValue.Append("<" + documentDataRow[4].ToString() + " Title=\"" + System.Security.SecurityElement.Escape(documentDataRow[0].ToString()) + "\" Name=\"" + documentDataRow[4].ToString() + "\"></" + documentDataRow[4].ToString() + ">");
                returnValue.Append(Environment.NewLine);
            }

            returnValue.Append(tab, 2);
            returnValue.Append("</Document>");
            returnValue.Append(Environment.NewLine);

            returnValue.Append(tab, 1);
            returnValue.Append("</Documents>");
            returnValue.Append(Environment.NewLine);

            returnValue.Append("</Folder>");

            return returnValue;
        }

        /// <summary>
        /// Follows the same steps as CreateNewDocumentsXMLField but stores the List/Items/Item
        /// template. The field is named after the supplied DesignTimeValue, replaces any field of
        /// that name on the process, and becomes the text box's only part.
        /// </summary>
        internal static void CreateNewListItemsXMLField(SolriVo suppliedValue, Process process, K2TextBox k2TextBox, Controls.ListView listView)
        {
            // Create a new XmlField and fill it with the newly created xml.
            XmlField xmlField = new XmlField();
            StringBuilder xml = BuildListItemsXMLStructure(listView);
            String name = suppliedValue.DesignTimeValue;
            xmlField.Name = name;
            xmlField.Value = xml.ToString();
            xmlField.MetaData = xml.ToString();
            // The schema is inferred from the generated sample, so the field's structure follows
            // the rows present at this moment.
            xmlField.SchemaURI = InferXmlAsString(xml.ToString());
            if (process.XmlFields.Contains(name))
            {
                process.XmlFields.Remove(process.XmlFields[name]);
            }
            process.XmlFields.Add(xmlField);

            k2TextBox.SolriVo.Parts.Clear();
            k2TextBox.SolriVo.Parts.Add(new XmlFieldPart(process.XmlFields[name], ""));
        }

        /// <summary>
        /// Builds the same kind of template as the documents builder, with List as the root and
        /// Items and Item nested inside it. Cells are read through listItem.Row, using the same
        /// columns: 0 for Title and 4 for the element name.
        /// </summary>
        internal static StringBuilder BuildListItemsXMLStructure(Controls.ListView listView)
        {
            StringBuilder returnValue = new StringBuilder();
            char tab = '\u0009';

            returnValue.Append("<List GUID=\"\" Name=\"\" SiteURL=\"\">");
            returnValue.Append(Environment.NewLine);
            returnValue.Append(tab, 1);
            returnValue.Append("<Items>");
            returnValue.Append(Environment.NewLine);
            returnValue.Append(tab, 2);
            returnValue.Append("<Item>");
            returnValue.Append(Environment.NewLine);
            returnValue.Append(tab, 3);
            // A fixed ID element always opens Item, so the template has one child even for an
            // empty list view. A row whose column 4 is "ID" adds a second ID element after it.
            returnValue.Append("<ID Title=\"ID\"></ID>");
            returnValue.Append(Environment.NewLine);

            foreach (DataRowView listItem in listView.Items)
            {
                returnValue.Append(tab, 3);
                // As in the documents builder, only Title is escaped, so column 4 has to be a
                // valid XML name already.
                returnValue.Append("<" + listItem.Row[4].ToString() + " Title=\"" + System.Security.SecurityElement.Escape(listItem.Row[0].ToString()) + "\" Name=\"" + listItem.Row[4].ToString() + "\"></" + listItem.Row[4].ToString() + ">");
                returnValue.Append(Environment.NewLine);
            }

            returnValue.Append(tab, 2);
            returnValue.Append("</Item>");
            returnValue.Append(Environment.NewLine);

            returnValue.Append(tab, 1);
            returnValue.Append("</Items>");
            returnValue.Append(Environment.NewLine);

            returnValue.Append("</List>");

            return returnValue;
        }

        /// <summary>
        /// Creates a new xml field on the process or the activity with metadata elements using the listview items for element names.
        /// </summary>
        /// <param name="activity">
        /// The activity.
        /// </param>
        /// <param name="suppliedValue">
        /// The supplied Value.
        /// </param>
        /// <param name="listView">
        /// The list view with items providing element names.
        /// </param>
        /// <param name="fieldScope">
        /// Scope Options for field creation
        /// </param>
        internal static void CreateNewMetaDataXMLField(SolriVo suppliedValue, Activity activity, Controls.ListView listView, SolriVoScopeTypes fieldScope)
        {
            // Create a new XmlField and fill it with the newly created xml.
            XmlField xmlField = new XmlField();
            // The instance comes from BuildMetaDataXMLStructure. The schema comes from
            // BuildMetaDataXMLSchema instead of inference, so element types follow column 1 of
            // each row.
            string xml = BuildMetaDataXMLStructure(listView);
            string name = suppliedValue.DesignTimeValue;
            xmlField.Name = name;
            xmlField.Value = xml;
            xmlField.MetaData = xml;
            xmlField.SchemaURI = BuildMetaDataXMLSchema(listView);

            // Only ProcessScope stores the field on the activity's owning process. Every other
            // scope value falls through and stores it on the activity itself.
            if (fieldScope == SolriVoScopeTypes.ProcessScope)
            {
                if (activity.Process.XmlFields.Contains(name))
                {
                    activity.Process.XmlFields.Remove(activity.Process.XmlFields[name]);
                }
                activity.Process.XmlFields.Add(xmlField);

                // Unlike the Documents and ListItems builders, this one rewrites the supplied
                // SolriVo itself rather than a text box's value, leaving it with one part for the
                // field.
                suppliedValue.Parts.Clear();
                suppliedValue.Parts.Add(new XmlFieldPart(activity.Process.XmlFields[name], ""));

                // Returning here keeps the process-scope field from also being added to the
                // activity.
                return;
            }

            if (activity.XmlFields.Contains(name))
            {
                activity.XmlFields.Remove(activity.XmlFields[name]);
            }
            activity.XmlFields.Add(xmlField);

            suppliedValue.Parts.Clear();
            suppliedValue.Parts.Add(new XmlFieldPart(activity.XmlFields[name], ""));
        }

        /// <summary>
        /// Process-only overload that runs the same steps as the ProcessScope branch of the
        /// activity overload: build the XML and schema, replace any field with the same name, and
        /// make the supplied SolriVo point at it.
        /// </summary>
        internal static void CreateNewMetaDataXMLField(SolriVo suppliedValue, Process process, Controls.ListView listView)
        {
            // Create a new XmlField and fill it with the newly created xml.
            XmlField xmlField = new XmlField();
            string xml = BuildMetaDataXMLStructure(listView);
            string name = suppliedValue.DesignTimeValue;
            xmlField.Name = name;
            xmlField.Value = xml;
            xmlField.MetaData = xml;
            xmlField.SchemaURI = BuildMetaDataXMLSchema(listView);

            if (process.XmlFields.Contains(name))
            {
                process.XmlFields.Remove(process.XmlFields[name]);
            }
            process.XmlFields.Add(xmlField);

            suppliedValue.Parts.Clear();
            suppliedValue.Parts.Add(new XmlFieldPart(process.XmlFields[name], ""));
        }

        /// <summary>
        /// Uses an XmlTextWriter over a StringWriter to write MetaData/Items/Item, with one empty
        /// element per row that carries Title and Name attributes. No formatting or XML declaration
        /// is requested, so a row ("Due Date" in column 0, "DueDate" in column 4) gives
        /// &lt;MetaData&gt;&lt;Items&gt;&lt;Item&gt;&lt;DueDate Title="Due Date" Name="DueDate"
        /// /&gt;&lt;/Item&gt;&lt;/Items&gt;&lt;/MetaData&gt; on one line.
        /// </summary>
        internal static string BuildMetaDataXMLStructure(Controls.ListView listView)
        {
            StringWriter textWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(textWriter);
            string returnValue = string.Empty;

            xmlWriter.WriteStartElement("MetaData");
            xmlWriter.WriteStartElement("Items");
            xmlWriter.WriteStartElement("Item");

            // This flag records whether the row's start tag was written, so the finally block
            // closes only an element that was actually opened.
            bool currWriteOpen;
            string attributeValue = string.Empty;
            string nameValue = string.Empty;
            foreach (DataRowView listItem in listView.Items)
            {
                currWriteOpen = false;

                // Any exception raised while writing a row is swallowed, so that row is left out
                // or written partly, and the next row still gets written.
                try
                {
                    xmlWriter.WriteStartElement(listItem[4].ToString());
                    currWriteOpen = true;

                    attributeValue = string.Empty;
                    // A null cell gives an empty attribute value instead of a call on null.
                    if (listItem[0] != null)
                    {
                        attributeValue = listItem[0].ToString();
                    }

                    // The text is escaped only when IsValidAttributeValue rejects it. Text it
                    // accepts is passed to the writer as is.
                    if (!System.Security.SecurityElement.IsValidAttributeValue(attributeValue))
                    {
                        attributeValue = System.Security.SecurityElement.Escape(attributeValue);
                    }

                    nameValue = string.Empty;
                    if (listItem[4] != null)
                    {
                        nameValue = listItem[4].ToString();
                    }

                    // The Name text gets the same check and escaping as Title, although the
                    // element name above uses the raw column 4 text.
                    if (!System.Security.SecurityElement.IsValidAttributeValue(nameValue))
                    {
                        nameValue = System.Security.SecurityElement.Escape(nameValue);
                    }

                    xmlWriter.WriteAttributeString("Title", attributeValue);
                    xmlWriter.WriteAttributeString("Name", nameValue);
                }
                catch
                {
                }
                finally
                {
                    // Closing the element here, even after an exception, keeps the nesting
                    // balanced, so the three end calls below still close Item, Items and MetaData.
                    if (currWriteOpen)
                    {
                        xmlWriter.WriteEndElement();
                    }
                }
            }

            // These close Item, Items and MetaData in the reverse order of opening. Row elements
            // are already closed, so the count must stay three.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            returnValue = textWriter.ToString();

            textWriter.Close();
            textWriter.Dispose();

            xmlWriter.Close();

            return returnValue;
        }

        /// <summary>
        /// Builds the XSD that matches BuildMetaDataXMLStructure through XMLSchemaHelper. The root
        /// is MetaData, with nested Items and Item groups and one element per row named from column
        /// 4. Each element's type is mapped from the column 1 text, and it has Title and Name
        /// attributes of type string. Names and nesting must stay in step with the structure
        /// builder, because both feed the same XmlField.
        /// </summary>
        internal static string BuildMetaDataXMLSchema(Controls.ListView listView)
        {
            XmlSchemaElement element;
            XmlSchema schema = XMLSchemaHelper.CreateBlankSchema("MetaData", out element);

            XmlSchemaObject items = XMLSchemaHelper.AddGroup(element, "Items");
            XmlSchemaObject item = XMLSchemaHelper.AddGroup(items, "Item");

            foreach (DataRowView listItem in listView.Items)
            {
                // The type name comes from MapSPtoSchemaType applied to the text in column 1 of
                // the row.
                XmlSchemaObject field = XMLSchemaHelper.AddElementField(item, listItem[4].ToString(), XMLSchemaHelper.MapSPtoSchemaType(listItem[1].ToString()));
                XMLSchemaHelper.AddAttributeField(field, "Title", "string", true);
                XMLSchemaHelper.AddAttributeField(field, "Name", "string", true);
            }

            // Write the Schema to a string
            return XMLSchemaHelper.GetSchemaString(schema);
        }

        /// <summary>
        /// Always returns a new folder object. A null or empty value becomes an empty Url, so
        /// callers never get a null Url from here.
        /// </summary>
        internal static K2SPFolder GetFolderObj(string value)
        {
            K2SPFolder returnValue = null;

            returnValue = new K2SPFolder();
            if (value != null && value != string.Empty)
            {
                returnValue.Url = value;
            }
            else
            {
                returnValue.Url = "";
            }

            return returnValue;
        }

        /// <summary>
        /// With a null host nothing changes. When the current wizard is a Wizard whose definition
        /// has a parent, the plugin context is the Activity of that parent taken as an Event. With
        /// no parent, or when the current wizard is not a Wizard, the context is the host's
        /// ServiceProvider. The window-handle fallback runs only in the Wizard branch.
        /// </summary>
        public static void AddContextService(K2TextBox k2TextBox, SourceCode.Framework.IWizardHostService wizardHost)
        {
            if (wizardHost != null)
            {
                Wizard wizard = wizardHost.CurrentWizard as Wizard;
                if (wizard != null)
                {
                    if (wizard.Definition.Parent != null)
                    {
                        k2TextBox.PluginContext = (wizard.Definition.Parent as Event).Activity;
                    }
                    else if (wizard.Definition.Parent == null)
                    {
                        k2TextBox.PluginContext = wizardHost.ServiceProvider;
                    }
                    if (k2TextBox.ParentWindow == null)
                    {
                        //SmartObjectBrowserForm.SBDialog needs a window handle and the paren wizard window of DynamicNameEditor has not yet been created
                        k2TextBox.ParentWindowHandle = wizardHost.WindowHandle;
                    }
                }
                else
                {
                    k2TextBox.PluginContext = wizardHost.ServiceProvider;
                }
            }
        }

        /// <summary>
        /// Chooses the plugin context as the host overload does, but through baseWizard.Host. It
        /// then resolves the parent window in this order: keep an existing one, else use the host's
        /// AvalonWindowObject when it is a Window, else fall back to the host's native
        /// WindowHandle. The window steps run whatever the type of the current wizard.
        /// </summary>
        public static void AddContextService(K2TextBox k2TextBox, PropertyWizard baseWizard)
        {
            if (baseWizard != null && baseWizard.Host != null)
            {
                Wizard wizard = baseWizard.Host.CurrentWizard as Wizard;
                if (wizard != null)
                {
                    if (wizard.Definition.Parent != null)
                    {
                        k2TextBox.PluginContext = (wizard.Definition.Parent as Event).Activity;
                    }
                    else if (wizard.Definition.Parent == null)
                    {
                        k2TextBox.PluginContext = baseWizard.Host.ServiceProvider;
                    }
                }
                else
                {
                    k2TextBox.PluginContext = baseWizard.Host.ServiceProvider;
                }
                if (k2TextBox.ParentWindow == null)
                {
                    // The "as" cast gives null when AvalonWindowObject is not a Window, which
                    // sends control on to the handle fallback below.
                    k2TextBox.ParentWindow = baseWizard.Host.AvalonWindowObject as Window;
                }
                if (k2TextBox.ParentWindow == null)
                {
                    //SmartObjectBrowserForm.SBDialog needs a window handle and the paren wizard window of DynamicNameEditor has not yet been creat
                    k2TextBox.ParentWindowHandle = baseWizard.Host.WindowHandle;
                }
            }
        }

        /// <summary>
        /// The default type and the context are set only when baseWizard and its Host are present.
        /// With either missing, the text box is left completely unchanged.
        /// </summary>
        public static void AddContextService(K2TextBox k2TextBox, PropertyWizard baseWizard, Type environmentField)
        {
            if (baseWizard != null && baseWizard.Host != null)
            {
                k2TextBox.DefaultTypeToSelect = environmentField;
                AddContextService(k2TextBox, baseWizard);
            }
        }

        /// <summary>
        /// Every overload that takes a filter first applies the overload with the same flags and
        /// then sets FieldPartFilter. The flag-only overloads just assign their properties, and
        /// flags an overload does not take keep their current values.
        /// </summary>
        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired, Type[] filter)
        {
            SetK2TextboxProperties(k2TextBox, isRequired);
            k2TextBox.FieldPartFilter = filter;
        }

        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired)
        {
            k2TextBox.IsRequired = isRequired;
        }

        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired, bool allowDrop, bool allowUserInput, Type[] filter)
        {
            SetK2TextboxProperties(k2TextBox, isRequired, allowDrop, allowUserInput);
            k2TextBox.FieldPartFilter = filter;
        }

        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired, bool allowDrop, bool allowUserInput)
        {
            k2TextBox.IsRequired = isRequired;
            k2TextBox.AllowDrop = allowDrop;
            k2TextBox.AllowUserInput = allowUserInput;
        }

        /// <summary>
        /// This is the widest overload, which also sets SingleField before applying the filter.
        /// </summary>
        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired, bool allowDrop, bool allowUserInput, bool singleField, Type[] filter)
        {
            SetK2TextboxProperties(k2TextBox, isRequired, allowDrop, allowUserInput, singleField);
            k2TextBox.FieldPartFilter = filter;
        }

        public static void SetK2TextboxProperties(K2TextBox k2TextBox, bool isRequired, bool allowDrop, bool allowUserInput, bool singleField)
        {
            k2TextBox.IsRequired = isRequired;
            k2TextBox.AllowDrop = allowDrop;
            k2TextBox.AllowUserInput = allowUserInput;
            k2TextBox.SingleField = singleField;
        }

        /// <summary>
        /// Wraps one string as the only part of a new SolriVo.
        /// </summary>
        public static SolriVo GetNewSolriVo(string value)
        {
            SolriVo returnObject = new SolriVo();
            returnObject.Parts.Add(value);
            return returnObject;
        }

        /// <summary>
        /// Converts a GDI+ bitmap to an ImageSource through PNG encoding and wraps it in a new WPF
        /// Image. GetImage below performs the same steps.
        /// </summary>
        public static Controls.Image GetIcon(Bitmap image)
        {
            Controls.Image icon = new Controls.Image();
            icon.Source = WizardFramework.Controls.CommonMethods.CreateBitmapFromSource(image, ImageFormat.Png);
            return icon;
        }

        /// <summary>
        /// Returns false in three cases, true otherwise. These are: own value empty, value required
        /// and definition value empty; own value empty, value required and definition value failing
        /// CheckForUrl; own value non-empty but failing CheckForUrl. For example, site "" with
        /// isValueRequired false gives true whatever the definition holds. pingUrl and
        /// credentialCache are passed straight to CheckForUrl.
        /// </summary>
        public static bool EvaluateSharePointSite(SolriVo sharePointSite, SolriVo wizardDefinitionSharePointSite, bool pingUrl, bool isValueRequired, CredentialCache credentialCache)
        {
            bool returnValue = true;

            if (sharePointSite.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointSite.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointSite.DesignTimeValue.Length != 0 && !K2Regex.CheckForUrl(wizardDefinitionSharePointSite.DesignTimeValue, pingUrl, credentialCache))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (sharePointSite.DesignTimeValue.Length != 0 && !K2Regex.CheckForUrl(sharePointSite.DesignTimeValue, pingUrl, credentialCache))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same decision tree as EvaluateSharePointSite but with no URL check. A value is rejected
        /// when K2Regex.CheckForExpression returns true for it, both for the folder's own value and
        /// for the definition fallback.
        /// </summary>
        public static bool EvaluateSharePointFolder(SolriVo sharePointFolder, SolriVo wizardDefinitionSharePointFolder, bool isValueRequired)
        {
            bool returnValue = true;

            if (sharePointFolder.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointFolder.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointFolder.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointFolder.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (sharePointFolder.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(sharePointFolder.DesignTimeValue))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Works like EvaluateSharePointSite on the text box's SolriVo, with one check added first.
        /// A text box reporting IsEmpty fails even when isValueRequired is false. Past that check,
        /// an empty DesignTimeValue uses the definition value only when a value is required.
        /// </summary>
        public static bool EvaluateSharePointSiteField(K2TextBox k2TextBoxSharePointSite, SolriVo wizardDefinitionSharePointSite, bool pingUrl, bool isValueRequired, CredentialCache credentialCache)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointSite.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointSite.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointSite.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointSite.DesignTimeValue.Length != 0 && !K2Regex.CheckForUrl(wizardDefinitionSharePointSite.DesignTimeValue, pingUrl, credentialCache))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointSite.SolriVo.DesignTimeValue.Length != 0 && !K2Regex.CheckForUrl(k2TextBoxSharePointSite.SolriVo.DesignTimeValue, pingUrl, credentialCache))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Follows the text-box pattern: IsEmpty fails at once, an empty DesignTimeValue falls back
        /// to the definition value only when required, and any value checked is rejected when
        /// CheckForExpression returns true.
        /// </summary>
        public static bool EvaluateSharePointListField(K2TextBox k2TextBoxSharePointList, SolriVo wizardDefinitionSharePointList, bool isValueRequired)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointList.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointList.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointList.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointList.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointList.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointList.SolriVo.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(k2TextBoxSharePointList.SolriVo.DesignTimeValue))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same rules as EvaluateSharePointListField, applied to a folder text box and its
        /// definition value.
        /// </summary>
        public static bool EvaluateSharePointFolderField(K2TextBox k2TextBoxSharePointFolder, SolriVo wizardDefinitionSharePointFolder, bool isValueRequired)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointFolder.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointFolder.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointFolder.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointFolder.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointFolder.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointFolder.SolriVo.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(k2TextBoxSharePointFolder.SolriVo.DesignTimeValue))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same rules as EvaluateSharePointListField, applied to a group text box and its
        /// definition value.
        /// </summary>
        public static bool EvaluateSharePointGroupField(K2TextBox k2TextBoxSharePointGroup, SolriVo wizardDefinitionSharePointGroup, bool isValueRequired)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointGroup.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointGroup.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointGroup.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointGroup.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointGroup.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointGroup.SolriVo.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(k2TextBoxSharePointGroup.SolriVo.DesignTimeValue))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same rules as EvaluateSharePointListField, applied to a list item text box and its
        /// definition value.
        /// </summary>
        public static bool EvaluateSharePointListItemField(K2TextBox k2TextBoxSharePointListItem, SolriVo wizardDefinitionSharePointListItem, bool isValueRequired)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointListItem.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointListItem.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointListItem.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointListItem.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointListItem.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointListItem.SolriVo.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(k2TextBoxSharePointListItem.SolriVo.DesignTimeValue))
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same pattern as the list check, plus an optional MIME test on the text box's own value.
        /// </summary>
        public static bool EvaluateSharePointPageField(K2TextBox k2TextBoxSharePointPage, SolriVo wizardDefinitionSharePointPage, bool isValueRequired, bool checkForMimeType)
        {
            bool returnValue = true;

            if (k2TextBoxSharePointPage.IsEmpty)
            {
                returnValue = false;
            }
            else if (k2TextBoxSharePointPage.SolriVo.DesignTimeValue.Length == 0)
            {
                if (isValueRequired)
                {
                    if (wizardDefinitionSharePointPage.DesignTimeValue.Length == 0)
                    {
                        returnValue = false;
                    }
                    else if (wizardDefinitionSharePointPage.DesignTimeValue.Length != 0 && K2Regex.CheckForExpression(wizardDefinitionSharePointPage.DesignTimeValue))
                    {
                        returnValue = false;
                    }
                }
            }
            else if (k2TextBoxSharePointPage.SolriVo.DesignTimeValue.Length != 0)
            {
                // The expression test and the MIME test are separate, and either one alone sets
                // the result to false.
                if (K2Regex.CheckForExpression(k2TextBoxSharePointPage.SolriVo.DesignTimeValue))
                {
                    returnValue = false;
                }

                // The MIME test applies only to the text box's own non-empty value, never to the
                // definition fallback.
                if (checkForMimeType && !K2Regex.CheckForMimeType(k2TextBoxSharePointPage.SolriVo.DesignTimeValue, K2Regex.MimeType.ApplicationVndMsSharepointPage))
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true when the selected row's cell text is the empty string, and false otherwise.
        /// A row must be selected, because SelectedIndex -1 makes the Items indexer throw.
        /// </summary>
        public static bool SelectedListViewItemHasValue(Controls.ListView listView, int colomIndex)
        {
            if (((DataRowView)listView.Items[listView.SelectedIndex])[colomIndex].ToString().Equals(""))
            {
                return true;
            }

            return false;
        }

        public static bool ListViewItemsHasValue(Controls.ListView listView, int colomIndex)
        {
            foreach (DataRowView listItem in listView.Items)
            {
                // SolriVo cells count as filled only when they have at least one part; other cells
                // count when their text is non-empty. The first filled row ends the scan with
                // true, and an empty list gives false.
                if (listItem[colomIndex].GetType().Equals(typeof(SolriVo)))
                {
                    // A SolriVo cell with no parts is skipped, so the scan continues with the next
                    // row.
                    if ((listItem[colomIndex] as SolriVo).Parts.Count.Equals(0)) continue;
                    return true;
                }
                else
                {
                    // A DBNull cell's ToString is empty, so it counts as unfilled, just like an
                    // empty string.
                    if (!listItem[colomIndex].ToString().Equals(""))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Judges whether the mouse device's current target belongs to a list view row. A match is
        /// a TextBlock whose logical Parent is a GridViewRowPresenter, a Border whose Child is one,
        /// or a FieldPartRenderer. A missing device or target gives false.
        /// </summary>
        public static bool IsListViewItemSelected(Input.MouseButtonEventArgs e)
        {
            if (e.Device != null && e.Device.Target != null)
            {
                if (e.Device.Target is System.Windows.Controls.TextBlock && (e.Device.Target as System.Windows.Controls.TextBlock).Parent is System.Windows.Controls.GridViewRowPresenter)
                    return true;

                if (e.Device.Target is System.Windows.Controls.Border && (e.Device.Target as System.Windows.Controls.Border).Child is System.Windows.Controls.GridViewRowPresenter)
                    return true;

                if (e.Device.Target is FieldPartRenderer)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as IsListViewItemSelected, except that any TextBlock target counts, with no
        /// check of its parent, so more clicks are accepted.
        /// </summary>
        public static bool IsK2GridViewItemSelected(Input.MouseButtonEventArgs e)
        {
            if (e.Device != null && e.Device.Target != null)
            {
                if (e.Device.Target is System.Windows.Controls.TextBlock)
                    return true;

                if (e.Device.Target is System.Windows.Controls.Border && (e.Device.Target as System.Windows.Controls.Border).Child is System.Windows.Controls.GridViewRowPresenter)
                    return true;

                if (e.Device.Target is FieldPartRenderer)
                    return true;
            }

            return false;
        }

        public static Controls.Image GetImage(Bitmap image)
        {
            Controls.Image icon = new Controls.Image();

            icon.Source = WizardFramework.Controls.CommonMethods.CreateBitmapFromSource(image, ImageFormat.Png);

            return icon;
        }

        /// <summary>
        /// Replaces any sort with a single key on the named property. Clearing first stops earlier
        /// keys from taking precedence, and Refresh re-applies the view so the rows reorder.
        /// </summary>
        public static void SetListViewSorting(Controls.ListView lvList, string sortColumnName, ListSortDirection sortDirection)
        {
            lvList.Items.SortDescriptions.Clear();

            lvList.Items.SortDescriptions.Add(new SortDescription(sortColumnName, sortDirection));

            lvList.Items.Refresh();
        }
       
        /// <summary>
        /// Reads the part's non-public instance ResolverId property through reflection and compares
        /// its text with a fixed id. It then requires the public Name to equal "Set Attachment",
        /// and both must match for true. The part's runtime type must declare ResolverId, because
        /// GetProperty returns null otherwise and the GetValue call on it throws.
        /// </summary>
        public static bool IsInlineFunctionIPSetAttachmentField(SourceCode.Workflow.Authoring.SolriVoPart droppedPart)
        {
            Type type = droppedPart.GetType();
            object resolverId = type.GetProperty("ResolverId", Reflection.BindingFlags.NonPublic | Reflection.BindingFlags.Instance).GetValue(droppedPart, null);
            if (resolverId != null && resolverId.ToString() == "22d1b47c-1d4a-4a8f-9f7e-3cb991e144c6") //IPsetAttachmentResolver
            {
                // The resolverId variable is reused here to hold the Name value.
                resolverId = type.GetProperty("Name").GetValue(droppedPart, null);
                // The == comparison on strings is ordinal and case-sensitive, so "set attachment"
                // would not match.
                if (resolverId != null && resolverId.ToString() == "Set Attachment")
                {
                    return true;
                }
            }

            return false;
        }
    }
}
