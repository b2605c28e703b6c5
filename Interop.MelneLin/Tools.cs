using System;
using System.Text;
using System.IO;

using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.Authoring;

namespace MelneLin
{
  class Tools
  {
    /// <summary>
    /// Uses the default imports, System and SourceCode.KO.
    /// </summary>
    internal static string GetCodeTemplate(string content, EnumLanguage lang)
    {
      string[] imports = { "System", "SourceCode.KO" };

      return GetCodeTemplate(content, lang, imports);
    }

    /// <summary>
    /// Selects the C# template for CSharp and the VB template for any other language, then replaces
    /// every "$imports$" token with one formatted import line per namespace.
    /// </summary>
    internal static string GetCodeTemplate(string content, EnumLanguage lang, string[] imports)
    {
      string result = string.Empty;
      string importsFormat = string.Empty;

      // Figure out the template
      if (lang == EnumLanguage.CSharp)
      {
        result = Interop.MelneLin.Resources.CodeTemplateCS;
        importsFormat = Interop.MelneLin.Resources.ImportsCodeCS;
      }
      else
      {
        result = Interop.MelneLin.Resources.CodeTemplateVB;
        importsFormat = Interop.MelneLin.Resources.ImportsCodeVB;
      }

      // Build imports statements
      string importsContent = string.Empty;
      // An empty array leaves the token replaced by nothing, so the template keeps no import
      // lines.
      if (imports.Length > 0)
      {
        StringBuilder sb = new StringBuilder();
        foreach (string importedNS in imports)
        {
          sb.AppendFormat(importsFormat, importedNS);
          sb.AppendLine();
        }
        importsContent = sb.ToString();
      }

      // Replace imports token
      result = result.Replace("$imports$", importsContent);

      return result;
    }

    /// <summary>
    /// Prefixes each line with indentCount tabs and ends every line, including the last, with a
    /// newline; null or empty content gives an empty string.
    /// </summary>
    internal static string IndentLines(string content, int indentCount)
    {
      if (string.IsNullOrEmpty(content))
        return string.Empty;

      StringReader reader = new StringReader(content);
      StringBuilder builder = new StringBuilder();

      string tabs = new string('\t', indentCount);
      // Peek stays at -1 only at the end of the text, so a trailing newline adds no extra empty
      // line.
      while (reader.Peek() > -1)
      {
        string line = reader.ReadLine();
        builder.AppendLine(tabs + line);
      }

      return builder.ToString();
    }

    internal static CodeItem CreateCodeItem(string propTemplateType, IWizardConfigurable configurableObject, CodeExtender codeExtender, string defaultPropTemplateName, object parent)
    {
      return new CodeItemClass();
    }

    /// <summary>
    /// Finds the property template with the given type in the <paramref name="configurableObject"/>.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="configurableObject">The configurable object.</param>
    /// <returns></returns>
    internal static PropertyWizardDefinition FindPropertyTemplate(string type, IWizardConfigurable configurableObject)
    {
      if (configurableObject == null)
        throw new ArgumentNullException("configurableObject");

      if (configurableObject.WizardDefinition != null)
      {
        foreach (PropertyWizardDefinition prop in configurableObject.WizardDefinition.PropertyWizardDefinitions)
        {
        }
      }

      return null;
    }

    /// <summary>
    /// Adds a new property template of a specific <paramref name="type"/> to the <paramref name="configurableObject"/>.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="type">The type.</param>
    /// <param name="data">The data.</param>
    /// <param name="configurableObject">The configurable object.</param>
    /// <returns></returns>
    internal static PropertyWizardDefinition AddPropertyTemplate(string name, string type, string data, IWizardConfigurable configurableObject)
    {
      if (configurableObject == null)
        throw new ArgumentNullException("configurableObject");

      // NOTE: This should never happen since the wizard definition for all Integration items
      //       is created when the item has been created.
      if (configurableObject.WizardDefinition == null)
        throw new Exception("The wizard configurable object must have a wizard definition.");

      // This lookup uses the wizard name resource as the key, where
      // EnsureInteropPropertyWizardDefinition uses a fixed ID.
      PropertyWizardElement element = ConfigurationManager.PropertyWizards[Interop.MelneLin.Resources.InteropPropertyWizardName];
      if (element == null)
        throw new Exception(Interop.MelneLin.Resources.RegisteredPropertyWizardNotFoundExceptionMessage);

      InteropPropertyWizardDefinition item = new InteropPropertyWizardDefinition(element);

      // Adds without checking for a definition of the same name.
      configurableObject.WizardDefinition.PropertyWizardDefinitions.Add(item);

      return item;
    }
  }
}
