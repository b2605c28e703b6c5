/*
 * Instruction that applies an Operator, stored as one byte, to values from the context.
 * GenericOperators.Evaluate computes the result, which is pushed back.
 */
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class OperatorInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.Operator; }
    }

    public Operator Operator {
      get;
      set;
    }

    public OperatorInstruction() {
    }

    public OperatorInstruction(Operator @operator) {
      Operator = @operator;
    }

    protected override void OnLoad(Stream source) {
      Operator = (Operator) source.ReadSingleByte();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteByte((byte) Operator);
    }

    internal override void Execute(ExecutionContext context) {
      // Operator codes above 17 pop a single value and pass null as the second operand. Codes 0 to
      // 17 pop two values.
      if ((byte) Operator > 17) {
        var value = context.PopValue();
        var result = GenericOperators.Evaluate(value, null, Operator);
        context.PushValue(result);
      }
      else {
        // The right operand is popped before the left, so the left one must be pushed first. For 7
        // - 2, push 7 and then 2.
        var right = context.PopValue();
        var left = context.PopValue();
        var result = GenericOperators.Evaluate(left, right, Operator);
        context.PushValue(result);
      }
    }
    
    public override string ToString() {
      return "Operator " + Operator.ToString();
    }
  }
}
