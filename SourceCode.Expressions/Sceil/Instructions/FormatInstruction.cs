/*
 * Instruction that pops a format string and a value and pushes the value formatted as text.
 */
using System;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class FormatInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.Format; }
    }

    public FormatInstruction() {
    }

    internal override void Execute(ExecutionContext context) {
      var values = context.PopValues(2);
      // values[1] is the value being formatted, and values[0] is the format string.
      var target = values[1];

      var formattable = target as IFormattable;
      if (formattable != null) {
        // IFormattable values use the format directly, and the null provider means the current
        // culture. Other values go through string.Format, so the format must then be a composite
        // pattern such as "{0}".
        context.PushValue(formattable.ToString((string) values[0], null));
      }
      else {
        context.PushValue(string.Format((string) values[0], target));
      }
    }
  }
}
