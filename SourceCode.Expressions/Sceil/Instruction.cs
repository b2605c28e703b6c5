/*
 * Base type for one bytecode instruction. Load and Save check the stream, then call the OnLoad and
 * OnSave hooks that subclasses override for their operands. The base class has no operands and its
 * Execute does nothing.
 */
using System;
using System.IO;

namespace SourceCode.Expressions.Sceil {
  public class Instruction {
    public virtual OpCode OpCode {
      get { return OpCode.NoOperation; }
    }

    public void Load(Stream source) {
      if (source == null) {
        throw new ArgumentNullException("source");
      }

      if (!source.CanRead) {
        throw new ArgumentOutOfRangeException("source", Properties.Resources.Ex_Sceil_StreamNotReadable);
      }

      OnLoad(source);
    }

    protected virtual void OnLoad(Stream source) { }

    public void Save(Stream destination) {
      if (destination == null) {
        throw new ArgumentNullException("destination");
      }

      if (!destination.CanWrite) {
        throw new ArgumentOutOfRangeException("destination", Properties.Resources.Ex_Sceil_StreamNotWriteable);
      }

      // The opcode byte goes before the operands. Load does not read it back, so a reader must
      // take this byte first, as SceilProgram.Load does.
      destination.WriteByte((byte) OpCode);

      OnSave(destination);
    }

    protected virtual void OnSave(Stream destination) { }
    
    internal virtual void Execute(ExecutionContext context) { }
  }
}
