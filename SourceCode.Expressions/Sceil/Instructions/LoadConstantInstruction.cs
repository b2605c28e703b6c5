/*
 * Instruction that pushes the constant at ConstantIndex from the program's constant table. The
 * index is its only operand, stored as a variable-length integer.
 */
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class LoadConstantInstruction : Instruction {
    public int ConstantIndex {
      get;
      set;
    }

    public override OpCode OpCode {
      get { return OpCode.LoadConstant; }
    }

    public LoadConstantInstruction() {
    }

    public LoadConstantInstruction(int constantIndex) {
      ConstantIndex = constantIndex;
    }

    protected override void OnLoad(Stream source) {
      ConstantIndex = source.ReadVarInt32();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteVarInt(ConstantIndex);
    }

    internal override void Execute(ExecutionContext context) {
      context.PushConstant(ConstantIndex);
    }

    /// <summary>
    /// Gives a readable listing line, for example "LoadConstant 3" for index 3.
    /// </summary>
    public override string ToString() {
      return "LoadConstant " + ConstantIndex;
    }
  }
}
