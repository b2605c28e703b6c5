/*
 * Supplies the property wizard's image from the SmartWizard32.png resource embedded in the
 * executing assembly, and returns null if building the image throws.
 */
#region Imports

using SourceCode.Framework;
using SourceCode.Workflow.Design;
using System.Reflection;

#endregion

namespace SourceCode.Workflow.SmartWizards.Design
{
    public class K2SmartWizardPropertyWizardDefinition : DefaultPropertyWizardDefinition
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
                    // GetManifestResourceStream returns null when no resource has exactly this
                    // name.
                    result = new K2Image(Assembly.GetExecutingAssembly().GetManifestResourceStream("SourceCode.Workflow.SmartWizards.Design.Resources.SmartWizard32.png"));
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
