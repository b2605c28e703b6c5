/*
 * Holds a program as an instruction list plus a constant table. The stream format is a two-byte
 * header, the constant table, a variable-length instruction count, then each instruction as its
 * opcode byte followed by its operands. Execute steps an ExecutionContext through the instructions
 * until Next reports the end, then returns the value left on top. Placeholder and function-call
 * requests from the context are passed on to this program's own events with the program as sender.
 * A request with no subscriber throws.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SourceCode.Expressions.Sceil {
  public class SceilProgram {
    public List<Instruction> Instructions { get; private set; }

    public ConstantTable ConstantTable { get; private set; }

    public event EventHandler<PlaceholderRequestEventArgs> PlaceholderRequested;

    public event EventHandler<FunctionCallEventArgs> FunctionCalled;

    public SceilProgram() {
      Instructions = new List<Instruction>();
      ConstantTable = new ConstantTable();
    }

    public void Load(Stream source) {
      if (source == null) {
        throw new ArgumentNullException("source");
      }

      if (!source.CanRead) {
        throw new ArgumentOutOfRangeException("source", Properties.Resources.Ex_Sceil_StreamNotReadable);
      }

      // The two header bytes that Save writes come first, then the constant table and the
      // instruction count.
      source.ReadSingleByte();
      // The header bytes are discarded without checking their values.
      source.ReadSingleByte();
      ConstantTable.Load(source);

      int instructionCount = source.ReadVarInt32();
      // A negative count cannot describe a program, so the data is rejected.
      if (instructionCount < 0) {
        throw new InvalidDataException();
      }

      // Every instruction takes at least one byte, so a seekable stream's remaining length caps
      // the first allocation. For example, a count of 1,000,000 with 20 bytes left reserves 20
      // slots. Non-seekable streams start at 0 and let the list grow.
      int capacity = 0;
      if (source.CanSeek) {
        capacity = (int) Math.Max(0L, Math.Min((long) instructionCount, source.Length - source.Position));
      }
      // Load replaces the instruction list rather than appending to it.
      Instructions = new List<Instruction>(capacity);
      while (Instructions.Count != instructionCount) {
        // The opcode byte is read here, not by Instruction.Load, which reads only the operands.
        var instruction = InstructionFactory.CreateInstruction(source.ReadSingleByte());
        instruction.Load(source);
        Instructions.Add(instruction);
      }
    }

    public void Save(Stream destination) {
      if (destination == null) {
        throw new ArgumentNullException("destination");
      }

      if (!destination.CanWrite) {
        throw new ArgumentOutOfRangeException("destination", Properties.Resources.Ex_Sceil_StreamNotWriteable);
      }

      // These two bytes are the header that Load reads and skips.
      destination.WriteByte((byte) 12);
      destination.WriteByte((byte) 13);
      ConstantTable.Save(destination);

      // The count is written before the instructions so that Load knows when to stop reading.
      destination.WriteVarInt(Instructions.Count);
      foreach (var instruction in Instructions) {
        instruction.Save(destination);
      }
    }

    public object Execute() {
      using (var executionContext = new ExecutionContext(ConstantTable, Instructions)) {
        executionContext.PlaceholderRequested += executionContext_PlaceholderRequested;
        executionContext.FunctionCalled += executionContext_FunctionCalled;

        while (executionContext.Next()) {
          executionContext.ExecuteCurrent();
        }
        
        // The result is whatever the instructions left on the stack. The context is disposed when
        // this returns.
        return executionContext.PopValue();
      }

    }

    void executionContext_FunctionCalled(object sender, FunctionCallEventArgs e) {
      var handler = FunctionCalled;
      if (handler == null) {
        // Throws when nothing has subscribed, so a program that uses calls or placeholders needs
        // handlers attached before Execute.
        throw new InvalidOperationException();
      }
      handler(this, e);
    }

    void executionContext_PlaceholderRequested(object sender, PlaceholderRequestEventArgs e) {
      var handler = PlaceholderRequested;
      // Same rule as for function calls: placeholder requests need a subscriber, or execution
      // stops with InvalidOperationException.
      if (handler == null) {
        throw new InvalidOperationException();
      }
      handler(this, e);
    }
  }
}
