/*
 * Lists the operators an expression control can refer to: string joining, arithmetic, comparisons,
 * logical operators and parentheses, with None meaning no operator.
 */
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Windows.Controls;

namespace SourceCode.Workflow.Expressions.Controls
{
   public enum OperatorType
   {
      None,
      Ampersand,
      Plus,
      Minus,
      Divide,
      Multiply,
      Mod,
      Power,
      Equals,
      NotEquals,
      GreaterThan,
      SmallerThan,
      GreaterEqualsThan,
      SmallerEqualsThan,
      Not,
      And,
      Or,
      Xor,
      Parenthesis,
   }
}
