/*
 * Keeps a named reference together with its settings, a definition string and an ordered list of
 * items, each carrying an integer ID. It is built either from separate strings, whose settings and
 * items XML are parsed leniently, or from an itemReference element through Load, and GetXml writes
 * that same element shape back so the two round-trip. Items that arrive without an id get one from
 * GetNextID, which advances the shared _LastID counter. UpdateItems reconciles the current item
 * list with a new list by matching the items' property names.
 */
namespace SourceCode.Workflow.ItemReferences.Base
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Threading;
  using System.Xml.Linq;

  public class ItemReference
  {
    public const string ItemReferences_XmlFieldName = "ItemReferences";
    private List<ItemReferenceItem> _items;
    private Settings _settings;
    private string _definitionXml;
    /// <summary>
    /// Counter behind GetNextID; it is saved as the lastId attribute of the items element and read
    /// back by Load, so generated IDs continue from the stored value after a reload.
    /// </summary>
    private int _LastID;

    /// <summary>
    /// Throws an ArgumentNullException if passing null, or an empty string for name, displayName and type
    /// </summary>
    internal ItemReference(String name, String displayName, String type, String settingsXml, String itemsXml, Boolean primary, String startMode = "", String primaryReference = "")
    {
      if (String.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("name");
      }
      if (String.IsNullOrEmpty(displayName))
      {
        throw new ArgumentNullException("displayName");
      }
      if (String.IsNullOrEmpty(type))
      {
        throw new ArgumentNullException("type");
      }

      Name = name;
      DisplayName = displayName;
      Type = type;
      Primary = primary;
      StartMode = startMode;
      PrimaryReference = primaryReference;

      _settings = new Settings(settingsXml);

      _items = new List<ItemReferenceItem>();

      //check if the provided itemsXml is a collection
      if (!string.IsNullOrEmpty(itemsXml))
      {
        // Items lacking an id attribute draw one from GetNextID while being parsed, which already
        // raises _LastID.
        _items.AddRange(GetItemsCollectionFromXml(itemsXml).Select(xelement => new ItemReferenceItem(xelement, this)));
        if (_items.Count > 0)
        {
          // The counter is then overwritten with the ID of the last parsed item, e.g. items with
          // ids 3 and 7 leave LastID at 7.
          _LastID = Items.Last().ID;
        }
      }
    }
    internal ItemReference(XElement itemReferenceXml)
    {
      Load(itemReferenceXml);
    }
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public string Type { get; set; }
    public Boolean Primary { get; set; }
    public String StartMode { get; set; }
    public String PrimaryReference { get; set; }
    public int LastID
    {
      get
      {
        return _LastID;
      }
    }
    public Settings Settings
    {
      get { return _settings; }
      internal set { _settings = value; }
    }
    public ReadOnlyCollection<ItemReferenceItem> Items
    {
      // Callers get a read-only wrapper, so changes to the list itself go through the internal
      // members; the items' Elements remain settable.
      get { return _items.AsReadOnly(); }
    }
    public string Definition
    {
      get { return _definitionXml; }
      set { _definitionXml = value; }
    }
    public string GetItemsXml()
    {
      return new XElement("items",
          new XAttribute("lastId", _LastID),
          Items.Select(item => new XElement("item",
              new XAttribute("id", item.ID),
              item.Elements))
      ).ToString();
    }
    /// <summary>
    /// Accepts three shapes: an items element yields its children, any other single element is
    /// returned alone, and a fragment such as "&lt;item/&gt;&lt;item/&gt;" fails the first parse
    /// and is wrapped in a temporary root, yielding two elements. Null or empty input gives an
    /// empty array.
    /// </summary>
    private XElement[] GetItemsCollectionFromXml(string itemsCollectionXml)
    {
      var xmlCollection = new List<XElement>();
      if (!string.IsNullOrEmpty(itemsCollectionXml))
      {
        try
        {
          var xml = XElement.Parse(itemsCollectionXml);
          if (xml.Name.LocalName == "items")
          {
            xmlCollection.AddRange(xml.Elements().Select(itemX => itemX));
          }
          else
          {
            xmlCollection.Add(xml);
          }
        }
        catch
        {
          try
          {
            var xml = XElement.Parse("<root>" + itemsCollectionXml + "</root>");
            xmlCollection.AddRange(xml.Elements().Select(itemX => itemX));
          }
          catch
          {
            throw new Exception("The items xml parameter does not contain valid XML.");
          }
        }
      }

      return xmlCollection.ToArray();
    }
    /// <summary>
    /// The name, displayName and type attributes are required, since reading Value on a missing
    /// attribute throws; primary, startMode and primaryReference default to false or empty when
    /// absent.
    /// </summary>
    private void Load(XElement itemReference, XElement[] itemsCollection = null)
    {
      _items = new List<ItemReferenceItem>();
      _settings = new Settings();
      Name = itemReference.Attribute("name").Value;
      DisplayName = itemReference.Attribute("displayName").Value;
      Type = itemReference.Attribute("type").Value;
      if (itemReference.Attribute("primary") != null)
      {
        Primary = Convert.ToBoolean(itemReference.Attribute("primary").Value);
      }
      else
      {
        Primary = false;
      }
      StartMode = itemReference.Attribute("startMode") != null ? itemReference.Attribute("startMode").Value : String.Empty;
      PrimaryReference = itemReference.Attribute("primaryReference") != null ? itemReference.Attribute("primaryReference").Value : String.Empty;
      //load the definition
      var definition = itemReference.Element("definition");
      if (definition != null)
      {
        Definition = definition.Value;
      }
      //load lastid for internal items
      var items = itemReference.Element("items");
      // lastId must be read before the items are built below, because items without an id take
      // theirs from the counter.
      if (items != null)
      {
        if (items.Attribute("lastId") != null)
        {
          _LastID = Convert.ToInt32(items.Attribute("lastId").Value);
        }
      }
      //load settings
      var settings = itemReference.Element("settings");
      // Without a settings element, Settings.Elements stays null.
      if (settings != null)
      {
        _settings.Elements = settings.Elements().ToArray();
      }
      //load items
      if (itemsCollection != null)
      {
        // When a collection is passed, each entry's children become one item with a fresh ID, and
        // the children of the items element are not read.
        foreach (var itemX in itemsCollection)
        {
          _items.Add(new ItemReferenceItem(itemX.Elements().ToArray(), this));
        }
      }
      else
      {
        if (items != null)
        {
          foreach (var item in items.Elements())
          {
            var idX = item.Attribute("id");
            if (idX != null)
            {
              // A stored id is kept as is and does not move the counter.
              _items.Add(new ItemReferenceItem(item.Elements().ToArray(), Convert.ToInt32(idX.Value)));
            }
            else
            {
              _items.Add(new ItemReferenceItem(item.Elements().ToArray(), this));
            }
          }
        }
      }
    }
    public int GetNextID()
    {
      // Atomic increment that returns the new value, so the first call on a counter of 0 yields 1.
      return Interlocked.Increment(ref _LastID);
    }
    internal XElement GetXml()
    {
      // Primary is always written; a null Settings.Elements produces an empty settings element,
      // and a null Definition produces an empty definition element that Load reads back as an
      // empty string.
      XElement definitionXml = new XElement("itemReference",
          new XAttribute("name", Name),
          new XAttribute("displayName", DisplayName),
          new XAttribute("type", Type),
          new XAttribute("primary", Primary),
          new XElement("settings", Settings.Elements),
          new XElement("definition", Definition),
          new XElement("items",
              new XAttribute("lastId", _LastID), Items.Select(item => new XElement("item",
                  new XAttribute("id", item.ID),
                  item.Elements))));
      // These attributes are written only when non-empty, matching Load, which treats a missing
      // attribute as empty.
      if (!String.IsNullOrEmpty(StartMode))
      {
        definitionXml.Add(new XAttribute("startMode", StartMode));
      }
      if (!String.IsNullOrEmpty(PrimaryReference))
      {
        definitionXml.Add(new XAttribute("primaryReference", PrimaryReference));
      }
      return definitionXml;
    }
    internal void AddItem(XElement[] elements)
    {
      var item = new ItemReferenceItem(elements, this);
      _items.Add(item);
    }
    /// <summary>
    /// Existing items with a matching new item take its elements, unmatched existing items are
    /// dropped, and leftover new items are appended. E.g. existing items with properties [A,B] and
    /// [C] against new items [C] and [D]: [A,B] is removed, [C] keeps its ID with the new elements,
    /// [D] is added, giving [C, D]. newItems is emptied of matched entries as a side effect.
    /// </summary>
    internal String UpdateItems(List<ItemReferenceItem> newItems)
    {
      for (int i = 0; i<_items.Count(); i++)
      {
        if (!TryMergeItems(newItems, _items[i]))
        {
          _items.RemoveAt(i);
          // Stepping back keeps the element that shifted into index i from being skipped.
          i--;
        }
      }
      // Only unmatched new items remain here; they keep whatever ID they already carry.
      foreach (var newItem in newItems)
      {
        _items.Add(newItem);
      }

      return GetXml().ToString();
    }
    /// <summary>
    /// Two items match when the name attributes of the children of their properties elements are
    /// equal in the same order. The first match wins: its elements replace itemToCompare's, and it
    /// is removed from itemList so it cannot match again. A property child without a name attribute
    /// throws.
    /// </summary>
    internal Boolean TryMergeItems(List<ItemReferenceItem> itemList, ItemReferenceItem itemToCompare)
    {
      Boolean merged = false;
      for (int i = 0; i < itemList.Count(); i++)
      {
        var outterItem = itemList[i];
        var outterElementProperties = new List<String>();
        var innerElementProperties = new List<String>();

        foreach (var elementToCompare in itemToCompare.Elements)
        {
          if (elementToCompare.Name.LocalName.Equals("properties"))
          {
            foreach (var x in elementToCompare.Elements())
            {
              outterElementProperties.Add(x.Attribute("name").Value);
            }
          }
        }
        foreach (var element in outterItem.Elements)
        {
          if (element.Name.LocalName.Equals("properties"))
          {
            foreach (var x in element.Elements())
            {
              innerElementProperties.Add(x.Attribute("name").Value);
            }
          }
        }
        // Order matters, so [A,B] does not match [B,A]; two items without any properties element
        // both give empty lists and therefore match.
        merged = innerElementProperties.SequenceEqual(outterElementProperties);
        if (merged)
        {
          itemToCompare.Elements = outterItem.Elements;
          itemList.RemoveAt(i);
          return merged;
        }
      }
      return merged;
    }
  }
}
