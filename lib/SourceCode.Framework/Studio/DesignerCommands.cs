using System;
using System.ComponentModel.Design;

namespace SourceCode.Framework
{
    /// <summary>A command the studio sends to the designer of the open item: its command group and number.</summary>
    public class DesignerCommandId : CommandID
    {
        public DesignerCommandId(Guid menuGroup, int commandId)
            : base(menuGroup, commandId)
        {
        }
    }

    /// <summary>Arguments of a designer command; Handled tells whether the designer ran it.</summary>
    public class ExecuteCommandEventArgs : EventArgs
    {
        public ExecuteCommandEventArgs()
        {
        }

        public ExecuteCommandEventArgs(object argument)
        {
            Argument = argument;
        }

        public object Argument { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// The view a designer shows in the studio: the studio sends it commands (ribbon buttons,
    /// keys), asks it to bring the state of its commands up to date, and gives it the studio's
    /// window as the owner of the windows it opens.
    /// </summary>
    public interface IDesignerHostView
    {
        /// <summary>Runs the command; false when the view has no such command.</summary>
        bool ExecuteCommand(DesignerCommandId commandId, ExecuteCommandEventArgs e);

        /// <summary>Brings the enabled and checked state of the view's commands up to date.</summary>
        void QueryCommands();

        /// <summary>The window that owns the windows the view opens.</summary>
        void SetParentHandle(IntPtr parentHandle);
    }

    /// <summary>Commands of the designers beside System.ComponentModel.Design.StandardCommands.</summary>
    public static class StandardCommandIdentifiers
    {
        private static readonly Guid DesignerCommandGroup = new Guid("5d3e6a41-8f0b-4c7e-9a26-3b1f7c2d9e58");

        /// <summary>Switches the line tool on or off: while on, dragging between items draws a line.</summary>
        public static readonly CommandID ToggleLineCommand = new CommandID(DesignerCommandGroup, 1);

        /// <summary>Copies the canvas as an image to the clipboard.</summary>
        public static readonly CommandID ToggleCollectCopyCommand = new CommandID(DesignerCommandGroup, 2);
    }
}
