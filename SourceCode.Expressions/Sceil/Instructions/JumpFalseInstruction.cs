/*
 * Conditional jump that pops a bool and takes the inherited offset jump only when the bool is
 * false. JumpInstruction loads and saves the offset.
 */
namespace SourceCode.Expressions.Sceil.Instructions {
  public class JumpFalseInstruction : JumpInstruction {
    public override OpCode OpCode {
      get { return OpCode.JumpFalse; }
    }

    public JumpFalseInstruction() {
    }

    public JumpFalseInstruction(int offset)
      : base(offset) {
    }

    internal override void Execute(ExecutionContext context) {
      bool condition = (bool) context.PopValue();

      if (!condition) {
        base.Execute(context);
      }
    }
  }
}
