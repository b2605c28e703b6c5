/*
 * Instruction with no operands that pops the top value and drops it.
 */
namespace SourceCode.Expressions.Sceil.Instructions {
  public class DiscardInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.Discard; }
    }

    public DiscardInstruction() {
    }

    internal override void Execute(ExecutionContext context) {
      context.PopValue();
    }
  }
}
