using System;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.SmartObjects.Filter
{
    /// <summary>The list of filter lines of a filter editor.</summary>
    public class FilterListView : ListView
    {
    }

    /// <summary>
    /// Holds a field combo box in a cell of a filter line (a data template cannot name the
    /// combo box's own type): the combo box is created with the wrapper and is its Child.
    /// </summary>
    public class K2ComboBoxWrapper : Decorator, IDisposable
    {
        public K2ComboBoxWrapper()
        {
            Child = new K2ComboBox { AllowUserInput = true };
        }

        /// <summary>Offers the field part in the combo box.</summary>
        public bool AddField(SolriVoPart part)
        {
            K2ComboBox combo = Child as K2ComboBox;
            return combo != null && combo.AddField(part);
        }

        public void Dispose()
        {
            K2ComboBox combo = Child as K2ComboBox;
            if (combo != null)
                combo.Dispose();
            Child = null;
        }
    }
}
