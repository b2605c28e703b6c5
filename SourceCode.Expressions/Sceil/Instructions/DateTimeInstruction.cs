/*
 * Instruction that builds a DateTime from 3, 5 or 6 values popped from the context and pushes it.
 * The count is stored as a single-byte operand.
 */
using System;
using System.IO;

namespace SourceCode.Expressions.Sceil.Instructions {
  public class DateTimeInstruction : Instruction {
    public override OpCode OpCode {
      get { return OpCode.DateTime; }
    }

    public byte Length {
      get;
      set;
    }

    public DateTimeInstruction() {
    }

    public DateTimeInstruction(byte length) {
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
          // The highest index supplies the year and values[0] the smallest unit. Each value must
          // be a boxed long, because unboxing straight to long and then narrowing to int fails for
          // any other type.
          context.PushValue(new DateTime((int)(long) values[2], (int) (long) values[1], (int) (long) values[0]));
          break;
        case 5:
          // Five values give year, month, day, hour and minute, with seconds fixed at 0. Six
          // values add seconds from values[0].
          context.PushValue(new DateTime((int) (long) values[4], (int) (long) values[3], (int) (long) values[2], (int) (long) values[1], (int) (long) values[0], 0));
          break;
        case 6:
          context.PushValue(new DateTime((int) (long) values[5], (int) (long) values[4], (int) (long) values[3], (int) (long) values[2], (int) (long) values[1], (int) (long) values[0]));
          break;
        default:
          // Any other Length, such as 0 or 4, throws only after its values have already been
          // popped.
          throw new InvalidOperationException();
      }
    }
  }
}
