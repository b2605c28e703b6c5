/*
 * Gives wizard pages a shared setup step. The extension method sets the page's help index, applies
 * this assembly's image resources through a ResManager, and can also paint the page background
 * with the item reference event image. The manager is created anew for each call and disposed when
 * the call ends.
 */
using System.Drawing.Imaging;
using System.Windows.Media;
using SourceCode.Workflow.Wizards.ItemReference.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.ItemReference
{
    public static class WizardExtensions
    {
        private const string _resourceImages = "SourceCode.Workflow.Wizards.ItemReference.Resources.Images";
        private const string _resourceStrings = "SourceCode.Workflow.Wizards.ItemReference.Resources.Strings";

        #region Public Methods

        public static void InitializeResources(this WizardPage wizardPage, bool initializeBackground, string pageHelpIndex)
        {
            wizardPage.PageHelpIndex = pageHelpIndex;
            using (ResManager res = GetImageResManager())
            {
                res.InitializeResources(wizardPage);
                // The PNG bitmap and its brush are built only when the caller asks for a
                // background.
                if (initializeBackground)
                {
                    wizardPage.Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(Images.ItemReferenceEvent106x106, ImageFormat.Png));
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns a new manager on each call, and the caller must dispose it.
        /// </summary>
        private static ResManager GetImageResManager()
        {
            return new ResManager(_resourceImages);
        }

        #endregion Private Methods
    }
}
