/*
 * Holds the wizard-level state of a data event: a configured flag, a wizard mode, a
 * selection-updated flag and a lazily created collection of mapping lines. OnLoad and OnSave let
 * the base class handle its content first, then move the flag, mode and collection through
 * ISerializationInfo by key. Clone builds the copy with the base clone and clones each mapping
 * line into it. Dispose disposes the mapping lines before dropping the collection.
 */
using System;
using System.ComponentModel.Design;
using SourceCode.Framework;
using SourceCode.Framework.Collections;
using SourceCode.Framework.Design;
using SourceCode.Framework.Serialization;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.DataEvent.Resources;

namespace SourceCode.Workflow.Design.DataEvent
{
	[K2ImageAttribute(typeof(DataMappingsIcon))]
	public class DataEventWizardDefinition : WizardDefinition
	{
		#region Member Variables

		/// <summary>
		/// This flag is not saved, loaded or cloned here, and its setter assigns the field without
		/// going through OnNotifyPropertyChanged.
		/// </summary>
		private bool _bIsWizardSelectionUpdated = false;
		private bool _bIsWizardConfigured;
		private WizardModes _wizardMode;
		/// <summary>
		/// Stays null until read through MappingLineCollection. OnSave, Clone and Dispose test the
		/// field instead, so they never create an empty collection just to look at it.
		/// </summary>
		private MappingLineCollection _mappingLineCollection;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the collection up front; the other constructor leaves it to the getter's lazy
		/// creation.
		/// </summary>
		public DataEventWizardDefinition()
		{
			MappingLineCollection = new MappingLineCollection(this);
		}

		public DataEventWizardDefinition(WizardElement registeredWizard)
			: base(registeredWizard)
		{
		}

		#endregion

		#region Properties

		#region IsWizardConfigured

		public bool IsWizardConfigured
		{
			get { return _bIsWizardConfigured; }
			set { OnNotifyPropertyChanged("IsWizardConfigured", ref _bIsWizardConfigured, value); }
		}

		#endregion

		public WizardModes WizardMode
		{
			get { return _wizardMode; }
			set { OnNotifyPropertyChanged("WizardMode", ref _wizardMode, value); }
		}

		public bool IsWizardSelectionUpdated
		{
			get { return _bIsWizardSelectionUpdated; }
			set { _bIsWizardSelectionUpdated = value; }
		}
		
		#region MappingLineCollection

		public MappingLineCollection MappingLineCollection
		{
			get
			{
				// Goes through the setter, so even the first, lazy creation passes through
				// OnNotifyPropertyChanged like any other assignment.
				if (_mappingLineCollection == null) MappingLineCollection = new MappingLineCollection(this);
				return _mappingLineCollection;
			}
			set
			{
				OnNotifyPropertyChanged("MappingLineCollection", ref _mappingLineCollection, value);
			}
		}

		#endregion

		#endregion

		#region IPersistenceService Members

		/// <summary>
		/// Fields are set directly, bypassing OnNotifyPropertyChanged. A key missing from content
		/// leaves the current value in place.
		/// </summary>
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);

			#region WizardMode

			if (content.HasProperty("WizardMode"))
			{
				_wizardMode = (WizardModes)content.GetPropertyAsEnum("WizardMode", typeof(WizardModes));
			}

			#endregion

			#region IsWizardConfigured

			if (content.HasProperty("IsWizardConfigured"))
			{
				_bIsWizardConfigured = content.GetPropertyAsBoolean("IsWizardConfigured");
			}

			#endregion

			#region MappingLineCollection

			if (content.HasProperty("MappingLineCollection"))
			{
				// Fills the collection reached through the getter, so the collection is created
				// first if it is still null.
				content.GetListProperty("MappingLineCollection", MappingLineCollection);
			}

			#endregion
		}

		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			#region IsWizardConfigured

			content.SetProperty("IsWizardConfigured", IsWizardConfigured);

			#endregion

			#region WizardMode

			content.SetProperty("WizardMode", WizardMode);

			#endregion

			#region MappingLineCollection

			// A collection that was never read writes no key, and OnLoad then leaves the
			// collection untouched.
			if (_mappingLineCollection != null)
			{
				content.SetListProperty("MappingLineCollection", _mappingLineCollection);
			}

			#endregion
		}

		#endregion

		#region ICloneable Members

		public override T Clone<T>()
		{
			DataEventWizardDefinition item = base.Clone<DataEventWizardDefinition>();

			// copy config status
			item.IsWizardConfigured = _bIsWizardConfigured;

			// Reads the field directly, so nothing is copied if the collection was never created or was
			// dropped by Dispose.
			if (_mappingLineCollection != null)
			{
				foreach (MappingLineIndexer mappingLine in _mappingLineCollection)
				{
					item.MappingLineCollection.Add(mappingLine.Clone<MappingLineIndexer>());
				}
			}

			return item as T;
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			// A second Dispose returns here, so this method disposes the mapping lines at most
			// once per instance.
			if (this.IsDisposed)
				return;

			if (disposing)
			{
				// Items are disposed and the collection cleared only when disposing is true. The
				// field is dropped in both cases before the base call.
				if (_mappingLineCollection != null && _mappingLineCollection.Count > 0)
				{
					foreach (MappingLineIndexer item in _mappingLineCollection)
					{
						item.Dispose();
					}
					_mappingLineCollection.Clear();
				}
			}

			if (_mappingLineCollection != null)
			{
				_mappingLineCollection = null;
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
