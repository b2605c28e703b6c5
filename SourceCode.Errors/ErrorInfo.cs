using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SourceCode.Errors
{
    /// <summary>
    /// Defines information that represents business logic rather than exceptions.
    /// </summary>
    [Serializable]
    public abstract class ErrorInfo : ISerializable
    {
        /// <summary>
        /// Gets the identifier for the runtime error information. Examples: smartobjects.workflow or basic.
        /// This value is meant to be unique and serialized.
        /// </summary>
        [JsonProperty("$id")]
        public abstract string Identifier { get; }

        /// <summary>
        /// Gets a unique identifier for the error info object, this is used to correlate lower-level errors to high-level U.I. displayable errors.
        /// </summary>
        [JsonProperty("$cid")]
        public Guid CorrelationID { get; protected set; }

        /// <summary>
        /// Gets whether the <see cref="ErrorInfo"/> contains information that needs to be sanitized.
        /// </summary>
        [JsonIgnore]
        public virtual bool ContainsSensitiveData => true;

        /// <summary>
        /// Constructs a runtime error.
        /// </summary>
        public ErrorInfo() => CorrelationID = Guid.NewGuid();

        /// <summary>
        /// Constructs a runtime error from serialzed state data.
        /// </summary>
        protected ErrorInfo(SerializationInfo info, StreamingContext context)
        {
            // The key must match the name written in GetObjectData. Renaming CorrelationID breaks
            // reading of data serialized earlier.
            CorrelationID = (Guid)info.GetValue(nameof(CorrelationID), typeof(Guid));
        }

        /// <summary>
        /// Serializes all the data in this runtime error.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(CorrelationID), CorrelationID);
        }

        /// <summary>
        /// Creates a new instance of <see cref="ErrorInfo"/> that does not contiain any sensitive information.
        /// </summary>
        public ErrorInfo Sanitize()
        {
            // Types that report no sensitive data return this same instance, so sanitizing costs
            // nothing for them.
            if (ContainsSensitiveData)
            {
                return SanitizeCore();
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="ErrorInfo"/> that does not contain any sensitive information.
        /// </summary>
        protected virtual ErrorInfo SanitizeCore()
        {
            // By default, every field except CorrelationID is discarded, so the displayed
            // placeholder can still be matched to logged details.
            return new SantizedErrorInfo(this);
        }
    }
}
