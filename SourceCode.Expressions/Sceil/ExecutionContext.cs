/*
 * Runs a sequence of instructions against a shared value stack and a constant table. The caller
 * moves forward with Next and then calls ExecuteCurrent, and each instruction receives this
 * context so it can push, pop or Jump. Placeholder constants and function calls are answered by
 * raising events, so handlers must be attached before instructions that need them run. Dispose
 * detaches the handlers and drops the stack and the instruction array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SourceCode.Expressions.Sceil
{
	public class ExecutionContext : IDisposable
	{
		#region Data members

		// BASIC STUFF
		int _instructionPointer;
		/// <summary>
		/// Non-generic stack, so instructions can push values of any type and pop them in last-in
		/// order.
		/// </summary>
		Stack _executionStack;

		// DYNAMIC PARAMETER STUFF
		ConstantTable _constants;
		/// <summary>
		/// Held as an array so the pointer can index it directly in IsAfterEnd and ExecuteCurrent.
		/// </summary>
		Instruction[] _instructions;

		#endregion

		#region Properties

		// BASIC STUFF
		public bool IsDisposed { get; private set; }
		/// <summary>
		/// True from construction until the first Next call, because the pointer starts at -1.
		/// </summary>
		public bool IsBeforeStart => _instructionPointer < 0;
        /// <summary>
        /// With an empty instruction array this is true after the first Next, so nothing executes.
        /// </summary>
        public bool IsAfterEnd => _instructionPointer >= _instructions.Length;

        #endregion

        #region Events

        // DYNAMIC PARAMETER STUFF
        public event EventHandler<PlaceholderRequestEventArgs> PlaceholderRequested;
		public event EventHandler<FunctionCallEventArgs> FunctionCalled;

		#endregion

		#region Constructors

		public ExecutionContext(ConstantTable constantTable, IEnumerable<Instruction> instructions)
		{
			if (constantTable == null) throw new ArgumentNullException("constantTable");
			if (instructions == null) throw new ArgumentNullException("instructions");

			// BASIC STUFF
			_executionStack = new Stack();

			// PARAMETER STUFF
			_constants = constantTable;
			// Starts one before index 0 so the first Next lands on the first instruction.
			_instructionPointer = -1;

            // An array passed in is kept as is and not copied, while any other sequence is copied
            // into a new array.
            _instructions = instructions as Instruction[];
            if (_instructions == null)
            {
                var arrayList = instructions as List<Instruction>;
                if (arrayList == null)
                {
                    _instructions = instructions.ToArray();
                }
                else
                {
                    _instructions = arrayList.ToArray();
                }
            }
		}

		#endregion

		#region Basic Expression Execution Methods

		public object PopValue() => _executionStack.Pop();
		public object[] PopValues(int count)
		{
			var items = new object[count];
			// Returns the top of the stack first: after pushing a, b, c, PopValues(3) gives [c, b,
			// a].
			for (var i = 0; i < count; i++) items[i] = _executionStack.Pop();
			return items;
		}

		public object[] DequeueValues(int count)
		{
			var items = new object[count];
			// Fills from the end so the result keeps push order: after pushing a, b, c,
			// DequeueValues(3) gives [a, b, c].
			for (int i = count - 1; i >= 0; i--) items[i] = _executionStack.Pop();
			return items;
		}

		public object PeekValue() => _executionStack.Peek();
		public void PushValue(object value) => _executionStack.Push(value);

		/// <summary>
		/// The constant must be a string, or the cast throws; Type.GetType yields null for a name
		/// it cannot resolve.
		/// </summary>
		public Type GetConstantType(int constantIndex) => Type.GetType(((string)_constants[constantIndex]).DeAliasType());
		public void PushConstant(int constantIndex) => PushValue(GetConstant(constantIndex));
		public object GetConstant(int constantIndex)
		{
			object constantValue = _constants[constantIndex];
			// Constants that are not placeholders are returned exactly as stored in the table.
			if (constantValue is Placeholder)
			{
				var constantPlaceholder = (Placeholder)constantValue;
				var requested = this.PlaceholderRequested;
				if (requested == null) throw new ExpressionExecutionException(ExecutionErrors.ErrorNoPlaceholder);

				var requestArgs = new PlaceholderRequestEventArgs(constantPlaceholder.Index);

				requested(this, requestArgs);

				// The handler must set Value; leaving it null is treated as an error rather than
				// pushed.
				if (requestArgs.Value == null) throw new ExpressionExecutionException(ExecutionErrors.ErrorNullValue);

				constantValue = requestArgs.Value;

				// dig through the lists until we find a non-list item
				while (constantValue is IList && !(constantValue is byte[] || constantValue is string))
				{
					// Each list level must hold exactly one item; a list holding a list holding 5
					// unwraps to 5, while byte[] and string are kept whole.
					var parameterList = (IList)constantValue;
					if (parameterList.Count != 1) throw new ExpressionExecutionException(ExecutionErrors.ErrorDelist);
					constantValue = parameterList[0];
				}

				var expectedType = Type.GetType(constantPlaceholder.Type);
				// Converts only when the runtime type differs, e.g. the string "5" with an
				// expected Int32 type becomes 5.
				if (constantValue.GetType() != expectedType) constantValue = Convert.ChangeType(constantValue, expectedType);
			}

			return constantValue;
		}
		#endregion

		#region Control Flow Methods

		/// <summary>
		///     Moves execution to the instruction at the given <paramref name="offset"/>. The instruction pointer is set one
		///     before the destination, so that the increment made before the next instruction runs lands on it.
		/// </summary>
		public void Jump(int offset)
		{
			// subtract the increment we would get
			_instructionPointer = offset - 1;
		}
		#endregion

		#region Internal Script Execution Methods

		// only to be called by script, never by instructions
		internal bool Next()
		{
			// The increment happens before the bounds check, so Next returns false once the
			// pointer passes the last index.
			_instructionPointer++;
			return !IsAfterEnd;
		}

		// to be called only by script
		internal void ExecuteCurrent()
		{
			// Valid only after Next has returned true; before the first Next the pointer is -1.
			_instructions[_instructionPointer].Execute(this);
        }
		#endregion
		
		#region Function Execution Methods

		// this method is called by the script, it raises the FunctionCalled event whose handler supplies the return value
		public object CallFunction(string fqn, Type returnType, object[] args)
		{
			// Copied to a local so the null check and the invocation use the same delegate.
			var functionCalled = this.FunctionCalled;
			if (functionCalled == null) throw new NotSupportedException();
			var functionArgs = new FunctionCallEventArgs(fqn, args);
			functionCalled(this, functionArgs);
			if (functionArgs.ReturnValue == null) return null;
			// Converts to the requested type, e.g. an int 3 with a double returnType becomes 3.0;
			// a null return skips conversion.
			if (functionArgs.ReturnValue.GetType() != returnType) functionArgs.ReturnValue = Convert.ChangeType(functionArgs.ReturnValue, returnType);
			return functionArgs.ReturnValue;
        }
		#endregion

		#region Dispose and Finalizer Methods

		~ExecutionContext()
		{
			if (IsDisposed) return;
			this.IsDisposed = true;
			this.Dispose(false);
		}

		public void Dispose()
		{
			if (IsDisposed) return;
			// Set before Dispose(bool) runs, so a second Dispose or the finalizer returns early.
			this.IsDisposed = true;
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Clearing the events releases the references this context holds to subscribers.
			this.PlaceholderRequested = null;
			this.FunctionCalled = null;
			
			
			var stack = this._executionStack;
			if (stack != null)
			{
				stack.Clear();
				this._executionStack = null;
			}
			this._instructions = null;
		}
		#endregion
	}
}
