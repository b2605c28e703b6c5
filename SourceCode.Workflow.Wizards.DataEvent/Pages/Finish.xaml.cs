using System.Drawing.Imaging;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Workflow.Wizards.DataEvent.Properties;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages
{
    /// <summary>
    /// Interaction logic for Finish.xaml
    /// </summary>
    public partial class Finish : WizardPage
    {
        private ResManager _resourceManager;
        private IWizardHostService _wizardHost;

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        public ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
                }
                return _resourceManager;
            }
        }

        /// <summary>
        /// Gets or sets back-end object for this wizard page.
        /// </summary>
        /// <value>The wizard host.</value>
        public IWizardHostService WizardHost 
        { 
            get
            {
                return _wizardHost;
            }
            set
            {
                _wizardHost = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Finish"/> class.
        /// </summary>
        /// <param name="dataObj">The data OBJ.</param>
        public Finish(PersistableContainerObject dataObj)
            : base(dataObj)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the wizard container when the page becomes active.
        /// </summary>
        /// <returns>A Boolean value indicating whether the page can be activated.</returns>
        protected override bool OnActivate()
        {
            // This page holds no state to load, so activation is always allowed.
            return true;
        }

        /// <summary>
        /// Called by the wizard container before the page becomes inactive.
        /// </summary>
        /// <returns>A Boolean value indicating whether the page can be deactivated.</returns>
        protected override bool OnDeactivate()
        {
            // Nothing is saved here, so leaving the page is never blocked.
            return true;
        }

        /// <summary>
        /// Is called when the wizard page is required to validate the page content after a Finish or a Next has been executed.
        /// </summary>
        /// <returns>
        /// A Boolean value indicating whether the validation occurred successfully.
        /// </returns>
        protected override bool OnValidate()
        {
            // There is no input on this page, so validation always passes.
            return true;
        }

        /// <summary>
        /// Called by the Wizard framework when the pluginContext is placed on the wizard.
        /// At this stage we are sure the main context was set.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            // The base call must come first because InitializeResources depends on the plugin
            // context being set.
            base.OnSetPluginContext();
            InitializeResources();
        }

        /// <summary>
        /// Initializes resources for this wizard page class.
        /// </summary>
        private void InitializeResources()
        {
            ResourceManager.InitializeResources(this);
            // The DataMappings bitmap is converted as a GIF into an image source and painted as
            // the whole page background. This runs once per plugin context, not on each
            // activation.
            this.Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(SourceCode.Workflow.Wizards.DataEvent.Properties.Resources.DataMappings, ImageFormat.Gif));
        }

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="Finish"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">
        /// 	<c>true</c> if called manually and not by garbage collector; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The host reference is dropped on both the manual and the finalizer path.
            _wizardHost = null;

            if (disposing)
            {
                if (_resourceManager != null)
                {
                    // The resource manager is disposed only when disposing is true. The assignment
                    // below releases it on either path.
                    _resourceManager.Dispose();
                    _resourceManager = null;
                }

                this.finishPage_infoTextBlock = null;
                this.finishPage = null;
            }

            _resourceManager = null;

            base.Dispose(disposing);
        }

        #endregion
    }
}
