/*
 * Class attribute naming a LogType; AllowMultiple lets one class be tagged with several message
 * types.
 */
using System;

namespace SourceCode.Workflow.LogExtensions
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class LogTypeAttribute : Attribute
    {
        /// <summary>
        /// Protected so derived attributes can read it; only the constructor assigns it, through
        /// the private setter.
        /// </summary>
        protected LogType messageType;

        public LogTypeAttribute(LogType logType)
        {
            MessageType = logType;
        }

        public LogType MessageType
        {
            get { return messageType; }
            private set { messageType = value; }
        }
    }
}
