/*
 * Models one node-level mapping inside a Mapping, plus the collection that holds such nodes. A
 * MappingNode carries a source and a destination SolriVo, four XPath strings, and an eDataOption
 * for each side. It also holds a destination XML sample and XPath fragment, a mapping mode and a
 * sense value. OnLoad and OnSave move each member through ISerializationInfo by key, Clone copies
 * them into a base-made instance, and Dispose drops the SolriVo references. ContainedList expects
 * the container to be a Mapping.
 */
using System;
using System.Collections;
using System.ComponentModel;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Collections;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.DataEvent
{
	#region MappingNode

	public class MappingNode : PersistableContainerObject
	{
		#region Enumerations

		/// <summary>
		/// how the data is set in source->destination
		/// </summary>
		public enum eDataOption
		{
			/// <summary>
			/// default uses the innerxml
			/// </summary>
			InnerXml,

			/// <summary>
			/// outerxml
			/// </summary>
			OuterXml,

			/// <summary>
			/// innertext
			/// </summary>
			Value,

			// The names the wizard's node pages (073) use: Constant and Data are the inner and outer
			// XML of its scope list, NA a node not set (the default), Attribute the value of an attribute.
			Constant = InnerXml, Data = OuterXml, NA = InnerXml, Attribute = Value
		}

		#endregion

		#region Member Variables

		/// <summary>
		/// Saved, loaded and cloned, but nothing in this class reads it to block edits.
		/// </summary>
		private bool _bIsLockedForEdit = false;
		private Guid _internalID = Guid.NewGuid();
		private SolriVo _source;
		private SolriVo _destination;
		private string _source_xpath = string.Empty;
		private string _destination_xpath = string.Empty;
		private string _source_extendedxpath = string.Empty;
		private string _destination_extendedxpath = string.Empty;
		/// <summary>
		/// Both options default to InnerXml, which has the same value as the Constant and NA
		/// aliases, so a default node compares equal to all three.
		/// </summary>
		private eDataOption _source_xml_option = eDataOption.InnerXml;
		private eDataOption _destination_xml_option = eDataOption.InnerXml;
		/// <summary>
		/// Unlike the XPath strings, the sample and the fragment start null and stay null until
		/// they are set or loaded.
		/// </summary>
		private string _destination_xml_sample;
		private string _destination_xpath_fragment;
		private SolriVo _sense;
		private MappingMode _mappingMode = MappingMode.None;

		#endregion

		#region Constructor

		public MappingNode()
			: base()
		{
			// Source and Destination go through their setters while Sense is set on the field
			// directly. All three start as empty SolriVo values owned by this node.
			this.Source = new SolriVo(this);
			this.Destination = new SolriVo(this);
			_sense = new SolriVo(this);
		}

		/// <summary>
		/// Sets the owning container once the default members exist; ContainedList needs this
		/// container to be a Mapping.
		/// </summary>
		public MappingNode(PersistableContainerObject Parent)
			: this()
		{
			Container = Parent;
		}

		#endregion

		#region OnLoad

		protected override void OnLoad(ISerializationInfo content)
		{
			// A missing key keeps the constructor default, except MappingMode, which resets to
			// None.
			base.OnLoad(content);

			#region IsLockedForEdit

			if (content.HasProperty("IsLockedForEdit"))
			{
				_bIsLockedForEdit = content.GetPropertyAsBoolean("IsLockedForEdit");
			}

			#endregion

			#region InternalID

			if (content.HasProperty("InternalID"))
			{
				// Throws FormatException if the saved text is not a valid GUID.
				_internalID = new Guid(content.GetPropertyAsString("InternalID"));
			}

			#endregion

			#region Source

			if (content.HasProperty("Source"))
			{
				Source = (SolriVo)content.GetPropertyAsPersistableObject("Source");
			}

			#endregion

			#region Destination

			if (content.HasProperty("Destination"))
			{
				Destination = (SolriVo)content.GetPropertyAsPersistableObject("Destination");
			}

			#endregion

			#region XPaths

			if (content.HasProperty("SourceXPath"))
			{
				_source_xpath = content.GetPropertyAsString("SourceXPath");
			}

			if (content.HasProperty("DestinationXPath"))
			{
				_destination_xpath = content.GetPropertyAsString("DestinationXPath");
			}

			if (content.HasProperty("SourceExtendedXPath"))
			{
				_source_extendedxpath = content.GetPropertyAsString("SourceExtendedXPath");
			}

			if (content.HasProperty("DestinationExtendedXPath"))
			{
				_destination_extendedxpath = content.GetPropertyAsString("DestinationExtendedXPath");
			}

			#endregion

			#region Xml Options

			if (content.HasProperty("SourceXMLOption"))
			{
				// Aliases share values, so a loaded option cannot be told apart from its aliases.
				// For example, a saved Constant comes back equal to InnerXml and to NA.
				_source_xml_option = (eDataOption)content.GetPropertyAsEnum("SourceXMLOption", typeof(eDataOption));
			}

			if (content.HasProperty("DestinationXMLOption"))
			{
				_destination_xml_option = (eDataOption)content.GetPropertyAsEnum("DestinationXMLOption", typeof(eDataOption));
			}

			#endregion

			#region XmlSample

			if (content.HasProperty("DestinationXmlSample"))
			{
				_destination_xml_sample = content.GetPropertyAsString("DestinationXmlSample");
			}

			#endregion

			#region DestinationXPathFragment

			if (content.HasProperty("DestinationXPathFragment"))
			{
				_destination_xpath_fragment = content.GetPropertyAsString("DestinationXPathFragment");
			}

			#endregion

			#region MappingMode

			if (content.HasProperty("MappingMode"))
			{
				// Goes through the setter, as the constructor-time defaults do, so loading passes
				// through OnNotifyPropertyChanged.
				MappingMode = (MappingMode)content.GetPropertyAsEnum("MappingMode", typeof(MappingMode));
			}
			else
			{
				MappingMode = MappingMode.None;
			}

			#endregion

			#region Sense

			if (content.HasProperty("Sense"))
			{
				Sense = (SolriVo)content.GetPropertyAsPersistableObject("Sense");
			}

			#endregion
		}

		#endregion

		#region OnSave

		/// <summary>
		/// Empty SolriVo values are skipped; the sample and the fragment are always written, even
		/// when null.
		/// </summary>
		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			#region IsLockedForEdit

			content.SetProperty("IsLockedForEdit", _bIsLockedForEdit);

			#endregion

			#region InternalID

			content.SetProperty("InternalID", _internalID.ToString());

			#endregion

			#region Source

			if (!SolriVo.IsNullOrEmpty(_source))
			{
				content.SetProperty("Source", _source);
			}

			#endregion

			#region Destination

			if (!SolriVo.IsNullOrEmpty(_destination))
			{
				content.SetProperty("Destination", _destination);
			}

			#endregion

			#region XPaths

			// The four XPath strings are written even when empty, so OnLoad always finds their
			// keys in content saved here.
			content.SetProperty("SourceXPath", _source_xpath);
			content.SetProperty("SourceExtendedXPath", _source_extendedxpath);
			content.SetProperty("DestinationXPath", _destination_xpath);
			content.SetProperty("DestinationExtendedXPath", _destination_extendedxpath);

			content.SetProperty("DestinationXmlSample", _destination_xml_sample);

			#endregion

			#region Xml Options

			content.SetProperty("SourceXMLOption", _source_xml_option);
			content.SetProperty("DestinationXMLOption", _destination_xml_option);

			#endregion

			#region DestinationXPathFragment

			content.SetProperty("DestinationXPathFragment", _destination_xpath_fragment);

			#endregion

			#region Mapping Mode

			// Always written, so OnLoad resets to None only for content saved without this key.
			content.SetProperty("MappingMode", _mappingMode);

			#endregion

			#region Sense

			if (!SolriVo.IsNullOrEmpty(_sense))
			{
				content.SetProperty("Sense", _sense);
			}

			#endregion
		}

		#endregion

		#region Container

		protected override IEnumerable ContainedList
		{
			// Requires Container to be a Mapping. With any other container the as-cast gives null
			// and reading MappingNodes throws NullReferenceException, even though
			// MappingNodeCollection accepts any PersistableContainerObject as parent.
			get { return (this.Container as Mapping).MappingNodes; }
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Unlike Mapping.Dispose, this drops the references whether or not disposing is true and
		/// disposes none of them. Afterwards Source and Destination rebuild empty values when read,
		/// while Sense returns null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// to help memory usage wipe out the occurances first
			_source = null;
			_destination = null;
			_sense = null;

			// The fields are cleared first, so the base class runs with this node's SolriVo
			// references already gone.
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		public bool IsLockedForEdit
		{
			get { return _bIsLockedForEdit; }
			set { OnNotifyPropertyChanged("IsLockedForEdit", ref _bIsLockedForEdit, value); }
		}

		public Guid InternalID
		{
			get { return _internalID; }
			set { OnNotifyPropertyChanged("InternalID", ref _internalID, value); }
		}

		public SolriVo Source
		{
			get
			{
				// Recreated lazily through the setter, so Source, like Destination, never returns
				// null to a caller.
				if (_source == null) Source = new SolriVo(this);
				return _source;
			}
			set { OnNotifyPropertyChanged("Source", ref _source, value); }
		}

		public SolriVo Destination
		{
			get
			{
				if (_destination == null) Destination = new SolriVo(this);
				return _destination;
			}
			set { OnNotifyPropertyChanged("Destination", ref _destination, value); }
		}

		public string SourceXPath
		{
			get { return _source_xpath; }
			set { OnNotifyPropertyChanged("SourceXPath", ref _source_xpath, value); }
		}

		public string DestinationXPath
		{
			get { return _destination_xpath; }
			set { OnNotifyPropertyChanged("DestinationXPath", ref _destination_xpath, value); }
		}

		public string SourceExtendedXPath
		{
			get { return _source_extendedxpath; }
			set { OnNotifyPropertyChanged("SourceExtendedXPath", ref _source_extendedxpath, value); }
		}

		public string DestinationExtendedXPath
		{
			get { return _destination_extendedxpath; }
			set { OnNotifyPropertyChanged("DestinationExtendedXPath", ref _destination_extendedxpath, value); }
		}

		public string DestinationXmlSample
		{
			get { return _destination_xml_sample; }
			set { OnNotifyPropertyChanged("DestinationXmlSample", ref _destination_xml_sample, value); }
		}

		public string DestinationXPathFragment
		{
			get { return _destination_xpath_fragment; }
			set { OnNotifyPropertyChanged("DestinationXPathFragment", ref _destination_xpath_fragment, value); }
		}

		public MappingMode MappingMode
		{
			get { return _mappingMode; }
			set { OnNotifyPropertyChanged("MappingMode", ref _mappingMode, value); }
		}

		public SolriVo Sense
		{
			// No lazy creation here, so Sense can be null after Dispose or after null is assigned;
			// OnSave and Clone guard it with IsNullOrEmpty.
			get { return _sense; }
			set { OnNotifyPropertyChanged("Sense", ref _sense, value); }
		}

		/// <summary>
		/// Per the enum's own notes, selects whether the source node's inner XML, outer XML or
		/// inner text is taken.
		/// </summary>
		public eDataOption SourceXMLOption
		{
			get { return _source_xml_option; }
			set { OnNotifyPropertyChanged("SourceXMLOption", ref _source_xml_option, value); }
		}

		public eDataOption DestinationXMLOption
		{
			get { return _destination_xml_option; }
			set { OnNotifyPropertyChanged("DestinationXMLOption", ref _destination_xml_option, value); }
		}

		#endregion

		#region Clone

		/// <summary>
		/// SolriVo values are cloned only when not empty; strings and enums are copied by value.
		/// </summary>
		public override T Clone<T>()
		{
			// The base clone builds item. Every later value is assigned through item's setters, so
			// the copy sees the same change path as an edit.
			MappingNode item = base.Clone<MappingNode>();

			// independant copy data
			item.IsLockedForEdit = _bIsLockedForEdit;

			#region Source

			if (!SolriVo.IsNullOrEmpty(_source))
			{
				item.Source = _source.Clone<SolriVo>();
			}

			#endregion

			#region Destination

			if (!SolriVo.IsNullOrEmpty(_destination))
			{
				item.Destination = _destination.Clone<SolriVo>();
			}

			#endregion

			#region XPaths

			item.SourceXPath = _source_xpath;
			item.DestinationXPath = _destination_xpath;
			item.SourceExtendedXPath = _source_extendedxpath;
			item.DestinationExtendedXPath = _destination_extendedxpath;

			#endregion

			#region Xml Options

			item.SourceXMLOption = _source_xml_option;
			item.DestinationXMLOption = _destination_xml_option;

			#endregion
			
			#region DestinationXmlSample

			// Null samples and fragments are copied as null, matching OnSave, which writes them
			// even when unset.
			item.DestinationXmlSample = _destination_xml_sample;

			#endregion

			#region DestinationXPathFragment

			item.DestinationXPathFragment = _destination_xpath_fragment;

			#endregion

			#region MappingMode

			item.MappingMode = this.MappingMode;

			#endregion

			#region Sense

			if (!SolriVo.IsNullOrEmpty(_sense))
			{
				item.Sense = _sense.Clone<SolriVo>();
			}

			#endregion

			return item as T;
		}

		#endregion
	}

	#endregion

	#region MappingNodeCollection

	/// <summary>
	/// The parent is typed as PersistableContainerObject rather than Mapping, so the collection can
	/// be built for any container object.
	/// </summary>
	public class MappingNodeCollection : PersistableObjectCollectionBase<PersistableContainerObject, MappingNode>
	{
		public MappingNodeCollection(PersistableContainerObject Parent)
			: base(Parent)
		{

		}

		#region GetItemIndexByName

		protected override int GetItemIndexByName(string Name)
		{
			// Returns -1 for any name, so a lookup by name never matches a node.
			return -1;
		}

		#endregion
	}

	#endregion
}
