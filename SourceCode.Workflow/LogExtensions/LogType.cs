/*
 * Lists the log message kinds carried in a log context's MessageType, each pinned to an explicit
 * integer so its value never depends on its position.
 */
using System;
using System.ComponentModel;

namespace SourceCode.Workflow.LogExtensions
{
    /// <summary>
    /// The underlying type is int, and deprecated members keep their numbers, so 0 to 62 are all
    /// taken and a new member needs a number above 62.
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// As the zero value, this is what default(LogType) or an unassigned LogType field holds.
        /// </summary>
        ProcInstCreate_NoProcSetID = 0,

        ProcInstSave = 1,

        ProcInstStatusSave = 2,

        ProcInstRemove = 3,

        ActInstCreate = 4,

        ActInstSave = 5,

        ActInstDestCreate = 6,

        ActInstDestSave = 7,

        /// <summary>
        /// Obsolete without EditorBrowsable, so any use gives a compiler warning but the member
        /// still shows in code completion.
        /// </summary>
        [Obsolete("This message type is deprecated")]
        EventInstCreate_WithoutListType = 8,

        EventInstSave = 9,

        EscInstCreate = 10,

        LineInstCreate = 11,

        LineInstSave = 12,

        PIDCreate = 13,

        PIDSave = 14,

        PIDAudit = 15,

        PIXCreate = 16,

        PIXSave = 17,

        /// <summary>
        /// The audit record for procinstex values.
        /// </summary>
        PIXAudit = 18,

        AIDDCreate = 19,

        AIDDSave = 20,

        AIDDAudit = 21,

        AIDXCreate = 22,

        AIDXSave = 23,

        /// <summary>
        /// The audit record for activestdestex values.
        /// </summary>
        AIDXAudit = 24,

        ProcAudit = 25,

        ActAudit = 26,

        IPCCreate = 27,

        IPCSave = 28,

        /// <summary>
        /// EditorBrowsable Never hides this member from code completion, while Obsolete still warns
        /// on any use.
        /// </summary>
        [Obsolete("This message type is deprecated!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        ParticipateRTM = 29,

        [Obsolete("This message type is deprecated!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        RemoveLogBatch = 30,

        /// <summary>
        /// Used for Processes only.  Represents the escalation and it's filtering criteria.
        /// </summary>
        ProcEscInstCreate = 31,

        AIDCreate = 32,

        AIDSave = 33,

        AIDAudit = 34,

        AIXCreate = 35,

        AIXSave = 36,

        AIXAudit = 37,

        /// <summary>
        /// Passing false keeps any use a warning rather than a compile error.
        /// </summary>
        [Obsolete("This message type is obsolete!", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        ActInstSlotCreateRTM = 38,

        [Obsolete("This message type is obsolete!", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        ActInstSlotSaveRTM = 39,

        AISDCreate = 40,

        AISDSave = 41,

        AISDAudit = 42,

        AISXCreate = 43,

        AISXSave = 44,

        AISXAudit = 45,

        /// <summary>
        /// Used for Events only.  Represents the escalation and it's filtering criteria.
        /// </summary>
        EventEscInstCreate = 46,

        ActInstSlotCreate = 47,

        ActInstSlotSave = 48,

        WorklistAdd = 49,

        WorklistSave = 50,

        WorklistItemRemove = 51,

        WorklistRemove = 52,

        WorklistExpire = 53,

        WorklistExpireAll = 54,

        ProcInstRevision = 55,

        [Obsolete("This message type is deprecated")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        ProcRemoveByName = 56,

        ProcInstCommentCreate = 57,

        ProcInstAttachmentCreate = 58,

        /// <summary>
        /// C# lets two members share a value without complaint, so a repeated number here would go
        /// unnoticed while ToString could not tell them apart.
        /// </summary>
        ProcRemove = 59,
        ProcInstCreate = 60,
        ProcInstancesDelete = 61,
        EventInstCreate = 62
    }
}
