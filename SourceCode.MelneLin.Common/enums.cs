using System.Xml.Serialization;

namespace SourceCode.MelneLin.Common
{
  public enum ContextShowType
  {
    /// <summary>
    /// Returned by ContextShown to decide whether the ribbon switches to the requested context.
    /// </summary>
    Yes,
    No,
    /// <summary>
    /// describes that if something else has not changed the context we arestill on, then the context is kept in tact.
    /// </summary>
    Agnostic
  }

  public enum GroupButtonType
  {
    Push,
    Check,
    DropDown,
    Split,
  }

  /// <summary>
  /// Hidden from the generated schema but still used as an XML-serialized value.
  /// </summary>
  [XmlTypeAttribute(IncludeInSchema=false, Namespace="http://www.vendor.example/bp/schema/ribbon.xsd")]
  public enum GroupItemType
  {
    Triple,
    Lines,
    Seperator,
  }
}
