/*
 * Final wizard page for a reference event, showing only finishing text. Its load, save and
 * validate steps each return true, so it never stops the user from moving on or finishing.
 * Localization happens in OnSetPluginContext rather than the constructor, and its error path reads
 * the wizard host's window handle.
 */
using System;
using System.Windows;

using SourceCode.Framework;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;

using SourceCode.Framework.Design;

using SourceCode.Workflow.Design.References.Event;


namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
    /// <summary>
    /// Interaction logic for FinishedPage.xaml
    /// </summary>
    public partial class FinishedPage : WizardPage
    {
        #region Constructors and Destructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FinishedPage(Design.References.Event.ReferenceEvent theEvent)
            : base(theEvent)
        {
            // Only builds the XAML controls, and resources are applied later, once the plugin
            // context is set.
            InitializeComponent();

            this.PageHelpIndex = "57008";  //Needs to match the key specified in the HTML help file
        }
        #endregion

        #region Methods

        #region Initialization
        //Initializes all the resources
        private void InitializeResources()
        {
            try
            {
                using (ResManager resManager = new ResManager(@"SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
                {
                    resManager.InitializeResources(this);
                }
            }
            catch (Exception exception)
            {
                // Localization failures are shown to the user and swallowed, so the page still
                // opens without its resource strings.
                global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(this.Wizard.Host.WindowHandle,
                        ModalWindowIconTypes.Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception, exception.Message.ToString(),
                        new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });
            }
        }
        #endregion

        #region Loading and Saving and Validating
        /// <summary>
        /// The three data steps hold no state and always succeed.
        /// </summary>
        private Boolean LoadData()
        {
            return true;
        }

        private Boolean SaveData()
        {
           return true;
        }

        private Boolean ValidateData()
        {
            return true;
        }
        #endregion

        #region Wizard Events
        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnActivate()
        {
            //load the data
            return LoadData();
        }
        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnDeactivate()
        {
            //save the data
            return SaveData();
        }
        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnValidate()
        {
            //validate the data
            return ValidateData();
        }
        /// <summary>
        /// Wizard Event
        /// </summary>

        protected override void OnSetPluginContext()
        {
            // Base setup runs first, then resources are applied and LoadData is called, with its
            // result ignored.
            base.OnSetPluginContext();
            InitializeResources();

            //load the data
            LoadData();
        }
        #endregion

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				// The named elements are released only when disposing is true, before the base
				// class disposes.
				this.finishedPage = null;
				this.gridMain = null;
				this.lblFinishedPage_FinishText = null;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
