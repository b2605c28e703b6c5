/*
 * Exception that GetConstant throws when no placeholder handler is attached, when the handler
 * returns null, or when a list does not hold exactly one item.
 */
using System;
using System.Runtime.Serialization;

namespace SourceCode.Expressions.Sceil
{
	[Serializable]
	public class ExpressionExecutionException : Exception
	{
		public ExpressionExecutionException()
		{}
		public ExpressionExecutionException(string message) : base(message)
		{}
		public ExpressionExecutionException(string message, Exception inner) : base(message, inner)
		{}
		protected ExpressionExecutionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
