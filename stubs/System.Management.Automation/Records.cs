// Stands in for Windows PowerShell 5.1's System.Management.Automation: cmdlet base, records and streams.
using System;
using System.Collections.ObjectModel;

namespace System.Management.Automation
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : Attribute
    {
        public CmdletAttribute(string verbName, string nounName)
        {
            this.VerbName = verbName;
            this.NounName = nounName;
        }

        public string VerbName { get; }

        public string NounName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ParameterAttribute : Attribute
    {
    }

    public struct SwitchParameter
    {
        public SwitchParameter(bool isPresent)
        {
            this.IsPresent = isPresent;
        }

        public bool IsPresent { get; }

        public static implicit operator bool(SwitchParameter value) => value.IsPresent;

        public static implicit operator SwitchParameter(bool value) => new SwitchParameter(value);
    }

    /// <summary>
    /// Base of a command: the PowerShell object running it collects what it writes.
    /// </summary>
    public abstract class Cmdlet
    {
        internal PowerShell Host;
        internal Collection<PSObject> Output;

        protected virtual void BeginProcessing() { }

        protected virtual void ProcessRecord() { }

        protected virtual void EndProcessing() { }

        /// <summary>
        /// The first command of a statement processes once; a later one once per input object,
        /// and since no parameter here takes pipeline input, each object is an error instead.
        /// </summary>
        internal void Run(Collection<PSObject> input)
        {
            this.BeginProcessing();
            if (input == null)
            {
                this.ProcessRecord();
            }
            else
            {
                foreach (var item in input)
                {
                    this.WriteError(new ErrorRecord(new ParameterBindingException("The input object cannot be bound to any parameters for the command either because the command does not take pipeline input or the input and its properties do not match any of the parameters that take pipeline input."), "InputObjectNotBound", ErrorCategory.InvalidArgument, item.BaseObject));
                }
            }

            this.EndProcessing();
        }

        public void WriteObject(object sendToPipeline) => this.Output.Add(new PSObject(sendToPipeline));

        public void WriteProgress(ProgressRecord progressRecord) => this.Host.Streams.Progress.Add(progressRecord);

        public void WriteWarning(string text) => this.Host.Streams.Warning.Add(new WarningRecord(text));

        public void WriteError(ErrorRecord errorRecord) => this.Host.Streams.Error.Add(errorRecord);
    }

    public class PSObject
    {
        public PSObject(object obj)
        {
            this.BaseObject = obj;
        }

        public object BaseObject { get; }

        public override string ToString() => this.BaseObject?.ToString() ?? string.Empty;
    }

    public class ProgressRecord
    {
        public ProgressRecord(int activityId, string activity, string statusDescription)
        {
            this.ActivityId = activityId;
            this.Activity = activity;
            this.StatusDescription = statusDescription;
        }

        public int ActivityId { get; }

        public string Activity { get; set; }

        public string StatusDescription { get; set; }

        public int PercentComplete { get; set; } = -1;
    }

    public class WarningRecord
    {
        public WarningRecord(string message)
        {
            this.Message = message;
        }

        public string Message { get; }

        public override string ToString() => this.Message;
    }

    public enum ErrorCategory
    {
        NotSpecified,
        InvalidArgument,
        InvalidData,
        ObjectNotFound,
        ResourceUnavailable
    }

    public class ErrorDetails
    {
        public ErrorDetails(string message)
        {
            this.Message = message;
        }

        public string Message { get; }
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            this.Exception = exception;
            this.FullyQualifiedErrorId = errorId;
            this.Category = errorCategory;
            this.TargetObject = targetObject;
        }

        public Exception Exception { get; }

        public string FullyQualifiedErrorId { get; }

        public ErrorCategory Category { get; }

        public object TargetObject { get; }

        public ErrorDetails ErrorDetails { get; set; }

        public override string ToString() => this.ErrorDetails?.Message ?? this.Exception.Message;
    }

    public class DataAddedEventArgs : EventArgs
    {
        internal DataAddedEventArgs(int index)
        {
            this.Index = index;
        }

        public int Index { get; }
    }

    /// <summary>
    /// A stream of records; each record added is announced with its index.
    /// </summary>
    public class PSDataCollection<T> : Collection<T>
    {
        public event EventHandler<DataAddedEventArgs> DataAdded;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.DataAdded?.Invoke(this, new DataAddedEventArgs(index));
        }
    }

    public sealed class PSDataStreams
    {
        public PSDataCollection<ProgressRecord> Progress { get; } = new PSDataCollection<ProgressRecord>();

        public PSDataCollection<WarningRecord> Warning { get; } = new PSDataCollection<WarningRecord>();

        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord>();
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class CommandNotFoundException : RuntimeException
    {
        public CommandNotFoundException(string message) : base(message) { }
    }

    public class ParameterBindingException : RuntimeException
    {
        public ParameterBindingException(string message) : base(message) { }
    }
}
