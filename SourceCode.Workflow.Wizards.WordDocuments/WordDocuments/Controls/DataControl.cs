/*
 * Base class for the wizard's edit panels: a caller sets EventItem, then InitializeData,
 * DoValidation and SaveData move values between it and the controls, with subclasses overriding
 * each and then calling the base version.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public class DataControl : UserControl, IDataControl
	{
		/// <summary>
		/// This event item that this control is bound to
		/// </summary>
		public WordDocumentsEventItem EventItem { get; set; }

		protected IWizardHostService Host
		{
			get
			{
				// Walks up the logical parents on every access and gives null when no ancestor
				// implements the interface.
				return this.GetParent<IWizardHostService>();
			}
		}

		protected BasePage Page
		{
			get
			{
				return this.GetParent<BasePage>();
			}
		}

		public virtual void SaveData()
		{

		}

		public virtual void InitializeData()
		{

		}

		public virtual void DoValidation()
		{
			// Only required text boxes are checked; Hidden ones still count, Collapsed ones are
			// skipped.
			foreach (var textBox in this.GetLocigalChildElements<SourceCode.Workflow.WizardFramework.Controls.K2TextBox>().Where(txt => txt.IsRequired))
			{
				if (textBox.Visibility != Visibility.Collapsed)
				{
					if (!textBox.IsNotEmpty("Please enter a value"))
					{
						// Only ever clears validity, so a failure found earlier on the same page
						// is kept.
						Page.IsValid = false;
					}
				}
			}
		}

		public virtual void InitializeResources()
		{
			var mainGrid = this.FindName("MainGrid") as Grid;

			using (ResManager resManager = new ResManager("SourceCode.Workflow.Wizards.WordDocuments.Resources.WordDocumentsResource"))
			{
				resManager.InitializeResources(mainGrid);
			}
		}
	}
}
