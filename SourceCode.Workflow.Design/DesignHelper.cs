// The designer's DesignHelper is built into SourceCode.Workflow.Authoring, where its static callers
// find it; callers that load this assembly by name and create the helper by reflection (031's
// Helper.GetSmartObjectServerConnectionString) are sent there.
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(SourceCode.Workflow.Design.DesignHelper))]
