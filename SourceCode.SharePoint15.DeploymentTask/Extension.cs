/*
 * Converts a string to the named member of enum type T by parsing.
 */
using System;



namespace SourceCode.SharePoint15.DeploymentTask
{
    public static class Extension
    {
        public static T ToEnum<T>(this string enumString)
        {
            return (T)Enum.Parse(typeof(T), enumString);
        }
    }   
}
