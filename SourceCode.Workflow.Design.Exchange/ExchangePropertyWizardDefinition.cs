/*
 * Adds only the ExchangeEventImage32 image attribute; all behavior comes from
 * DefaultPropertyWizardDefinition.
 */
namespace SourceCode.Workflow.Design.Exchange
{
    using SourceCode.Framework.Design;
   using System.Drawing.Design;

    [K2Image(typeof(Resources.ExchangeEventImage32))]
    public class ExchangePropertyWizardDefinition : DefaultPropertyWizardDefinition
    {
        
    }
}
