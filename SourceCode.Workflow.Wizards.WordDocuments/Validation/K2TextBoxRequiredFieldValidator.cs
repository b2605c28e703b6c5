/*
 * Supplies a required-field rule to the shared text-box validation, which creates it on first use
 * and applies it to value-only text.
 */
using SourceCode.Workflow.Design.WordDocuments.Validation;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{
  public class K2TextBoxRequiredFieldValidator : K2TextBoxValidator
  {
    public K2TextBoxRequiredFieldValidator(K2TextBox control)
      : base(control)
    {
    }

    protected override IValidator CreateValidator()
    {
      return new RequiredFieldValidator();
    }
  }
}
