/*
 * Validates a K2TextBox by creating a validator supplied by a subclass and running it on the box's
 * text when that text holds only plain values.
 */
using SourceCode.Workflow.Design.WordDocuments.Validation;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.Validation
{
  public abstract class K2TextBoxValidator
  {
    private IValidator _validator;

    public K2TextBox Control { get; private set; }
    public IValidator Validator
    {
      get
      {
        // The validator is created once on first access and reused for every later Validate call.
        if (_validator == null)
        {
	        _validator = CreateValidator();
        }

        return _validator;
      }
    }

    protected abstract IValidator CreateValidator();

    protected K2TextBoxValidator(K2TextBox control)
    {
      Control = control;
    }

    public virtual ValidationResult Validate()
    {
      // Stays the default result when the content is not value-only, so such content is not
      // checked.
      var result = new ValidationResult();

      if (Control == null)
      {
        return new ValidationResult("Control is not set.");
      }

      if (Control.SolriVo.IsOnlyValueTypes())
      {
        // The cast assumes a value-only field is a single SolriVoPart whose Text holds the typed
        // value.
        result = Validator.Validate(((SolriVoPart)Control.SolriVo).Text);
      }

      return result;
    }
  }
}
