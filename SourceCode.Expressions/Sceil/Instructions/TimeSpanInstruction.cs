/*
 * Instruction that builds a TimeSpan from 3, 4 or 5 values popped from the context and pushes it.
 * The count is stored as a one-byte operand.
 */
using System;
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class TimeSpanInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.TimeSpan; }
    }

    public byte Length {
      get;
      set;
    }

    public TimeSpanInstruction() {
    }

    public TimeSpanInstruction(byte length) {
      Length = length;
    }

    protected override void OnLoad(Stream source) {
      Length = source.ReadSingleByte();
    }

    protected override void OnSave(Stream destination) {
      destination.WriteByte(Length);
    }

    internal override void Execute(ExecutionContext context) {
      var values = context.PopValues(Length);
      switch (Length) {
        case 3:
          // Three values give hours, minutes and seconds, with values[2] as hours. Four put days
          // in front, and five add milliseconds at values[0]. Every value must be a boxed long.
          context.PushValue(new TimeSpan((int) (long) values[2], (int) (long) values[1], (int) (long) values[0]));
          break;
        case 4:
          context.PushValue(new TimeSpan((int) (long) values[3], (int) (long) values[2], (int) (long) values[1], (int) (long) values[0]));
          break;
        case 5:
          context.PushValue(new TimeSpan((int) (long) values[4], (int) (long) values[3], (int) (long) values[2], (int) (long) values[1], (int) (long) values[0]));
          break;
        default:
          // Other lengths throw only after their values have been popped.
          throw new InvalidOperationException();
      }
    }
  }
}
