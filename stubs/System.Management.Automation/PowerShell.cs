// Stands in for Windows PowerShell 5.1's System.Management.Automation: the PowerShell object, commands and runspaces.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;

namespace System.Management.Automation
{
    public enum PSInvocationState
    {
        NotStarted,
        Running,
        Stopping,
        Stopped,
        Completed,
        Failed
    }

    public sealed class PSInvocationStateInfo
    {
        internal PSInvocationStateInfo(PSInvocationState state, Exception reason)
        {
            this.State = state;
            this.Reason = reason;
        }

        public PSInvocationState State { get; }

        public Exception Reason { get; }
    }

    public sealed class PSInvocationStateChangedEventArgs : EventArgs
    {
        internal PSInvocationStateChangedEventArgs(PSInvocationStateInfo info)
        {
            this.InvocationStateInfo = info;
        }

        public PSInvocationStateInfo InvocationStateInfo { get; }
    }

    public sealed class PSCommand
    {
        public CommandCollection Commands { get; } = new CommandCollection();

        public PSCommand AddCommand(string command)
        {
            this.Commands.Add(new Command(command));
            return this;
        }

        /// <summary>Ends the statement at the last command added, so the next command starts a new pipeline.</summary>
        public PSCommand AddStatement()
        {
            if (this.Commands.Count > 0) this.Commands[this.Commands.Count - 1].IsEndOfStatement = true;
            return this;
        }

        /// <summary>A parameter without a value: a switch.</summary>
        public PSCommand AddParameter(string parameterName) => this.AddParameter(parameterName, null);

        public PSCommand AddParameter(string parameterName, object value)
        {
            if (this.Commands.Count == 0) throw new InvalidOperationException("A command is required to add a parameter.");
            this.Commands[this.Commands.Count - 1].Parameters.Add(new CommandParameter(parameterName, value));
            return this;
        }
    }

    /// <summary>
    /// Runs its commands with the cmdlets of its runspace's snap-ins: the commands of one statement
    /// form a pipeline, each one taking the output of the one before it as input.
    /// </summary>
    public sealed class PowerShell : IDisposable
    {
        private PowerShell() { }

        public static PowerShell Create() => new PowerShell();

        public Runspace Runspace { get; set; }

        public PSCommand Commands { get; set; } = new PSCommand();

        public PSDataStreams Streams { get; } = new PSDataStreams();

        public PSInvocationStateInfo InvocationStateInfo { get; private set; } = new PSInvocationStateInfo(PSInvocationState.NotStarted, null);

        public event EventHandler<PSInvocationStateChangedEventArgs> InvocationStateChanged;

        public Collection<PSObject> Invoke()
        {
            var output = new Collection<PSObject>();
            this.SetState(PSInvocationState.Running, null);
            try
            {
                var configuration = (this.Runspace ?? RunspaceFactory.CreateRunspace()).RunspaceConfiguration;
                Collection<PSObject> input = null; // null: the command starts a statement
                foreach (var command in this.Commands.Commands)
                {
                    if (!configuration.Cmdlets.TryGetValue(command.CommandText, out var type))
                    {
                        throw new CommandNotFoundException($"The term '{command.CommandText}' is not recognized as the name of a cmdlet, function, script file, or operable program.");
                    }

                    var cmdlet = (Cmdlet)Activator.CreateInstance(type);
                    cmdlet.Host = this;
                    cmdlet.Output = new Collection<PSObject>();
                    foreach (var parameter in command.Parameters)
                    {
                        Bind(cmdlet, parameter);
                    }

                    cmdlet.Run(input);
                    var last = command.IsEndOfStatement || command == this.Commands.Commands[this.Commands.Commands.Count - 1];
                    if (last)
                    {
                        foreach (var item in cmdlet.Output) output.Add(item);
                    }

                    input = last ? null : cmdlet.Output;
                }
            }
            catch (Exception ex)
            {
                this.SetState(PSInvocationState.Failed, ex);
                throw;
            }

            this.SetState(PSInvocationState.Completed, null);
            return output;
        }

        private static void Bind(Cmdlet cmdlet, CommandParameter parameter)
        {
            var property = cmdlet.GetType().GetProperties()
                .FirstOrDefault(p => p.IsDefined(typeof(ParameterAttribute)) && p.Name.Equals(parameter.Name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
            {
                throw new ParameterBindingException($"A parameter cannot be found that matches parameter name '{parameter.Name}'.");
            }

            object value = parameter.Value;
            if (property.PropertyType == typeof(SwitchParameter))
            {
                value = new SwitchParameter(value == null || Convert.ToBoolean(value));
            }
            else if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                value = Convert.ChangeType(value, property.PropertyType);
            }

            property.SetValue(cmdlet, value);
        }

        private void SetState(PSInvocationState state, Exception reason)
        {
            this.InvocationStateInfo = new PSInvocationStateInfo(state, reason);
            this.InvocationStateChanged?.Invoke(this, new PSInvocationStateChangedEventArgs(this.InvocationStateInfo));
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public sealed class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
    }

    public sealed class Command
    {
        public Command(string command)
        {
            this.CommandText = command;
        }

        public string CommandText { get; }

        internal bool IsEndOfStatement { get; set; }

        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public sealed class CommandCollection : Collection<Command>
    {
    }

    /// <summary>
    /// The snap-ins added and the cmdlets they bring, by "Verb-Noun" name.
    /// </summary>
    public sealed class RunspaceConfiguration
    {
        private RunspaceConfiguration() { }

        internal Dictionary<string, Type> Cmdlets { get; } = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public static RunspaceConfiguration Create() => new RunspaceConfiguration();

        /// <summary>
        /// Loads the snap-in assembly of that name (beside the program) and registers its cmdlets;
        /// a snap-in that cannot be loaded is reported through warning.
        /// </summary>
        public void AddPSSnapIn(string name, out PSSnapInException warning)
        {
            warning = null;
            Assembly assembly;
            try
            {
                assembly = Assembly.Load(name);
            }
            catch (Exception ex)
            {
                warning = new PSSnapInException($"The Windows PowerShell snap-in '{name}' is not installed on this computer.", ex);
                return;
            }

            foreach (var type in assembly.GetTypes().Where(t => typeof(Cmdlet).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var attribute = type.GetCustomAttribute<CmdletAttribute>();
                if (attribute != null)
                {
                    this.Cmdlets[attribute.VerbName + "-" + attribute.NounName] = type;
                }
            }
        }
    }

    public enum RunspaceState
    {
        BeforeOpen,
        Opened,
        Closed
    }

    public sealed class Runspace : IDisposable
    {
        internal Runspace(RunspaceConfiguration configuration)
        {
            this.RunspaceConfiguration = configuration;
        }

        public RunspaceConfiguration RunspaceConfiguration { get; }

        public RunspaceState State { get; private set; }

        public void Open() => this.State = RunspaceState.Opened;

        public void Close() => this.State = RunspaceState.Closed;

        public void Dispose() => this.Close();
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace(RunspaceConfiguration.Create());

        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration) => new Runspace(runspaceConfiguration);
    }
}
