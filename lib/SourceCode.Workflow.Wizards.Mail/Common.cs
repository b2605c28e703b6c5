using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Mail
{
    /// <summary>
    /// A workflow-context part that gives the process's attachments is not a file by itself: put
    /// where a file is wanted, it is wrapped in the function that turns the attachments into
    /// attachment XML (Files.GetProcessAttachments of the function library).
    /// </summary>
    public static class Common
    {
        public const string ProcessAttachmentsFunction = "SourceCode.Workflow.Functions.Files, SourceCode.Workflow.Functions|GetProcessAttachments";

        /// <summary>Whether the part is the workflow context's attachments.</summary>
        public static bool CanWrapWorkflowContextFieldPartAsAttachment(SolriVoPart part)
        {
            WorkflowContextFieldPart context = part as WorkflowContextFieldPart;
            return context != null && context.WorkflowContextProperty.ToString().Contains("Attachment");
        }

        /// <summary>Replaces the part in the text box by the function call that takes it as its content.</summary>
        public static void WrapWorkflowAttachments(SolriVoPart part, ref K2TextBox textBox)
        {
            int index = textBox.GetPartIndex(part);
            if (index < 0)
                return;
            FunctionFieldPart function = new FunctionFieldPart { MethodPath = ProcessAttachmentsFunction };
            FunctionInput content = new FunctionInput { Name = "Content", Type = typeof(object), Value = new SolriVo(part.Clone<SolriVoPart>()) };
            function.Inputs.Add(content);
            SolriVo value = textBox.SolriVo;
            value.Parts.RemoveAt(index);
            value.Parts.Insert(index, function);
            textBox.SolriVo = value;
        }
    }
}
