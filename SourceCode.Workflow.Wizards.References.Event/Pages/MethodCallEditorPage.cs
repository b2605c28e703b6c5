/*
 * Hosts a method call editor control on a wizard page and drives it from ribbon buttons to add,
 * edit, remove and reorder the executable member calls of the page's reference event. The editor
 * is created in the constructor and placed in the grid. It loads its data only the first time the
 * page is displayed. The move buttons load it again in move mode and then select the same call
 * again. Every selection change refreshes which buttons are enabled. Validation blocks leaving the
 * page until the event item has at least one member call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Design.References;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.References.Event.Shared;
using SourceCode.Workflow.Design.References.Event;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	/// <summary>
	/// Interaction logic for MethodCallEditorPage.xaml
	/// </summary>
	public partial class MethodCallEditorPage : WizardPage
	{
		/// <summary>
		/// Editor control created in InitializeEditor; every button handler and the selection logic
		/// work through this single instance.
		/// </summary>
		private MethodCallEditor _methodCallEditor = null;
		private K2MenuItem _addConstructorItem = null;
		private K2MenuItem _addMethodItem = null;
		private Process _process = null;
		/// <summary>
		/// Set after the editor's first Initialize call, so later displays of the page do not
		/// reload the editor and lose its current list state.
		/// </summary>
		private bool _hasInitialized = false;

		#region Construction / Destruction and Initialisation

		/// <summary>
		/// InitializeComponent must run first, because InitializeEditor adds to grdContainer and
		/// InitializeK2Ribbon configures the ribbon buttons, and both are created by the XAML.
		/// </summary>
		public MethodCallEditorPage(ReferenceEvent theEvent, Process process)
			: base(theEvent)
		{
			_process = process;
			InitializeComponent();
			PageHelpIndex = "57002";
			InitializeResources();
			InitializeEditor();
			InitializeK2Ribbon();
		}

		/// <summary>
		/// When disposing, it disposes the two menu items and the editor, detaches the handlers
		/// attached during construction, and clears the references to the named controls. _process
		/// and the editor reference are cleared whether or not disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_addConstructorItem != null)
					_addConstructorItem.Dispose();
				if (_addMethodItem != null)
					_addMethodItem.Dispose();
				if (_methodCallEditor != null)
					_methodCallEditor.Dispose();

                _addConstructorItem.Click -= new RoutedEventHandler(AddConstructorItem_Click);
                _addMethodItem.Click -= new RoutedEventHandler(AddMethodItem_Click);
                addMethodCall.Click -= AddMethodCall_Click;
                _methodCallEditor.OnDoubleClicked -= MethodCallEditor_OnDoubleClicked;
                _methodCallEditor.OnSelectionChanged -= MethodCallEditor_OnSelectionChanged;

                _methodCallEditor = null;
                addMethodCall = null;
                _addMethodItem = null;
                _addConstructorItem = null;
                actionRibbon = null;
                addMethodCall = null;
                editMethodCall = null;
                grdContainer = null;
                movedown = null;
                moveup = null;
                removeAllMethodCalls = null;
                removeMethodCall = null;
            }
            _process = null;
            _methodCallEditor = null;
 
			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies localized resources and sets the title and info bar text. Any exception is
		/// swallowed, so the page still builds with whatever text the XAML supplies.
		/// </summary>
		private void InitializeResources()
		{
			try
			{
				using (ResManager resourceManager = new ResManager("SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
				{
                    resourceManager.InitializeResources(this);
                    TitleBarContent = resourceManager.GetString("pageMethodCallEditorPage_TitleBarContent");
                    InfoBarContent = resourceManager.GetString("pageMethodCallEditorPage_InfoBarContent");
				}
			}
			catch (Exception)
			{

			}
		}

		protected override void OnAfterPageDisplayed()
		{
			base.OnAfterPageDisplayed();
			// Runs only on the first display once the editor exists. The event item stays null
			// when DataObject is not a ReferenceEvent.
			if (_methodCallEditor != null && _hasInitialized == false)
			{
				ReferenceEventItem eventItem = null;
				if (DataObject is ReferenceEvent)
					eventItem = (DataObject as ReferenceEvent).EventItem;
				// Plain load: false with 0 and no member call. The move handlers pass true with
				// direction 0 or 1 and the selected call.
				_methodCallEditor.Initialize(Wizard.Host.WindowHandle, _process, Wizard.Host, eventItem, false, 0, null);
				_hasInitialized = true;
			}
		}

		#endregion

		#region K2 Toolbar/context menu

		/// <summary>
		/// The add button gets a context menu with the constructor item at index 0 and the method
		/// item at index 1. ToggleRibbonButtons enables or disables the menu item at index 1, so it
		/// depends on this order.
		/// </summary>
		private void InitializeK2Ribbon()
		{
			// Add methodcall
			addMethodCall.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riAdd_Text, GetImage(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.AddImage));
			K2ContextMenu cm = new K2ContextMenu();
			_addConstructorItem = new K2MenuItem();

			TextBlock addConstructorText = new TextBlock();
			addConstructorText.Text = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblAddConstructor;
			_addConstructorItem.Header = addConstructorText;
			_addConstructorItem.Click += new RoutedEventHandler(AddConstructorItem_Click);
			cm.Items.Add(_addConstructorItem);

			_addMethodItem = new K2MenuItem();
			TextBlock addMethodText = new TextBlock();
			addMethodText.Text = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblAddMethod;
			_addMethodItem.Header = addMethodText;
			_addMethodItem.Click += new RoutedEventHandler(AddMethodItem_Click);
			cm.Items.Add(_addMethodItem);

			addMethodCall.SetContextMenu(cm);

			// Edit methodcall
			editMethodCall.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riEdit_Text, GetImage(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.EditImage));

			// Remove methodcall
			removeMethodCall.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riRemove_Text, GetImage(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.RemoveImage));

			// Remove all methodcalls
			removeAllMethodCalls.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riRemoveAll_Text, GetImage(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.RemoveAllImage));
			// Move up the methodcalls
			moveup.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.Move_Up, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MoveUp, System.Drawing.Imaging.ImageFormat.Gif);
			// Move down the methodcalls
			movedown.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.Move_Down, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MoveDown, System.Drawing.Imaging.ImageFormat.Gif);

			// The move buttons start disabled and are enabled only when ToggleRibbonButtons finds
			// a selected item.
			movedown.IsEnabled = false;
			moveup.IsEnabled = false;

			ToggleRibbonButtons();
		}

		/// <summary>
		/// Adds a constructor call (true), selects the newly added item and pushes that selection
		/// into the editor's view.
		/// </summary>
		private void AddConstructorItem_Click(object sender, RoutedEventArgs e)
		{
			_methodCallEditor.AddMethodCall(true);
			_methodCallEditor.SelectedItem = _methodCallEditor.AddedItem;
			this._methodCallEditor.SetSelectedItem();
		}

		private void AddMethodItem_Click(object sender, RoutedEventArgs e)
		{
			_methodCallEditor.AddMethodCall(false);
			_methodCallEditor.SelectedItem = _methodCallEditor.AddedItem;
			this._methodCallEditor.SetSelectedItem();
		}

		/// <summary>
		/// Reloads the editor in move mode with direction 0 for the selected call, then selects
		/// that same call again so it stays selected after the reload.
		/// </summary>
		private void MoveDown_Click(object sender, RoutedEventArgs e)
		{
			ReferenceEventItem eventItem = null;
			if (DataObject is ReferenceEvent)
				eventItem = (DataObject as ReferenceEvent).EventItem;
            ExecutableMemberCall memberCall = _methodCallEditor.SelectedItem;
            _methodCallEditor.Initialize(Wizard.Host.WindowHandle, _process, Wizard.Host, eventItem, true, 0, memberCall);
			_methodCallEditor.SelectedItem = memberCall;
			_methodCallEditor.SetSelectedItem();
		}

		/// <summary>
		/// Same as MoveDown_Click, but with direction 1.
		/// </summary>
		private void MoveUp_Click(object sender, RoutedEventArgs e)
		{
			ReferenceEventItem eventItem = null;
			if (DataObject is ReferenceEvent)
				eventItem = (DataObject as ReferenceEvent).EventItem;
            ExecutableMemberCall memberCall = _methodCallEditor.SelectedItem;
            _methodCallEditor.Initialize(Wizard.Host.WindowHandle, _process, Wizard.Host, eventItem, true, 1, memberCall); 
			_methodCallEditor.SelectedItem = memberCall;
			_methodCallEditor.SetSelectedItem();
		}


		#endregion

		#region MethodCallEditor

		/// <summary>
		/// The editor goes into column 0, row 2 of grdContainer and is made non-focusable.
		/// </summary>
		private void InitializeEditor()
		{
			_methodCallEditor = new MethodCallEditor();
			_methodCallEditor.OnDoubleClicked += MethodCallEditor_OnDoubleClicked;
			_methodCallEditor.OnSelectionChanged += MethodCallEditor_OnSelectionChanged;
			_methodCallEditor.Focusable = false;

			Grid.SetColumn(_methodCallEditor, 0);
			Grid.SetRow(_methodCallEditor, 2);
			grdContainer.Children.Add(_methodCallEditor);
		}

		private void MethodCallEditor_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ToggleRibbonButtons();
		}

		// Enables/disables toolbar buttons.
		private void ToggleRibbonButtons()
		{
			// Expects DataObject to be a ReferenceEvent whose event item is available.
			ReferenceEventItem eventItem = (DataObject as ReferenceEvent).EventItem;
			if (_methodCallEditor.SelectedItem != null)
			{
				((addMethodCall.ContextMenu.Items[1] as K2MenuItem)).IsEnabled = true;
				editMethodCall.IsEnabled = true;
				removeMethodCall.IsEnabled = true;
				moveup.IsEnabled = true;
				movedown.IsEnabled = true;
			}
			else
			{
				bool hasConstructor = false;
				foreach (ExecutableMemberCall memberCall in eventItem.ExecutableMemberCalls)
				{
					if (memberCall.IsConstructor)
					{
						hasConstructor = true;
						break;
					}
				}
				if (!hasConstructor)
					((addMethodCall.ContextMenu.Items[1] as K2MenuItem)).IsEnabled = false;

				editMethodCall.IsEnabled = false;
				removeMethodCall.IsEnabled = false;
			}
			// Remove-all depends on the editor's own list, not on the event item's list.
			if (_methodCallEditor.ExecutableMemberCalls != null && _methodCallEditor.ExecutableMemberCalls.Count > 0)
				removeAllMethodCalls.IsEnabled = true;
			else
				removeAllMethodCalls.IsEnabled = false;
		}

		private void EditMethodCall()
		{
			_methodCallEditor.EditMethodCall();
		}

		private void MethodCallEditor_OnDoubleClicked(object sender, MouseButtonEventArgs e)
		{
			EditMethodCall();
		}

		#endregion

		#region Toolbar event handlers .

		/// <summary>
		/// Adds a constructor when the event has no constructor call yet, and a method otherwise.
		/// Example: on an empty list the first click adds a constructor and later clicks add
		/// methods. The added item is selected only when the editor reports one.
		/// </summary>
		private void AddMethodCall_Click(object sender, RoutedEventArgs e)
		{
			bool hasConstructor = false;
			if (DataObject is ReferenceEvent)
			{
				foreach (ExecutableMemberCall memberCall in (DataObject as ReferenceEvent).EventItem.ExecutableMemberCalls)
				{
					if (memberCall.IsConstructor)
					{
						hasConstructor = true;
						break;
					}
				}
			}
			_methodCallEditor.AddMethodCall(!hasConstructor);

			if (_methodCallEditor.AddedItem != null)
				_methodCallEditor.SelectedItem = _methodCallEditor.AddedItem;

			_methodCallEditor.SetSelectedItem();
		}

		private void EditMethodCall_Click(object sender, RoutedEventArgs e)
		{
			EditMethodCall();
		}

		/// <summary>
		/// The move buttons are disabled before removal; ToggleRibbonButtons turns them on again
		/// when a selection exists.
		/// </summary>
		private void RemoveMethodCall_Click(object sender, RoutedEventArgs e)
		{
			movedown.IsEnabled = false;
			moveup.IsEnabled = false;
			_methodCallEditor.RemoveMethodCall();
		}

		private void RemoveAllMethodCalls_Click(object sender, RoutedEventArgs e)
		{
			movedown.IsEnabled = false;
			moveup.IsEnabled = false;
			_methodCallEditor.RemoveAllMethodCalls();
		}

		#endregion

		/// <summary>
		/// Converts a GDI bitmap into a WPF Image by encoding it as PNG.
		/// </summary>
		private Image GetImage(System.Drawing.Bitmap image)
		{
			System.Windows.Controls.Image img = new System.Windows.Controls.Image();
			img.Source = CommonMethods.CreateBitmapFromSource(image, System.Drawing.Imaging.ImageFormat.Png);
			return img;
		}

		/// <summary>
		/// When the event has no member calls, it shows the incomplete-editor error anchored to the
		/// editor and returns false to keep the wizard on this page.
		/// </summary>
		protected override bool OnValidate()
		{
			if (!Validate())
			{
				ShowK2Error(_methodCallEditor, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MethodEditor_InComplete_Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MethodEditor_Titel);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true only when the event item's list exists and holds at least one call. Both a
		/// null list and a count of 0 fail.
		/// </summary>
		private bool Validate()
		{
			ReferenceEventItem eventItem = null;
			if (DataObject is ReferenceEvent)
				eventItem = (DataObject as ReferenceEvent).EventItem;
			if (eventItem.ExecutableMemberCalls == null)
				return false;
			if (eventItem.ExecutableMemberCalls.Count <= 0)
				return false;
			return true;
		}
	}
}
