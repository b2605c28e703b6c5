/*
 * Supplies the colour to display for a given tree view item.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
    public interface IGetColorInformation
    {
        Color GetColor(TreeViewItem item);
    }
}
