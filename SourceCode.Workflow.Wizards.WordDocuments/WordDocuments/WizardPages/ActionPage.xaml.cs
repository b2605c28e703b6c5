/*
 * Shows a tree of Word document actions with an event-name box, and keeps the tree selection, the
 * event's Action and the wizard page manager's CurrentState in step. The tree is built when the
 * control initializes. InitializeData then fills the name box and selects the node whose Tag
 * matches the stored action, and listens for Action changes until OnActivate. From activation on,
 * tree selection changes drive the event and manager state. SaveData writes back from the
 * manager's CurrentState rather than from the tree.
 */
#region Using Directives

using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.Common;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
	/// <summary>
	/// Interaction logic for ActionPage.xaml
	/// </summary>
	public partial class ActionPage : WordDocumentsEventPage
	{
		#region Private Members

		/// <summary>
		/// Shared with the rest of the wizard; UpdateEventWizardState writes its CurrentState and
		/// SaveData reads it back as the event's action.
		/// </summary>
		readonly WizardPageManager _wizardPageManager;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionPage"/> class.
		/// </summary>
		/// <param name="wdEvent">The wd event.</param>
		/// <param name="wizardPageManager">The wizard page manager.</param>
		public ActionPage(WordDocumentsEvent wdEvent, WizardPageManager wizardPageManager)
			: base(wdEvent)
		{
			_wizardPageManager = wizardPageManager;
			InitializeComponent();
			PageHelpIndex = "67002";
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the WD event.
		/// </summary>
		/// <value>The WD event.</value>
		protected WordDocumentsEvent WDEvent
		{
			// Casts the base page's DataObject on every access, so it follows whatever event
			// object the base holds.
			get { return (WordDocumentsEvent)DataObject; }
		}

		/// <summary>
		/// Gets or sets the action's treeview.
		/// </summary>
		/// <value>The action's treeview.</value>
		public K2ActionSelector ActionSelector { get; private set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Raises the <see cref="E:System.Windows.FrameworkElement.Initialized"/> event. This method is invoked whenever <see cref="P:System.Windows.FrameworkElement.IsInitialized"/> is set to true internally.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected override void OnInitialized(EventArgs e)
		{
			InitializeActions();
			base.OnInitialized(e);
		}

		/// <summary>
		/// Saves the data for this wizard page.
		/// </summary>
		public override void SaveData()
		{
			// CurrentState is cast to WordDocumentsEventAction, so it must hold an action value by
			// the time the page saves.
			WDEvent.Action = (WordDocumentsEventAction)_wizardPageManager.CurrentState;
			// An empty name box leaves the event's existing name in place instead of blanking it.
			if (!String.IsNullOrEmpty(txtEventName.SolriVo.DesignTimeValue))
				WDEvent.Name = txtEventName.SolriVo.DesignTimeValue;
		}

		/// <summary>
		/// Initializes the data.
		/// </summary>
		public override void InitializeData()
		{
			txtEventName.FieldPartFilter = new Type[] { };
			txtEventName.SolriVo = new SolriVo(new ValueTypePart(WDEvent.Name));
			// Overrides the default CreateDocument selection made in InitializeActions with the
			// node matching the stored action.
			SetSelectedItem();
			WDEvent.PropertyChanged += AdEvent_PropertyChanged;
		}

		/// <summary>
		/// This is called when the page is visible.
		/// </summary>
		/// <returns>true if the page should move to the next page</returns>
		protected override bool OnActivate()
		{
			// Hands control from model-driven to selection-driven syncing. From activation on, the
			// tree is the source of the action, and handling Action changes as well would echo
			// each update back into the tree.
			WDEvent.PropertyChanged -= AdEvent_PropertyChanged;
			ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
			return base.OnActivate();
		}

		void ActionSelector_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			// Detached during the update so that a selection change raised while the state is
			// written does not re-enter this handler; it is re-attached afterwards.
			ActionSelector.SelectedItemChanged -= ActionSelector_SelectedItemChanged;
			UpdateEventWizardState();
			ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
		}

		void UpdateEventWizardState()
		{
			// Detached so that setting WDEvent.Action below does not call AdEvent_PropertyChanged
			// back into SetSelectedItem. It is not re-attached here.
			WDEvent.PropertyChanged -= AdEvent_PropertyChanged;
			var k2actionitem = (K2ActionItem)ActionSelector.SelectedItem;

			// Group nodes such as the convert and update-content headers have no Tag. Selecting
			// one leaves the previous action in both the event and the manager.
			if (k2actionitem.Tag != null)
			{
				var action = (WordDocumentsEventAction)k2actionitem.Tag;
				WDEvent.Action = action;
				_wizardPageManager.CurrentState = action;
			}
		}

		void AdEvent_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var item = (K2ActionItem)ActionSelector.SelectedItem;
			var action = (WordDocumentsEventAction)item.Tag;
			// Reselects only when Action changes to a value other than the selected node's tag, so
			// a change that already matches the tree does nothing.
			if (e.PropertyName == "Action" &&((WordDocumentsEventAction)e.NewValue) != action)
			{
				SetSelectedItem();
				UpdateEventWizardState();
			}
		}

		private void SetSelectedItem()
		{
			FindAndSetSelectedItem(ActionSelector.Items);
		}

		/// <summary>
		/// Depth-first search. A tagged node is compared with WDEvent.Action and is never descended
		/// into, while an untagged node is searched through its children. For example, the stored
		/// action UpdateDocumentContentControlFromList is found under the update-content group.
		/// </summary>
		private void FindAndSetSelectedItem(ItemCollection items)
		{
			foreach (K2ActionItem item in items)
			{
				if (item.Tag != null)
				{
					if ((WordDocumentsEventAction)item.Tag != WDEvent.Action)
						continue;

					item.IsSelected = true;
					ExpandParents(item);
					// Leaves this level on the first match; if nothing matches, the current
					// selection is left as it was.
					return;
				}

				if (item.HasItems)
					FindAndSetSelectedItem(item.Items);
			}
		}

		/// <summary>
		/// Walks up the Parent chain and expands each K2ActionItem ancestor so the selected node is
		/// visible. It stops at the first parent that is not a K2ActionItem, such as the selector
		/// itself.
		/// </summary>
		private static void ExpandParents(K2ActionItem item)
		{
			if (item.Parent is K2ActionItem)
			{
				var pitem = item.Parent as K2ActionItem;
				pitem.IsExpanded = true;
				ExpandParents(pitem);
			}
		}

		/// <summary>
		/// Does the validation for this wizard page.
		/// </summary>
		public override void DoValidation()
		{
			// Adds the resource error message when the event name box is empty.
			ValidateControl(TextBoxIsNotEmpty, txtEventName, WordDocumentsResource.errorEmptyEventName);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Initializes the actions.
		/// </summary>
        public void InitializeActions()
        {
            // Builds three top-level nodes: a tagged create node, and two untagged groups with two
            // and five tagged children. Only leaves carry an action.
            ActionSelector = new K2ActionSelector();
            var createDocument = new K2ActionItem { Text = WordDocumentsResource.txtCreateDocument, Tag = WordDocumentsEventAction.CreateDocument };

            var convertDocument = new K2ActionItem { Text = WordDocumentsResource.txtConvertDocument, IsExpanded = false };
            var convertDocumentFromReferenceItem = new K2ActionItem { Text = WordDocumentsResource.txtFromReferenceItem, Tag = WordDocumentsEventAction.ConvertDocumentsFromReference };
            var convertDocumentFromSP = new K2ActionItem { Text = WordDocumentsResource.txtFromSPDocLib, Tag = WordDocumentsEventAction.ConvertDocumentsFromSharePoint };
            
            convertDocument.Items.Add(convertDocumentFromReferenceItem);
            convertDocument.Items.Add(convertDocumentFromSP);

            var updateDocumentContent = new K2ActionItem { Text = WordDocumentsResource.txtUpdateDocumentContentControl, IsExpanded = false };
            var updateDocumentContentFromText = new K2ActionItem { Text = WordDocumentsResource.txtFromText, Tag = WordDocumentsEventAction.UpdateDocumentContentControlFromText };
            var updateDocumentContentFromList = new K2ActionItem { Text = WordDocumentsResource.txtFromList, Tag = WordDocumentsEventAction.UpdateDocumentContentControlFromList };
            var updateDocumentContentFromReference = new K2ActionItem { Text = WordDocumentsResource.txtFromReferenceItem, Tag = WordDocumentsEventAction.UpdateDocumentContentControlFromReference };
            var updateDocumentContentFromLocalOrNetwork = new K2ActionItem { Text = WordDocumentsResource.txtFromLocalOrNetworkLocation, Tag = WordDocumentsEventAction.UpdateDocumentContentControlFromLocation };
            var updateDocumentContentFromSPDocLib = new K2ActionItem { Text = WordDocumentsResource.txtFromSPDocLib, Tag = WordDocumentsEventAction.UpdateDocumentContentControlFromSharePoint };
           
            updateDocumentContent.Items.Add(updateDocumentContentFromText);
            updateDocumentContent.Items.Add(updateDocumentContentFromList);
            updateDocumentContent.Items.Add(updateDocumentContentFromReference);
            updateDocumentContent.Items.Add(updateDocumentContentFromLocalOrNetwork);
            updateDocumentContent.Items.Add(updateDocumentContentFromSPDocLib);

            ActionSelector.Items.Add(createDocument);
            ActionSelector.Items.Add(convertDocument);
            ActionSelector.Items.Add(updateDocumentContent);
            // Default selection until InitializeData selects the node for the stored action.
            createDocument.IsSelected = true;

            // The selector is created in code and placed in the XAML grid, not declared in markup.
            grdActions.Children.Add(ActionSelector);
        }

		#endregion
	}
}
