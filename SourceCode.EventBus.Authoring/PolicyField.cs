namespace SourceCode.EventBus.Authoring
{
    using System;


    /// <summary>
    /// PolicyField
    /// </summary>
    [Serializable]
    public class PolicyField
    {
        /// <summary>
        /// Describes one input a policy expects, by name and type; nothing here checks that the
        /// flags agree with the type.
        /// </summary>
        private string _name;
        private string _policyType;
        private bool _isList;
        private bool _isValueType;
        private bool _isRequired;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyField"/> class.
        /// </summary>
        public PolicyField()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyField"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public PolicyField(string name)
        {
            // Only the name is set; the type stays null and all three flags stay false.
            _name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyField"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="policyType">Type of the policy.</param>
        /// <param name="isList">if set to <c>true</c> [is list].</param>
        /// <param name="isValueType">if set to <c>true</c> [is value type].</param>
        /// <param name="isRequired">if set to <c>true</c> [is required].</param>
        public PolicyField(string name, string policyType, bool isList, bool isValueType, bool isRequired)
        {
            // Values are stored as given; a null or empty name is not rejected.
            _name = name;
            _policyType = policyType;
            _isList = isList;
            _isValueType = isValueType;
            _isRequired = isRequired;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the type of the policy.
        /// </summary>
        /// <value>The type of the policy.</value>
        public string PolicyType
        {
            // Held as a string, not a Type, so any text is accepted and nothing resolves it here.
            get { return _policyType; }
            set { _policyType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance represents a list.
        /// </summary>
        /// <value><c>true</c> if this instance represents a list; otherwise, <c>false</c>.</value>
        public bool IsList
        {
            // Defaults to false when the name-only or parameterless constructor is used.
            get { return _isList; }
            set { _isList = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a value type.
        /// </summary>
        /// <value><c>true</c> if this instance is a value type; otherwise, <c>false</c>.</value>
        public bool IsValueType
        {
            get { return _isValueType; }
            set { _isValueType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is required.
        /// </summary>
        /// <value><c>true</c> if this instance is required; otherwise, <c>false</c>.</value>
        public bool IsRequired
        {
            // Defaults to false, so a field counts as optional unless this is set.
            get { return _isRequired; }
            set { _isRequired = value; }
        }
    }
}
