using System;
using System.ComponentModel;
using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control
{
  /// <summary>
  /// SharePoint field ValueType Part
  /// </summary>
  public class SharePointCSRFieldPart : SourceCode.Workflow.Design.ValueTypePart
  {
    /// <summary>
    /// Gets the descriptive text for the selected item
    /// </summary>
    public override string Description
    {
      // The designer shows the part's display text as its description.
      get { return this.Text; }
    }


    /// <summary>
    /// Gets the ID of the Resolver that is to be used to select the value
    /// </summary>
    protected override string ResolverId
    {
      get
      {
        // An empty GUID is returned here, so no specific resolver is named.
        return Guid.Empty.ToString();
      }
    }

    /// <summary>
    /// Creates a new instance of the SharePointCSRFieldPart class
    /// </summary>
    public SharePointCSRFieldPart()
    {
    }

    /// <summary>
    /// Creates a new instance of the SharePointCSRFieldPart class and associates it with the specified value
    /// </summary>
    /// <param name="valueObject">The value to bind to</param>
    public SharePointCSRFieldPart(string valueObject)
    {
      base.Value = valueObject;
    }

    /// <summary>
    /// Creates a new instance of the SharePointCSRFieldPart class
    /// </summary>
    /// <param name="valueObject">SharePoint field</param>
    public SharePointCSRFieldPart(SharePointField valueObject)
    {
      // The field object itself is stored as the value, not its name.
      base.Value = valueObject;
    }
  }
}
