/*
 * Value type naming a placeholder by a type string and an index. CompareTo orders placeholders by
 * Index alone and returns -1 for any object that is not a Placeholder, including null.
 */
using System;

namespace SourceCode.Expressions.Sceil {
  public struct Placeholder : IComparable {
    public string Type {
      get;
      private set;
    }

    public Int32 Index {
      get;
      private set;
    }

    public Placeholder(string type, int index) : this() {
      Type = type;
      Index = index;
    }

    public int CompareTo(object obj) {
      if (obj is Placeholder) {
        Placeholder other = (Placeholder) obj;
        return Index.CompareTo(other.Index);
      }
      else {
        return -1;
      }
    }
  }
}
