/*
 * Defines the object model for ribbon layout XML and how XmlSerializer maps it. Context, the
 * RibbonContext root, holds Tabs; each Tab holds Groups; each Group holds Triple, Lines or
 * Seperator items; Lines hold GroupCluster elements; and Triple and GroupCluster hold Button and
 * ClusterButton entries. Context keeps one static serializer and prefix table, which its
 * Deserialize and Serialize methods use to read from or write to a stream or a string. Images and
 * button tooltip text are stored as resource names, and the Resolve methods look them up in a
 * ResourceManager after loading. The looked-up Image is excluded from XML, so it is never written
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;


namespace SourceCode.MelneLin.Common
{
  /// <summary>
  /// Root of a ribbon layout file; all child elements and attributes are qualified with the ribbon
  /// schema namespace.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("RibbonContext", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
  public class Context : System.IDisposable
  {
    /// <summary>
    /// Stays null until Tabs is first read; there is no setter, so the serializer adds each Tab
    /// element to this same list instead of replacing it.
    /// </summary>
    private System.Collections.Generic.List<Tab> _tabs;

    private string _name;

    /// <summary>
    /// Lazily created so deserialising into it and reading an empty layout never meet null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Tab")]
    public System.Collections.Generic.List<Tab> Tabs {
      get {
        if ((this._tabs == null)) {
          this._tabs = new System.Collections.Generic.List<Tab>();
        }
        return this._tabs;
      }
    }
    
    /// <summary>
    /// No Namespace is given here, so this attribute is written unqualified, e.g. name="Main",
    /// unlike Tab's name and keyTip, which carry the ribbon namespace.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("name")]
    public string Name {
      get {
        return this._name;
      }
      set {
        this._name = value;
      }
    }

		/// <summary>
		/// Both fields are set once by the static constructor before any member of Context runs, so
		/// Serialize and Deserialize can use them without null checks.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer __serializer;
		private static System.Xml.Serialization.XmlSerializerNamespaces __namespaces;

		/// <summary>
		/// One serializer is built per type and shared, because XmlSerializer construction is
		/// costly.
		/// </summary>
		static Context()
		{
			// The second argument is the default namespace, so elements with no Namespace of their
			// own, such as Tab under Context, are still read and written in the ribbon namespace.
			__serializer = new System.Xml.Serialization.XmlSerializer(typeof(Context), "http://schemas.example/bp/schema/ribbon.xsd");
			__namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
			// Empty prefix mapping suppresses the default xsi/xsd declarations; elements are
			// written with the "ribbon" prefix.
			__namespaces.Add("", "");
			__namespaces.Add("ribbon", "http://schemas.example/bp/schema/ribbon.xsd");
		}

		/// <summary>
		/// Reads the whole stream as text; the reader disposal also closes the passed stream.
		/// </summary>
		public static Context Deserialize(System.IO.Stream input)
		{
			string xml;
			// StreamReader decodes as UTF-8 unless a byte order mark names another encoding, and
			// the parser then sees only the decoded text.
			using(StreamReader reader = new StreamReader(input))
			{
				xml = reader.ReadToEnd();
			}
			// Both entry points share one parse path through the string overload.
			return Deserialize(xml);
		}

		/// <summary>
		/// Throws InvalidOperationException from XmlSerializer when the XML does not match the
		/// schema.
		/// </summary>
		public static Context Deserialize(string data)
		{
			// A null string makes StringReader throw ArgumentNullException before the serializer
			// is reached.
			Context result = null;
			using(System.IO.StringReader reader = new System.IO.StringReader(data))
			{
				// The root element must be RibbonContext in the ribbon namespace, or Deserialize
				// throws instead of returning null.
				result = (Context) __serializer.Deserialize(reader);
			}
			return result;
		}

    public void Serialize(System.IO.Stream stream)
    {
        // Writes at the stream's current position and leaves the stream open for the caller.
        __serializer.Serialize(stream, this, __namespaces);
    }
    
    public string Serialize()
    {
        string result;
        using(System.IO.StringWriter writer = new System.IO.StringWriter())
        {
            // StringWriter reports UTF-16, so the XML declaration in the returned string names
            // utf-16 whatever encoding the text is later saved in.
            __serializer.Serialize(writer, this, __namespaces);
            // The text is taken inside the using block, before the writer is disposed.
            result = writer.ToString();
        }
        return result;
    }
		private bool _disposed;
    
    /// <summary>
    /// Each ribbon type repeats this pair, with the public method calling its own virtual overload
    /// with true.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// Nothing is owned, so disposal does no work and _disposed is never set.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Abstract-like base for any element that may sit inside a ribbon group.
  /// </summary>
  public class GroupItem : TabItemBase, System.IDisposable
  {
		/// <summary>
		/// Adds no members of its own; Group.GroupItems is typed as this class so that Triple,
		/// Lines and Seperator items can share one list.
		/// </summary>
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Common attributes shared by tabs' groups and their items; all values stay strings and are not
  /// parsed here.
  /// </summary>
  public class TabItemBase : EventBase, System.IDisposable
  {
    /// <summary>
    /// Every attribute in this class names the ribbon namespace explicitly, so all of them are
    /// written qualified, e.g. ribbon:EventID, while the attributes that GroupButton adds are not.
    /// </summary>
    private string _EventID;

    private string _name1;

    private string _name2;

    private string _name3;

    private string _keyTip;

    /// <summary>
    /// Like the other two object fields, this stays null until its getter or the serializer assigns
    /// it.
    /// </summary>
    private RibbonImage _largeImage;

    private RibbonImage _smallImage;

    private Tooltip _tooltip;

    private string _maxSize;

    private string _enabled;

    private string _width;

    private string _shortcutkey;

    private string _size;

    private string _leftTextPadding;

    private string _rightTextPadding;

    [System.Xml.Serialization.XmlAttributeAttribute("EventID", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string EventID {
      get {
        return this._EventID;
      }
      set {
        this._EventID = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("name1", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Name1 {
      get {
        return this._name1;
      }
      set {
        this._name1 = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("name2", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Name2 {
      get {
        return this._name2;
      }
      set {
        this._name2 = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("name3", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Name3 {
      get {
        return this._name3;
      }
      set {
        this._name3 = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("keyTip", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string KeyTip {
      get {
        return this._keyTip;
      }
      set {
        this._keyTip = value;
      }
    }
    
    /// <summary>
    /// Getter creates an empty image when absent, so reading it never returns null and serialising
    /// always emits an element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Large", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public RibbonImage LargeImage {
      get {
        if ((this._largeImage == null)) {
          this._largeImage = new RibbonImage();
        }
        return this._largeImage;
      }
      // Null may be assigned, but the next read puts a fresh empty RibbonImage in its place, so
      // callers cannot observe a missing image.
      set {
        this._largeImage = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Small", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public RibbonImage SmallImage {
      get {
        if ((this._smallImage == null)) {
          this._smallImage = new RibbonImage();
        }
        return this._smallImage;
      }
      set {
        this._smallImage = value;
      }
    }
    
    /// <summary>
    /// Same lazy creation as the images: an empty Tooltip element is written even when none was
    /// read.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Tooltip", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public Tooltip Tooltip {
      get {
        if ((this._tooltip == null)) {
          this._tooltip = new Tooltip();
        }
        return this._tooltip;
      }
      // As with the images, assigning null only lasts until the next read, which creates a new
      // empty Tooltip.
      set {
        this._tooltip = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("maxsize", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string MaxSize {
      get {
        return this._maxSize;
      }
      set {
        this._maxSize = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("enabled", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Enabled {
      get {
        return this._enabled;
      }
      set {
        this._enabled = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("width", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Width {
      get {
        return this._width;
      }
      set {
        this._width = value;
      }
    }
    
    /// <summary>
    /// Files match on the attribute string, not on the property name, so renaming the property
    /// keeps old layouts readable while changing "shortcutkey" does not.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("shortcutkey", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string ShortCutKey {
      get {
        return this._shortcutkey;
      }
      set {
        this._shortcutkey = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("size", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Size {
      get {
        return this._size;
      }
      set {
        this._size = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("lefttextpadding", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string LeftTextPadding {
      get {
        return this._leftTextPadding;
      }
      set {
        this._leftTextPadding = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("righttextpadding", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string RightTextPadding {
      get {
        return this._rightTextPadding;
      }
      set {
        this._rightTextPadding = value;
      }
    }
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Title and Body have no XML attributes, so they map to child elements of the same names.
  /// </summary>
  public class Tooltip : System.IDisposable
  {
    private string _title;
    private string _body;
		private bool _disposed;
    
    /// <summary>
    /// A null Body or Title is left out of the written XML, and a missing element reads back as
    /// null.
    /// </summary>
    public string Body {
      get {
        return this._body;
      }
      set {
        this._body = value;
      }
    }
    public string Title {
      get {
        return this._title;
      }
      set {
        this._title = value;
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Concrete button item. It adds command, window and tooltip attributes to the inherited
  /// TabItemBase ones, plus a Tag and a click delegate that exist only at runtime.
  /// </summary>
  public class GroupButton : GroupItem, System.IDisposable
  {
    /// <summary>
    /// Holds the enum's zero value when the type attribute is absent from the XML.
    /// </summary>
    private GroupButtonType _buttonType;

    private string _commandId;

    private string _windowType;

    private string _method;

    private string _buttontooltip;

    private string _buttontooltipheader;

    private string _resourcevalue;

    /// <summary>
    /// Written unqualified, e.g. type="...", on every serialise, because an enum cannot be null; a
    /// value that names no enum member makes deserialising fail.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("type")]
    public GroupButtonType ButtonType {
      get {
        return this._buttonType;
      }
      set {
        this._buttonType = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("commandid")]
    public string CommandId {
      get {
        return this._commandId;
      }
      set {
        this._commandId = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("windowtype")]
    public string WindowType {
      get {
        return this._windowType;
      }
      set {
        this._windowType = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("method")]
    public string Method {
      get {
        return this._method;
      }
      set {
        this._method = value;
      }
    }
    
    /// <summary>
    /// Maps to the "tooltip" attribute, which is separate from the inherited Tooltip element, so a
    /// button can carry both.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("tooltip")]
    public string ButtonToolTip {
      get {
        return this._buttontooltip;
      }
      set {
        this._buttontooltip = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("tooltipheader")]
    public string ButtonToolTipHeader
    {
        get
        {
            return this._buttontooltipheader;
        }
        set
        {
            this._buttontooltipheader = value;
        }
    }

    /// <summary>
    /// A resource lookup failure or non-string resource is swallowed and leaves ResourceValue
    /// unchanged; a null section clears it to empty.
    /// </summary>
    public void Resolve(System.Resources.ResourceManager manager, string TooltipSection)
    {
        // A null manager throws NullReferenceException inside the try and is swallowed, so
        // ResourceValue stays unchanged in that case too.
        if (TooltipSection != null)
        {
            try
            {                
                // A name with no matching resource makes GetObject return null, which casts and
                // sets ResourceValue to null; only a thrown exception, such as an
                // InvalidCastException for a non-string object, keeps the old value.
                this.ResourceValue = (string)manager.GetObject(TooltipSection);
                
            }
            catch
            {
            }
        }
        else
        {
            this.ResourceValue = string.Empty;
        }
    }

    /// <summary>
    /// Not marked XmlIgnore, so it is also written and read as an element.
    /// </summary>
    public string ResourceValue
    {
        get
        {
            return this._resourcevalue;
        }
        set
        {
            this._resourcevalue = value;
        }
    }

    /// <summary>
    /// Matches the EventHandler signature. It is stored in a plain field rather than an event, so
    /// assigning OnClick replaces any earlier handler instead of adding to it.
    /// </summary>
    public delegate void DelegateGroupButtonClick(object sender, EventArgs e);

    /// <summary>
    /// Runtime-only slot for caller data; it is excluded from XML so any object may be stored.
    /// </summary>
    private object _tag;

    [System.Xml.Serialization.XmlIgnore]
    public object Tag
    {
        get
        {
            return _tag;
            
        }
        set
        {
            _tag = value;
            
        }
    }

    /// <summary>
    /// Public field and property are both excluded from XML, since delegates cannot be serialised.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public DelegateGroupButtonClick _onClick;

    /// <summary>
    /// Reads and writes the public _onClick field, so setting either one changes the other.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public DelegateGroupButtonClick OnClick
    {
        get {
            return this._onClick;
        }
        set
        {
            this._onClick = value;
        }
    }
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Gets its Button and ClusterButton items from ListGroupItem; it is reached only through a
  /// GroupCluster element inside Lines.
  /// </summary>
  public class GroupCluster : ListGroupItem, System.IDisposable
  {
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Has the same attribute set as GroupButton except windowtype, and has no Tag or click delegate.
  /// </summary>
  public class GroupClusterButton : GroupItem, System.IDisposable
  {
    private GroupButtonType _buttonType;

    private string _commandId;

    private string _method;

    private string _tooltip;

    private string _buttontooltipheader;

    private string _resourcevalue;

    [System.Xml.Serialization.XmlAttributeAttribute("type")]
    public GroupButtonType ButtonType {
      get {
        return this._buttonType;
      }
      set {
        this._buttonType = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("commandid")]
    public string CommandId {
      get {
        return this._commandId;
      }
      set {
        this._commandId = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("method")]
    public string Method {
      get {
        return this._method;
      }
      set {
        this._method = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("tooltip")]
    public string ButtonToolTip {
      get {
        return this._tooltip;
      }
      set {
        this._tooltip = value;
      }
    }

    

    [System.Xml.Serialization.XmlAttributeAttribute("tooltipheader")]
    public string ButtonToolTipHeader
    {
        get
        {
            return this._buttontooltipheader;
        }
        set
        {
            this._buttontooltipheader = value;
        }
    }

    /// <summary>
    /// Same resolution rules as GroupButton.Resolve: failures keep the old value, null section
    /// gives empty.
    /// </summary>
    public void Resolve(System.Resources.ResourceManager manager, string section)
    {
        if (section != null)
        {
            try
            {
                // Same outcome as GroupButton.Resolve: a missing resource sets ResourceValue to
                // null, and a non-string resource or a null manager leaves it unchanged.
                this.ResourceValue = (string)manager.GetObject(section);

            }
            catch
            {
            }
        }
        else
        {
            this.ResourceValue = string.Empty;
        }
    }

    /// <summary>
    /// Like GroupButton.ResourceValue, this has no XmlIgnore, so it is read and written as a
    /// ResourceValue child element.
    /// </summary>
    public string ResourceValue
    {
        get
        {
            return this._resourcevalue;
        }
        set
        {
            this._resourcevalue = value;
        }
    }
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  public class ListGroupItem : GroupItem, System.IDisposable
  {
    /// <summary>
    /// Typed as TabItemBase so that both button kinds fit one list; element names are mapped only
    /// for GroupButton and GroupClusterButton.
    /// </summary>
    private System.Collections.Generic.List<TabItemBase> _items;
		private bool _disposed;
    
    /// <summary>
    /// Element name picks the concrete type: "Button" becomes GroupButton, "ClusterButton" becomes
    /// GroupClusterButton.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Button", typeof(GroupButton), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    [System.Xml.Serialization.XmlElementAttribute("ClusterButton", typeof(GroupClusterButton), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public System.Collections.Generic.List<TabItemBase> Items {
      get {
        if ((this._items == null)) {
          this._items = new System.Collections.Generic.List<TabItemBase>();
        }
        return this._items;
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  public class GroupLines : GroupItem, System.IDisposable
  {
    /// <summary>
    /// Holds the middle level of the nesting, e.g. Lines, then GroupCluster, then Button, with the
    /// ribbon prefix on each element.
    /// </summary>
    private System.Collections.Generic.List<GroupCluster> _items;
		private bool _disposed;
    
    [System.Xml.Serialization.XmlElementAttribute("GroupCluster", typeof(GroupCluster), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public System.Collections.Generic.List<GroupCluster> Items {
      get {
        if ((this._items == null)) {
          this._items = new System.Collections.Generic.List<GroupCluster>();
        }
        return this._items;
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Adds no members; a Seperator element under a Group yields one that carries only the inherited
  /// TabItemBase attributes and elements.
  /// </summary>
  public class GroupSeperator : GroupItem, System.IDisposable
  {
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// Same shape as GroupCluster, but mapped from a Triple element placed directly under a Group.
  /// </summary>
  public class GroupTriple : ListGroupItem, System.IDisposable
  {
		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }

  /// <summary>
  /// Items carries no XML mapping, so it is serialised with default element names.
  /// </summary>
  public class ListGroupItemCluser : TabItemBase, System.IDisposable
  {
    /// <summary>
    /// With no mapping attribute, the list is written as an Items wrapper element holding one
    /// GroupButton element per entry, in the serializer's default namespace.
    /// </summary>
    private System.Collections.Generic.List<GroupButton> _items;
		private bool _disposed;

    public System.Collections.Generic.List<GroupButton> Items
    {
      get
      {
        if ((this._items == null))
        {
          this._items = new System.Collections.Generic.List<GroupButton>();
        }
        return this._items;
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  public class RibbonImage : System.IDisposable
  {
    /// <summary>
    /// Image is excluded from XML, so only the resource name survives a round trip, and Resolve has
    /// to run again after each load to rebuild it.
    /// </summary>
    private System.Drawing.Image _image;

    private string _resource;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Drawing.Image Image {
      get {
        return this._image;
      }
      set {
        this._image = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("resource", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Resource {
      get {
        return this._resource;
      }
      set {
        this._resource = value;
      }
    }
    /// <summary>
    /// Loads only once: a set Image or a missing resource name leaves it as is, and lookup failures
    /// or wrong types are ignored.
    /// </summary>
    public void Resolve(System.Resources.ResourceManager manager)
    {
      // If the name matches no resource, GetObject returns null and _image stays null, so a later
      // Resolve, perhaps with another manager, tries again.
      if (this._image == null && this._resource != null)
      {
        try { 
          // A resource that is not an Image throws InvalidCastException here, which the empty
          // catch swallows.
          this._image = (System.Drawing.Image)manager.GetObject(this._resource);
        }
        catch {}
      }
    }

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create the Large and Small elements.
    /// </summary>
    public RibbonImage(){}

    public RibbonImage(string resource)
    {
      this._resource = resource;
    }

    /// <summary>
    /// Resource is left null, so an image made this way serialises with no resource attribute and
    /// comes back empty.
    /// </summary>
    public RibbonImage(System.Drawing.Image image)
    {
      this._image = image;
    }

		private bool _disposed;
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
  
  /// <summary>
  /// One ribbon tab, created for each Tab element under Context; its name and keyTip attributes are
  /// namespace-qualified.
  /// </summary>
  public class Tab : System.IDisposable
  {
    private string _name;

    private string _keytip;

    /// <summary>
    /// Created on the first read of Groups and filled in place by the serializer, since Groups has
    /// no setter.
    /// </summary>
    private System.Collections.Generic.List<Group> _groups;
		private bool _disposed;
    
    [System.Xml.Serialization.XmlAttributeAttribute("name", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string Name {
      get {
        return this._name;
      }
      set {
        this._name = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("keyTip", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public string KeyTip {
      get {
        return this._keytip;
      }
      set {
        this._keytip = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Group", Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public System.Collections.Generic.List<Group> Groups {
      get {
        if ((this._groups == null)) {
          this._groups = new System.Collections.Generic.List<Group>();
        }
        return this._groups;
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }

  /// <summary>
  /// Derives from TabItemBase, so a group carries the same label, image, tooltip and size
  /// attributes as its items, plus keyTip2.
  /// </summary>
  public class Group : TabItemBase, System.IDisposable
  {
    private System.Collections.Generic.List<GroupItem> _groupItems;
		private bool _disposed;

    /// <summary>
    /// Separate from the inherited KeyTip, so a Group element may carry both keyTip and keyTip2
    /// attributes.
    /// </summary>
    private string _keyTip2;
    [System.Xml.Serialization.XmlAttributeAttribute("keyTip2", Namespace = "http://schemas.example/bp/schema/ribbon.xsd")]
    public string KeyTip2
    {
        get
        {
            return this._keyTip2;
        }
        set
        {
            this._keyTip2 = value;
        }
    }

    /// <summary>
    /// Element name picks the concrete item type; any other element is ignored by the serializer.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Triple", typeof(GroupTriple), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    [System.Xml.Serialization.XmlElementAttribute("Lines", typeof(GroupLines), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    [System.Xml.Serialization.XmlElementAttribute("Seperator", typeof(GroupSeperator), Namespace="http://schemas.example/bp/schema/ribbon.xsd")]
    public System.Collections.Generic.List<GroupItem> GroupItems {
      get {
        // Any GroupItem subtype may be added in code, but only the three mapped types have element
        // names to be written under.
        if ((this._groupItems == null)) {
          this._groupItems = new System.Collections.Generic.List<GroupItem>();
        }
        return this._groupItems;
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if ((this._disposed == false))
      {
        if (disposing)
        {
        }
      }
    }
  }
}
