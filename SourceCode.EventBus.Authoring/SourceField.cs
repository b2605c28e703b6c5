namespace SourceCode.EventBus.Authoring
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// SourceField
    /// </summary>
    [Serializable]
    public class SourceField
    {
        /// <summary>
        /// A source value built from an ordered list of parts, plus text kept for the designer.
        /// </summary>
        private List<SourceFieldPart> _sourceFieldParts;
        private string _designData;
        private string _designFormating;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceField"/> class.
        /// </summary>
        public SourceField()
        {
            // The parameterless constructor leaves DesignData and DesignFormating null, unlike the
            // others, which set them to "".
            _sourceFieldParts = new List<SourceFieldPart>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceField"/> class.
        /// </summary>
        /// <param name="sourceFieldPart">The source field part.</param>
        public SourceField(SourceFieldPart sourceFieldPart)
        {
            _sourceFieldParts = new List<SourceFieldPart>();
            // A null part is still added, giving a list with one null entry.
            _sourceFieldParts.Add(sourceFieldPart);
            _designData = "";
            _designFormating = "";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceField"/> class.
        /// </summary>
        /// <param name="sourceFieldParts">The source field parts.</param>
        public SourceField(List<SourceFieldPart> sourceFieldParts)
        {
            // The caller's list is kept by reference, not copied, and may be null.
            _sourceFieldParts = sourceFieldParts;
            _designData = "";
            _designFormating = "";
        }
        
        /// <summary>
        /// Gets or sets the design data.
        /// </summary>
        /// <value>The design data.</value>
        public string DesignData
        {
            get { return _designData; }
            set { _designData = value; }
        }

        /// <summary>
        /// Gets or sets the design formating.
        /// </summary>
        /// <value>The design formating.</value>
        public string DesignFormating
        {
            get { return _designFormating; }
            set { _designFormating = value; }
        }

        /// <summary>
        /// Gets or sets the source field parts.
        /// </summary>
        /// <value>The source field parts.</value>
        public List<SourceFieldPart> SourceFieldParts
        {
            get { return _sourceFieldParts; }
            set { _sourceFieldParts = value; }
        }
    }
}
