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

        // The names the mapping pages of the wizard (073) give the same modes: a nil source gives a
        // nil destination (standard), or so does a source equal to the sense value (sense), or the
        // value is copied as it is (no nil).

        /// <summary>A nil source gives a nil destination.</summary>
        StandardsAndNil = Null,

        /// <summary>A nil source, or one equal to the sense value, gives a nil destination.</summary>
        SenseAndNil = Sense,

        /// <summary>The value is copied without nil handling.</summary>
        NoNil = Standard,

        /// <summary>An XML mapping with the standard nil handling.</summary>
        Constant = Null,

        /// <summary>An XML mapping with the sense nil handling.</summary>
        Logic = Sense,
    }
}
