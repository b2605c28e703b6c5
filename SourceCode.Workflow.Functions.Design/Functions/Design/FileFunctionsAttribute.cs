using System;

namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// Attribute that will signify that a class can be used to Read/Write/Get Files 
    /// by CALRELIO's file Funcitonailty.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class FileFunctionsAttribute : Attribute
    {
     
    }
}
