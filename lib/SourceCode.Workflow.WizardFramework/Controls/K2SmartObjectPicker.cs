using System.Linq;
using System.Windows.Controls;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.WizardFramework.Controls
{
    /// <summary>
    /// Picks a SmartObject: a field box that takes a SmartObject field part (dropped, or chosen
    /// through the context browser opened by the button beside it).
    /// </summary>
    public class K2SmartObjectPicker : DockPanel
    {
        public K2SmartObjectPicker()
        {
            btnEllipses = new Button { Content = "...", Width = 24 };
            txtInput = new K2TextBox { SingleField = true, FieldPartFilter = new[] { typeof(SmartObjectFieldPart) } };
            txtInput.ContextBrowserButton = btnEllipses;
            SetDock(btnEllipses, Dock.Right);
            Children.Add(btnEllipses);
            Children.Add(txtInput);
        }

        public Button btnEllipses { get; private set; }

        public K2TextBox txtInput { get; private set; }

        /// <summary>The name of the SmartObject picked; null when none is.</summary>
        public string SmartObjectName
        {
            get
            {
                SmartObjectFieldPart part = txtInput.SolriVo.Parts.OfType<SmartObjectFieldPart>().FirstOrDefault();
                return part == null ? null : part.SmartObjectName;
            }
        }
    }
}
