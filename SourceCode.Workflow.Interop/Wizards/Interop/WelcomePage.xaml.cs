/*
 * The first wizard page for a data object. It sets its title bar and info bar from resources and
 * places a PropertyTemplatesControl for the page's data object inside grdPicker.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Interop
{
	/// <summary>
	/// Interaction logic for WelcomePage.xaml
	/// </summary>
	public partial class WelcomePage : WizardPage
	{
		#region Members

		private PropertyTemplatesControl _ptControl = null;

		#endregion Members

		#region Constructor(s)

		public WelcomePage(SourceCode.Framework.PersistableContainerObject dataObject)
			: base(dataObject)
		{
			InitializeComponent();
			InitializeResources();

			// Load Property Templates
			_ptControl = new PropertyTemplatesControl(base.DataObject, null);
			// The control is built with no wizard host, so until the page is shown, its close
			// requests reach no wizard.
			this.grdPicker.Children.Add(_ptControl);
		}

		#endregion Constructor(s)

		#region InitializeResources()

		private void InitializeResources()
		{
			TitleBarContent = SourceCode.Workflow.Interop.Wizards.Interop.Resources.WelcomePageTitleBar;
			InfoBarContent = SourceCode.Workflow.Interop.Wizards.Interop.Resources.WelcomePageInfoBar;
		}

		#endregion InitializeResources()

		#region OnAfterPageDisplayed()

		/// <summary>
		/// The host is taken once, on the first display where a wizard exists; later displays leave
		/// it unchanged.
		/// </summary>
		protected override void OnAfterPageDisplayed()
		{
			base.OnAfterPageDisplayed();

			// Assign wizard host to the property template control
			if (base.Wizard != null && _ptControl.WizardHost == null)
				_ptControl.WizardHost = base.Wizard.Host;
		}

		#endregion OnAfterPageDisplayed()
	}
}
