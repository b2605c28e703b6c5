/*
 * Carries a function name and its arguments to FunctionCalled handlers, which set ReturnValue for
 * CallFunction to convert and return.
 */
using System;

namespace SourceCode.Expressions.Sceil
{
	public class FunctionCallEventArgs : EventArgs
	{
		public string Name { get; private set; }
		public object[] Arguments { get; private set; }
		public object ReturnValue { get; set; }

		public FunctionCallEventArgs(string fullyQualifiedName, object[] arguments)
		{
			// Both a null name and an empty name throw ArgumentNullException.
			if (string.IsNullOrEmpty(fullyQualifiedName)) throw new ArgumentNullException(nameof(fullyQualifiedName));

			// A null argument array becomes an empty one, so handlers can always read Arguments.
			if (arguments == null) arguments = new object[0];

			this.Name = fullyQualifiedName;
			this.Arguments = arguments;
		}
	}
}
