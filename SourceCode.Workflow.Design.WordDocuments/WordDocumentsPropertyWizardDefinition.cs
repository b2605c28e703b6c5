/*
 * Property wizard for the Word documents event; it only adds the WordDocEventImage attribute to
 * DefaultPropertyWizardDefinition.
 */
using S = SourceCode.Workflow.Design.WordDocuments.Resources.Resource;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Resources;

namespace SourceCode.Workflow.Design.WordDocuments
{
    [K2Image( typeof( WordDocEventImage ) )]
    public class WordDocumentsPropertyWizardDefinition : DefaultPropertyWizardDefinition
    {

    }//Class:End
}
