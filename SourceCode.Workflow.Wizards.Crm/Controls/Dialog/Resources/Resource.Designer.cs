namespace SourceCode.Workflow.Wizards.Crm.Controls.Dialog.Resources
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
          resourceMan = new ResourceManager("SourceCode.Workflow.Wizards.Crm.Controls.Dialog.Resources.Resource", typeof(Resource).Assembly);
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

    internal static string CMDGetContentType
    {
      get { return ResourceManager.GetString("CMDGetContentType", resourceCulture); }
    }

    internal static string CMDGetFolder
    {
      get { return ResourceManager.GetString("CMDGetFolder", resourceCulture); }
    }

    internal static string CMDGetList
    {
      get { return ResourceManager.GetString("CMDGetList", resourceCulture); }
    }

    internal static string CMDReset
    {
      get { return ResourceManager.GetString("CMDReset", resourceCulture); }
    }

    internal static string K2CrmDialog_Content_lblContentType
    {
      get { return ResourceManager.GetString("K2CrmDialog_Content_lblContentType", resourceCulture); }
    }

    internal static string K2CrmDialog_Content_lblLibrary
    {
      get { return ResourceManager.GetString("K2CrmDialog_Content_lblLibrary", resourceCulture); }
    }

    internal static string K2CrmDialog_Content_lblList
    {
      get { return ResourceManager.GetString("K2CrmDialog_Content_lblList", resourceCulture); }
    }

    internal static string K2CrmDialog_Content_lblSiteURL
    {
      get { return ResourceManager.GetString("K2CrmDialog_Content_lblSiteURL", resourceCulture); }
    }

    internal static string K2CrmDialog_Content_lblTitle
    {
      get { return ResourceManager.GetString("K2CrmDialog_Content_lblTitle", resourceCulture); }
    }

    internal static string K2CrmDialog_errInvalid
    {
      get { return ResourceManager.GetString("K2CrmDialog_errInvalid", resourceCulture); }
    }

    internal static string K2CrmDialog_errInvalidSite
    {
      get { return ResourceManager.GetString("K2CrmDialog_errInvalidSite", resourceCulture); }
    }

    internal static string K2CrmDialog_errInvalidSiteFormat
    {
      get { return ResourceManager.GetString("K2CrmDialog_errInvalidSiteFormat", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideContentType
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideContentType", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideFolder
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideFolder", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideList
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideList", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideSite
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideSite", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideValidContentType
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideValidContentType", resourceCulture); }
    }

    internal static string K2CrmDialog_errProvideValidList
    {
      get { return ResourceManager.GetString("K2CrmDialog_errProvideValidList", resourceCulture); }
    }
  }
}
