namespace SourceCode.EventBus.Authoring
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// InputMapping
    /// </summary>
    [Serializable]
    public class InputMapping
    {
        /// <summary>
        /// One policy field fed by zero or more source fields; only the single-source constructor
        /// guarantees exactly one entry.
        /// </summary>
        private PolicyField _policyField;
        private List<SourceField> _sourceFields;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputMapping"/> class.
        /// </summary>
        public InputMapping()
        {
            // Starts with an empty source list, so PolicyField stays null until set.
            _sourceFields = new List<SourceField>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputMapping"/> class.
        /// </summary>
        /// <param name="policyField">The policy field.</param>
        /// <param name="sourceField">The source field.</param>
        public InputMapping(PolicyField policyField, SourceField sourceField)
        {
            _policyField = policyField;
            _sourceFields = new List<SourceField>();
            // The given source field is added even when it is null, leaving a list of one null
            // entry.
            _sourceFields.Add(sourceField);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputMapping"/> class.
        /// </summary>
        /// <param name="policyField">The policy field.</param>
        /// <param name="sourceFields">The source fields.</param>
        public InputMapping(PolicyField policyField, List<SourceField> sourceFields)
        {
            _policyField = policyField;
            // This fresh list is replaced on the next line, so the caller's list is kept by
            // reference and may be null.
            _sourceFields = new List<SourceField>();
            _sourceFields = sourceFields;
        }

        /// <summary>
        /// Gets or sets the policy field.
        /// </summary>
        /// <value>The policy field.</value>
        public PolicyField PolicyField
        {
            get { return _policyField; }
            set { _policyField = value; }
        }

        /// <summary>
        /// Gets or sets the source fields.
        /// </summary>
        /// <value>The source fields.</value>
        public List<SourceField> SourceFields
        {
            // Returns the stored list itself; edits through it affect this mapping and any caller
            // sharing the list.
            get { return _sourceFields; }
            set { _sourceFields = value; }
        }
    }
}
