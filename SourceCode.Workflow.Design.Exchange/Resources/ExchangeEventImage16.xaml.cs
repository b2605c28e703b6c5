/*
 * Code-behind for a WPF user control defined in ExchangeEventImage16.xaml. Its constructor loads
 * that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SourceCode.Workflow.Design.Exchange.Resources
{
	/// <summary>
	/// Interaction logic for ExchangeEventImage16.xaml
	/// </summary>
	public partial class ExchangeEventImage16 : UserControl
	{
		public ExchangeEventImage16()
		{
			this.InitializeComponent();
		}
	}
}
