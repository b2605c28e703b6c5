/*
 * A wizard that edits an ExpressionFieldPart through one ConfigurePage. InitializeFieldPart
 * creates that page only for expression parts. OnFinish copies the page's expression, value type
 * and custom name onto the part, and can replace FieldPart with a data-field wrapper around a
 * clone. Both initialize methods store the parent as Context, which Process climbs to find the
 * owning process.
 */
namespace SourceCode.Workflow.Expressions.Wizard
{
    using System;
    using SourceCode.Framework;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.WizardFramework;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Expressions.Design;
    using SourceCode.Workflow.Functions.Wizard;

    [SourceCode.Configuration.ConfigurationName("Expression FieldPart Wizard")]
    public class ExpressionFieldPartWizard : SolriVoPartWizard
    {
        private SourceCode.Workflow.Expressions.Wizard.ConfigurePage _configurePage;
        #region Constructors (1)

        protected override bool OnFinish(IWizardHostService host)
        {
            // Without a page (the part was not an ExpressionFieldPart), finishing returns false
            // and leaves Cancelled untouched.
            if (_configurePage != null)
            {
                this.Cancelled = false;

                ExpressionPart.Expression = _configurePage.ExpressionBox.SolriVo;
                ExpressionPart.ValueType = _configurePage.ExpressionType;
                ExpressionPart.CustomName = _configurePage.CustomName;

                // When saving to a data field, FieldPart becomes a wrapper around a clone of the
                // edited part, found through the Process property.
                if (_configurePage.SaveToDataField)
                    base.FieldPart = FunctionFieldPartWizard.WrapInDataField(Process, ExpressionPart.Clone<ExpressionFieldPart>());

                return true;
            }

            return false;
        }

        protected override bool OnCancel(IWizardHostService host)
        {
            this.Cancelled = true;
            return base.OnCancel(host);
        }

        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewExecution(e);
            this.Context = e.Parent;
        }

        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            base.InitializeForReExecution(e);
            this.Context = e.Parent;
        }

        public override void InitializeFieldPart(SolriVoPart part)
        {
            base.InitializeFieldPart(part);

            if (part is ExpressionFieldPart)
            {
                _configurePage = new ConfigurePage(part as ExpressionFieldPart);
                this.Pages.Add(_configurePage);

            }
        }

        /// <summary>
        /// Null whenever the base FieldPart is not an ExpressionFieldPart.
        /// </summary>
        private ExpressionFieldPart ExpressionPart
        {
            get { return base.FieldPart as ExpressionFieldPart; }
        }

        #endregion Constructors

        public object ContextObject
        {
            // Context set at initialization takes priority; ContainerObject is used only when
            // Context is null.
            get { return Context ?? ContainerObject; }
        }

        public Process Process
        {
            get
            {
                PersistableObject parent = this.ContextObject as PersistableObject;
                // Walks up the Container chain from the context object and returns the first
                // Process found. It returns null if the chain ends first or the context is not a
                // PersistableObject.
                while (parent != null)
                {
                    var p = parent as Process;

                    if (p != null)
                        return p;

                    parent = parent.Container;
                }

                return null;
            }
        }

        public object Context { get; set; }
    }
}
