namespace SourceCode.Workflow.Design.DataEvent
{
    using System;
    using SourceCode.Framework;

    /// <summary>
    /// Collection for mapping line ui info.
    /// </summary>
    public class MappingLineCollection : PersistableObjectCollectionBase<DataEventWizardDefinition, MappingLineIndexer>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MappingLineCollection" /> class.
        /// </summary>
        /// <param name="Parent">The parent.</param>
        public MappingLineCollection(DataEventWizardDefinition Parent) : base(Parent) { }

        /// <summary>
        /// Gets the index of the item by.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <returns></returns>
        protected override int GetItemIndexByName(string Name)
        {
            // Lines carry no name, so lookup by name always reports not found and callers must use
            // the Guid indexer or Contains instead.
            return -1;
        }

        /// <summary>
        /// Gets the <see cref="MappingLineIndexer"/> with the specified id.
        /// </summary>
        /// <value></value>
        public MappingLineIndexer this[Guid id]
        {
            // Linear scan, so each lookup costs O(n) in the number of mapping lines; the first
            // match wins if ids were ever duplicated.
            get
            {
                foreach (MappingLineIndexer item in this)
                {
                    if (item.InternalID == id)
                        return item;
                }

                // An unknown id yields null rather than throwing, so callers must check the
                // result.
                return null;
            }
        }

        /// <summary>
        /// Containses the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public bool Contains(Guid id)
        {
            // Items are enumerated untyped here and cast, so any item that is not a
            // MappingLineIndexer would throw InvalidCastException.
            foreach (var i in this)
            {
                if (i.InternalID == id)
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Contains mapping UI specific info.
    /// </summary>
    public class MappingLineIndexer : PersistableContainerObject
    {
        #region Constructor(s)

        /// <summary>
        /// Default Constructor
        /// Create a new MappingLineIndexer object. Useful when loading from Storage.
        /// </summary>
        public MappingLineIndexer()
        {
            // Every new instance gets a fresh id; OnLoad replaces it only when the stored content
            // has one, so old content without an id still loads with a unique value.
            _internalID = Guid.NewGuid();
            // Starts empty rather than null so OnSave can call ToString on it without a null
            // check.
            _ixCollection = String.Empty;
        }

        /// <summary>
        /// Constructor.
        /// Create a new MappingLineIndexer object and assign a parent.
        /// </summary>
        /// <param name="Parent"></param>
        public MappingLineIndexer(PersistableContainerObject Parent)
            : this()
        {
            // Container must be a DataEventWizardDefinition, because ContainedList casts it to
            // that type.
            Container = Parent;
        }

        #endregion Constructor(s)

        #region Persistence methods

        /// <summary>
        /// Load this object.
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // Each property is optional on load, so content saved without it keeps the constructor
            // default.
            if (content.HasProperty("InternalID"))
                _internalID = content.GetPropertyAsGuid("InternalID");

            if (content.HasProperty("IndexCollection"))
                _ixCollection = content.GetPropertyAsString("IndexCollection");
        }

        /// <summary>
        /// Save this object.
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // The Guid is written as a string; OnLoad reads it back with GetPropertyAsGuid, so the
            // two formats must stay compatible.
            content.SetProperty("InternalID", _internalID.ToString());
            // Throws if IndexCollection was set to null, because ToString is called on the field.
            content.SetProperty("IndexCollection", _ixCollection.ToString());
        }

        /// <summary>
        /// The contained list.
        /// </summary>
        /// <value></value>
        protected override System.Collections.IEnumerable ContainedList
        {
            // Throws NullReferenceException when the container is missing or is not a
            // DataEventWizardDefinition, since the as-cast result is dereferenced directly.
            get { return ((Container as DataEventWizardDefinition)).MappingLineCollection; }
        }

        #endregion Persistence methods

        #region Disposal method

        /// <summary>
        /// Disposes of the <see cref="MappingLineIndexer" />.
        /// This method provides a way for you to consume up
        /// unmanaged resources in a entirely managed manner.
        /// </summary>
        /// <param name="disposing">If <c>true</c>, will attempt to dispose all
        /// internal resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Returns early so a repeated Dispose call does not reach the base class again.
            if (IsDisposed)
                return;

            base.Dispose(disposing);
        }

        #endregion Disposal method


        public override T Clone<T>()
        {
            MappingLineIndexer clone = base.Clone<MappingLineIndexer>();

            // The source id is copied over the fresh one the clone was given, so the clone and the
            // original share one InternalID and the Guid indexer finds whichever comes first.
            clone.InternalID = _internalID;
            clone.IndexCollection = _ixCollection;

            // Returns null if T is not a type the clone can be cast to.
            return clone as T;
        }


        private Guid _internalID;

        /// <summary>
        /// Gets or sets the specific group id for this module reference.
        /// </summary>
        /// <value></value>
        public Guid InternalID
        {
            get { return _internalID; }

            set { OnNotifyPropertyChanged("InternalID", ref _internalID, value); }
        }


        private string _ixCollection;

        /// <summary>
        /// Gets or sets a string formatted as 'mapCollectionID''index'.
        /// 'mapCollectionID' represents the unique id of a collection tagged in the <see cref="MappingLines">MappingLines object</see>.
        /// 'index' represents the index value of the item represented by the line (Arrow).
        /// </summary>
        /// <value></value>
        public string IndexCollection
        {
            get { return _ixCollection; }

            set { OnNotifyPropertyChanged("IndexCollection", ref _ixCollection, value); }
        }
    }

    /// <summary>
    /// Implements a RepeatingXPath by extending PersistableContainerObject. 
    /// The object contains as a minimum the actual RepeatingXPath. It also contains 
    /// a bool member to determine if this xpath should be locked for edit. 
    /// This object will be contained by the Mapping object.
    /// </summary>
    public class RepeatingXPath : PersistableContainerObject
    {
        //Constructor that initializes member variables.
        public RepeatingXPath()
        {
            // Defaults to unlocked, with empty strings so OnSave never writes null xpaths.
            _bIsLockedForEdit = false;
            _internalID = Guid.NewGuid();
            _xpath = String.Empty;
            _extendedxpath = String.Empty;
        }

        /// <summary>
        /// Constructor that takes a parent argument.
        /// </summary>
        /// <param name="Parent">Parent PersistableContainerObject.</param>
        public RepeatingXPath(PersistableContainerObject Parent)
            : this()
        {
            Container = Parent;
        }

        #region Persistence methods

        /// <summary>
        /// Implements the Load method of a PersistableObject.
        /// </summary>
        /// <remarks>
        /// This method is called by the Load() method of this class' base class to perform all
        /// custom operations required to persist this class.  This includes the loading and
        /// setting of all custom properties.
        /// </remarks>
        /// <param name="content">
        /// The datastore from which the object shall be loaded.
        /// </param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("IsLockedForEdit"))
                _bIsLockedForEdit = content.GetPropertyAsBoolean("IsLockedForEdit");

            // Stored as a string and parsed with new Guid, so a malformed stored value throws
            // FormatException while loading.
            if (content.HasProperty("InternalID"))
                _internalID = new Guid(content.GetPropertyAsString("InternalID"));

            if (content.HasProperty("XPath"))
                _xpath = content.GetPropertyAsString("XPath");

            if (content.HasProperty("ExtendedXPath"))
                _extendedxpath = content.GetPropertyAsString("ExtendedXPath");
        }

        /// <summary>
        /// Implements the Save method of a PersistableObject.
        /// </summary>
        /// <remarks>
        /// This method is called by the Save() method of the base class and is invoked to perform
        /// all custom operations required to persist this class.  The implementation needs
        /// to call the appropriate ISerializationInfo methods to persist all 
        /// relevant properties.
        /// </remarks>
        /// <param name="content">
        /// The datastore into which the object shall be persisted.
        /// </param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            content.SetProperty("IsLockedForEdit", _bIsLockedForEdit);

            content.SetProperty("InternalID", _internalID.ToString());

            content.SetProperty("XPath", _xpath);

            content.SetProperty("ExtendedXPath", _extendedxpath);
        }

        /// <summary>
        /// Implements the ContainedList property.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            // Container must be a Mapping; any other container, or none, makes this throw.
            get { return ((Container as Mapping).RepeatingXPaths); }
        }

        #endregion Persistence methods

        #region Disposal Methods

        /// <summary>
        /// Override of the base class implementation.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Disposal Methods

        #region Properties

        private Guid _internalID;

        /// <summary>
        /// Gets or sets the specific group id for this module reference.
        /// </summary>
        /// <value></value>
        public Guid InternalID
        {
            get { return _internalID; }

            set { OnNotifyPropertyChanged("InternalID", ref _internalID, value); }
        }

        private string _xpath;

        /// <summary>
        /// Gets or sets the RepeatingXPath.
        /// </summary>
        public string XPath
        {
            get { return _xpath; }
            set { OnNotifyPropertyChanged("XPath", ref _xpath, value); }
        }

        private string _extendedxpath;

        /// <summary>
        /// Gets or sets the extended RepeatingXPath.
        /// </summary>
        public string ExtendedXPath
        {
            get { return _extendedxpath; }
            set { OnNotifyPropertyChanged("ExtendedXPath", ref _extendedxpath, value); }
        }

        private bool _bIsLockedForEdit;

        /// <summary>
        /// Gets or sets whether this RepeatingXPath must be locked for edit.
        /// </summary>
        public bool IsLockedForEdit
        {
            get { return _bIsLockedForEdit; }
            set
            {
                OnNotifyPropertyChanged("IsLockedForEdit", ref _bIsLockedForEdit, value);
            }
        }
        #endregion Properties

        public override T Clone<T>()
        {
            RepeatingXPath clone = base.Clone<RepeatingXPath>();

            // InternalID is not copied, so the clone keeps the new Guid from its constructor,
            // unlike MappingLineIndexer.Clone.
            clone.IsLockedForEdit = _bIsLockedForEdit;

            clone.XPath = _xpath;

            clone.ExtendedXPath = _extendedxpath;

            return clone as T;
        }
    }

    /// <summary>
    /// Implements a RepeatingXPathCollection by inheriting from PersistableObjectCollectionBase.
    /// This Class implements the list of XPaths belonging to the container.
    /// </summary>
    public class RepeatingXPathCollection : PersistableObjectCollectionBase<PersistableContainerObject, RepeatingXPath>
    {
        /// <summary>
        /// Constructor that takes a parent argument.
        /// </summary>
        /// <param name="Parent">Parent PersistableContainerObject.</param>
        public RepeatingXPathCollection(PersistableContainerObject Parent)
            : base(Parent)
        {

        }

        /// <summary>
        /// Returns the index of a RepeatingXPath that has the name specified by the argument.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        protected override int GetItemIndexByName(string Name)
        {
            // Repeating xpaths are unnamed, so name lookup always fails.
            return -1; //This object does not come with a name.
        }
    }
}
