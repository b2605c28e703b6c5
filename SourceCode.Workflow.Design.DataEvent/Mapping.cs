/*
 * Models one data mapping, plus the collection that holds mappings under a DataEventItem. A
 * Mapping pairs a source and a destination SolriVo with their XPath strings, clear and append
 * flags, repeating XPaths, XSL values, child mapping nodes, a sense value and a mapping mode. The
 * constructor fills every reference member. OnLoad and OnSave move each member through
 * ISerializationInfo by key, Clone copies them into a base-made instance, and Dispose disposes the
 * child collections and nulls the references. Validate adds an error only for transfer-data items
 * whose source and destination would need concatenation and conversion at once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Collections;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.DataEvent
{
	#region Mapping

	public class Mapping : PersistableContainerObject
	{
		#region Member Variables

		private bool _bIsLockedForEdit = false;
		/// <summary>
		/// A new Guid per instance. OnLoad overwrites it from the saved text and OnSave writes it
		/// back as a string, so the identity survives a save and reload.
		/// </summary>
		private Guid _internalID = Guid.NewGuid();
		private SolriVo _source;
		private SolriVo _destination;
		/// <summary>
		/// The four XPath strings start empty rather than null, and OnSave writes them even when
		/// empty.
		/// </summary>
		private string _source_xpath = string.Empty;
		private string _destination_xpath = string.Empty;
		private string _source_extendedxpath = string.Empty;
		private string _destination_extendedxpath = string.Empty;
		private bool _clear_existing_data = false;
		private bool _append_data = false;
		private RepeatingXPathCollection _repeatingXPaths;
		private SolriVo _xsl;
		private SolriVo _xsl_location;
		private MappingNodeCollection _mappingNodes;
		private SolriVo _sense;
		/// <summary>
		/// OnLoad falls back to this default when the content has no MappingMode key; it resets the
		/// value rather than keeping an earlier one.
		/// </summary>
		private MappingMode _mappingMode = MappingMode.None;

		#endregion

		#region Constructor

		public Mapping()
			: base()
		{
			// Every field starts as an empty SolriVo owned by this mapping, so the getters never
			// hand back null on a fresh instance.
			this.Source = new SolriVo(this);
			this.Destination = new SolriVo(this);
			RepeatingXPaths = new RepeatingXPathCollection(this);
			Xsl = new SolriVo(this);
			XslLocation = new SolriVo(this);
			MappingNodes = new MappingNodeCollection(this);
			Sense = new SolriVo(this);
		}

		/// <summary>
		/// Sets the owning container after the default constructor has built every member.
		/// ContainedList and Validate both read this container.
		/// </summary>
		public Mapping(PersistableContainerObject Parent)
			: this()
		{
			Container = Parent;
		}

		#endregion

		#region Validate

		protected override ValidationErrorCollection Validate()
		{
			var errs = base.Validate();

			// With no container, or with one that is not a DataEventItem whose action is
			// TRANSFERDATA, the base errors are returned unchanged.
			if (Container != null)
			{
				var ContainerItem = Container as DataEventItem;

				// only validate items whose action is set to "transfer to"
				if (ContainerItem != null && ContainerItem.Action == DataEventItem.eAction.TRANSFERDATA)
				{
					var ContainerEvent = ContainerItem.Event as DataEvent;
					// Falls back to the Unknown resource text when the item's event is not a
					// DataEvent, so the message always has a name to show.
					var ContainerEventName = ContainerEvent == null ? Properties.Resources.Unknown : ContainerEvent.Name;

					if (Source != null && Destination != null)
					{
						// Simplify reduces each side to a SolriVoPart. The Text of each part goes
						// into the message, and GetTransferBehaviour sets the three flags from the
						// pair.
						SolriVoPart oSource = Helpers.Simplify(Source);
						SolriVoPart oDestination = Helpers.Simplify(Destination);
						bool bCanConvert, bCanTruncate, bCanConcat;

						// work out transfer behaviour
						Helpers.GetTransferBehaviour(oSource, oDestination, out bCanConvert, out bCanConcat, out bCanTruncate);

						// block mapping if concat AND convert (always invalid)
						if (bCanConcat && bCanConvert)
						{
							// done in this way to try and avoid translation issues
							string sMsg = string.Format(Properties.Resources.TransferConcat, oSource.Text, oDestination.Text, ContainerEventName);

							// Only the concat-and-convert pair adds an error. With concat true and
							// convert false, or the reverse, the mapping passes; the truncate flag
							// is not tested here.
							errs.Add(new ValidationError(sMsg, true, this));
						}
					}
				}
			}

			return errs;
		}

		#endregion

		#region OnLoad

		protected override void OnLoad(ISerializationInfo content)
		{
			// Each key is read only when present, so a missing key keeps the constructor default.
			// Strings and flags go to the fields directly, while SolriVo values and the mode pass
			// through their setters.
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
				// The Guid(string) constructor throws FormatException if the stored text is not a
				// valid GUID.
				_internalID = new Guid(content.GetPropertyAsString("InternalID"));
			}

			#endregion

			#region Source

			if (content.HasProperty("Source"))
			{
				// The loaded object replaces the empty SolriVo made by the constructor outright.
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

			// 'backwards' compatible
			if (content.HasProperty("SourceExtendedXPath"))
			{
				_source_extendedxpath = content.GetPropertyAsString("SourceExtendedXPath");
			}

			// 'backwards' compatible
			if (content.HasProperty("DestinationExtendedXPath"))
			{
				_destination_extendedxpath = content.GetPropertyAsString("DestinationExtendedXPath");
			}

			#endregion

			#region Clear Existing/Append Data

			if (content.HasProperty("ClearExistingData"))
			{
				_clear_existing_data = content.GetPropertyAsBoolean("ClearExistingData");
			}

			if (content.HasProperty("AppendData"))
			{
				_append_data = content.GetPropertyAsBoolean("AppendData");
			}

			#endregion

			#region RepeatingXPath

			if (content.HasProperty("RepeatingXPaths"))
			{
				// Fills the collection returned by the getter, which creates it first if the field
				// is null.
				content.GetListProperty("RepeatingXPaths", RepeatingXPaths);
			}

			#endregion

			#region Xsl

			if (content.HasProperty("Xsl"))
			{
				Xsl = (SolriVo)content.GetPropertyAsPersistableObject("Xsl");
			}

			#endregion

			#region XslLocation

			if (content.HasProperty("XslLocation"))
			{
				XslLocation = (SolriVo)content.GetPropertyAsPersistableObject("XslLocation");
			}

			#endregion

			#region MappingNodes

			if (content.HasProperty("MappingNodes"))
			{
				// Like RepeatingXPaths, the nodes are loaded into the collection the getter
				// supplies.
				content.GetListProperty("MappingNodes", MappingNodes);
			}

			#endregion

			#region MappingMode

			if (content.HasProperty("MappingMode"))
			{
				// Unlike the other keys, an absent MappingMode does not keep the current value; it
				// resets the mode to None.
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
		/// Empty SolriVo values are not written, so on reload those fields keep the empty defaults
		/// made by the constructor.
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

			// IsNullOrEmpty checks the field, so a null left by Dispose is skipped rather than
			// rebuilt by the lazy getter.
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

			// These strings are written unconditionally, including when empty, so OnLoad restores
			// them exactly as written.
			content.SetProperty("SourceXPath", _source_xpath);
			content.SetProperty("DestinationXPath", _destination_xpath);

			// 'backwards' compatible
			content.SetProperty("SourceExtendedXPath", _source_extendedxpath);
			content.SetProperty("DestinationExtendedXPath", _destination_extendedxpath);

			#endregion

			#region Clear Existing Data

			content.SetProperty("ClearExistingData", _clear_existing_data);
			content.SetProperty("AppendData", _append_data);
			#endregion

			#region RepeatingXPath

			// A list is saved whenever its field is non-null, even when it holds no items.
			if (_repeatingXPaths != null)
			{
				content.SetListProperty("RepeatingXPaths", _repeatingXPaths);
			}

			#endregion

			#region Xsl

			if (!SolriVo.IsNullOrEmpty(_xsl))
			{
				content.SetProperty("Xsl", _xsl);
			}

			#endregion

			#region XslLocation

			if (!SolriVo.IsNullOrEmpty(_xsl_location))
			{
				content.SetProperty("XslLocation", _xsl_location);
			}

			#endregion

			#region MappingNodes

			if (_mappingNodes != null)
			{
				content.SetListProperty("MappingNodes", _mappingNodes);
			}

			#endregion

			#region MappingMode

			// Always written, so a mapping saved by this method never takes OnLoad's reset-to-None
			// branch.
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

		#region ContainedList

		protected override IEnumerable ContainedList
		{
			// Requires Container to be a DataEventItem. With any other container the as-cast
			// yields null, and reading MappingCollection then throws NullReferenceException.
			get { return (this.Container as DataEventItem).MappingCollection; }
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// With disposing true, each repeating XPath and each mapping node is disposed and its
			// collection cleared. In both cases every reference field is then nulled before the
			// base call.
			if (disposing)
			{
				// to help memory usage wipe out the occurances first
				_source = null;
				_destination = null;

				// to help memory usage wipe out the occurances first
				if (_repeatingXPaths != null && _repeatingXPaths.Count > 0)
				{
					foreach (RepeatingXPath o in _repeatingXPaths)
					{
						o.Dispose();
					}

					_repeatingXPaths.Clear();
				}

				// to help memory usage wipe out the occurances first
				_xsl = null;

				// to help memory usage wipe out the occurances first
				_xsl_location = null;

				// to help memory usage wipe out the occurances first
				if (_mappingNodes != null && _mappingNodes.Count > 0)
				{
					foreach (MappingNode o in _mappingNodes)
					{
						o.Dispose();
					}

					_mappingNodes.Clear();
				}
			}

			// After this, reading the lazy getters builds fresh empty objects, while Sense returns
			// null.
			_source = null;
			_destination = null;
			_repeatingXPaths = null;
			_xsl = null;
			_xsl_location = null;
			_mappingNodes = null;
			_sense = null;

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
				// Lazily recreates an empty SolriVo owned by this mapping through the setter, so
				// Source never returns null.
				if (_source == null) Source = new SolriVo(this);
				return _source;
			}
			set
			{
				OnNotifyPropertyChanged("Source", ref _source, value);
			}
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

		public bool ClearExistingData
		{
			get { return _clear_existing_data; }
			set { OnNotifyPropertyChanged("ClearExistingData", ref _clear_existing_data, value); }
		}		
		
		public bool AppendData
		{
			get { return _append_data; }
			set { OnNotifyPropertyChanged("AppendData", ref _append_data, value); }
		}

		public MappingMode MappingMode
		{
			get { return _mappingMode; }
			set { OnNotifyPropertyChanged("MappingMode", ref _mappingMode, value); }
		}

		public SolriVo Sense
		{
			// Unlike the other SolriVo properties, this getter does no lazy creation. It can
			// return null after Dispose or after null is assigned, which is why OnSave and Clone
			// test it with IsNullOrEmpty.
			get { return _sense; }
			set { OnNotifyPropertyChanged("Sense", ref _sense, value); }
		}

		#endregion

		#region Collections

		public RepeatingXPathCollection RepeatingXPaths
		{
			get
			{
				if (_repeatingXPaths == null) RepeatingXPaths = new RepeatingXPathCollection(this);
				return _repeatingXPaths;
			}
			set
			{
				OnNotifyPropertyChanged("RepeatingXPaths", ref _repeatingXPaths, value);
			}
		}

		public SolriVo Xsl
		{
			get
			{
				if (_xsl == null)
					Xsl = new SolriVo(this);

				return _xsl;
			}
			set
			{
				OnNotifyPropertyChanged("Xsl", ref _xsl, value);
			}
		}

		public SolriVo XslLocation
		{
			get
			{
				if (_xsl_location == null)
					XslLocation = new SolriVo(this);

				return _xsl_location;
			}
			set
			{
				OnNotifyPropertyChanged("XslLocation", ref _xsl_location, value);
			}
		}

		public MappingNodeCollection MappingNodes
		{
			get
			{
				if (_mappingNodes == null)
					MappingNodes = new MappingNodeCollection(this);

				return _mappingNodes;
			}
			set
			{
				OnNotifyPropertyChanged("MappingNodes", ref _mappingNodes, value);
			}
		}

		#endregion

		#region Clone

		public override T Clone<T>()
		{
			// Values are copied through item's setters. SolriVo values are cloned only when not
			// empty; for empty ones, item keeps its own value.
			Mapping item = base.Clone<Mapping>();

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

			#region Clear Existing/Append Data

			item.ClearExistingData = _clear_existing_data;
			item.AppendData = _append_data;

			#endregion

			#region RepeatingXPath

			// Gives item a new collection owned by item before each repeating XPath clone is
			// added, so the copies belong to the new mapping.
			item.RepeatingXPaths = new RepeatingXPathCollection(item);

			foreach (RepeatingXPath repeatingXPath in _repeatingXPaths)
			{
				item.RepeatingXPaths.Add(repeatingXPath.Clone<RepeatingXPath>());
			}

			#endregion

			#region Xsl

			if (!SolriVo.IsNullOrEmpty(_xsl))
			{
				item.Xsl = _xsl.Clone<SolriVo>();
			}

			#endregion

			#region XslLocation

			if (!SolriVo.IsNullOrEmpty(_xsl_location))
			{
				item.XslLocation = _xsl_location.Clone<SolriVo>();
			}

			#endregion

			#region MappingNodes

			// The clones are added to item's MappingNodes, which the getter creates if item has
			// none.
			foreach (MappingNode mappingNode in _mappingNodes)
			{
				item.MappingNodes.Add(mappingNode.Clone<MappingNode>());
			}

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

	#region MappingCollections

	public class MappingCollection : PersistableObjectCollectionBase<DataEventItem, Mapping>
	{
		public MappingCollection(DataEventItem Parent)
			: base(Parent)
		{

		}

		#region GetItemIndexByName

		/// <summary>
		/// Returns -1 for every name, so a lookup by name never finds a mapping.
		/// </summary>
		protected override int GetItemIndexByName(string Name)
		{
			return -1;
		}

		#endregion
	}

	#endregion
}
