/*
 * Keeps per-view layout data for the web designer of a workflow process: boxes for activities,
 * per-event entries under each activity, and the geometry of each line. A WebView holds two lazily
 * created name-keyed collections, one of activity layouts and one of line layouts; each activity
 * layout in turn holds its own collection of event layouts. Callers fetch or create entries
 * through ActivityLayoutData, LineLayoutData and EventLayoutData, which key every entry by the
 * brace-formatted GUID of the workflow object. The OnLoad and OnSave overrides move the data
 * through ISerializationInfo. Before deployment, the view renders the same data as a Process XML
 * document and adds it to the package as a web layout resource.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Xml;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Deployment;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Configuration;

#endregion

namespace SourceCode.Workflow.Design
{
    [SourceCode.Configuration.ConfigurationName("WebView")]
    [DisplayName("SourceCode.Workflow.Properties.Resources", "WebViewDisplayName", typeof(WebView))]
    [Description("SourceCode.Workflow.Properties.Resources", "WebViewDescription", typeof(WebView))]
    public class WebView : WorkflowView
    {
        #region Nested Types

        /// <summary>
        /// Collection of activity layouts owned by a WebView, where an item's identity is its Name,
        /// compared case-insensitively, and not its reference or position.
        /// </summary>
        public class WebViewActivityLayoutDataCollection : PersistableObjectCollectionBase<WebView, WebViewActivityLayoutData>
        {
            #region Constructors and Parsers

            /// <summary>
            /// The parent view is passed to the base class; instances are only created by the
            /// WebView.ActivitiesLayoutData getter.
            /// </summary>
            protected internal WebViewActivityLayoutDataCollection(WebView parent)
                : base(parent)
            { }
            #endregion

            #region Public Method

            /// <summary>
            /// Adds the item to the list.
            /// </summary>
            /// <param name="name"></param>
            /// <param name="item"></param>
            /// <returns></returns>
            public int Add(string name, WebViewActivityLayoutData item)
            {
                // The given name overwrites any Name the item already had, so that the item can be
                // found by it afterwards.
                item.Name = name;
                return base.Add(item);
            }

            /// <summary>
            /// Adds the specified item to this collection.
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public override int Add(WebViewActivityLayoutData item)
            {
                return base.Add(item);
            }

            /// <summary>
            /// Removes the specified item from this collection.
            /// </summary>
            /// <param name="name"></param>
            public void Remove(string name)
            {
                // Resolves the name through the string indexer first and then removes the object
                // found, so the removal is by name and not by the caller's reference.
                base.Remove(this[name]);
            }
            #endregion

            #region PersistableObjectCollectionBase<WebViewActivityLayoutData> Overrides

            /// <summary>
            /// Gets the index of the item in the list.
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public override int IndexOf(WebViewActivityLayoutData item)
            {
                // Two different objects with the same Name, ignoring case, report the same index,
                // because the search goes by name only.
                return this.GetItemIndexByName(item.Name);
            }

            /// <summary>
            /// Gets the index of the item in the list.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="startIndex"></param>
            /// <param name="count"></param>
            /// <returns></returns>
            public override int IndexOf(WebViewActivityLayoutData item, int startIndex, int count)
            {
                // No support for ranges
                return this.IndexOf(item, startIndex);
            }

            /// <summary>
            /// Gets the index of the item in the list.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="startIndex"></param>
            /// <returns></returns>
            public override int IndexOf(WebViewActivityLayoutData item, int startIndex)
            {
                // The index found by a full scan from the start is returned when it lies at or
                // after startIndex; an earlier match gives -1 and is not searched past. Example: a
                // matching item at index 2 with startIndex 3 gives -1 even if a later item has the
                // same name.
                int index = this.GetItemIndexByName(item.Name);

                if (index < startIndex) return -1;
                return index;
            }

            /// <summary>
            /// A linear scan that returns the first item whose Name matches, ignoring case, or -1
            /// when none does or the list is empty. A null name matches an item whose Name is also
            /// null.
            /// </summary>
            protected override int GetItemIndexByName(string name)
            {
                for (int index = 0; index < this.InnerList.Count; index++)
                    if (string.Compare(((WebViewActivityLayoutData)InnerList[index]).Name, name, true) == 0) return index;

                return -1;
            }

            #endregion
        }

        /// <summary>
        /// Collection of line layouts owned by a WebView, with the same name-based,
        /// case-insensitive identity rules as the activity collection.
        /// </summary>
        public class WebViewLineLayoutDataCollection : PersistableObjectCollectionBase<WebView, WebViewLineLayoutData>
        {
            protected internal WebViewLineLayoutDataCollection(WebView parent)
                : base(parent)
            { }

            /// <summary>
            /// Internal so that only this assembly can assign a line layout's name while adding it;
            /// WebView.LineLayoutData adds each line under its GUID.
            /// </summary>
            internal int Add(string name, WebViewLineLayoutData item)
            {
                item.Name = name;
                return this.Add(item);
            }

            public override int IndexOf(WebViewLineLayoutData item)
            {
                return this.GetItemIndexByName(item.Name);
            }

            public override int IndexOf(WebViewLineLayoutData item, int startIndex, int count)
            {
                // No support for ranges
                return this.IndexOf(item, startIndex);
            }

            /// <summary>
            /// Gets the index of the item in the list.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="startIndex"></param>
            /// <returns></returns>
            public override int IndexOf(WebViewLineLayoutData item, int startIndex)
            {
                int index = this.GetItemIndexByName(item.Name);
                // A match before startIndex counts as not found, because the scan always starts at
                // index 0 and stops at the first match.
                if (index < startIndex) return -1;

                return index;
            }

            /// <summary>
            /// The first case-insensitive Name match wins, so duplicate names make later items
            /// unreachable through IndexOf.
            /// </summary>
            protected override int GetItemIndexByName(string name)
            {
                for (int index = 0; index < this.InnerList.Count; index++)
                    if (string.Compare(((WebViewLineLayoutData)InnerList[index]).Name, name, true) == 0) return index;

                return -1;
            }

        }


        #endregion

        #region Fields

        /// <summary>
        /// Created on first access by the property getter and set back to null on disposal.
        /// </summary>
        private WebViewActivityLayoutDataCollection _activitiesLayoutData;
        private WebViewLineLayoutDataCollection _linesLayoutData;

        /// <summary>
        /// Designer type string, defaulting to "ProcessDesigner". Only OnLoad can replace it, since
        /// the Type property has no setter.
        /// </summary>
        private string _type;

        #endregion

        #region Constructors and Parsers

        /// <summary>
        /// Sets the default name and designer type; the two layout collections are left null until
        /// something reads them.
        /// </summary>
        public WebView() {
            this.Name = "WebView";
            
            // Set the default designer type
            _type = "ProcessDesigner";
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Creates the collection on first read, so this never returns null; after Dispose clears
        /// the field, a read gives a new empty collection.
        /// </summary>
        public WebViewActivityLayoutDataCollection ActivitiesLayoutData
        {
            get
            {
                if (this._activitiesLayoutData == null)
                    this._activitiesLayoutData = new WebViewActivityLayoutDataCollection(this);

                return this._activitiesLayoutData;
            }
        }

        /// <summary>
        /// Same lazy creation as ActivitiesLayoutData; OnSave and the deployment XML both read this
        /// property, which creates the collection if needed.
        /// </summary>
        public WebViewLineLayoutDataCollection LinesLayoutData
        {
            get
            {
                if (this._linesLayoutData == null)
                    this._linesLayoutData = new WebViewLineLayoutDataCollection(this);

                return this._linesLayoutData;
            }
        }

        public string Type
        {
            get { return _type; }
        }

        #endregion

        #region WorkflowView Members

        /// <summary>
        /// Base state is loaded first. Both layout collections are filled through the properties,
        /// so they are created even when the stored content has no entries.
        /// </summary>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // When no Type property is stored, the value set in the constructor
            // ("ProcessDesigner") is kept.
            if (content.HasProperty("Type"))
                _type = content.GetPropertyAsString("Type");

            content.GetListProperty("ActivitiesLayoutData", this.ActivitiesLayoutData);
            content.GetListProperty("LinesLayoutData", this.LinesLayoutData);
        }

        /// <summary>
        /// Mirrors OnLoad: the base state comes first, then Type, then the two lists, using the
        /// same property names.
        /// </summary>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // A null or empty type is left out, and on reload the constructor default is used in
            // its place.
            if (!string.IsNullOrEmpty(_type))
                content.SetProperty("Type", _type);

            // Reading the properties here means that both lists are always written, even when they
            // are empty.
            content.SetListProperty("ActivitiesLayoutData", this.ActivitiesLayoutData);
            content.SetListProperty("LinesLayoutData", this.LinesLayoutData);
        }

        public override T Clone<T>()
        {
            return base.Clone<T>();
        }

        /// <summary>
        /// A second call returns at once. Only the references to the two collections are dropped
        /// here; the base class does the rest of the disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            _activitiesLayoutData = null;
            _linesLayoutData = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout resource is added to the package before the base class prepares the rest of
        /// the view.
        /// </summary>
        protected override void OnPrepareForDeployment(DeploymentPackage package)
        {
            this.CreateDeploymentLayoutXml(package);

            base.OnPrepareForDeployment(package);
        }

        /// <summary>
        /// Writes the view as XML: a Process root holding Activities and Lines, with attributes for
        /// identity and child elements for geometry. The XML goes into a StringBuilder and is
        /// stored as a WebLayout resource. The resource name joins the process server folder path,
        /// the process name and the view name with dashes, then turns every backslash into a dash.
        /// For example, folder "A\B", process "P" and view "WebView" give "A-B-P-WebView".
        /// </summary>
        private void CreateDeploymentLayoutXml(DeploymentPackage package)
        {
            StringBuilder content = new StringBuilder();

            // The XML is read from the StringBuilder only after this using block ends, because
            // disposing the writer flushes it. Writing to a StringBuilder makes the default
            // declaration report UTF-16 encoding.
            using (XmlWriter writer = XmlWriter.Create(content))
            {
                writer.WriteStartElement("Process");
                writer.WriteAttributeString("name", this.Name);
                writer.WriteAttributeString("description", this.Description);
                // Type is the designer type string, "ProcessDesigner" unless loaded otherwise.
                writer.WriteAttributeString("type", this.Type);
                writer.WriteStartElement("Activities");
                foreach (WebViewActivityLayoutData layout in this.ActivitiesLayoutData)
                {
                    writer.WriteStartElement("Activity");
                    // The id and status attributes are always written as empty strings.
                    writer.WriteAttributeString("id", "");
                    // The "B" format wraps the GUID in braces, the same form used as the Name key
                    // of layouts created by ActivityLayoutData.
                    writer.WriteAttributeString("guid", layout.Guid.ToString("B"));
                    writer.WriteAttributeString("name", layout.Name);
                    writer.WriteAttributeString("displayName", layout.DisplayName);
                    writer.WriteAttributeString("templateType", layout.TemplateType);
                    // Boolean.ToString gives "True" or "False" with a capital letter, unlike the
                    // XML-schema form that WriteValue uses for the numeric elements.
                    writer.WriteAttributeString("isStart", layout.IsStart.ToString() );
                    writer.WriteAttributeString("status", "");
                    // eventType is left out completely, not written empty, when the layout has no
                    // event type.
                    if (!string.IsNullOrEmpty(layout.EventType))
                        writer.WriteAttributeString("eventType", layout.EventType);
                    writer.WriteStartElement("Width");
                    // WriteValue writes the integers in their XML-schema text form, one child
                    // element for each dimension and coordinate.
                    writer.WriteValue(layout.Width);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Height");
                    writer.WriteValue(layout.Height);
                    writer.WriteEndElement();
                    writer.WriteStartElement("X");
                    writer.WriteValue(layout.Location.X);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Y");
                    writer.WriteValue(layout.Location.Y);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Icon");
                    writer.WriteValue(layout.Icon);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Lines");
                foreach (WebViewLineLayoutData layout in this.LinesLayoutData)
                {
                    writer.WriteStartElement("Line");
                    writer.WriteAttributeString("id", "");
                    writer.WriteAttributeString("name", layout.Name);
                    // The ids of the start and end activities are not known here, so both are
                    // written as empty strings.
                    writer.WriteAttributeString("startActivityID", "");
                    writer.WriteAttributeString("endActivityID", "");
                    writer.WriteAttributeString("displayName", layout.Label);
                    writer.WriteAttributeString("status", "");
                    writer.WriteStartElement("StartX");
                    writer.WriteValue(layout.StartX);
                    writer.WriteEndElement();
                    writer.WriteStartElement("StartY");
                    writer.WriteValue(layout.StartY);
                    writer.WriteEndElement();
                    writer.WriteStartElement("EndX");
                    writer.WriteValue(layout.EndX);
                    writer.WriteEndElement();
                    writer.WriteStartElement("EndY");
                    writer.WriteValue(layout.EndY);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Data");
                    writer.WriteValue(layout.Data);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Label");
                    // The Label element carries the moved flag as an attribute, followed by the
                    // label's X, Y and Width as child elements.
                    writer.WriteAttributeString("moved", layout.LabelMoved.ToString());
                    writer.WriteStartElement("X");
                    writer.WriteValue(layout.LabelLocation.X);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Y");
                    writer.WriteValue(layout.LabelLocation.Y);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Width");
                    writer.WriteValue(layout.LabelWidth);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                
            }
            package.Resources.Add(new DeploymentPackageResource(ResourceGroups.WebLayout, (Process.ServerFolderPath + "-" + Process.Name + "-" + this.Name).Replace("\\", "-"), content.ToString()));
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns the layout stored under the activity's brace-formatted GUID, or creates one and
        /// adds it when none exists, so repeated calls give the same object. Returns null once the
        /// view is disposed.
        /// </summary>
        public WebViewActivityLayoutData ActivityLayoutData(Activity activity)
        {
            WebViewActivityLayoutData layout = null;
            if (IsDisposed)
                return layout;

            // Key example: a GUID 1234…, formatted with "B", gives "{1234…}", and the new layout's
            // Name is set to that same string by its constructor.
            string guid = activity.Guid.ToString("B");
            // The match against stored names ignores case, so upper- and lower-case forms of the
            // GUID string find the same entry.
            if (!this.ActivitiesLayoutData.Contains(guid))
            {
                layout = new WebViewActivityLayoutData(activity);
                this.ActivitiesLayoutData.Add(layout);
            }
            else
                layout = this.ActivitiesLayoutData[guid];

            return layout;
        }

        /// <summary>
        /// Works like ActivityLayoutData but for lines, and also returns null for a null line.
        /// </summary>
        public WebViewLineLayoutData LineLayoutData(Line line)
        {
            if (line == null)
                return null;

            WebViewLineLayoutData layout = null;
            if (IsDisposed)
                return layout;

            string guid = line.Guid.ToString("B");
            if (!this.LinesLayoutData.Contains(guid))
            {
                layout = new WebViewLineLayoutData(line);
                // Adding under the GUID sets the Name again, to the value the constructor already
                // gave it.
                this.LinesLayoutData.Add(guid, layout);
            }
            else
                layout = this.LinesLayoutData[guid];

            return layout;
        }
        #endregion
    }

    /// <summary>
    /// Layout of one activity box: position, size, GUID, name, display and template data, start
    /// flag, icon, event type, and a lazily created collection of event layouts. Enumerating it
    /// yields the event layouts.
    /// </summary>
    public class WebViewActivityLayoutData : PersistableContainerObject, System.Collections.IEnumerable
    {
        #region Fields

        /// <summary>
        /// Created by the EventsLayoutData getter on first access and set back to null on disposal.
        /// </summary>
        private WebViewEventLayoutDataCollection _eventsLayoutData;

        private Point _location;
        private Guid _guid;
        private string _name;
        private string _displayName;
        private string _templateType;
        private bool _isStart;
        private int _width;
        private int _height;
        private string _icon;
        private string _eventType;

        /// <summary>
        /// Maps each Event passed to EventLayoutData to the GUID key its new layout was given. It
        /// is filled only when a new layout is created, and cleared on disposal.
        /// </summary>
        private Dictionary<SourceCode.Workflow.Authoring.Event, string> _events = new Dictionary<Event, string>();

        #endregion

        #region Constructors and Parsers

        public WebViewActivityLayoutData()
        {
            // The default position (1,1) is not Point.Empty, so OnSave writes X and Y even for a
            // layout that was never moved.
            _location = new Point(1, 1);
        }

        /// <summary>
        /// Both Name and Guid come from the activity, with Name holding the brace-formatted GUID
        /// string used as the collection key.
        /// </summary>
        internal WebViewActivityLayoutData(Activity activity) : this()
        {
            _name = activity.Guid.ToString("B");
            _guid = activity.Guid;
        }

        #endregion

        #region Public Properties

        public Point Location
        {
            get { return _location; }
            set { base.OnNotifyPropertyChanged<Point>("Location", ref _location, value); }
        }

        public System.Guid Guid
        {
            get { return _guid; }
            set { base.OnNotifyPropertyChanged<Guid>("Guid", ref _guid, value); }
        }

        public string Name
        {
            get { return _name; }
            set { base.OnNotifyPropertyChanged<string>("Name", ref _name, value); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { base.OnNotifyPropertyChanged<string>("DisplayName", ref _displayName, value); }
        }

        public string TemplateType
        {
            get { return _templateType; }
            set { base.OnNotifyPropertyChanged<string>("TemplateType", ref _templateType, value); }
        }

        public bool IsStart
        {
            get { return _isStart; }
            set { base.OnNotifyPropertyChanged<bool>("IsStart", ref _isStart, value); }
        }

        public int Width
        {
            get { return _width; }
            set { base.OnNotifyPropertyChanged<int>("Width", ref _width, value); }
        }

        public int Height
        {
            get { return _height; }
            set { base.OnNotifyPropertyChanged<int>("Height", ref _height, value); }
        }

        public string Icon
        {
            get { return _icon; }
            set { base.OnNotifyPropertyChanged<string>("Icon", ref _icon, value); }
        }

        public string EventType
        {
            get { return _eventType; }
            set { base.OnNotifyPropertyChanged<string>("EventType", ref _eventType, value); }
        }

        public WebViewEventLayoutDataCollection EventsLayoutData
        {
            get
            {
                if (this._eventsLayoutData == null)
                    this._eventsLayoutData = new WebViewEventLayoutDataCollection(this);

                return this._eventsLayoutData;
            }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Set only to a WebView from this class's side, but read back as null whenever the
        /// container is anything else.
        /// </summary>
        internal WebView ParentView
        {
            get { return (this.Container is WebView) ? this.Container as WebView : null; }
            set { this.Container = value; }
        }
        #endregion

        #region PersistableContainerObject Members

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // The event layouts load into the lazily created collection, and only when the
            // property was stored.
            if (content.HasProperty("EventsLayoutData"))
                content.GetListProperty("EventsLayoutData", this.EventsLayoutData);

            if (content.HasProperty("Guid"))
                _guid = new Guid(content.GetPropertyAsString("Guid"));
            if (content.HasProperty("Name"))
                _name = content.GetPropertyAsString("Name");
            // Either coordinate being present replaces the whole location; a property that is
            // absent leaves its field at its current value.
            if (content.HasProperty("X") || content.HasProperty("Y"))
                _location = new Point(content.GetPropertyAsInteger("X"), content.GetPropertyAsInteger("Y"));
            if (content.HasProperty("DisplayName"))
                _displayName = content.GetPropertyAsString("DisplayName");
            if (content.HasProperty("TemplateType"))
                _templateType = content.GetPropertyAsString("TemplateType");
            if (content.HasProperty("IsStart"))
                _isStart = content.GetPropertyAsBoolean("IsStart");
            if (content.HasProperty("Width"))
                _width = content.GetPropertyAsInteger("Width");
            if (content.HasProperty("Height"))
                _height = content.GetPropertyAsInteger("Height");
            if (content.HasProperty("Icon"))
                _icon = content.GetPropertyAsString("Icon");
            if (content.HasProperty("EventType"))
                _eventType = content.GetPropertyAsString("EventType");
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            if (_eventsLayoutData != null && _eventsLayoutData.Count > 0)
                content.SetListProperty("EventsLayoutData", _eventsLayoutData);

            // Point.IsEmpty is true only at (0,0), so that one position is not saved and loads
            // back as the constructor default (1,1).
            if (!_location.IsEmpty)
            {
                content.SetProperty("X", this.Location.X);
                content.SetProperty("Y", this.Location.Y);
            }
            // A Guid.Empty value is not written, and OnLoad then leaves _guid at its default.
            if (!_guid.Equals(Guid.Empty))
                content.SetProperty("Guid", _guid);
            if(!string.IsNullOrEmpty(_name))
                content.SetProperty("Name", _name);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("DisplayName", _displayName);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("TemplateType", _templateType);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("IsStart", _isStart);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("Width", _width);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("Height", _height);
            if (!string.IsNullOrEmpty(_displayName))
                content.SetProperty("Icon", _icon);
            if (!string.IsNullOrEmpty(_eventType))
                content.SetProperty("EventType", _eventType);
        }

        public override T Clone<T>()
        {
            return base.Clone<T>();
        }

        /// <summary>
        /// Returns at once if already disposed. The dictionary is cleared only on explicit disposal
        /// (disposing true), but its reference is dropped in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                if (this._events != null)
                    this._events.Clear();
            }
            this._events = null;
            this._eventsLayoutData = null;
            this._icon = null;
            this._name = null;

            base.Dispose(disposing);
        }
        #endregion

        #region PersistableObject Members

        /// <summary>
        /// Returns the owning view's activity collection when the container is a WebView, otherwise
        /// null.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            get 
            {
                if (ParentView != null)
                    return ParentView.ActivitiesLayoutData;
                else
                    return null;
            }
        }
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates the event layouts, creating their empty collection if needed.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.EventsLayoutData.GetEnumerator();
        }
        #endregion

        #region Public Methods

        /// <param name="event"></param>
        /// <returns>The layout data</returns>
        public WebViewEventLayoutData EventLayoutData(Event @event)
        {
            // Finds or creates the event layout for an event, keyed by the event's brace-formatted
            // GUID.
            WebViewEventLayoutData layout = null;
            
            string guid = @event.Guid.ToString("B");
            if (!this.EventsLayoutData.Contains(guid))
            {
                // An entry stored under the event's name instead of its GUID is renamed to the
                // GUID and returned. This path does not record the event in _events.
                if (this.EventsLayoutData.Contains(@event.Name))
                {
                    layout = this.EventsLayoutData[@event.Name];
                    // Example: an entry named "Submit" for an event whose GUID formats as "{ab…}"
                    // becomes "{ab…}", so the next call finds it through the GUID check.
                    layout.Name = guid;
                    return layout;
                }
                layout = new WebViewEventLayoutData(@event);
                this.EventsLayoutData.Add(layout);
                // The indexer assignment replaces an existing mapping, so calling with the same
                // event key does not throw as a plain Add would.
                if (this._events.ContainsKey(@event))
                    this._events[@event] = guid;
                else
                    this._events.Add(@event, guid);
            }
            else
                layout = this.EventsLayoutData[guid];

            return layout;
        }
        #endregion
    }

    /// <summary>
    /// Event layout entry under an activity layout; its only stored data is a Name that holds the
    /// event's GUID key.
    /// </summary>
    public class WebViewEventLayoutData : PersistableContainerObject
    {
        #region Fields

        private string _name;
        #endregion

        #region Constructors and Parsers

        public WebViewEventLayoutData()
        { }

        internal WebViewEventLayoutData(Event @event) : this()
        {
            this.Name = @event.Guid.ToString("B");
            // Called right after Name is assigned through the notifying setter, so that building
            // the object does not leave it flagged as modified.
            SetModified(false);
        }

        #endregion

        #region Public Properties

        internal WebViewActivityLayoutData ParentContainer
        {
            // A direct cast, so a container of any other type throws InvalidCastException; a null
            // container gives null.
            get { return (WebViewActivityLayoutData)Container; }
            set { this.Container = value; }
        }

        public string Name
        {
            get { return _name; }
            set { base.OnNotifyPropertyChanged<string>("Name", ref _name, value); }
        }
        #endregion

        #region PersistableContainerObject Members

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("Name"))
                this.Name = content.GetPropertyAsString("Name");
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Loading sets Name through the setter, while saving leaves out a null or empty Name,
            // so OnLoad then keeps the current value.
            if (!string.IsNullOrEmpty(this.Name))
                content.SetProperty("Name", this.Name);
        }

        public override T Clone<T>()
        {
            return base.Clone<T>();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            _name = null;
            base.Dispose(disposing);
        }
        #endregion

        #region PersistableObject Members

        /// <summary>
        /// Returns the event collection of the parent activity layout, or null when there is no
        /// parent.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            get
            {
                if (this.ParentContainer != null)
                    return this.ParentContainer.EventsLayoutData;
                else
                    return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event layouts of one activity, keyed by Name with case-insensitive matching and the same
    /// IndexOf rules as the two collections in WebView.
    /// </summary>
    public class WebViewEventLayoutDataCollection : PersistableObjectCollectionBase<WebViewActivityLayoutData, WebViewEventLayoutData>
    {
        protected internal WebViewEventLayoutDataCollection(WebViewActivityLayoutData parent)
            : base(parent)
        { }

        /// <summary>
        /// Adds the item as it is, without changing its Name.
        /// </summary>
        public override int Add(WebViewEventLayoutData item)
        {
            return base.Add(item);
        }

        public int Add(string name, WebViewEventLayoutData item)
        {
            item.Name = name;
            return base.Add(item);
        }

        public void Remove(string name)
        {
            base.Remove(this[name]);
        }

        public override int IndexOf(WebViewEventLayoutData item)
        {
            return this.GetItemIndexByName(item.Name);
        }

        public override int IndexOf(WebViewEventLayoutData item, int startIndex, int count)
        {
            // No support for ranges
            return this.IndexOf(item, startIndex);
        }

        /// <summary>
        /// Gets the index of the item in the list.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public override int IndexOf(WebViewEventLayoutData item, int startIndex)
        {
            int index = this.GetItemIndexByName(item.Name);

            if (index < startIndex) return -1;
            return index;
        }

        /// <summary>
        /// A linear scan returning the first case-insensitive Name match, or -1 when nothing
        /// matches.
        /// </summary>
        protected override int GetItemIndexByName(string name)
        {
            for (int index = 0; index < this.InnerList.Count; index++)
                if (string.Compare(((WebViewEventLayoutData)InnerList[index]).Name, name, true) == 0) return index;

            return -1;
        }
    }

    /// <summary>
    /// Geometry of one line in the web layout: start and end points, an opaque Data string, and a
    /// label with its text, moved flag, position and width.
    /// </summary>
    public class WebViewLineLayoutData : PersistableContainerObject
    {
        #region Fields

        private string _name;

        private string _label;
        private bool _labelMoved;
        private Point _labelLocation;
        private int _labelWidth;
        
        /// <summary>
        /// Start and end coordinates default to 1, and OnSave always writes them.
        /// </summary>
        private int _startX = 1;
        private int _startY = 1;
        private int _endX = 1;
        private int _endY = 1;

        /// <summary>
        /// Starts empty, not null, so the deployment XML writes an empty Data element for a line
        /// that was never given data.
        /// </summary>
        private string _data = "";

        #endregion

        #region Constructors and Parsers

        /// <summary>
        /// The label location starts as Point.Empty, which OnSave leaves out.
        /// </summary>
        public WebViewLineLayoutData()
        {
            _labelLocation = Point.Empty;
        }

        /// <summary>
        /// The Name key is the line's brace-formatted GUID, the same form LineLayoutData uses for
        /// lookups.
        /// </summary>
        internal WebViewLineLayoutData(Line line) : this()
        {
            _name = line.Guid.ToString("B");
        }
        #endregion

        #region Public Properties

        internal WebView ParentView
        {
            get { return this.Container as WebView; }
        }

        public string Name
        {
            get { return this._name; }
            set { this.OnNotifyPropertyChanged<string>("Name", ref this._name, value); }
        }

        public int StartX
        {
            get { return this._startX; }
            set { this.OnNotifyPropertyChanged("StartX", ref this._startX, value); }
        }

        public int StartY
        {
            get { return this._startY; }
            set { this.OnNotifyPropertyChanged("StartY", ref this._startY, value); }
        }

        public int EndX
        {
            get { return this._endX; }
            set { this.OnNotifyPropertyChanged("EndX", ref this._endX, value); }
        }

        public int EndY
        {
            get { return this._endY; }
            set { this.OnNotifyPropertyChanged("EndY", ref this._endY, value); }
        }

        public string Data
        {
            get { return this._data; }
            set { this.OnNotifyPropertyChanged("Data", ref this._data, value); }
        }

        public string Label
        {
            get { return this._label; }
            set { this.OnNotifyPropertyChanged("Label", ref this._label, value); }
        }

        public bool LabelMoved
        {
            get { return this._labelMoved; }
            set { base.OnNotifyPropertyChanged<bool>("LabelMoved", ref _labelMoved, value); }
        }

        public Point LabelLocation
        {
            get { return this._labelLocation; }
            set { this.OnNotifyPropertyChanged("LabelLocation", ref this._labelLocation, value); }
        }

        public int LabelWidth
        {
            get { return this._labelWidth; }
            set { base.OnNotifyPropertyChanged<int>("LabelWidth", ref _labelWidth, value); }
        }
        #endregion

        #region PersistableContainerObject Members

        /// <summary>
        /// Properties are loaded through the notifying setters, and each one that is absent keeps
        /// its current value. The exception is the label location, which is always replaced.
        /// </summary>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("Name"))
                this.Name = content.GetPropertyAsString("Name");
            if (content.HasProperty("StartX"))
                this.StartX = content.GetPropertyAsInteger("StartX");
            if (content.HasProperty("StartY"))
                this.StartY = content.GetPropertyAsInteger("StartY");
            if (content.HasProperty("EndX"))
                this.EndX = content.GetPropertyAsInteger("EndX");
            if (content.HasProperty("EndY"))
                this.EndY = content.GetPropertyAsInteger("EndY");
            if (content.HasProperty("Data"))
                this.Data = content.GetPropertyAsString("Data");
            if (content.HasProperty("Label"))
                this.Label = content.GetPropertyAsString("Label");
            //============================================================
            // We need to be able to store the label location info for
            // lines when the user has moved the line label
            //============================================================
            if (content.HasProperty("LabelMoved"))
                this.LabelMoved = content.GetPropertyAsBoolean("LabelMoved");
            // -1 marks a label coordinate that was not stored. Example: content with neither
            // property gives (-1,-1); that is not Point.Empty, so the next save writes -1 for
            // both.
            int x = -1;
            int y = -1;
            if (content.HasProperty("LabelLocationX"))
                x = content.GetPropertyAsInteger("LabelLocationX");
            if (content.HasProperty("LabelLocationY"))
                y = content.GetPropertyAsInteger("LabelLocationY");
            // Set directly on the field, so no change notification is raised for the label
            // location.
            _labelLocation = new Point(x, y);
            if (content.HasProperty("LabelWidth"))
                this.LabelWidth = content.GetPropertyAsInteger("LabelWidth");
        }

        /// <summary>
        /// Saves with the same property names that OnLoad reads, including the separate
        /// LabelLocationX and LabelLocationY pair.
        /// </summary>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            if (!string.IsNullOrEmpty(_name))
                content.SetProperty("Name", this._name);
            // The coordinates, LabelMoved and LabelWidth are written every time, including at
            // their defaults, unlike the Name, Data and Label strings, which are left out when
            // empty.
            content.SetProperty("StartX", this._startX);
            content.SetProperty("StartY", this._startY);
            content.SetProperty("EndX", this._endX);
            content.SetProperty("EndY", this._endY);
            if (!string.IsNullOrEmpty(_data))
                content.SetProperty("Data", this._data);
            if (!string.IsNullOrEmpty(_label))
                content.SetProperty("Label", this._label);

            content.SetProperty("LabelMoved", _labelMoved);
            // A label location of (0,0) is not saved, and OnLoad turns the missing pair into
            // (-1,-1), so (0,0) does not survive a save and reload.
            if (!_labelLocation.IsEmpty)
            {
                content.SetProperty("LabelLocationX", _labelLocation.X);
                content.SetProperty("LabelLocationY", _labelLocation.Y);
            }
            content.SetProperty("LabelWidth", _labelWidth);
        }

        public override T Clone<T>()
        {
            return base.Clone<T>();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            _label = null;
            _name = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the owning view's line collection when the container is a WebView, otherwise
        /// null.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            get
            {
                if (this.ParentView != null)
                    return this.ParentView.LinesLayoutData;
                else
                    return null;
            }
        }
        #endregion
    }
}
