using System;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>Where a field a value refers to lives (a part's Scope text parses to it); combinable.</summary>
    [Flags]
    public enum SolriVoScopeTypes
    {
        None = 0,
        Process = 1,
        Activity = 2,
        Both = Process | Activity,
        ProcessScope = Process,
        ActivityScope = Activity
    }
}
