#region Using Directives

using SourceCode.Framework;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

#endregion

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	public class SendTaskPage : ExchangeEventPage
	{
		public SendTaskPage(ExchangeEvent exEvent):base(exEvent)
		{
		}

		public SendTaskPage()
			: this(new ExchangeEvent())
		{
		}

		/// <summary>
		/// Gets a reference to the current event item
		/// </summary>
		public SendTaskEventItem EventItem
		{
			get { return this.ExchangeEvent.GetCurrentEventItem<SendTaskEventItem>(); }
		}
		/// <summary>
		/// Called when the IContextService is recieved.
		/// </summary>
		protected override void OnSetPluginContext()
		{
			// Pairs each text box with its browse button by name: "txtSubject" looks for
			// "btnSubjectContextBrowser". A text box with no such button gets no context service.
			foreach (K2TextBox textbox in this.GetLocigalChildElements<K2TextBox>())
			{
				string buttonName = string.Format("{0}ContextBrowser", textbox.Name.Replace("txt", "btn"));

				if (this.FindName(buttonName) is System.Windows.Controls.Button button)
				{
					textbox.ContextBrowserButton = button;
					textbox.AddContextService(this.Wizard);
				}
			}

			// Combo boxes follow the same rule with "cmb" swapped for "btn".
			foreach (K2ComboBox comboBox in this.GetLocigalChildElements<K2ComboBox>())
			{
				string buttonName = string.Format("{0}ContextBrowser", comboBox.Name.Replace("cmb", "btn"));

				if (this.FindName(buttonName) is System.Windows.Controls.Button button)
				{
					comboBox.ContextBrowserButton = button;
					comboBox.AddContextService(this.Wizard);
				}
			}

			// This has to be after we set all the controls or we will fail setting the field values
			base.OnSetPluginContext();
		}
	}
}
