using System;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Expressions.Design;
using System.IO;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Expressions.Wizard.Plugin
{
    /// <summary>
    /// This is the expression object that shows up in the Object Browser.
    /// </summary>
    public class ExpressionItem : ObjectBrowserItem
    {
        /// <summary>
        /// Constructor for ExpressionItem
        /// </summary>
        /// <param name="plugin"></param>
        public ExpressionItem(ObjectBrowserPlugin plugin) : base(plugin)
        {
            // Object browser entry that, when dragged, yields a new, empty expression field part.
            Text = Resources.ExpressionCategory;
            Description = "Use this to create a new expression";

            // Dragging is the only way to use this item; it cannot be queried.
            AllowDrag = true;
            AllowQuery = false;

            Image = new ObjectBrowserImage(Resources.Expression1);
        }

        /// <summary>
        /// The drag data format, used when dragging things from the object browser
        /// </summary>
        public override string DragDataFormat
        {
            get
            {
                // Tells drop targets to read the data as a serialized persistable object.
                return ClipBoardFormats.CF_PersistableObjectFormat;
            }
        }

        /// <summary>
        /// The drag data: a new expression field part, serialized to a stream
        /// </summary>
        public override object DragData
        {
            get
            {
                // A new part is built on every access, so each drag gets an independent
                // expression.
                ExpressionFieldPart part = new ExpressionFieldPart();
                // The definition goes with the part so the drop target can open the expression
                // wizard for it.
                part.WizardDefinition = new ExpressionFieldPartDefinition();
                MemoryStream ms = new MemoryStream();

                // The caller owns the returned stream.
                new SerializationInfoProvider().Save(part, ms);

                return ms;
            }
        }
    }
}
