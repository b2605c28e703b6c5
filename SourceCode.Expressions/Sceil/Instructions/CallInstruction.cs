/*
 * Instruction that calls a named function. Its three operands index the constant table for the
 * function name and return type and give the argument count. Execution takes ArgumentCount values
 * from the context, looks up the name and return type, and pushes the call's result.
 */
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class CallInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.Call; }
    }

    public int FullyQualifiedNameIndex {
      get;
      set;
    }

    public int ReturnTypeIndex {
      get;
      set;
    }

    public int ArgumentCount {
      get;
      set;
    }

    public CallInstruction() {
      // The parameterless constructor, used when loading, starts ReturnTypeIndex at -1 until
      // OnLoad overwrites it.
      ReturnTypeIndex = -1;
    }

    public CallInstruction(int fullyQualifiedNameIndex, int returnTypeIndex, int argumentCount) {
      FullyQualifiedNameIndex = fullyQualifiedNameIndex;
      ReturnTypeIndex = returnTypeIndex;
      ArgumentCount = argumentCount;
    }

    /// <summary>
    /// Operands are read in the same order OnSave writes them: name index, return-type index,
    /// argument count. Changing only one of the two orders corrupts every saved call.
    /// </summary>
    protected override void OnLoad(Stream source) {
      FullyQualifiedNameIndex = source.ReadVarInt32();
      ReturnTypeIndex = source.ReadVarInt32();
      ArgumentCount = source.ReadVarInt32();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteVarInt(FullyQualifiedNameIndex);
      destination.WriteVarInt(ReturnTypeIndex);
      destination.WriteVarInt(ArgumentCount);
    }

    internal override void Execute(ExecutionContext context) {
      // Arguments leave the context before the constants are looked up.
      object[] arguments = context.DequeueValues(ArgumentCount);
      string fullyQualifiedName = (string) context.GetConstant(FullyQualifiedNameIndex);
      var returnType = context.GetConstantType(ReturnTypeIndex);

      var result = context.CallFunction(fullyQualifiedName, returnType, arguments);
      context.PushValue(result);
    }
  }
}
