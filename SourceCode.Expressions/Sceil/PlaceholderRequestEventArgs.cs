/*
 * Event data asking a handler to supply Value for the placeholder at Index. Only Value can change
 * after construction.
 */
using System;

namespace SourceCode.Expressions.Sceil {
  public class PlaceholderRequestEventArgs : EventArgs {
    public int Index {
      get;
      private set;
    }

    public object Value {
      get;
      set;
    }

    public PlaceholderRequestEventArgs(int index) {
      Index = index;
    }
  }
}
