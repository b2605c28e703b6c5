using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// A base page class that provides base functionality for all 
	/// Send Meeting Request Event wizard pages.
	/// </summary>
	public class SendMeetingRequestPage : ExchangeEventPage
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SendMeetingRequestPage" /> class.
		/// </summary>
		/// <param name="exEvent">The <see cref="ExchangeEvent" /> that is configured by this page.</param>
		public SendMeetingRequestPage( ExchangeEvent exEvent )
			: base( exEvent )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SendMeetingRequestPage" /> class.
		/// </summary>
		public SendMeetingRequestPage()
			: this( new ExchangeEvent() )
		{
		}
		#endregion

		#region public properties
		/// <summary>
		/// Retrieves the underlying event item.
		/// </summary>
		public SendMeetingRequestEventItem EventItem
		{
			get
			{
				// Reads the event's current item as a meeting request item each time the property
				// is used.
				return ExchangeEvent.GetCurrentEventItem<SendMeetingRequestEventItem>();
			}
		}
		#endregion

		#region protected methods
		protected override void OnSetPluginContext()
		{
			// Browse buttons are matched by name: txtX pairs with btnXContextBrowser, for example
			// txtMeetingRequestResources with btnMeetingRequestResourcesContextBrowser. A control
			// with no matching button gets no context browser.
			foreach ( var control in this.GetLocigalChildElements<K2TextBox>() )
			{
				var contextButtonName = string.Format( "{0}ContextBrowser", control.Name.Replace( "txt", "btn" ) );
				var contextButton = ( FindName( contextButtonName ) as Button );
				if ( contextButton != null )
				{
					control.ContextBrowserButton = contextButton;
					control.AddContextService( this.Wizard );
				}
			}

			foreach ( var control in this.GetLocigalChildElements<K2ComboBox>() )
			{
				// Combo boxes use the same rule with the "cmb" prefix replaced by "btn".
				var contextButtonName = string.Format( "{0}ContextBrowser", control.Name.Replace( "cmb", "btn" ) );
				var contextButton = ( FindName( contextButtonName ) as Button );
				if ( contextButton != null )
				{
					control.ContextBrowserButton = contextButton;
					control.AddContextService( this.Wizard );
				}
			}

			// Base setup runs after every control has its context browser attached.
			base.OnSetPluginContext();
		}
		#endregion
	}
}
