/*
 * Unconditional jump whose one signed offset, stored as a variable-length integer, goes to the
 * context's Jump. Both conditional jumps inherit this operand handling and call this Execute when
 * their condition holds.
 */
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class JumpInstruction : Instruction {
    public int Offset {
      get;
      set;
    }

    public override OpCode OpCode {
      get { return OpCode.Jump; }
    }

    public JumpInstruction() {
    }

    public JumpInstruction(int offset) {
      Offset = offset;
    }

    protected override void OnLoad(Stream source) {
      Offset = source.ReadVarInt32();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteVarInt(Offset);
    }

    internal override void Execute(ExecutionContext context) {
      context.Jump(Offset);
    }
  }
}
