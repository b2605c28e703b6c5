using System;
using System.Windows;
using System.Windows.Controls;
using Header;
using SourceCode.Workflow.Wizards.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments;


namespace SourceCode.Workflow.Wizards
{
    [Flags]
    public enum WizardPageAction
    {
        /// <summary>
        /// AddPage is zero, so it cannot be tested as a flag; it is the value when Enable is not
        /// set.
        /// </summary>
        AddPage = 0x0,
        Enable = 0x1
    }
}
