

namespace SourceCode.Workflow.Interop
{
    using Authoring = SourceCode.Workflow.Authoring;
    using MelneLinFileReader;

    /// <summary>
    /// Interface for 2003 events
    /// </summary>
    public interface IUpgradeEvent
    {
        /// <summary>
        /// Upgrades the supplied 2003 Event to a 2008 event.
        /// </summary>
        /// <param name="ev">The 2003 Event to be converted.</param>
        /// <returns>A 2008 Event.</returns>
        Authoring.Event Upgrade(MelneLinFileReader.Event ev);
    }
}
