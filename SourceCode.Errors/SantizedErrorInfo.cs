using System.Runtime.Serialization;

namespace SourceCode.Errors
{
    /// <summary>
    /// A placeholder runtime error to indicate a runtime error has been removed for sensitive data.
    /// </summary>
    public sealed class SantizedErrorInfo : ErrorInfo
    {
        /// <summary>
        /// A constant named $sanitized, which indicates the runtime error is a placeholder for data that has been removed.
        /// </summary>
        public const string SantizedErrorInfoIdentifier = "$sanitized";

        /// <summary>
        /// Gets the constant $sanitized.
        /// </summary>
        public override string Identifier => SantizedErrorInfoIdentifier;

        /// <summary>
        /// Gets whether the <see cref="ErrorInfo"/> contains information that needs to be sanitized.
        /// </summary>
        public override bool ContainsSensitiveData => false;

        /// <summary>
        /// Constructs the runtime error to indicate that information has been removed for security reasons, copies
        /// the CorrelationID from original error.
        /// </summary>
        /// <param name="originalError">The original error.</param>
        public SantizedErrorInfo(ErrorInfo originalError)
        {
            // With a null original, the CorrelationID from the base constructor is kept, so the
            // placeholder still has a valid id.
            if (originalError != null)
            {
                CorrelationID = originalError.CorrelationID;
            }
        }

        /// <summary>
        /// Construct a runtime error from serialized data.
        /// </summary>
        private SantizedErrorInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
