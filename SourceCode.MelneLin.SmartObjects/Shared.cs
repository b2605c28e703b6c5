using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using SourceCode.Framework;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.MelneLin.Resources;
using SourceCode.SmartObjects.Authoring;
using System.ComponentModel.Design;

namespace SourceCode.MelneLin.SmartObjects
	{
	/// <summary>
	/// A set of generic functions and enums that are used all over the
	/// smartobject designer project.
	/// </summary>
	public static class Shared
		{
		/// <summary>
		/// Enum to define the buttons possible clicks.
		/// </summary>
		public enum ApplicationSmartObjectRibbonEnums
			{
			/// <summary>
			/// The Properties button on the SmartObject tab
			/// </summary>
			SMARTOBJECT_PROPERTIES,

			/// <summary>
			/// The Associations button on the SmartObject tab
			/// </summary>
			SMARTOBJECT_ASSOCIATIONS,

			/// <summary>
			/// The Advanced button on the SmartObject tab
			/// </summary>
			SMARTOBJECT_ADVANCED,

			/// <summary>
			/// The Basic button on the SmartObject tab
			/// </summary>
			SMARTOBJECT_BASIC,

			/// <summary>
			/// The Add button on the properties ribbon group
			/// </summary>
			SMARTOBJECT_PROP_ADD,

			/// <summary>
			/// The Edit button on the properties ribbon group
			/// </summary>
			SMARTOBJECT_PROP_EDIT,

			/// <summary>
			/// The Remove button on the properties ribbon group
			/// </summary>
			SMARTOBJECT_PROP_REMOVE,

			/// <summary>
			/// The Remove all button on the properties ribbon group
			/// </summary>
			SMARTOBJECT_PROP_REMOVEALL,

			/// <summary>
			/// The move up button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_PROP_MOVEUP,

			/// <summary>
			/// The move down button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_PROP_MOVEDOWN,

			/// <summary>
			/// The settings button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_PROP_SETTINGS,

			/// <summary>
			/// The add button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_ADD,
			
			/// <summary>
			/// The edit button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_EDIT,

			/// <summary>
			/// The remove method on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_REMOVE,
			
			/// <summary>
			/// The remove all button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_REMOVEALL,
			
			/// <summary>
			/// The reset button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_RESET,
			
			/// <summary>
			/// The create smartbox methods button on the methods ribbon group
			/// </summary>
			SMARTOBJECT_METHOD_CREATESMARTBOXMETHODS
			};

		/// <summary>
		/// Sends a specific command with arguments to the selected designer
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="K2Environment"></param>
		public static void SendCommand(CommandID cmd, K2Environment K2Environment)
			{
			// A null command is ignored, so callers can pass optional command ids without checking
			// them first.
			if (cmd == null)
				return;

			// The designer command id is built from the same Guid and numeric ID as the framework
			// CommandID, so both name the same command.
			DesignerCommandId commandID = new DesignerCommandId(cmd.Guid, cmd.ID);

			try
				{
				// With no active item there is no designer to run the command on, so the call does
				// nothing.
				if (K2Environment.ActiveItem == null)
					return;
				K2Environment.ActiveItem.HostView.ExecuteCommand(commandID, new ExecuteCommandEventArgs());
				// The command list is queried again after running the command, so commands whose
				// availability it changed are updated.
				K2Environment.ActiveItem.QueryCommands();
				}
			catch (Exception ex)
				{
				// Rethrowing the caught object resets its stack trace to this line.
				throw ex;
				}
			}

		/// <summary>
		/// Shows a MelneLin exception window
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="k2ExceptionManager"></param>
		public static void ShowException(Exception ex, K2ExceptionManager k2ExceptionManager)
		{
		// The exception is published before the dialog opens, so it is recorded even if the user
		// never reads the message.
		k2ExceptionManager.PublishException(ex);
		frmErrorMsg msg = new frmErrorMsg
			{
			Error = ex.Message,
			MessageType = frmErrorMsg.MesseageboxType.Error.ToString(),
			MsgTitel = Resource2.String_Process_MelneLin
			};
		// ShowDialog blocks until the user closes the window, and only then is the form disposed.
		msg.ShowDialog();
		msg.Dispose();
		}
		}
	}
