using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace SourceCode.Workflow.Design.ProcessApproval
{
	/// <summary>
	/// A control that displays an icon for the Update Process Status event.
	/// </summary>
	public partial class UpdateProcessStatusIcon : UserControl
	{
		/// <summary>
		/// The constructor
		/// </summary>
		public UpdateProcessStatusIcon()
		{
			// Builds the vector drawing declared in the XAML; the K2Image attributes show this
			// control as the event's icon.
			this.InitializeComponent();
		}
	}
}
