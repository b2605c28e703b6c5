/*
 * A wizard page with no per-step logic: activating, deactivating and validating it always succeed.
 * When the plugin context is set, it applies localized resources to itself and paints a GIF from
 * the project resources as its background. A lazily created resource manager is shared by these
 * steps and is released in Dispose.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.DataEvent.Properties;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages
{
  /// <summary>
  /// Interaction logic for Start.xaml
  /// </summary>
  public partial class Start : WizardPage
  {

    ResManager _resourceManager;
    /// <summary>
    /// Gets the resource manager.
    /// </summary>
    /// <value>The resource manager.</value>
    public ResManager ResourceManager
    {
      // Created on first access, so the resource table is opened only when a page actually needs
      // it; Dispose sets the field back to null.
      get
      {
        if (_resourceManager == null)
        {
          _resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
        }
        return _resourceManager;
      }
    }

    IWizardHostService _wizardHost;
    public IWizardHostService WizardHost
    {
      get
      {
        return this._wizardHost;
      }
      set
      {
        // Stored only; this page never reads the host itself.
        this._wizardHost = value;
      }
    }

    public Start(PersistableContainerObject dataObj)
      : base(dataObj)
    {
      InitializeComponent();
    }

    #region Custom WizardPage Methods
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    protected override bool OnActivate()
    {
      return true;
    }

    protected override bool OnDeactivate()
    {
      return true;
    }

    protected override bool OnValidate()
    {
      return true;
    }

    #endregion
    #region Custom Methods
    protected override void OnSetPluginContext()
    {
      base.OnSetPluginContext();
      // Resources are applied here, once the base class has taken the plugin context, rather than
      // in the constructor.
      InitializeResources();
    }

    private void InitializeResources()
    {
      ResourceManager.InitializeResources(this);
      // The GIF resource is converted to a WPF bitmap and used as a brush that fills the whole
      // page background.
      Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(Properties.Resources.DataMappings, System.Drawing.Imaging.ImageFormat.Gif));
    }

    protected override void Dispose(bool disposing)
    {
      // Cleared whether or not disposing is true, so the page drops its host reference even on a
      // finalizer-style call.
      this._wizardHost = null;

      if (disposing)
      {
        if (this._resourceManager != null)
        {
          this._resourceManager.Dispose();
          this._resourceManager = null;
        }
        // Dropping the generated control fields lets the page's visual tree be collected even if
        // the page object itself is still referenced.
        this.startPage = null;
        this.startPage_advancedModeCheckBox = null;
        this.startPage_introductionLabel = null;
      }

      base.Dispose(disposing);
    }

    #endregion

  }
}
