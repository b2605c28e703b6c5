/*
 * Formats a display signature from reflection data: the method name, each parameter's short type
 * name and name in parentheses, and the return type after a colon when given.
 */
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    static class Utilities
    {
        private static readonly string _CSC = "csc.exe";
        private static readonly string _SVCUTIL = "svcutil.exe";
        
        /// <summary>
        /// param must not be null. Example: Send with (string to, int count) and an Int32 return
        /// gives "Send(String to, Int32 count) : Int32"; an empty param array gives "Send()".
        /// </summary>
        public static string BuildMethodName(string methodName, ParameterInfo[] param, ParameterInfo returns)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(methodName + "(");
            for (int x = 0; x < param.Length; ++x)
            {
                sb.Append(param[x].ParameterType.Name + " " + param[x].Name);
                if (x < param.Length - 1)
                {
                    sb.Append(", ");
                }
            }

            sb.Append(")");
            if (returns != null)
            {
                sb.Append(" : " + returns.ParameterType.Name);
            }

            return sb.ToString();
        }
    }
}
