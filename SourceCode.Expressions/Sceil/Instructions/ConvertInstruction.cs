/*
 * Instruction that pops one value and pushes it converted by Convert.ChangeType. The target type
 * comes from the constant table, at the index stored as its one variable-length operand.
 */
using System;
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class ConvertInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.Convert; }
    }

    public int TypeConstantIndex { get; set; }

    public ConvertInstruction() {
    }

    public ConvertInstruction(int typeConstantIndex) {
      TypeConstantIndex = typeConstantIndex;
    }

    protected override void OnLoad(Stream source) {
      TypeConstantIndex = source.ReadVarInt32();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteVarInt(TypeConstantIndex);
    }

    internal override void Execute(ExecutionContext context) {
      var value = context.PopValue();
      var type = context.GetConstantType(TypeConstantIndex);
      // ChangeType throws if the value cannot be converted, for example a non-numeric string to
      // Int32.
      context.PushValue(Convert.ChangeType(value, type));
    }
  }
}
