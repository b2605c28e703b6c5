namespace SourceCode.Workflow.Design.DataEvent
{
    /// <summary>
    /// Integration Event Mapping mode.
    /// </summary>
    public enum MappingMode
    {
        /// <summary>
        /// There is no mapping
        /// </summary>
        None = 0,

        /// <summary>
        /// An empty mapping, distinct from None.
        /// </summary>
        Null = 1,

        /// <summary>
        /// A meaning-based mapping of the step's values.
        /// </summary>
        Sense = 2,

        /// <summary>
        /// A plain copy of the values, without the nil handling of the other modes.
        /// </summary>
        Standard = 3,
    }
}
