/*
 * Exception type whose constructor taking only an inner exception supplies a resource message,
 * while the protected constructor restores instances during serialization.
 */
using System;
using System.Runtime.Serialization;
using SourceCode.Management.Plugins.EnvironmentLibrary;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
	[Serializable]
	public class SqlNotAvailableException : Exception
	{
		public SqlNotAvailableException(Exception innerException)
			: base(EnvironmentLibrary.Resources.ex_SqlNotAvailable, innerException)
		{ }

		public SqlNotAvailableException()
		{ }

		public SqlNotAvailableException(string message)
			: base(message)
		{ }

		public SqlNotAvailableException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		protected SqlNotAvailableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
