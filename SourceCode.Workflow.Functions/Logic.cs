/*
 * Stateless logic functions: a conditional choice between two runtime values, constant true and
 * false sources, and the Boolean operators And, Or, XOr and Not over already-evaluated bool
 * arguments. Nothing is stored between calls. If is the only function that returns object, so its
 * caller has to cast the result to the type it expects. Each function's result depends only on its
 * parameters.
 */
namespace SourceCode.Workflow.Functions {
    [SourceCode.Framework.Category("SourceCode.Workflow.Functions.Resources", "CategoryLogic", typeof(Logic))]
    public class Logic {
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicIf.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineIfName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineIfDescription", typeof(Logic))]
        public static object If(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineIfConditionName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineIfConditionDescription", typeof(Logic))]
            bool Condition,
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineIfTrueName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineIfTrueDescription", typeof(Logic))]
            SourceCode.Framework.Data.RuntimeData<object> If_True, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineIfFalseName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineIfFalseDescription", typeof(Logic))]
            SourceCode.Framework.Data.RuntimeData<object> If_False) {
            // Only the Value of the selected branch is read. The other branch's Value property is
            // never accessed during this call, so any work behind that getter is skipped for the
            // branch not taken.
            if (Condition) {
                // Returned as object exactly as the wrapper holds it. No conversion is applied
                // here, so a null Value passes straight through to the caller.
                return If_True.Value;
            }
            return If_False.Value;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicTrue.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineTrueName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineTrueDescription", typeof(Logic))]
        public static bool True() {
            // True and Yes return the same value and differ only in their attributes. Likewise,
            // False and No both return false, so any of the pair can replace the other in an
            // expression without changing its result.
            return true;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicFalse.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineFalseName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineFalseDescription", typeof(Logic))]
        public static bool False() {
            return false;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicYes.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineYesName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineYesDescription", typeof(Logic))]
        public static bool Yes() {
            return true;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicNo.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineNoName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineNoDescription", typeof(Logic))]
        public static bool No() {
            // Returns the same constant as False. Only its attributes distinguish it from that
            // function.
            return false;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicAnd.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAndName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineAndDescription", typeof(Logic))]
        public static bool And(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAndLeftName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineAndLeftDescription", typeof(Logic))]
            bool Left, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAndRightName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineAndRightDescription", typeof(Logic))]
            bool Right) {
            // Both arguments arrive already evaluated as plain bools, so the && here cannot skip
            // any work done by the caller to compute Right. The result is true only when both are
            // true.
            return Left && Right;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicOr.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineOrName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineOrDescription", typeof(Logic))]
        public static bool Or(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineOrLeftName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineOrLeftDescription", typeof(Logic))]
            bool Left, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineOrRightName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineOrRightDescription", typeof(Logic))]
            bool Right) {
            // The result is false only when both inputs are false. As with And, Right has already
            // been computed before this method runs.
            return Left || Right;
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicXOr.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineXOrName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineXOrDescription", typeof(Logic))]
        public static bool XOr(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineXOrLeftName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineXOrLeftDescription", typeof(Logic))]
            bool Left, 
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineXOrRightName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineXOrRightDescription", typeof(Logic))]
            bool Right) {
            // Spelled out as two cases, this gives the same result as Left != Right. For example,
            // (true, false) and (false, true) give true, while (true, true) and (false, false)
            // give false.
            return (Left && !Right) || (!Left && Right);
        }
        [SourceCode.Framework.Design.K2Icon(typeof(Logic), "Icons.LogicNotEqual.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineNotName", typeof(Logic))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineNotDescription", typeof(Logic))]
        public static bool Not(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "InlineNotConditionName", typeof(Logic))]
            [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "InlineNotConditionDescription", typeof(Logic))]
            bool Condition) {
            // A single-argument negation: true becomes false and false becomes true.
            return !Condition;
        }
    }
}
