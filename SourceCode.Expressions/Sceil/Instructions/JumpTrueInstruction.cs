/*
 * Conditional jump that pops a bool and takes the inherited offset jump only when it is true. A
 * non-bool value makes the cast throw.
 */
namespace SourceCode.Expressions.Sceil.Instructions {
  public class JumpTrueInstruction : JumpInstruction {
    public override OpCode OpCode {
      get { return OpCode.JumpTrue; }
    }

    public JumpTrueInstruction() {
    }

    public JumpTrueInstruction(int offset) : base(offset) {
    }

    internal override void Execute(ExecutionContext context) {
      bool condition = (bool) context.PopValue();

      if (condition) {
        base.Execute(context);
      }
    }
  }
}
