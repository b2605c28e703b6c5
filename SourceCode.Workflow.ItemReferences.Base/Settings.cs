/*
 * Holds the children of a settings XML element and writes them back inside a settings element.
 * Parsing takes a settings element's children, treats any other single element as the only entry,
 * or wraps a fragment of sibling elements in a temporary root; invalid XML raises a plain
 * Exception.
 */
namespace SourceCode.Workflow.ItemReferences.Base
{
  using System;
  using System.Linq;
  using System.Xml.Linq;

  public class Settings
  {
    internal Settings()
    {
    }

    internal Settings(String xml)
    {
      // Null or empty input leaves Elements null, which GetXml writes as an empty settings
      // element.
      if (!string.IsNullOrEmpty(xml))
      {
        try
        {
          var element = XElement.Parse(xml);
          if (element.Name.LocalName == "settings")
          {
            Elements = element.Elements().ToArray();
          }
          else
          {
            Elements = new XElement[] { element };
          }
        }
        catch
        {
          try
          {
            var requery = XElement.Parse("<root>" + xml + "</root>");
            Elements = requery.Elements().ToArray();
          }
          catch
          {
            throw new Exception("The settings xml parameter does not contain valid XML.");
          }
        }
      }
    }
    public XElement[] Elements { get; set; }
    public String GetXml()
    {
      return new XElement("settings",
           Elements).ToString();
    }
  }
}
