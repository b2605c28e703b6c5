/*
 * Exception for a failed value lookup that records the id of the resolver involved. Serialization
 * keeps that id: GetObjectData writes it under "ResolverId", and the protected constructor reads
 * it back.
 */
using System;
using System.Runtime.Serialization;

namespace SourceCode.Framework.Data
{
    [Serializable]
	public class GetValueException : ApplicationException
	{
		/// <summary>
		/// Stays empty when a constructor without a resolver id is used.
		/// </summary>
		private string _resolverId = string.Empty;
		
		public GetValueException()
		{
		}

		public GetValueException(string message) : base(message)
		{
		}

		public GetValueException(string message, System.Exception innerException) : base(message, innerException)
		{
		}

		public GetValueException(string message, string resolverId) : base(message)
		{
			_resolverId = resolverId;
		}

		public GetValueException(string message, string resolverId, System.Exception innerException) : base(message, innerException)
		{
			_resolverId = resolverId;
		}

	    protected GetValueException(SerializationInfo info, StreamingContext context) : base(info, context)
	    {
            _resolverId = info.GetString("ResolverId");
	    }

		/// <inheritdoc/>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("ResolverId", _resolverId);
		}

		public string ResolverId
		{
			get
			{
				return _resolverId;
			}
		}
	}
}
