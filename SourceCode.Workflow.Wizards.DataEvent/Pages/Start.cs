/*
 * Implements the wizard's first page and the checks that run when the user leaves it. The
 * validating handler commits the source view's edits and runs two XML schema checks. When no
 * schema id is set but a root node is chosen, it asks for confirmation or rejects a root node
 * whose child types lie in other namespaces. Unless a check returns early, it finally sets a
 * stored procedure and parameter map on the event's broker-location related item.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Wizards.DataEvent.Pages.Panels;
using SourceCode.Workflow.WizardFramework;
using System.Windows.Forms;
using SourceCode.Workflow.Design.DataEvent;
using System.Collections.Generic;
using DataEventWindow = SourceCode.Workflow.Wizards.DataEvent.Pages.Panels.DataEvent;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages
{
	internal partial class Start : WizardPage
	{
		private SourceCode.Workflow.Design.DataEvent.DataEvent _parent;

		public Start(SourceCode.Workflow.Design.DataEvent.DataEvent dataEvent)
		{
			_parent = dataEvent;
			InitializeComponent();

			Validating += new WizardPage.ValidatePageEventHandler(Start_Validating);
			// First page: going back is disabled and the finish button is hidden.
			PreviousDisabled = true;
			HideFinish();
			AssignHelpKeyword("{BF1C84C8-5BCB-4a6c-8992-19B602676CB5}");
		}

		void Start_Validating(object sender, ValidatePageEventArgs e)
		{
			// Ends any pending edit on the source view so the checks below read the current
			// values.
			DataEventWindow.DataEventSourceView.EndEdit();

			// Either schema check failing cancels navigation at once.
			if (!DataEventWindow.ValidateXmlSchemaPreInitialize())
			{
				e.Cancel = true;
				return;
			}

			if (!DataEventWindow.ValidateXmlSchema())
			{
				e.Cancel = true;
				return;
			}

			// The root-node checks apply only when there is no schema id yet but the namespace
			// combo has text, and only when a host exists to show messages.
			if (string.IsNullOrWhiteSpace(DataEventWindow.SchemaId) && !string.IsNullOrEmpty(comboBoxNamespaces.Text))
			{
				if (WizardHost != null)
				{
					// if no schema ID, but there is a primary node selected...
					var primary = comboBoxNamespaces.SelectedItem as DataEventCore.Schema.SchemaPrimaryNode;
					if (primary != null)
					{
						// Stays true unless the user confirms the no-import warning, and while
						// true the namespace check on children runs; when schemas are already
						// imported no prompt appears and the check always runs.
						bool bBadPrimary = true;
						var set = primary.Parent;

						// if no schema ID and no schema import statements exist yet...
						if ((set.Schemas == null || set.Schemas.Count == 0))
						{
							// warning message to see if they mean to continue...
							if (WizardHost.ShowMessage("You have selected a root node, yet no schema file has been imported." + Environment.NewLine + Environment.NewLine +
								"Take care to ensure that any elements you map are within the root node you have selected below " +
								"and continue eg, if you select 'mycompany.test' below, only those elements within the namespace tag of mycompany.test will be mappable." +
								Environment.NewLine + Environment.NewLine + "Are you sure you wish to continue?", "CALRELIO Sales Direct", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
							{
								bBadPrimary = false;
							}
							else
							{
								// clear selection so they can select again...
								comboBoxNamespaces.Focus();
								comboBoxNamespaces.SelectAll();

								// cancel navigation
								e.Cancel = true;
							}
						}

						if (bBadPrimary)
						{
							// child elements...
							var elements = primary.GetChildren();
							if (elements != null && elements.Length > 0)
							{
								// if child element is another namespace...
								foreach (var element in elements)
								{
									// Only children whose runtime type is exactly SchemaType are
									// compared; subclasses and other objects are skipped.
									if (element.GetType() != typeof(SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM.SchemaType))
									{
										continue;
									}
									else if (element.NamespaceUri != primary.NamespaceUri)
									{
										// element belongs to another NS
										WizardHost.ShowError("Critical Error!" + Environment.NewLine +
											"Other schema files already exist; please select another primary node!" + Environment.NewLine + Environment.NewLine +
											"'" + element.NamespaceUri + "' collides" + Environment.NewLine +
											"with" + Environment.NewLine +
											"'" + primary.NamespaceUri + "'", this.AppTitle);
										comboBoxNamespaces.Focus();
										comboBoxNamespaces.SelectAll();

										// cancel navigation
										e.Cancel = true;
										return;
									}
								}
							}
						}
					}
				}
			}

			// Reached unless a check returned early, including after the user declined the warning
			// above; the related item gets a fixed stored procedure name and a map from parameter
			// names to delegates for the workflow id and serialized result.
			RelatedItem procinst = ((IWatchedItemRelationManager)_parent).RelatedItems.FindById(DataEventItem.RelatedItemServiceBrokerLocation) as RelatedItem;
			Dictionary<string, Delegate> spMapping = new Dictionary<string, Delegate> { { "WorkflowID", new ProcKeyDelegate(_parent.EventItem.GetProcID) }, { "Message", new ProcKeyDelegate(_parent.EventItem.GetSerializedResult) } };
			procinst.StoredProcedure = "CALRELIO.SampleEvent_EnableDisable";
			procinst.StoredProcedureMap = spMapping;
		}
	}
}
