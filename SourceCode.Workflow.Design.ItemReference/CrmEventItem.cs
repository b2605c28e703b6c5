/*
 * Holds the settings of a CRM entity item-reference event: web service URL, organization, entity
 * name, reference name, an attribute dictionary and a return-all flag, each SolriVo setter raising
 * a property-change notification. OnLoad and OnSave move these values to and from serialized
 * content, Clone copies them, and PrepareConfigurationForBuild hands them to the code extender
 * before a build. CreateProcessXmlField keeps the process-level "ItemReferences" XML field in
 * step: it makes sure the field exists, removes the entry stored under the old and current name,
 * appends freshly built reference XML, then records the name as original. CreateAttributesXml
 * flattens the attribute dictionary into one XML-valued SolriVo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReference;
using SourceCode.Workflow.Design.ItemReference.Properties;

namespace SourceCode.Workflow.Design.ItemReference
{
	public class CrmEventItem : EventItem
	{
		/// <summary>
		/// Created with the item so OnLoad can fill it directly; Dispose sets it to null and the
		/// public setter accepts any value, which is why Clone and OnSave test it for null.
		/// </summary>
		private AttributeDictionary _attributes = new AttributeDictionary();
		/// <summary>
		/// Rebuilt from Attributes by CreateAttributesXml, then saved and passed to the build
		/// configuration as a field of its own.
		/// </summary>
		private SolriVo _attributesXml;
		private const string _attributesXmlConstant = "AttributesXml";
		private SolriVo _entityName;
		private const string _entityNameConstant = "EntityName";
		private SolriVo _itemReference;
		private const string _itemReferenceConstant = "ItemReference";
		private SolriVo _organizationName;
		private const string _organizationNameConstant = "OrganizationName";
		/// <summary>
		/// This is the reference name as it was loaded or last written to the process field.
		/// RemoveReferenceXmlField uses it to find the
		/// entry that was stored under the old name after a rename.
		/// </summary>
		private string _originalItemReference;
		/// <summary>
		/// A plain bool has no empty state, so OnSave always writes it, unlike the SolriVo fields.
		/// </summary>
		private bool _returnAllItems;
		private const string _returnAllItemsConstant = "ReturnAllItems";
		private SolriVo _webServiceUrl;
		private const string _webServiceUrlConstant = "WebServiceUrl";

		/// <summary>
		/// The item gets its own CodeExtender, which PrepareCodeFiles and
		/// PrepareConfigurationForBuild later fill.
		/// </summary>
		public CrmEventItem()
		{
			Extender = new CodeExtender();
		}

		public AttributeDictionary Attributes
		{
			get { return _attributes; }
			set { _attributes = value; }
		}

		public SolriVo AttributesXml
		{
			get { return _attributesXml; }
			set { OnNotifyPropertyChanged(_attributesXmlConstant, ref _attributesXml, value); }
		}

		public SolriVo EntityName
		{
			get { return _entityName; }
			set { OnNotifyPropertyChanged(_entityNameConstant, ref _entityName, value); }
		}


		public SolriVo ItemReference
		{
			get { return _itemReference; }
			set { OnNotifyPropertyChanged(_itemReferenceConstant, ref _itemReference, value); }
		}

		public SolriVo OrganizationName
		{
			get { return _organizationName; }
			set { OnNotifyPropertyChanged(_organizationNameConstant, ref _organizationName, value); }
		}

		/// <summary>
		/// Names the assembly the generated code links against; a new array is built on each read.
		/// </summary>
		protected override string[] References
		{
			get
			{
				var references = new List<string>
				                 	{
				                 		"SourceCode.Workflow.Common.ItemReference.dll"
				                 	};

				return references.ToArray();
			}
		}

		public bool ReturnAllItems
		{
			get { return _returnAllItems; }
			set { OnNotifyPropertyChanged(_returnAllItemsConstant, ref _returnAllItems, value); }
		}

		public SolriVo WebServiceUrl
		{
			get { return _webServiceUrl; }
			set { OnNotifyPropertyChanged(_webServiceUrlConstant, ref _webServiceUrl, value); }
		}

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		/// <typeparam name="T">Must be of type CrmEventItem.</typeparam>
		/// <returns>A clone of the CrmEventItem.</returns>
		public override T Clone<T>()
		{
			// Only non-empty fields are cloned, so empty fields stay null on the clone. Attribute
			// values are cloned one by one so the clone does not share SolriVo instances with this
			// item.
			var clone = base.Clone<CrmEventItem>();

			if (!SolriVo.IsNullOrEmpty(_webServiceUrl))
			{
				clone.WebServiceUrl = _webServiceUrl.Clone<SolriVo>();
			}

			if (!SolriVo.IsNullOrEmpty(_organizationName))
			{
				clone.OrganizationName = _organizationName.Clone<SolriVo>();
			}

			if (!SolriVo.IsNullOrEmpty(_entityName))
			{
				clone.EntityName = _entityName.Clone<SolriVo>();
			}

			if (!SolriVo.IsNullOrEmpty(_itemReference))
			{
				clone.ItemReference = _itemReference.Clone<SolriVo>();
			}

			if (!SolriVo.IsNullOrEmpty(_attributesXml))
			{
				clone.AttributesXml = _attributesXml.Clone<SolriVo>();
			}

			// Copied without a check, since a bool has no empty state to skip.
			clone.ReturnAllItems = _returnAllItems;

			if (Attributes != null)
			{
				foreach (PersistableObjectDictionaryEntry entry in Attributes)
				{
					clone.Attributes.Add(entry.Key, entry.Value.Clone<SolriVo>());
				}
			}

			// The as cast yields null when T is not CrmEventItem or one of its base types.
			return clone as T;
		}

		public void CreateAttributesXml()
		{
			// With no attributes the XML is cleared to null rather than left holding an older
			// result.
			if (Attributes == null || Attributes.Count == 0)
			{
				AttributesXml = null;
				return;
			}

			var writer = new XmlPartWriter();

			// Output shape: <attributes><attribute
			// name="key"><value>parts</value></attribute>...</attributes>, one attribute element
			// per dictionary entry.
			writer.WriteStartElement("attributes");
			foreach (PersistableObjectDictionaryEntry attribute in Attributes)
			{
				// The cast requires each entry value to be a SolriVo; any other value throws
				// InvalidCastException.
				var field = (SolriVo)attribute.Value;
				writer.WriteStartElement("attribute");
				writer.WriteAttributeValue("name", attribute.Key);
				writer.WriteStartElement("value");
				// Each part of the field is wrapped in a DecoratorPart flagged to carry its script
				// delimiters, and the wrapped parts are written as the element's value.
				writer.WriteValue(field.Parts.ToArray().Select(p => new DecoratorPart(p, DecoratorPartOptions.HasScriptDelimiter | DecoratorPartOptions.IncludeScriptDelimiters)).ToArray());
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			// Built from the writer's parts, so the result is a SolriVo made of parts rather than
			// a plain string.
			AttributesXml = new SolriVo(writer.Parts);
		}

		/// <summary>
		/// Order matters: the field must exist before removal loads its XML, and removal needs
		/// _originalItemReference still holding the previous name, which is updated only after the
		/// new entry is added.
		/// </summary>
		public void CreateProcessXmlField()
		{
			InitializeReferencesXmlField();
			RemoveReferenceXmlField();
			// When ToReferenceXml returns null, AddReferenceXmlField throws ArgumentNullException
			// after the removal step has already run.
			AddReferenceXmlField(ToReferenceXml());
			_originalItemReference = ItemReference.DesignTimeValue;
		}

		/// <summary>
		/// Builds the Item Reference XML from the EventItem settings.
		/// </summary>
		/// <returns>The item reference xml.</returns>
		public string ToReferenceXml()
		{
			// Returns null when any of the four required fields is null or has no design-time
			// value.
			if (ItemReference.IsEmpty() || WebServiceUrl.IsEmpty() || OrganizationName.IsEmpty() || EntityName.IsEmpty())
			{
				return null;
			}

			// The design-time URL is resolved through CrmEnvironmentSettingsHelper; a null result
			// also gives null XML.
			var webServiceUrl = CrmEnvironmentSettingsHelper.GetWebServiceUrl(WebServiceUrl.DesignTimeValue);

			if (webServiceUrl == null)
			{
				return null;
			}

			var itemElement = new StringBuilder();

			var settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			// With the declaration omitted the string can be read back as a single node, e.g.
			// <itemReference type="CRMEntity"
			// name="Order"><settings><webServiceUrl>…</webServiceUrl><organizationName>…</organizationName><entityName>…</entityName></settings></itemReference>.
			using (var writer = XmlWriter.Create(itemElement, settings))
			{
				writer.WriteStartElement("itemReference");
				writer.WriteAttributeString("type", ReferenceItemEventAction.CRMEntity.ToString());
				writer.WriteAttributeString("name", ItemReference.DesignTimeValue);
				writer.WriteStartElement("settings");
				writer.WriteElementString("webServiceUrl", webServiceUrl.ToString());
				writer.WriteElementString("organizationName", OrganizationName.DesignTimeValue);
				writer.WriteElementString("entityName", EntityName.DesignTimeValue);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			return itemElement.ToString();
		}

		/// <summary>
		/// Owned fields are disposed only on explicit disposal, but the references are cleared in
		/// both cases before the base class runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_itemReference != null)
					_itemReference.Dispose();
				if (_webServiceUrl != null)
					_webServiceUrl.Dispose();
				if (_organizationName != null)
					_organizationName.Dispose();
				if (_entityName != null)
					_entityName.Dispose();
				if (_attributes != null)
					_attributes.Dispose();
				if (_attributesXml != null)
					_attributesXml.Dispose();
			}

			_itemReference = null;
			_webServiceUrl = null;
			_organizationName = null;
			_entityName = null;
			_attributes = null;
			_attributesXml = null;

			base.Dispose(disposing);
		}

		protected override void OnLoad(ISerializationInfo content)
		{
			// Each setting is assigned only when present in the content, so absent ones keep their
			// current values.
			base.OnLoad(content);

			if (content.HasProperty(_itemReferenceConstant))
			{
				ItemReference = content.GetPropertyAsPersistableObject(_itemReferenceConstant) as SolriVo;
				_originalItemReference = ItemReference.DesignTimeValue;
			}

			if (content.HasProperty(_webServiceUrlConstant))
			{
				WebServiceUrl = content.GetPropertyAsPersistableObject(_webServiceUrlConstant) as SolriVo;
			}

			if (content.HasProperty(_organizationNameConstant))
			{
				OrganizationName = content.GetPropertyAsPersistableObject(_organizationNameConstant) as SolriVo;
			}

			if (content.HasProperty(_entityNameConstant))
			{
				EntityName = content.GetPropertyAsPersistableObject(_entityNameConstant) as SolriVo;
			}

			if (content.HasProperty(_attributesXmlConstant))
			{
				AttributesXml = content.GetPropertyAsPersistableObject(_attributesXmlConstant) as SolriVo;
			}

			if (content.HasProperty(_returnAllItemsConstant))
			{
				ReturnAllItems = content.GetPropertyAsBoolean(_returnAllItemsConstant);
			}

			// Attributes.Load reads the list only when the content holds an "Attributes" property.
			Attributes.Load(content);
		}

		protected override void OnSave(ISerializationInfo content)
		{
			// SolriVo fields are written only when they have at least one part, so an empty field
			// is absent from the content and keeps its prior value on load.
			base.OnSave(content);

			content.SetPropertyIfNotEmpty(_itemReferenceConstant, _itemReference);
			content.SetPropertyIfNotEmpty(_webServiceUrlConstant, _webServiceUrl);
			content.SetPropertyIfNotEmpty(_itemReferenceConstant, _itemReference);
			content.SetPropertyIfNotEmpty(_organizationNameConstant, _organizationName);
			content.SetPropertyIfNotEmpty(_entityNameConstant, _entityName);
			content.SetPropertyIfNotEmpty(_attributesXmlConstant, _attributesXml);
			content.SetProperty(_returnAllItemsConstant, _returnAllItems);

			// Attributes can be null after Dispose or through the setter.
			if (Attributes != null)
			{
				Attributes.Save(content);
			}
		}

		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles();

			// Code files are read from disk only when the extender has none, so files already
			// attached are kept; the resolver is keyed on the "ItemReference" name and disposed
			// after enumeration.
			if (Extender.CodeFiles.Count == 0)
			{
				using (var resolver = new CodeFileResolver(Extender, _itemReferenceConstant))
				{
					foreach (CodeFile codeFile in resolver.GetCodeFilesFromDisk())
					{
						Extender.CodeFiles.Add(codeFile);
					}
				}
			}
		}

		/// <summary>
		/// Fills Extender.Configuration under the same names used for serialization.
		/// </summary>
		protected override void PrepareConfigurationForBuild()
		{
			base.PrepareConfigurationForBuild();

			// Every configuration key is given at least an empty SolriVo, so the build always
			// finds each key. A value that is already configured is kept when the local field is
			// null.
			if (_itemReference == null)
			{
				if (Extender.Configuration[_itemReferenceConstant] == null)
				{
					Extender.Configuration[_itemReferenceConstant] = new SolriVo();
				}
			}
			else
			{
				Extender.Configuration[_itemReferenceConstant] = _itemReference;
			}

			if (_webServiceUrl == null)
			{
				if (Extender.Configuration[_webServiceUrlConstant] == null)
				{
					Extender.Configuration[_webServiceUrlConstant] = new SolriVo();
				}
			}
			else
			{
				Extender.Configuration[_webServiceUrlConstant] = _webServiceUrl;
			}

			if (_organizationName == null)
			{
				if (Extender.Configuration[_organizationNameConstant] == null)
				{
					Extender.Configuration[_organizationNameConstant] = new SolriVo();
				}
			}
			else
			{
				Extender.Configuration[_organizationNameConstant] = _organizationName;
			}

			if (_entityName == null)
			{
				if (Extender.Configuration[_entityNameConstant] == null)
				{
					Extender.Configuration[_entityNameConstant] = new SolriVo();
				}
			}
			else
			{
				Extender.Configuration[_entityNameConstant] = _entityName;
			}

			// The flag is rebuilt each time as a typed bool field, because a plain bool is not a
			// SolriVo.
			Extender.Configuration[_returnAllItemsConstant] = SolriVoFactory.CreateSolriVo(_returnAllItems);

			if (_attributesXml == null)
			{
				if (Extender.Configuration[_attributesXmlConstant] == null)
				{
					Extender.Configuration[_attributesXmlConstant] = new SolriVo();
				}
			}
			else
			{
				Extender.Configuration[_attributesXmlConstant] = _attributesXml;
			}
		}

		/// <summary>
		/// Adds a reference XML field to the Process.
		/// </summary>
		/// <param name="itemReferenceXml">The reference xml to add to the process.</param>
		private void AddReferenceXmlField(string itemReferenceXml)
		{
			// Requires InitializeReferencesXmlField to have run, since it loads the current
			// "ItemReferences" value and appends under its itemReferences root.
			if (itemReferenceXml == null)
			{
				throw new ArgumentNullException("itemReferenceXml");
			}

			var doc = new XmlDocument();
			try
			{
				doc.LoadXml(Process.XmlFields["ItemReferences"].Value);
				XmlNode elReferences = doc.SelectSingleNode("itemReferences");

				//// Create a new reference
				using (var stringReader = new StringReader(itemReferenceXml))
				{
					using (XmlReader xmlReader = XmlReader.Create(stringReader))
					{
						// ReadNode creates the node within doc, which lets it be appended to that
						// document's root.
						XmlNode reference = doc.ReadNode(xmlReader);
						// Set the value
						elReferences.AppendChild(reference);
					}
				}
				// The whole document is serialized back into the field's value.
				Process.XmlFields["ItemReferences"].Value = doc.InnerXml;
			}
			finally
			{
				doc = null;
			}
		}

		/// <summary>
		/// A new field starts as an empty &lt;itemReferences/&gt; element, used both as value and
		/// metadata, with the embedded CrmSchema.xml text stored as SchemaURI.
		/// </summary>
		private void InitializeReferencesXmlField()
		{
			if (Process.XmlFields.Contains("ItemReferences"))
			{
				// Nothing to do if the XML Field already exists.
				return;
			}

			// Creates the new xml
			var newXml = new StringBuilder();
			var settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(newXml, settings))
			{
				writer.WriteStartElement("itemReferences");
				writer.WriteEndElement();
			}

			// Gets the embedded resource which corresponds to the schema
			string schema;
			Assembly thisAssembly = Assembly.GetExecutingAssembly();
			// Embedded resource names carry a namespace prefix, so the first one whose name
			// contains "CrmSchema.xml" is taken.
			string fullResourceName =
				(from i in thisAssembly.GetManifestResourceNames() where i.Contains("CrmSchema.xml") select i).FirstOrDefault();
			using (var stream = thisAssembly.GetManifestResourceStream(fullResourceName))
			{
				using (var sr = new StreamReader(stream))
				{
					schema = sr.ReadToEnd();
				}
			}
			var xmlField = new XmlField("ItemReferences")
			               	{
			               		Description = Resources.CrmReferenceFieldDescription,
			               		Value = newXml.ToString(),
			               		MetaData = newXml.ToString(),
			               		SchemaURI = schema
			               	};

			Process.XmlFields.Add(xmlField);
		}

		/// <summary>
		/// Deletes a reference XML field from the Process.
		/// </summary>
		private void RemoveReferenceXmlField()
		{
			// Example: an item loaded as "Order" and renamed "Invoice" loses the first "Order"
			// entry and then the first "Invoice" entry, so the following add leaves one entry
			// under the new name.
			var doc = new XmlDocument();
			try
			{
				doc.LoadXml(Process.XmlFields["ItemReferences"].Value);
				XmlNode root = doc.SelectSingleNode("itemReferences");
				// Without an itemReferences root nothing is removed.
				if (root == null)
				{
					return;
				}

				// Updates the reference xml field by removing the reference specified.
				XmlNode oldRef =
					root.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "itemReference[@name='{0}']",
					                                    _originalItemReference));
				if (oldRef != null)
				{
					root.RemoveChild(oldRef);
					// The field value is rewritten after each removal, so it reflects every change
					// made so far.
					Process.XmlFields["ItemReferences"].Value = doc.OuterXml;
				}

				XmlNode xnRef =
					root.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "itemReference[@name='{0}']",
					                                    ItemReference.DesignTimeValue));
				if (xnRef != null)
				{
					root.RemoveChild(xnRef);
					Process.XmlFields["ItemReferences"].Value = doc.OuterXml;
				}
			}
			finally
			{
				doc = null;
			}
		}
	}
}
