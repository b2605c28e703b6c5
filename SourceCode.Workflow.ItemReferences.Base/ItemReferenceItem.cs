/*
 * Represents one item as an array of XML elements plus an integer ID, and turns it back into an
 * item element with GetXml. Constructors accept an item element, whose children become the
 * elements, any other single element, which becomes the only element, or an element array. Those
 * given a parent ItemReference take a missing ID from its GetNextID, while the others leave it at
 * 0 unless an id is supplied.
 */
namespace SourceCode.Workflow.ItemReferences.Base
{
  using System;
  using System.Linq;
  using System.Xml.Linq;

  public class ItemReferenceItem
  {
    public ItemReferenceItem(XElement element)
    {
      if (element.Name.LocalName == "item")
      {
        Elements = element.Elements().ToArray();

        if (element.Attribute("id") != null)
        {
          ID = Convert.ToInt32(element.Attribute("id").Value);
        }
        else
        {
          ID = 0;
        }
      }
      else
      {
        //if it's not an item then it's probably a single property element provided outside of a collection
        Elements = new XElement[] { element };
      }
    }
    public ItemReferenceItem(XElement element, ItemReference parent)
    {
      if (element.Name.LocalName == "item")
      {
        Elements = element.Elements().ToArray();

        if (element.Attribute("id") != null)
        {
          ID = Convert.ToInt32(element.Attribute("id").Value);
        }
        else
        {
          ID = parent.GetNextID();
        }
      }
      else
      {
        //if it's not an item then it's probably a single property element provided outside of a collection
        Elements = new XElement[] { element };
        ID = parent.GetNextID();
      }
    }
    public ItemReferenceItem(XElement[] elements)
    {
      // The array is copied, so later changes to the caller's array do not reach this item, though
      // the XElement objects themselves are shared.
      Elements = new XElement[elements.Length];
      int i = 0;
      foreach (var element in elements)
      {
        Elements[i] = element;
        i++;
      }
      ID = 0;
    }
    public ItemReferenceItem(XElement[] elements,int id)
    {
      Elements = new XElement[elements.Length];
      int i = 0;
      foreach (var element in elements)
      {
        Elements[i] = element;
        i++;
      }
      ID = id;
    }
    public ItemReferenceItem(XElement[] elements, ItemReference parent)
    {
      Elements = new XElement[elements.Length];
      int i = 0;
      foreach (var element in elements)
      {
        Elements[i] = element;
        i++;
      }
      ID = parent.GetNextID();
    }
    /// <summary>
    /// Elements stays null until it is set.
    /// </summary>
    public ItemReferenceItem()
    {
      ID = 0;
    }
    public ItemReferenceItem(int id)
    {
      ID = id;
    }
    public XElement[] Elements { get; set; }
    public XElement GetXml()
    {
      return new XElement("item",
          new XAttribute("id", ID),
          Elements);
    }
    public int ID { get; set; }
  }
}
