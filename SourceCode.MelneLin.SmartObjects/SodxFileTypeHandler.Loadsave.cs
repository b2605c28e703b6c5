/*
 * Manages one SmartObject item in the designer. Create adds the file to a folder or to the active
 * project and builds a SodxFileType loader, and OpenProjectItem reuses Create before pointing the
 * loader at the opened file. ActivateProjectItem tests the server connection, loads a design
 * surface, shows the designer in the host's content panel and wires up the ribbon, keyboard and
 * grid events. The Properties and Methods ribbon buttons are then enabled from the grid's item
 * counts and selection. Close asks to save a dirty item, then DeActivate and Close unhook those
 * events and release the content holder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ComponentFactory.Krypton.Ribbon;

using SourceCode.SmartObjects.Authoring;
using SourceCode.Framework;
using SourceCode.ProjectSystem;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.MelneLin.Resources;
using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel.Design;
using SourceCode.SmartObjects.VisualDesigners;
using SourceCode.Framework.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;

namespace SourceCode.MelneLin.SmartObjects
	{
	///<summary>
	///When an instance if this class it is created the OOTB MelneLin will automaticly discover this instance and load the SmartObject into the MelneLin environment.
	///</summary>
	///
	public partial class SodxFileTypeHandler : IFileTypeHandler
		{
		#region Variable Declarations
		/// <summary>
		/// Set by Create from the name it is given; ProjectItemDesignerLoaderName exposes it.
		/// </summary>
		string _ProjectItemDesignerLoaderName;
		/// <summary>
		/// Built anew by each activation whose file is not already open; IsActive reads its
		/// IsLoaded flag, so IsActive needs an activation that reached BeginLoad first.
		/// </summary>
		DesignSurface _designerSurface;
		List<IFileTypeTemplateHandler> _templates;
		/// <summary>
		/// Reused across activations and added to the host's content panel only once; Close
		/// disposes it and sets it to null so the next activation builds a fresh one.
		/// </summary>
		ContentHolder _contentHolder;
		/// <summary>
		/// Set when Ctrl is pressed and kept through S, Z and Y, so Ctrl+S still saves after an
		/// intervening Ctrl+Z.
		/// </summary>
		bool _controlkey;

		K2ApplicationManager _applicationManager;
		/// <summary>
		/// ProjectSmartObject casts this loader's RootComponent, so most members here need it to be
		/// set first by Create or ActivateProjectItem.
		/// </summary>
		ProjectItemDesignerLoader _ProjectItemDesignerLoader;
		SODDesigner _editor;
		SmartObjectGridView _smartObjectGridView;
		SodxFileType _SodxFileType;
		string _projectItemName;
		ProjectFolder _prjfolder;
		/// <summary>
		/// Set by ApplyEventing from the SmartObject ribbon tab; it stays null if no group with
		/// that caption exists.
		/// </summary>
		KryptonRibbonGroup _kryptonGroupMethod;
		KryptonRibbonGroup _kryptonGroupProperties;
		#endregion

		#region Create

		/// <summary>
		/// This method will be called when a new project item needs to be added.
		/// </summary>
		public bool Create(string Name, string ItemLocation, ProjectFolder folder)
			{
			ProjectItemDesignerLoader newPIDL = default(ProjectItemDesignerLoader);
			_ProjectItemDesignerLoaderName = Name;

			// The file name is the item name plus the extension from the resources; it goes into
			// the given folder, or into the active project's root when no folder is passed.
			ProjectFile pFile = new ProjectFile(Name + Resource2.String_soExtension1);

			// The Contains checks keep the file from being added a second time when the collection
			// already holds it.
			if (folder != null)
				{
					if (!folder.Files.Contains(pFile)) 
						{
						folder.Files.Add(pFile);
						}
				}
			else
				{
					if (!K2Environment.ActiveProject.Files.Contains(pFile)) 
						{
						K2Environment.ActiveProject.Files.Add(pFile);
						}
				}

			ShowRibbonTabs();

			// The loader is registered as the current ProjectItemDesignerLoader only after Create
			// has tied it to the active project and file, and the method always returns true.
			newPIDL = new SodxFileType(ApplicationManager);
			newPIDL.Create(K2Environment.ActiveProject, pFile);
			ApplicationManager.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
			ProjectItemDesignerLoader = newPIDL;
			ProjectItemDesignerLoader.ItemName = Name;
			return true;

			}
		#endregion

		#region Open ProjectItem

		/// <summary>
		/// Opens an existing SmartObject project file.
		/// </summary>
		/// <param name="projectFile">The project file to open.</param>
		public void OpenProjectItem(SourceCode.ProjectSystem.ProjectFile projectFile)
			{
			string fileName = SourceCode.MelneLin.Shared.FileName(projectFile.FullFileName, true);
			// Create builds a new ProjectFile from the name; the following Create call rebinds the
			// loader to the file actually being opened so that its content is loaded.
			Create(fileName, "", ProjectFolder);
			ProjectItemDesignerLoader.Create(K2Environment.ActiveProject, projectFile);
			ApplicationManager.ServiceProvider.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
			K2Environment.ActiveItem = ProjectItemDesignerLoader;
			}

		#endregion

		#region "Activate ProjectItem"

		/// <summary>
		/// Called when the SO is being acivated i.e. when something happens and the El has to hook itself to our events like the 
		/// Selection Changed...etc. This is called when the form is opened or when the user selects the form from the solution explorer
		/// but the form file is closed.
		/// </summary>
		/// <param name="activatedProjectItem"></param>
		public void ActivateProjectItem(ProjectItemDesignerLoader activatedProjectItem)
		{string ConnectionResult = string.Empty;
		// An empty result means the test passed; any other text is shown in place of the designer
		// as the failure message.
		ConnectionResult = new K2ConnectionTest(ApplicationManager).DoTest();
		bool Success = ConnectionResult == string.Empty;
		ApplicationManager.Wait = "Loading project item";
		ProjectItemDesignerLoader = activatedProjectItem;
		// The panel stays hidden while its content is rebuilt and is shown again at the end in
		// both the success and failure branches.
		K2Host.ContentPanel.Visible = false;

		if (Success)
			{
			//Hook up events
			ApplicationManager.ApplicationClosing -= ApplicationManager_ApplicationClosing;
			// Removing the handler before adding it keeps repeated activations from subscribing it
			// more than once.
			ApplicationManager.ApplicationClosing += ApplicationManager_ApplicationClosing;

			bool SODLoaded = true;

			if (ProjectItemDesignerLoader != null)
				{
				// When the item's file is already open, its design surface is already loaded, so
				// no new surface is built.
				if (ProjectSmartObject != null && ProjectSmartObject.ProjectFile != null && ProjectSmartObject.ProjectFile.IsOpen)
					{ SODLoaded = false; }

				if (SODLoaded)
					{
						_designerSurface = new DesignSurface();
						_designerSurface.BeginLoad(activatedProjectItem);
					}
				}
			if (_contentHolder == null)
				_contentHolder = new ContentHolder(ApplicationManager.ServiceProvider);

			if (!K2Host.ContentPanel.Controls.Contains(_contentHolder))
				{
				_contentHolder.Dock = DockStyle.Fill;
				K2Host.ContentPanel.Controls.Clear();
				K2Host.ContentPanel.Controls.Add(_contentHolder);
				}

			//-- Setup the UDO Designer Service

			IDesignerHost iDesignerHost = ((IDesignerHost)ProjectSmartObject.GetService(typeof(IDesignerHost)));

			_contentHolder.AllowDrop = true;
			// The designer comes from the IDesignerHost service that the loaded SmartObject
			// provides, which exists only once a design surface has loaded it.
			_contentHolder.View = iDesignerHost.GetDesigner(ProjectSmartObject);

			if (_contentHolder.View is SODDesigner)
				{
					_editor = _contentHolder.View as SODDesigner;
					_editor.SetParentHandle(ApplicationManager.MainForm.Handle);
					_editor.KeyDown += new System.Windows.Input.KeyEventHandler(_editor_KeyDown);
				}

			// The designer is put into advanced mode and its own toolbars are hidden, since the
			// ribbon groups take over those commands.
			Shared.SendCommand(SourceCode.SmartObjects.Authoring.StandardCommands.AdvancedMode, K2Env);
			Shared.SendCommand(SourceCode.SmartObjects.Authoring.StandardCommands.HideToolBar, K2Env);
			Shared.SendCommand(SourceCode.SmartObjects.Authoring.StandardCommands.HidePropertiesToolBar, K2Env);
			Shared.SendCommand(SourceCode.SmartObjects.Authoring.StandardCommands.HideMethodToolBar, K2Env);

			ShowRibbonTabs();
			ResetDataBrowser();
			// ApplyEventing finds the grid view and the ribbon groups, and it must run before
			// CheckItemAddedOrRemoved, which does nothing without a grid view and needs both
			// groups.
			ApplyEventing();
			CheckItemAddedOrRemoved();
			}
		else
			{
			ShowFailedConnectionControl(ConnectionResult);
			}
		K2Host.ContentPanel.Visible = true;

		}

		/// <summary>
		/// Any key other than Ctrl, S, Z or Y clears the Ctrl flag; Delete is forwarded as the
		/// designer's Delete command, and S with the flag set saves and clears it.
		/// </summary>
		void _editor_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
			{
			if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
				{ _controlkey = true; }
			else if ((e.Key != Key.S) && (e.Key != Key.Z) && (e.Key != Key.Y))
				{ _controlkey = false; }

			if (e.Key == Key.Delete)
				Shared.SendCommand(System.ComponentModel.Design.StandardCommands.Delete, K2Environment);

			if (e.Key == Key.S && _controlkey == true)
				{ ApplicationManager.Save(); _controlkey = false; }

			}

		/// <summary>
		/// The event data is cast to FormClosingEventArgs, and closing the application is cancelled
		/// when Close returns false because the user chose Cancel in the save prompt.
		/// </summary>
		void ApplicationManager_ApplicationClosing(object sender, EventArgs e)
			{
			((System.Windows.Forms.FormClosingEventArgs)e).Cancel = !Close();
			}

		/// <summary>
		/// The header group's first button closes the item; a cancelled save prompt leaves it open.
		/// </summary>
		void KryptonHeaderGroup_Click(object sender, EventArgs e)
			{
			Close();
			}

		void SelectionService_SelectionChanged(object sender, EventArgs e)
			{
			}

		/// <summary>
		/// Returns true as soon as any selected component is a property row; HasSelectedMethod does
		/// the same for method rows.
		/// </summary>
		private bool HasSelectedProperty()
			{
			foreach (object component in ProjectSmartObject.CurrentView.Selection.GetSelectedComponents())
				{ if (component is SmartObjectGridViewProperty) return true; }
			return false;
			}

		private bool HasSelectedMethod()
			{
			foreach (object component in ProjectSmartObject.CurrentView.Selection.GetSelectedComponents())
				{ if (component is SmartObjectGridViewMethod) return true; }
			return false;
			}

		void SmartObjectGridView_ItemAdded(object sender, ItemChangeEventArgs e)
			{
			CheckItemAddedOrRemoved();
			}

		void SmartObjectGridView_ItemRemoved(object sender, ItemChangeEventArgs e)
			{
			CheckItemAddedOrRemoved();
			}

		//Will run when the selection changes.
		void Selection_SelectionChanged(object sender, EventArgs e)
			{
			CheckSelection();
			}

		/// <summary>
		/// The object browser follows the open item: its plug-ins get the SmartObject as their
		/// context.
		/// </summary>
		private void ResetDataBrowser()
			{
			SourceCode.Workflow.Plugins.IObjectBrowserService service = (SourceCode.Workflow.Plugins.IObjectBrowserService)ApplicationManager.GetService(typeof(SourceCode.Workflow.Plugins.IObjectBrowserService));
			if (service != null)
				service.Context = ProjectSmartObject;
			if (K2ObjectBrowser != null)
				K2ObjectBrowser.ShowPlugins();
			}

		/// <summary>
		/// Replaces all panel content with a single label holding the connection test's message.
		/// </summary>
		private void ShowFailedConnectionControl(string ConnectionResult)
			{
			K2Host.ContentPanel.Controls.Clear();
			KryptonLabel label = new KryptonLabel();
			label.Text = ConnectionResult;
			K2Host.ContentPanel.Controls.Add(label);
			}

		/// <summary>
		/// Returns No when there is no loader, nothing is dirty or the item has no file, Yes after
		/// the file has been saved, and otherwise the user's answer; Close only stops on Cancel.
		/// </summary>
		private DialogResult CheckForDirty()
			{
			DialogResult result = DialogResult.No;
			if (ProjectItemDesignerLoader != null)
				{
				if (ProjectItemDesignerLoader.Dirty && ProjectSmartObject != null)
					{ 
					if (ProjectSmartObject.ProjectFile != null)
						{
						result = System.Windows.Forms.MessageBox.Show(
						Resource2.String_Main_Savemsg2 + " " + ProjectSmartObject.Name + Resource2.String_Main_Question,
						Resource2.String_AppMngr_MainFormText,
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation);
						if (result == DialogResult.Yes)
							{
							ProjectSmartObject.ProjectFile.Save();
							return result;
							}
						else if (result == DialogResult.Cancel)
							return DialogResult.Cancel;
						}
					}
				}

			return result;
			}

		private void RemoveItemFromEnvironment()
			{
			if (ProjectSmartObject != null && ProjectSmartObject.ProjectFile != null)
				{
				// Items are keyed in DesignerLoaderItems by the string form of their project
				// file's Guid.
				string guid = ((SourceCode.ProjectSystem.ProjectFile)ProjectSmartObject.ProjectFile).Guid.ToString();

				if (ApplicationManager.DesignerLoaderItems.ContainsKey(guid))
					ApplicationManager.DesignerLoaderItems.Remove(guid);
				}
			}

		private void ApplyEventing()
			{
			if (ProjectSmartObject != null)
				{
				K2Host.ButtonSpecHeaderGroup.Visible = true;
				//--Setup wireup button for saving
				K2Host.KryptonHeaderGroup.ButtonSpecs[0].Click += new EventHandler(KryptonHeaderGroup_Click);
				//--Setup the view
				SmartObjectGridView = null;

				//--Load all the views
				foreach (SmartObjectView View in ProjectSmartObject.Views)
					{
					// Each grid view found overwrites the previous one, so with several grid views
					// the last one gets the event handlers.
					if (View is SmartObjectGridView)
						{
						SmartObjectGridView v = View as SmartObjectGridView;
						if (v != null)
							SmartObjectGridView = v;
						}
					}
				//--Event handling if we found a gridview
				if (SmartObjectGridView != null)
					{
					SmartObjectGridView.Selection.SelectionChanged += new EventHandler(Selection_SelectionChanged);
					SmartObjectGridView.ItemAdded += new EventHandler<ItemChangeEventArgs>(SmartObjectGridView_ItemAdded);
					SmartObjectGridView.ItemRemoved += new EventHandler<ItemChangeEventArgs>(SmartObjectGridView_ItemRemoved);
					}

				// The Properties and Methods RibbonGroup
				KryptonGroupProperties = GetKryptonGroup("Properties");
				KryptonGroupMethod = GetKryptonGroup("Methods");

				CheckSelection();
				}
			}

		/// <summary>
		/// Only the Remove all and Create smart box methods buttons change here: each group's
		/// buttons are enabled when it has at least one item, for example disabled when no method
		/// rows exist.
		/// </summary>
		private void CheckItemAddedOrRemoved()
			{
			if (SmartObjectGridView == null) return;
			//Properties RibbonGroup
			if (SmartObjectGridView.GridViewProperties.Count > 0)
				SetKryptonRibbonGroupButtons(KryptonGroupProperties, true, false);
			else
				SetKryptonRibbonGroupButtons(KryptonGroupProperties, false, false);

			//Methods RibbonGroup
			if (SmartObjectGridView.GridViewMethods.Count > 0)
				SetKryptonRibbonGroupButtons(KryptonGroupMethod, true, false);
			else
				SetKryptonRibbonGroupButtons(KryptonGroupMethod, false, false);
			}

		/// <summary>
		/// Enables the per-row buttons such as Edit, Remove and Move up only while a row of that
		/// group's kind is selected; Add, Remove all and Create smartbox methods are left alone.
		/// </summary>
		private void CheckSelection()
			{
			if (SmartObjectGridView == null) return;
			//Properties RibbonGroup
			bool IsPropSel = HasSelectedProperty();
			if (SmartObjectGridView.GridViewProperties.Count <= 0)
				SetKryptonRibbonGroupButtons(KryptonGroupProperties, IsPropSel, true);
			else
				SetKryptonRibbonGroupButtons(KryptonGroupProperties, IsPropSel, true);

			//Methods RibbonGroup
			bool IsMethodSel = HasSelectedMethod();
			if (SmartObjectGridView.GridViewMethods.Count <= 0)
				SetKryptonRibbonGroupButtons(KryptonGroupMethod, IsMethodSel, true);
			else
				SetKryptonRibbonGroupButtons(KryptonGroupMethod, IsMethodSel, true);
			}

		/// <summary>
		/// Only buttons inside triple containers are touched, matched by their lower-cased first
		/// text line. With a selection check, every button except the Add, Remove all and Create
		/// smartbox methods buttons is set; otherwise only Remove all and Create smart box methods
		/// buttons are set. The group must not be null.
		/// </summary>
		public void SetKryptonRibbonGroupButtons(KryptonRibbonGroup KryptonGroupMethod, bool IsEnabled, bool IsSelectionCheck)
			{
			foreach (KryptonRibbonGroupContainer container in KryptonGroupMethod.Items)
				{
				if (container is KryptonRibbonGroupTriple)
					{
					foreach (KryptonRibbonGroupItem item in (container as KryptonRibbonGroupTriple).Items)
						{
						if (item is KryptonRibbonGroupButton)
							{
							KryptonRibbonGroupButton button = item as KryptonRibbonGroupButton;
							if (IsSelectionCheck)
								{
								if (!(button.TextLine1.ToLower().Contains("add") || button.TextLine1.ToLower().Contains("remove all") || button.TextLine1.ToLower().Contains("create smartbox methods")))
									{ button.Enabled = IsEnabled; }
								}
							else
								{ 
								if (button.TextLine1.ToLower().Contains("remove all") || button.TextLine1.ToLower().Contains("create smart box methods"))
									{ button.Enabled = IsEnabled; }
								}
							}
						}
					}
				}
			}

		/// <summary>
		/// Searches only tabs captioned SmartObject and returns the first group whose caption
		/// equals the name, or null when none matches.
		/// </summary>
		private KryptonRibbonGroup GetKryptonGroup(string Name)
			{
			foreach (KryptonRibbonTab t in K2RibbonService.KryptonRibbon.RibbonTabs)
				{
				if (t.Text == "SmartObject")
					{
					foreach (KryptonRibbonGroup g in t.Groups)
						{
						if (g.TextLine1 == Name)
							{
							return g;
							}
						}
					}
				}
			return null;
			}

		private void ShowRibbonTabs()
			{
			HideAllTabs();
			// The tab named by String_SodxName must exist, because the lookup returns null when no
			// tab matches.
			GetKryptonRibbon(Resource2.String_SodxName).Visible = true;
			K2RibbonService.KryptonRibbon.SelectedTab = GetKryptonRibbon(Resource2.String_SodxName);
			}

		/// <summary>
		/// Gets the krypton ribbon.
		/// </summary>
		private KryptonRibbonTab GetKryptonRibbon(string Name)
			{
			foreach (KryptonRibbonTab t in K2RibbonService.KryptonRibbon.RibbonTabs)
				{ if (t.Text == Name) { return t; } }
			return null;
			}

		/// <summary>
		/// Hide all ribbon tabs but the first one.
		/// </summary>
		private void HideAllTabs()
			{
			// Index 0 stays visible; with four tabs, indices 1, 2 and 3 are hidden.
			for (int i = 1; i <= K2RibbonService.KryptonRibbon.RibbonTabs.Count - 1; i++)
				{ K2RibbonService.KryptonRibbon.RibbonTabs[i].Visible = false; }
			}
		#endregion

		#region Close

		/// <summary>
		/// Closes this instance.
		/// </summary>
		/// <returns></returns>
		public bool Close()
			{
			// Nothing is torn down and false is returned when the user cancels; otherwise the item
			// is removed, deactivated, its file closed and its events detached.
			if (CheckForDirty() != DialogResult.Cancel)
				{
				//--Remove the item from our environment
				RemoveItemFromEnvironment();
				ApplicationManager.ApplicationClosing -= ApplicationManager_ApplicationClosing;

				//--Deactivate the SO
				this.DeActivate();

				//--If a file (so xml) is loaded still
				if (ProjectSmartObject != null && ProjectSmartObject.ProjectFile != null)
					ProjectSmartObject.ProjectFile.Close();

				//--Demolish our content panel
				if (_contentHolder != null)
					_contentHolder.Dispose();
				// Nulling the field makes the next activation create and add a new content holder.
				_contentHolder = null;

				//--Detach the events from the SmartObjectGridView
				if (SmartObjectGridView != null)
					{
					if (SmartObjectGridView.Selection != null)
						SmartObjectGridView.Selection.SelectionChanged -= new EventHandler(Selection_SelectionChanged);
					SmartObjectGridView.ItemAdded -= new EventHandler<ItemChangeEventArgs>(SmartObjectGridView_ItemAdded);
					SmartObjectGridView.ItemRemoved -= new EventHandler<ItemChangeEventArgs>(SmartObjectGridView_ItemRemoved);
					}
				//--Capture a cleanup.
				GC.Collect();
				// Forces a full collection and waits for finalizers so the released designer
				// objects are cleaned up before returning.
				GC.WaitForPendingFinalizers();

				return true;
				}
			else
				return false;
			}
		#endregion

		#region Remove

		/// <summary>
		/// Has no body, so removing an item does nothing in this handler.
		/// </summary>
		public void Remove()
			{
			}

		#endregion

		#region DeActivate ProjectItem

		/// <summary>
		/// Called to deactivate everything to do with us
		/// </summary>
		public void DeActivate()
			{
			//--hide our content
			if (K2Host != null)
				{
				K2Host.ContentPanel.Visible = false;
				K2Host.KryptonHeaderGroup.ValuesPrimary.Heading = string.Empty;
				K2Host.ButtonSpecHeaderGroup.Visible = false;
				// Clears the content panel so the designer is no longer shown; the content holder
				// itself is disposed only by Close.
				K2Host.ContentPanel.Controls.Clear();
				K2Host.KryptonHeaderGroup.ButtonSpecs[0].Click -= new EventHandler(KryptonHeaderGroup_Click);
				}

			if (ApplicationManager != null)
				ApplicationManager.MainForm.Text = Resource2.String_AppMngr_MainFormText;

			if (K2RibbonService != null)
				{
				// Undo and Redo stay disabled until another item enables them.
				K2RibbonService.UndoButton().Enabled = false;
				K2RibbonService.RedoButton().Enabled = false;
				}

			if (this.K2ObjectBrowser != null)
				{ this.K2ObjectBrowser.DestroyObjectBrowserContext(); }
			if (_editor != null)
				{ _editor.KeyDown -= new System.Windows.Input.KeyEventHandler(_editor_KeyDown); }

			// Clearing LastActivated lets the manager treat the next activation of any item as
			// new.
			ApplicationManager.LastActivated = string.Empty;

			}

		#endregion
		}
	}
