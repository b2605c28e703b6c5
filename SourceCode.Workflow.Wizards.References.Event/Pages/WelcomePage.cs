/*
 * Shows a welcome page with no data of its own. Localized resources are applied when the plugin
 * context is set, not in the constructor. Load, save and validate always return true, so
 * activating, deactivating and validating this page never blocks wizard navigation.
 */
using System;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Design.References;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.VisualDesigners.WizardHost;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	/// <summary>
	/// Interaction logic for WelcomePage.xaml
	/// </summary>
	public partial class WelcomePage : WizardPage
	{
		public WelcomePage(ReferenceEvent theEvent) : base(theEvent)
		{
			InitializeComponent();
            PageHelpIndex = "57000";
		}

		/// <summary>
		/// Resource errors are shown in a modal error box owned by the wizard host window instead
		/// of being thrown.
		/// </summary>
		private void InitializeResources()
		{ 
			try
			{
				using (ResManager resourceManager = new ResManager("SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
				{
					resourceManager.InitializeResources(this);
				}
			}
			catch (Exception ex)
			{
                WizardHost.ModalWindow.ShowMessage(
                    Wizard.Host.WindowHandle,
                    ModalWindowIconTypes.Error,
                    global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception,
                    ex.Message.ToString(),
                    ModalWindowButtonTypes.OK);
			}
		}

		private bool LoadData()
		{
			return true;
		}

		private bool SaveData()
		{
			return true;
		}

		private bool ValidateData()
		{
			return true;
		}

		protected override bool OnActivate()
		{
			return this.LoadData();
		}

		protected override bool OnDeactivate()
		{
			return this.SaveData();
		}

		protected override bool OnValidate()
		{
			return this.ValidateData();
		}

		protected override void OnSetPluginContext()
		{
			base.OnSetPluginContext();
			this.InitializeResources();
			this.LoadData();
		}

		/// <summary>
		/// When disposing, it clears the references to the XAML-named elements before calling the
		/// base dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing == true)
            {
                gridMain = null;
                lblWelcomePage_WelcomeText = null;
                welcomePage = null;
            }

            base.Dispose(disposing);
		}
	}
}
