using System;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Wizards.References.Event.Resources;

using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	/// <summary>
	/// Interaction logic for ConfigureServicePage.xaml
	/// </summary>
	public partial class ConfigureServicePage : WizardPage
	{
        #region Members

        /// <summary>
        /// Holds the Theevent
        /// </summary>
        private ReferenceEvent _theevent;

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="theEvent"></param>
        public ConfigureServicePage(ReferenceEvent theEvent)
            : base(theEvent)
        {
            InitializeComponent();
            // Resources load in the constructor here, unlike the other pages; a failure would use
            // this.Wizard, which may not be available yet.
            InitializeResources();

            // The help key must stay identical to the key used by the help file.
            this.PageHelpIndex = "57001";  //Needs to match the key specified in the HTML help file

            //set the initial value
            _theevent = theEvent;
            
        }
        #endregion

        #region Methods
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
                global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(this.Wizard.Host.WindowHandle,
                        ModalWindowIconTypes.Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception, exception.Message.ToString(),
                        new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });
            }
        }

        
        #endregion

        #region Dispose
        /// <summary>
        ///    Appropriately disposes of the object.
        /// </summary>
        /// <param name="disposing">    When true the <see cref="WizardPage.Dispose(bool)">Dispose</see> operation was
        ///    initiated by the Framework engine.  When false, an application has called the
        ///     <see cref="WizardPage.Dispose(bool)">Dispose</see> method directly.          </param>
        protected override void Dispose(bool disposing)
        {
            //All we need to do is close the modal windows, or anything we left out
            //The Wizard should close and dispose the pages automatically
            if (disposing == true)
            {
				this.gridMain = null;
				this.lblConfigureService_EventName = null;
				this.txtConfigureService_EventName = null;
            }

            configureServicePage = null;
            _theevent = null;

            base.Dispose(disposing);
        }
        #endregion

        #region Wizard Events
        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnActivate()
        {
            // Host window and service provider come from the wizard, so the text box can only be
            // set up on activation, not in the constructor.
            txtConfigureService_EventName.ParentWindowHandle = this.Wizard.Host.WindowHandle;
            txtConfigureService_EventName.PluginContext = this.Wizard.Host.ServiceProvider;
            // Restricts the field to value-type parts, so the step name cannot be built from other
            // field kinds.
            txtConfigureService_EventName.FieldPartFilter = new Type[] { typeof(SourceCode.Workflow.Design.ValueTypePart) };
			// The text box is refilled from the event name on every activation, discarding unsaved
			// edits from an earlier visit.
			txtConfigureService_EventName.SolriVo = global::SourceCode.Workflow.Wizards.SharePoint.Common.Shared.GetNewSolriVo(_theevent.Name);

            return true;
        }

        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnDeactivate()
        {
            return true;
        }

        protected override bool OnValidate()
        {
            // An empty field (no parts) blocks the page and shows the name error; otherwise the
            // error is hidden and the design-time text becomes the event name.
            if (this.txtConfigureService_EventName.SolriVo.Parts.Count == 0)
            {
				this.ShowK2Error(txtConfigureService_EventName, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorEventName);
                return false;
            }
			else
            {
                this.HideK2Error(txtConfigureService_EventName);
                (this.DataObject as ReferenceEvent).Name = this.txtConfigureService_EventName.DesignTimeValue;
            }

			return true;
        }

        #endregion
    }
}
