/*
 * Maps each opcode to a constructor for its instruction type. A program reader can then turn an
 * opcode byte from a stream into an empty instruction, and that instruction's Load fills in its
 * operands. The static constructor builds the table once, and nothing changes it afterwards.
 */
using System;
using System.Collections.Generic;
using SourceCode.Expressions.Sceil.Instructions;

namespace SourceCode.Expressions.Sceil {
  public static class InstructionFactory {
    static InstructionFactory() {
      _constructors = new Dictionary<OpCode, Func<Instruction>>();
      Add(OpCode.Discard, () => new DiscardInstruction());
      Add(OpCode.LoadConstant, () => new LoadConstantInstruction());
      Add(OpCode.Operator, () => new OperatorInstruction());
      Add(OpCode.Format, () => new FormatInstruction());
      Add(OpCode.Jump, () => new JumpInstruction());
      Add(OpCode.JumpTrue, () => new JumpTrueInstruction());
      Add(OpCode.JumpFalse, () => new JumpFalseInstruction());
      // NoOperation builds the base class itself, whose hooks and Execute do nothing.
      Add(OpCode.NoOperation, () => new Instruction());
      Add(OpCode.DateTime, () => new DateTimeInstruction());
      Add(OpCode.TimeSpan, () => new TimeSpanInstruction());
      Add(OpCode.Call, () => new CallInstruction());
      Add(OpCode.Convert, () => new ConvertInstruction());
    }

    private static readonly Dictionary<OpCode, Func<Instruction>> _constructors;

    private static void Add(OpCode key, Func<Instruction> constructor) {
      _constructors.Add(key, constructor);
    }

    /// <summary>
    /// The byte is cast to OpCode without a range check. A byte with no registered entry makes the
    /// dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public static Instruction CreateInstruction(byte opCode) {
      return CreateInstruction((OpCode) opCode);
    }

    public static Instruction CreateInstruction(OpCode opCode) {
      return _constructors[opCode].Invoke();
    }
  }
}
