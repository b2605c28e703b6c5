/*
 * Gives the wizard definition the designer resource icon as its image, and returns null if
 * creating the image throws.
 */
#region Imports

using SourceCode.Framework;
using SourceCode.Workflow.Design;

#endregion

namespace SourceCode.Workflow.SmartWizards.Design
{
    public class K2SmartWizardWizardDefinition : DefaultWizardDefinition
    {
        #region Constructors
        #endregion

        #region Public Properties
        public override K2Image Image
        {
            get
            {
                K2Image result = null;
                try
                {
                    // This is the same resource icon that K2SmartWizardEvent.Image falls back to.
                    result = new K2Image(DesignK2SmartWizard.Resources.DesignerIcon);
                }
                catch
                {
                    //just return null
                }

                return result;
            }
        }
        #endregion

        #region Overridden Members
        #endregion


    }
}
