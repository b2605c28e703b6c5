using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SourceCode.Errors.SmartObjects.SmartBox
{
    /// <summary>
    /// Contains information about an attempt to modify existing data within reserved SmartForms data storage.
    /// </summary>
    public sealed class ExistingDataErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Member names are what JSON shows for Mismatch unless a converter is configured. Without
        /// one, the integer value is written, so reordering members changes serialized data.
        /// </summary>
        public enum ExistingDataMismatch
        {
            Unique,
            Key,
            ConstantSize,
            MaxSize,
            Encrypt,
            Unknown,
        }

        /// <summary>
        /// A constant of "smartobjects.smartbox.existingdata" for the identifier of the component with this runtime error.
        /// </summary>
        public const string ExistingDataErrorInfoIdentifier = "smartobjects.smartbox.existingdata";

        /// <summary>
        /// Gets the identifier of smartobjects.smartbox.existingdata.
        /// </summary>
        public override string Identifier => ExistingDataErrorInfoIdentifier;

        /// <summary>
        /// Gets whether the <see cref="ErrorInfo"/> contains information that needs to be sanitized.
        /// </summary>
        public override bool ContainsSensitiveData => false;

        /// <summary>
        /// Name of the SmartObject property that is to be updated.
        /// </summary>
        [JsonProperty("property")]
        public string Property { get; }

        /// <summary>
        /// The kind of mis-match between the existing data and expect data.
        /// </summary>
        [JsonProperty("mismatch")]
        public ExistingDataMismatch Mismatch { get; }

        /// <summary>
        /// Constructs the runtime error with the given information.
        /// </summary>
        /// <param name="property">Name of the SmartObject property that is to be updated.</param>
        /// <param name="dataTypeMisMatch">The kind of mismatch found in existing data.</param>
        public ExistingDataErrorInfo(string property, ExistingDataMismatch dataTypeMisMatch)
        {
            // No validation is done, so the property may be null. This type declares no sensitive
            // data, so Sanitize returns it unchanged and Property is shown to users as is.
            Property = property;
            Mismatch = dataTypeMisMatch;
        }

        /// <summary>
        /// Constructs a runtime error from serialzed state data.
        /// </summary>
        private ExistingDataErrorInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Property = info.GetString(nameof(Property));
            // The enum is stored boxed and cast back here. A value outside the defined members is
            // kept as an undefined number rather than rejected.
            Mismatch = (ExistingDataMismatch)info.GetValue(nameof(Mismatch), typeof(ExistingDataMismatch));
        }

        /// <summary>
        /// Serializes all the data in this runtime error.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys must stay in step with the serialization constructor, because the two are
            // matched by name only.
            info.AddValue(nameof(Property), Property);
            info.AddValue(nameof(Mismatch), Mismatch);
        }
    }
}
