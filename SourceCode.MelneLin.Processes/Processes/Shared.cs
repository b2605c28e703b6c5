/*
 * Static helpers for the process designer. One publishes an exception through the exception
 * manager and then shows its message in a modal error form. Another casts an item to a workflow
 * Process. Two act on the environment's active item: one runs a designer command and re-queries
 * commands, and the other finds a property wizard on the active process by registered name and
 * runs it through the wizard service.
 */
using System;
using System.Windows.Forms;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Authoring;
using SourceCode.MelneLin.Environment;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using System.ComponentModel.Design;
using SourceCode.Framework;
using SourceCode.MelneLin.Resources;

namespace SourceCode.MelneLin.Processes
{
	public static class Shared {

		/// <summary>Shows the exception.</summary>
		/// <param name="ex">The ex.</param>
		public static void ShowException(Exception ex, K2ExceptionManager k2ExceptionManager)
		{			
			// The exception is published before the dialog opens, so it is recorded even if the
			// user just dismisses the message.
			k2ExceptionManager.PublishException(ex);

			frmErrorMsg fre = new frmErrorMsg { Error = ex.Message, MessageType = frmErrorMsg.MesseageboxType.EXCEPTION.ToString(), MsgTitel = Resource2.String_Process_MelneLin };
			fre.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// once the modal loop returns.
			fre.Dispose();
		}

		public static SourceCode.Workflow.Authoring.Process Process(object item)
		{
			// This is a direct cast, so an item that is not a Process throws InvalidCastException,
			// while null comes back as null.
			return (SourceCode.Workflow.Authoring.Process)item;
		}

		public enum ApplicationProcessRibbonEnums {
			HOME_PASTE,
			HOME_CUT,
			HOME_COPY,
			HOME_COPYIMAGE,
			PROCESS_SHOWGRID,
			PROCESS_ALIGNGRID,
			PROCESS_ALIGNLEFT,
			PROCESS_ALIGNTOP,
			PROCESS_ALIGNBOTTOM,
			PROCESS_ALIGNRIGHT,
			PROCESS_INCHORSPACE,
			PROCESS_INCVERSPACE,
			PROCESS_DECHORSPACE,
			PROCESS_DECVERSPACE,
			PROCESS_SAMESIZE,
			PROCESS_SAMEWIDTH,
			PROCESS_SAMEHEIGHT,
			PROCESS_PROPERTIES,
			PROCESS_ASSOCIATIONS,
			PROCESS_STARTRULE,
			PROCESS_FINISHRULE,
			PROCESS_ESCALATIONS,
			PROCESS_INTSPEVENTS,
			PROCESS_INTSPWORKFLOW,
			PROCESS_LINE,
			PROCESS_ACT_PROPERTIES,
			PROCESS_ACT_PRERULE,
			PROCESS_ACT_STARTRULE,
			PROCESS_ACT_DESTINATIONS,
			PROCESS_ACT_ESCALATIONS,
			PROCESS_ACT_OUTCOMES,
			PROCESS_ACT_SUCRULE,
			PROCESS_EVENT_PROPERTIES,
			PROCESS_GRIDRESIZE,
			PROCESS_INTSMARTFORMS,
		}

		public enum FormResults {
			FormCancel,
			FormOK,
		}

		/// <summary>Sends a designer command to the active process</summary>
		public static void SendCommand(CommandID cmd, K2Environment K2Environment) {

			try {

				if (cmd == null) {
					return;
				}

				// Builds the designer's own command id from the CommandID's Guid and numeric ID.
				DesignerCommandId commandId = new DesignerCommandId(cmd.Guid, cmd.ID);

				try {

					if (K2Environment.ActiveItem == null) {
						return;
					}

					// The cast throws if the root component is not a Process, and the inner catch
					// then reports it to the user.
					if ((SourceCode.Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent == null) {
						return;
					}

					K2Environment.ActiveItem.HostView.ExecuteCommand(commandId, new ExecuteCommandEventArgs());
					K2Environment.ActiveItem.QueryCommands();

				} catch (Exception ex) {

                    // Failures in the inner block are shown in a modal window with only an OK
                    // button, while anything thrown outside it is swallowed by the outer catch.
                    WizardHost.ModalWindow.ShowMessage(Resource2.String_Process_SendCommandErrMsg, ex.ToString(), new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });

				}

			} catch (Exception) {
			}
		}

		/// <summary>Run This Property Wizard</summary>
		public static void RunThisPropertyWizard(string propwiz, K2ApplicationManager ApplicationManager) {

			try {

				K2SolutionExplorer solutionExplorer = (K2SolutionExplorer)ApplicationManager.GetService(typeof(ISolutionExplorer));
				K2Environment environment = (K2Environment)ApplicationManager.GetService(typeof(IK2Environment));
				IWizardConfigurable ic = (SourceCode.Workflow.Authoring.Process)environment.ActiveItem.RootComponent;
				PropertyWizardDefinition pwd = null;
				// Every definition is checked without stopping early, so if several share the name
				// the last one wins; with no match pwd stays null and nothing runs.
				foreach (PropertyWizardDefinition item in ic.WizardDefinition.PropertyWizardDefinitions) {
					if (item.RegisteredItem.Name == propwiz) {
						pwd = item;
					}
				}
				if (pwd != null) {
					IPropertyWizard propertyWizard = pwd.CreateInstance();
					WizardInitializeArgs wia = new WizardInitializeArgs((SourceCode.Workflow.Authoring.Process)environment.ActiveItem.RootComponent, false, 0);
					IWizardService iws = (IWizardService)ApplicationManager.GetService(typeof(IWizardService));
					// If no wizard service is registered, the wizard instance is created but never
					// run.
					if (iws != null) {
						iws.RunWizard(ApplicationManager.MainForm.Handle, propertyWizard, wia, (SourceCode.Workflow.Authoring.Process)environment.ActiveItem.RootComponent, false, null);
					}
				}


			} catch (Exception ex) {
				// Any failure, including a missing active item or service, is passed on to the
				// caller.
				throw ex;
			}
		}
	}
}
