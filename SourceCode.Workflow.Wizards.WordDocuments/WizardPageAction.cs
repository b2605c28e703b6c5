using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;


namespace SourceCode.Workflow.Wizards.Common
{
    /// <summary>
    /// What a page state does with its pages: AddPage (also written Replace) keeps them in the
    /// wizard while its conditions hold and takes them out otherwise; Remove takes them out while
    /// its conditions hold; Enable shows and enables them while its conditions hold.
    /// </summary>
    [Flags]
    public enum WizardPageAction
    {
        /// <summary>
        /// AddPage is zero, so it cannot be tested as a flag; it is the value when Enable is not
        /// set.
        /// </summary>
        AddPage = 0x0,
        Replace = AddPage,
        Enable = 0x1,
        Remove = 0x2
    }
}
