using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SourceCode.Errors
{
    /// <summary>
    /// A displayable runtime error used to pass unknown errors for end-user consumption.
    /// </summary>
    public class UnknownErrorInfo : ErrorInfo
    {
        /// <summary>
        /// A constant of '$unknown' for the identifier of the component with this runtime error.
        /// </summary>
        public const string UnknownErrorInfoIdentifier = "$unknown";

        /// <summary>
        /// Gets the identifier of $unknown.
        /// </summary>
        public override string Identifier => UnknownErrorInfoIdentifier;

        /// <summary>
        /// Error message inside the exception.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; }

        /// <summary>
        /// Constructs the runtime error with the given exception.
        /// </summary>
        /// <param name="exception">The exception that will be reflected in this runtime error</param>
        public UnknownErrorInfo(Exception exception)
        {
            // A null exception leaves Message as null, and JSON output will then show a null
            // message.
            if (exception != null)
            {
                Message = exception.Message;
            }
        }

        /// <summary>
        /// Constructs a runtime error from serialzed state data.
        /// </summary>
        private UnknownErrorInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This reads back the value written under the same key in GetObjectData. A null
            // Message round-trips as null.
            Message = info.GetString(nameof(Message));
        }

        /// <summary>
        /// Serializes all the data in this runtime error.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class must be called first so CorrelationID is stored under the key its
            // serialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue(nameof(Message), Message);
        }
    }
}
