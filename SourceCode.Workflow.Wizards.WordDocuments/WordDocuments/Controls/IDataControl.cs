/*
 * Contract for wizard data controls: load values from the event item, save them back, validate
 * input and set up resources.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
    public interface IDataControl
    {
        void SaveData();
        void InitializeData();
        void DoValidation();
        void InitializeResources();
    }
}
