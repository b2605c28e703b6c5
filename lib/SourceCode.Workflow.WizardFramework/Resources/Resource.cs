namespace SourceCode.Workflow.WizardFramework.Resources
{
    /// <summary>The framework's own strings (imported by the property wizards under an alias; none is read).</summary>
    public static class Resource
    {
    }
}
