/*
 * Links this definition to the configured wizard registered under "Expression FieldPart Wizard".
 * If the configuration has no wizards or no such entry, RegisteredItem is left unset.
 */
namespace SourceCode.Workflow.Expressions.Wizard
{
    using SourceCode.Framework;

    public class ExpressionFieldPartDefinition : WizardDefinition
    {
        #region Constructors (1)

        public ExpressionFieldPartDefinition()
            : base()
        {
            if (SourceCode.Configuration.ConfigurationManager.Wizards != null && SourceCode.Configuration.ConfigurationManager.Wizards["Expression FieldPart Wizard"] != null)
            { 
                this.RegisteredItem = SourceCode.Configuration.ConfigurationManager.Wizards["Expression FieldPart Wizard"];
            }
        }

        #endregion Constructors
    }
}
