namespace SourceCode.Workflow.Wizards.Crm.Controls.Resources
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Globalization;
  using System.Resources;

  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resource
  {
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal Resource()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (ReferenceEquals(resourceMan, null))
        {
          resourceMan = new ResourceManager("SourceCode.Workflow.Wizards.Crm.Controls.Resources.Resource", typeof(Resource).Assembly);
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string comboOptionSpecifiedValue
    {
      get { return ResourceManager.GetString("comboOptionSpecifiedValue", resourceCulture); }
    }

    internal static string errorExistingProcessField
    {
      get { return ResourceManager.GetString("errorExistingProcessField", resourceCulture); }
    }

    internal static string errorInvalidScope
    {
      get { return ResourceManager.GetString("errorInvalidScope", resourceCulture); }
    }

    internal static string errorInvalidValue
    {
      get { return ResourceManager.GetString("errorInvalidValue", resourceCulture); }
    }

    internal static string errorXmlField
    {
      get { return ResourceManager.GetString("errorXmlField", resourceCulture); }
    }

    internal static string errorXmlFieldNode
    {
      get { return ResourceManager.GetString("errorXmlFieldNode", resourceCulture); }
    }

    internal static string labelNo
    {
      get { return ResourceManager.GetString("labelNo", resourceCulture); }
    }

    internal static string labelYes
    {
      get { return ResourceManager.GetString("labelYes", resourceCulture); }
    }

    internal static string labelYesNo
    {
      get { return ResourceManager.GetString("labelYesNo", resourceCulture); }
    }

    internal static string ribbonItemCreateActivityField_GetAction
    {
      get { return ResourceManager.GetString("ribbonItemCreateActivityField_GetAction", resourceCulture); }
    }

    internal static string ribbonItemCreateActivityField_SetAction
    {
      get { return ResourceManager.GetString("ribbonItemCreateActivityField_SetAction", resourceCulture); }
    }

    internal static string ribbonItemCreateProcessField_GetAction
    {
      get { return ResourceManager.GetString("ribbonItemCreateProcessField_GetAction", resourceCulture); }
    }

    internal static string ribbonItemCreateProcessField_SetAction
    {
      get { return ResourceManager.GetString("ribbonItemCreateProcessField_SetAction", resourceCulture); }
    }

    internal static string ribbonItemMapFields_GetAction
    {
      get { return ResourceManager.GetString("ribbonItemMapFields_GetAction", resourceCulture); }
    }

    internal static string ribbonItemMapFields_SetAction
    {
      get { return ResourceManager.GetString("ribbonItemMapFields_SetAction", resourceCulture); }
    }

    internal static string ribbonItemSingleValue_GetAction
    {
      get { return ResourceManager.GetString("ribbonItemSingleValue_GetAction", resourceCulture); }
    }

    internal static string ribbonItemSingleValue_SetAction
    {
      get { return ResourceManager.GetString("ribbonItemSingleValue_SetAction", resourceCulture); }
    }

    internal static string txbDesc
    {
      get { return ResourceManager.GetString("txbDesc", resourceCulture); }
    }

    internal static string txbHeading
    {
      get { return ResourceManager.GetString("txbHeading", resourceCulture); }
    }
  }
}
