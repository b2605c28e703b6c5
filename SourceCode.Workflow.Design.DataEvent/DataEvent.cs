/*
 * Defines a server-side workflow event whose item holds a list of source-to-destination field
 * mappings. The item saves and loads those mappings and turns them into build output. When code
 * files are prepared, a companion ".mappings.cs" file is added next to the template files read
 * from disk, and on later calls it is filled with C# generated from the item. Before a build,
 * CreateEventXml rewrites the mappings as XML held in the event code. That event code is copied
 * into the extender's configuration, and the mappings file is regenerated.
 */
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Framework.Collections;
using SourceCode.Framework.Design;


namespace SourceCode.Workflow.Design.DataEvent
{
  [K2ImageAttribute(typeof(SourceCode.Workflow.Design.DataEvent.Resources.DataMappingsIcon))]
	public class DataEvent : Event
	{
     #region Properties

		/// <summary>
		/// Hides the base property with a typed view; the getter returns null if the base item has
		/// been replaced by something that is not a DataEventItem.
		/// </summary>
		public new DataEventItem EventItem
		{
			get { return base.EventItem as DataEventItem; }
			set { base.EventItem = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Every new event starts with a fresh DataEventItem and is marked as a server event.
		/// </summary>
		public DataEvent()
			: base()
		{
			base.EventItem = new DataEventItem();
			base.Type = EventTypes.Server;
		}

		public DataEvent(DataEvent Event)
			: this()
		{
		}

		#endregion

		#region Methods
		/// <summary>
		/// Clones through the base as a DataEvent and casts with "as", so a T that a DataEvent
		/// cannot be converted to yields null rather than an exception.
		/// </summary>
		public override T Clone<T>()
		{
			return base.Clone<DataEvent>() as T;
		}

		#endregion

	}
	public class DataEventItem : EventItem
	{
		#region Properties
		/// <summary>
		/// Aliases share the three underlying values 0, 1 and 2, so for example Action ==
		/// eAction.Create is true whenever the action is TRANSFERDATA. TRANSFERDATA is the default
		/// for a new or unloaded item.
		/// </summary>
		public enum eAction : int { TRANSFERDATA, TRANSFORMDATA, MANIPULATEXMLDATA,
			// The names the wizard's pages (073) give the same three actions.
			Transfer = TRANSFERDATA, Create = TRANSFERDATA, CreateAWorkflow = TRANSFERDATA, EventToSmartBox = TRANSFERDATA, TransferXmlFields = TRANSFERDATA,
			Transform = TRANSFORMDATA, Update = TRANSFORMDATA, UpdateORSetAWorkflowField = TRANSFORMDATA, EventToDataXslt = TRANSFORMDATA, TransformSourceXml = TRANSFORMDATA,
			Manipulate = MANIPULATEXMLDATA, XML = MANIPULATEXMLDATA, DataToEvent = MANIPULATEXMLDATA, CopySourceXml = MANIPULATEXMLDATA };
		/// <summary>
		/// Static, so one cache is shared by all items; the CredentialCache property reads and
		/// replaces this same field.
		/// </summary>
		public static System.Net.CredentialCache _credentialCache = new System.Net.CredentialCache();
		private List<string> _references;
		private string _errorMessage;
		private string _exceptionMessage;
		private SolriVo _eventCode;
		private eAction _action;
		private Mapping _mapping;
		private MappingCollection _mappingCollection;

		public DataEventItem()
			: base()
		{
			base.Extender = new WindowsWorkflowExtender();
			// Assigned through the property, so the change notification fires, and the collection
			// is owned by this item.
			MappingCollection = new MappingCollection(this);
			_references = new List<string>();
		}

		protected override ValidationErrorCollection Validate()
		{
			return base.Validate();
		}
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);

			// Each value is read only when present, so content saved without it keeps the
			// constructor defaults.
			if (content.HasProperty("EventCode"))
			{
				_eventCode = (SolriVo)content.GetPropertyAsPersistableObject("EventCode");
			}
			if (content.HasProperty("Action"))
			{
				_action = (eAction)content.GetPropertyAsEnum("Action", typeof(eAction));
			}
			// The property getter guarantees a collection exists for the stored list to be loaded
			// into.
			if (content.HasProperty("MappingCollection"))
				content.GetListProperty("MappingCollection", MappingCollection);
		}

		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			// Event code is written only when it holds something, while the action is always
			// written.
			if (SolriVo.IsNullOrEmpty(_eventCode) == false)
				content.SetProperty("EventCode", _eventCode);

			content.SetProperty("Action", this._action);
			// Uses the field rather than the property so that saving never creates an empty
			// collection just to write it.
			if (null != _mappingCollection)
			{
				content.SetListProperty("MappingCollection", (System.Collections.IEnumerable)_mappingCollection);
			}
		}

		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles();


			// The first call with no code files only creates them. Content is generated on a later
			// call or during build configuration.
			if (Extender.Process != null)
			{
				if (Extender.CodeFiles.Count == 0)
				{
					// Each .cs template turns the name of the added file into its ".mappings.cs"
					// sibling, and the last .cs file seen wins. For example, "EventItem.cs" gives
					// "EventItem.mappings.cs". If no .cs file is found, the name stays
					// "__generatedCode.cs", which the ".mappings.cs" searches in this class do not
					// match.
					CodeFile[] files = new CodeFileResolver(Extender, "Design.DataEventItem\\EventItem").GetCodeFilesFromDisk();
					string path = "__generatedCode.cs";
					foreach (CodeFile cf in files)
					{
						if (System.IO.Path.GetExtension(cf.OriginalFileName) == ".cs")
							path = System.IO.Path.ChangeExtension(cf.OriginalFileName, ".mappings.cs");
						Extender.CodeFiles.Add(cf);
					}
					// Added with no content; GenerateCode fills it later.
					CodeFile code = new CodeFile();
					code.OriginalFileName = path;
					Extender.CodeFiles.Add(code);
				}
				else
				{
					// Only the first file ending in ".mappings.cs" (any case) is regenerated.
					foreach (CodeFile cf in Extender.CodeFiles)
					{
						if ((cf.OriginalFileName != null) && cf.OriginalFileName.EndsWith(".mappings.cs", StringComparison.InvariantCultureIgnoreCase))
						{
							this.GenerateCode(cf, false);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a CodeDom unit from this item and renders it as C# with default generator
		/// options.
		/// </summary>
		public void GenerateCode(CodeFile cf, bool duringCompile)
		{
			System.CodeDom.CodeCompileUnit compileUnit = Generation.CodeGeneration.Generate(this);
			Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
			using (System.IO.StringWriter sw = new System.IO.StringWriter())
			{
				provider.GenerateCodeFromCompileUnit(compileUnit, sw, new System.CodeDom.Compiler.CodeGeneratorOptions());
				string content = sw.ToString();
				// The content is reassigned only when the generated text differs from what the
				// file already holds.
				if (cf.Content != content)
					cf.Content = content;
			}

		}

		protected override void PrepareConfigurationForBuild()
		{
			base.PrepareConfigurationForBuild();
			// Must run before the configuration is set, because it replaces _eventCode with
			// freshly built XML that is then stored under "EventCode".
			CreateEventXml();
			Extender.Configuration["EventCode"] = _eventCode;

			foreach (CodeFile cf in Extender.CodeFiles)
			{
				if ((cf.OriginalFileName != null) && cf.OriginalFileName.EndsWith(".mappings.cs", StringComparison.InvariantCultureIgnoreCase))
				{
					this.GenerateCode(cf, true);
					return;
				}
			}
		}

		/// <summary>
		/// Child objects are disposed only when disposing is true, but the references are cleared
		/// in both cases. After this, the lazy getters EventCode, MappingCollection and CurrentItem
		/// would create new instances if called.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_eventCode != null)
				{
					_eventCode.Dispose();
				}
				if (_mappingCollection != null && _mappingCollection.Count > 0)
				{
					foreach (Mapping o in _mappingCollection)
						o.Dispose();
					_mappingCollection.Clear();

				}
			}

			if (_eventCode != null) { _eventCode = null; }
			if (_mappingCollection != null) { _mappingCollection = null; }
			_mapping = null;
			_references = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// This override copies only the action and deep copies of each mapping onto the base
		/// clone.
		/// </summary>
		public override T Clone<T>()
		{
			DataEventItem item = base.Clone<DataEventItem>();
			item._action = this._action;
			foreach (Mapping o in _mappingCollection)
			{
				item.MappingCollection.Add(o.Clone<Mapping>());
			}
			return item as T;
		}

		#endregion

		#region Public Funcions
		public eAction Action
		{
			get { return _action; }
			set
			{
				base.OnNotifyPropertyChanged<eAction>("Action", ref _action, value);
			}
		}

		/// <summary>
		/// The first read creates an event code bound to this item through the setter, so a change
		/// notification is raised.
		/// </summary>
		public SolriVo EventCode
		{
			get
			{
				if (null == _eventCode)
					this.EventCode = new SolriVo(this);
				return _eventCode;
			}
			set
			{
				base.OnNotifyPropertyChanged<SolriVo>("EventCode", ref _eventCode, value);
			}
		}

		public System.Net.CredentialCache CredentialCache
		{
			get
			{
				// Recreates the shared cache if it was set to null.
				if (_credentialCache == null) _credentialCache = new System.Net.CredentialCache();
				return _credentialCache;
			}
			set { _credentialCache = value; }
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { this._errorMessage = value; }
		}

		public string ExceptionMessage
		{
			get { return _exceptionMessage; }
			set { this._exceptionMessage = value; }
		}
		/// <summary>
		/// Returns a copy of the list as an array. The list starts empty and is not added to in
		/// this class.
		/// </summary>
		protected override string[] References
		{
			get
			{
				return _references.ToArray();
			}
		}

		#endregion

		#region Mappings

		/// <summary>
		/// Created lazily on first read; unlike the other properties, the setter raises no change
		/// notification.
		/// </summary>
		public Mapping CurrentItem
		{
			get
			{
				if (null == _mapping)
					this.CurrentItem = new Mapping(this);
				return _mapping;
			}
			set
			{
				_mapping = value;
			}
		}

		/// <summary>
		/// Created lazily through the setter, so even a first read raises a change notification.
		/// </summary>
		public MappingCollection MappingCollection
		{
			get
			{
				if (null == _mappingCollection)
					this.MappingCollection = new MappingCollection(this);
				return _mappingCollection;
				
			}
			set
			{
				base.OnNotifyPropertyChanged<MappingCollection>("MappingCollection", ref _mappingCollection, value);
			}

		}

		/// <summary>
		/// Writes ROOT/MappingCollection, with one Mapping per entry. Each Mapping has a Source
		/// (the decorated whole value plus one Field per part) and a Destination that describes
		/// only the first destination part. Each mapping requires at least one destination part.
		/// The result is kept as the new event code, and its design-time value is returned.
		/// </summary>
		public string CreateEventXml()
		{

			try
			{
				// If writing fails, _eventCode is left as this fresh instance bound to the item.
				_eventCode = null;
				_eventCode = new SolriVo(this);
				XmlPartWriter pw = new XmlPartWriter();
				{
					pw.WriteStartElement("ROOT");

					pw.WriteStartElement("MappingCollection");
					foreach (Mapping o in MappingCollection)
					{
						pw.WriteStartElement("Mapping");
						pw.WriteStartElement("Source");
						pw.WriteStartElement("Value");
						pw.WriteValue(new DecoratorPart(o.Source, DecoratorPartOptions.WithOpeningAndClosingBrace));
						pw.WriteEndElement();

						pw.WriteStartElement("FieldCollection");
						foreach (SolriVoPart item in o.Source.Parts)
						{
							pw.WriteStartElement("Field");
							pw.WriteStartElement("Name");
							// Data and XML field parts write their field name, and other parts
							// leave Name empty. For example, a data field "Total" with scope
							// "PROCESS" gives Name Total, Type DATAFIELD, an empty Value, Scope
							// PROCESS, and empty XPath and ExtendedXPath.
							if (item is DataFieldPart)
							{
								pw.WriteValue((item as DataFieldPart).DataFieldName);
							}
							else if (item is XmlFieldPart)
							{
								pw.WriteValue((item as XmlFieldPart).XmlFieldName);
							}
							pw.WriteEndElement();
							pw.WriteStartElement("Type");
							if (item is DataFieldPart)
							{
								pw.WriteValue("DATAFIELD");
							}
							else if (item is XmlFieldPart)
							{
								pw.WriteValue("XMLFIELD");
							}
							else if (item is WorkflowContextFieldPart)
							{
								if ((item as WorkflowContextFieldPart).WorkflowContextProperty==WorkflowContextProperty.FolioProperty)
								{
									pw.WriteValue("FOLIOFIELD");
								}else
								{
									pw.WriteValue("OTHER");
								}
							}
							else
							{
								pw.WriteValue("OTHER");
							}
							pw.WriteEndElement();

							// Field parts are identified by name and scope, so their Value stays
							// empty. Any other part writes its own decorated value.
							if (item is DataFieldPart || item is XmlFieldPart)
							{
								pw.WriteStartElement("Value");
								pw.WriteEndElement();
							}
							else
							{
								pw.WriteStartElement("Value");
								pw.WriteValue(new DecoratorPart(item, DecoratorPartOptions.WithOpeningAndClosingBrace));
								pw.WriteEndElement();
							}

							pw.WriteStartElement("Scope");
							if (item is DataFieldPart)
							{
								pw.WriteValue((item as DataFieldPart).Scope);
							}
							else if (item is XmlFieldPart)
							{
								pw.WriteValue((item as XmlFieldPart).Scope);
							}
							pw.WriteEndElement();

							pw.WriteStartElement("XPath");
							if (item is XmlFieldPart)
							{
								pw.WriteValue((item as XmlFieldPart).XPath);
							}
							pw.WriteEndElement();

							pw.WriteStartElement("ExtendedXPath");
							if (item is XmlFieldPart)
							{
								pw.WriteValue((item as XmlFieldPart).ExtendedXPath);
							}
							pw.WriteEndElement();

							pw.WriteEndElement();
						}
						pw.WriteEndElement();
						pw.WriteEndElement();
						pw.WriteStartElement("Destination");
						pw.WriteStartElement("Name");
						if (o.Destination.Parts[0] is DataFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as DataFieldPart).DataFieldName);
						}
						else if (o.Destination.Parts[0] is XmlFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as XmlFieldPart).XmlFieldName);
						}
						pw.WriteEndElement();

						// Unlike the source fields, a non-folio context part or any other part
						// leaves the destination Type empty instead of writing "OTHER".
						pw.WriteStartElement("Type");
						if (o.Destination.Parts[0] is DataFieldPart)
						{
							pw.WriteValue("DATAFIELD");
						}
						else if (o.Destination.Parts[0] is XmlFieldPart)
						{
							pw.WriteValue("XMLFIELD");
						}
						else if (o.Destination.Parts[0] is WorkflowContextFieldPart)
						{
							if ((o.Destination.Parts[0] as WorkflowContextFieldPart).WorkflowContextProperty==WorkflowContextProperty.FolioProperty)
							{
								pw.WriteValue("FOLIOFIELD");
							}
						}
						pw.WriteEndElement();

						pw.WriteStartElement("Scope");
						if (o.Destination.Parts[0] is DataFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as DataFieldPart).Scope);
						}
						else if (o.Destination.Parts[0] is XmlFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as XmlFieldPart).Scope);
						}
						pw.WriteEndElement();

						pw.WriteStartElement("XPath");
						if (o.Destination.Parts[0] is XmlFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as XmlFieldPart).XPath);
						}
						pw.WriteEndElement();			
						
						pw.WriteStartElement("ExtendedXPath");
						if (o.Destination.Parts[0] is XmlFieldPart)
						{
							pw.WriteValue((o.Destination.Parts[0] as XmlFieldPart).ExtendedXPath);
						}
						pw.WriteEndElement();

						pw.WriteStartElement("XSD");
						if (o.Destination.Parts[0] is XmlFieldPart)
						{
							string xsdURI=string.Empty;
							// The schema URI is looked up by field name in the process XML fields
							// for "PROCESS" scope. It comes from the activity XML fields for
							// "ACTIVITY" and "DESTINATION" scope. Any other scope writes an empty
							// XSD value.
							if ((o.Destination.Parts[0] as XmlFieldPart).Scope == "PROCESS")
							{
								xsdURI=base.Event.Activity.Process.XmlFields[(o.Destination.Parts[0] as XmlFieldPart).XmlFieldName].SchemaURI;
							}
							else if ((o.Destination.Parts[0] as XmlFieldPart).Scope == "ACTIVITY")
							{
								xsdURI=base.Event.Activity.XmlFields[(o.Destination.Parts[0] as XmlFieldPart).XmlFieldName].SchemaURI;
							}
							else if ((o.Destination.Parts[0] as XmlFieldPart).Scope == "DESTINATION")
							{
								xsdURI=base.Event.Activity.XmlFields[(o.Destination.Parts[0] as XmlFieldPart).XmlFieldName].SchemaURI;
							}
							pw.WriteValue(xsdURI);
						}
						pw.WriteEndElement();

						pw.WriteEndElement();
						pw.WriteEndElement();
					}
					pw.WriteEndElement();

					pw.WriteEndElement();
				}
				// Replaces the temporary instance with one built from the written parts.
				_eventCode = new SolriVo(pw.Parts);

				return _eventCode.DesignTimeValue;
			}
			catch (Exception ex)
			{
				// Callers receive a plain Exception that carries only the original message; the
				// original type and stack trace are not kept.
				throw new Exception(ex.Message);
			}

		}

		#endregion
	}
}
