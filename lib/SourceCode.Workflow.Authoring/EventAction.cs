namespace SourceCode.Workflow.Authoring
{
    /// <summary>An action a participant can take on an event (its name is what the outcome rules compare with).</summary>
    public class EventAction : K2Object
    {
    }
}
