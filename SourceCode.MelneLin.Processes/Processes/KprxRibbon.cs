/*
 * Builds the process designer's ribbon from a deserialized ribbon context, adds its tabs to the
 * application's ribbon service, and sends button clicks to one handler. Each button's Tag carries
 * the item it was built from, and that item's CommandId string decides what runs. It either
 * launches a registered wizard by id, or parses as an ApplicationProcessRibbonEnums value that is
 * mapped through the command table to a designer CommandID and sent, sometimes followed by a
 * property wizard. Load sets the application manager, builds the ribbon and then fills the command
 * table, so lookups made before it fall back to an empty CommandID. ConfigurePropertyTabGroup
 * replaces the Activity or Event group with buttons for a wizard's property definitions, three to
 * a column, and KprxRibbonHome builds home ribbon groups from another resource.
 */
#region Using Directives

using System;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel.Design;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.Framework;
using SourceCode.MelneLin.Common;
using Shared = SourceCode.MelneLin.Processes.Shared;
using SourceCode.MelneLin.Resources;
using SourceCode.MelneLin.Processes.Resources;
using System.Windows.Forms;
#endregion

namespace SourceCode.MelneLin.Processes
{
	/// <summary>
	/// Ribbon provider for the process designer.
	/// </summary>
	///
	public class KprxRibbon : IRibbonProvider, IPlugin, IDisposable
	{
		#region Class Variables
        /// <summary>
        /// Maps designer CommandIDs to ribbon enum values. InitCommands fills it, and LookupCommand
        /// searches it by value, not by key.
        /// </summary>
        private Dictionary<CommandID, object> _commands = new Dictionary<CommandID, object>();
		/// <summary>
		/// Triple that AddButton is filling. Null means the next button starts a new triple, and it
		/// is reset to null once it holds three buttons.
		/// </summary>
		private KryptonRibbonGroupTriple _currentCluster;
		/// <summary>
		/// Backs ApplicationManager. K2Env, K2RibbonService and the wizard runs all go through it,
		/// so it must be set by the constructor or by Load before any of them is used.
		/// </summary>
		private K2ApplicationManager _applicationManager;
		private bool _disposed = false;
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves ApplicationManager null until Load supplies one.
		/// </summary>
		public KprxRibbon()
		{
		}

		/// <summary>
		/// Load later overwrites the manager given here with the one it receives.
		/// </summary>
		public KprxRibbon(K2ApplicationManager AppManager)
		{         
            this.ApplicationManager = AppManager;       
		}
		#endregion

		#region Event handlers


		/// <summary>
		/// Ribbon click handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainRibbon_Click(object sender, System.EventArgs e)
		{
			// Only plain group buttons and cluster buttons are handled; a click from any other
			// sender is ignored.
			if ( sender is KryptonRibbonGroupButton || sender is KryptonRibbonGroupClusterButton )
			{
                // The Tag holds the item the ribbon button was built from, or a wizard definition.
                object obj = sender is KryptonRibbonGroupButton ? ((KryptonRibbonGroupButton)sender).Tag : ((KryptonRibbonGroupClusterButton)sender).Tag;
				
				// HandleEvent returns at once for tags that are neither GroupButton nor
				// GroupClusterButton, so a wizard definition passes through it untouched and is
				// run below.
				this.HandleEvent(obj);
				
				//Handle wizard objects
				if ( obj is SourceCode.Framework.PropertyWizardDefinition )
				{
					Framework.IPropertyWizard wizard = ((Framework.PropertyWizardDefinition)obj).CreateInstance();
					RunWizard(wizard);
				}
			}
		}

		/// <summary>
		/// Builds the wizard arguments from the active designer item's primary selection and runs
		/// the wizard over the main form with the root process. If no wizard service is registered,
		/// nothing runs, but the arguments are still returned. A root component that is not a
		/// Process makes the cast throw.
		/// </summary>
		private Framework.WizardInitializeArgs RunWizard(Framework.IPropertyWizard wizard)
		{
			Framework.WizardInitializeArgs wargs = new Framework.WizardInitializeArgs(this.K2Env.ActiveItem.SelectionService.PrimarySelection, false, 0);
			try
			{
				Framework.IWizardService service = (Framework.IWizardService)this.ApplicationManager.GetService(typeof(Framework.IWizardService));
				if ( service != null )
				{
                    service.RunWizard(
                        this.ApplicationManager.MainForm.Handle,
                        wizard,
                        wargs,
                        (Workflow.Authoring.Process)this.K2Env.ActiveItem.RootComponent,
                        false,
                        null
                    );
				}
			}
			catch (System.Exception ex )
			{
				throw ex;
			}

			return wargs;
		}

		/// <summary>
		/// The sender is cast directly, so only KryptonRibbonGroupButton senders may be wired here.
		/// The button's Tag must be a GroupButton whose own Tag is the PropertyWizardDefinition set
		/// by ConfigurePropertyTabGroup.
		/// </summary>
		private void PropertyDefinition_Click(object sender, System.EventArgs e)
		{
            object tag = ((KryptonRibbonGroupButton)sender).Tag;

			if ( tag is GroupButton )
			{
                Framework.IPropertyWizard wizard = ((Framework.PropertyWizardDefinition)((GroupButton)tag).Tag).CreateInstance();
				RunWizard(wizard);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Builds the ribbon from xaml.
		/// </summary>
		private void BuildRibbon()
		{
			// Only the first context is used; GetContext returns exactly one.
			KryptonRibbonTab[] tabs = new RibbonBuilder().Build(this.GetContext()[0], ResourceManager);

			((IRibbon)this.ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon.RibbonTabs.AddRange(tabs);

			//Wiring up the event handler
			foreach (KryptonRibbonTab tab in tabs)
			{
				// Walks tab, group, then item. Only buttons directly inside a triple, and cluster
				// buttons inside a cluster inside lines, get MainRibbon_Click; buttons nested any
				// other way stay unwired.
				foreach (object o in tab.Groups)
				{
					if (o is  KryptonRibbonGroup )
					{
                        foreach (Object o1 in ((KryptonRibbonGroup) o).Items)
                        {
                            if (o1 is KryptonRibbonGroupTriple)
                            {
                                foreach(Object o2 in ((KryptonRibbonGroupTriple)o1).Items)
                                {
                                    if ( o2 is KryptonRibbonGroupButton)
                                    {
                                        ((KryptonRibbonGroupButton)o2).Click += new EventHandler(MainRibbon_Click);
                                    }
                                }
                            }
                            if (o1 is KryptonRibbonGroupLines)
                            {
                                foreach (Object o2 in ((KryptonRibbonGroupLines)o1).Items)
                                {
                                    if (o2 is KryptonRibbonGroupCluster)
                                    {
                                        foreach (Object o3 in ((KryptonRibbonGroupCluster)o2).Items)
                                        {
                                            if (o3 is KryptonRibbonGroupClusterButton)
                                            {
                                                ((KryptonRibbonGroupClusterButton)o3).Click += new EventHandler(MainRibbon_Click);
                                            }
                                        }
                                    }
                                }
                            }
                        }
					}
				}
			}
		}
        
		/// <summary>
		/// Executes an activity command - is used by the designer canvas
		/// </summary>
		/// <param name="enum1"></param>
		public void ProcessCommand(Shared.ApplicationProcessRibbonEnums enum1)
        {
            // Maps the enum to its CommandID and sends it to the active environment. An unmapped
            // value sends the Guid.Empty / -1 CommandID from LookupCommand.
            Shared.SendCommand( LookupCommand( enum1 ), this.K2Env );
		}

        /// <summary>
        /// Locates command enum by value
        /// </summary>
        /// <param name="enum1"></param>
        /// <returns></returns>
        public CommandID LookupCommand(Shared.ApplicationProcessRibbonEnums enum1)
        {
            // Linear search by value; the first matching key wins. For example, PROCESS_ALIGNLEFT
            // returns StandardCommands.AlignLeft.
            foreach (CommandID item in this._commands.Keys)
            {
                if (object.Equals(this._commands[item], enum1))
                {
                    return item;
                }
            }
            // Fallback CommandID for values with no entry, including every value before
            // InitCommands has run.
            return new CommandID(Guid.Empty, -1);
        }

        /// <summary>
        /// Initialises commands
        /// </summary>
        private void InitCommands()
        {
            // Dictionary.Add throws ArgumentException on a key that is already present, so this
            // table may be filled only once per instance. Load calls it once, after BuildRibbon.
            this._commands.Add(StandardCommands.AlignBottom, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNBOTTOM);
            this._commands.Add(StandardCommands.AlignLeft, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNLEFT);
            this._commands.Add(StandardCommands.AlignRight, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNRIGHT);
            this._commands.Add(StandardCommands.AlignToGrid, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNGRID);
            this._commands.Add(StandardCommands.AlignTop, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNTOP);
            this._commands.Add(StandardCommands.HorizSpaceDecrease, Shared.ApplicationProcessRibbonEnums.PROCESS_DECHORSPACE);
            this._commands.Add(StandardCommands.HorizSpaceIncrease, Shared.ApplicationProcessRibbonEnums.PROCESS_INCHORSPACE);
            // Two entries map to framework-specific command identifiers rather than
            // StandardCommands; HOME_COPYIMAGE below is the other.
            this._commands.Add(Framework.StandardCommandIdentifiers.ToggleLineCommand, Shared.ApplicationProcessRibbonEnums.PROCESS_LINE);
            this._commands.Add(StandardCommands.VertSpaceDecrease, Shared.ApplicationProcessRibbonEnums.PROCESS_DECVERSPACE);
            this._commands.Add(StandardCommands.VertSpaceIncrease, Shared.ApplicationProcessRibbonEnums.PROCESS_INCVERSPACE);
            this._commands.Add(StandardCommands.SizeToControl, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMESIZE);
            this._commands.Add(StandardCommands.SizeToControlWidth, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMEWIDTH);
            this._commands.Add(StandardCommands.SizeToControlHeight, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMEHEIGHT);
            this._commands.Add(StandardCommands.ShowGrid, Shared.ApplicationProcessRibbonEnums.PROCESS_SHOWGRID);
            this._commands.Add(Framework.StandardCommandIdentifiers.ToggleCollectCopyCommand, Shared.ApplicationProcessRibbonEnums.HOME_COPYIMAGE);
        }


        /// <summary>
        /// Both button kinds carry a CommandId string and share one path. Every branch returns
        /// null.
        /// </summary>
        public object HandleEvent(object obj)
        {
            if (obj is GroupButton)
                return HandleGroupButtonEvent(((GroupButton)obj).CommandId);
            if (obj is GroupClusterButton)
                return HandleGroupButtonEvent(((GroupClusterButton)obj).CommandId);

            return null;

        }

        /// <summary>
        /// Removes the current property group from the Process tab and builds a new one from the
        /// wizard's property definitions. The buttons come from the Activity or Event ribbon
        /// resource, chosen by the object's type.
        /// </summary>
        public void ConfigurePropertyTabGroup(Framework.IWizardConfigurable Wizard, Workflow.Authoring.K2Object K2Object)
        {
            KryptonRibbonTab ribbonTab = this.K2RibbonService.K2RibbonTab("Process");

            KryptonRibbonGroup existingGroup = this.K2RibbonService.K2RibbonGroup("Process", "Activity");
            KryptonRibbonGroup existingEventGroup = this.K2RibbonService.K2RibbonGroup("Process", "Event");

            // When an Event group exists, it replaces the Activity group as the one detached and
            // removed below.
            if (existingEventGroup != null)
                existingGroup = existingEventGroup;

            //Remove existing items
            if (existingGroup != null)
            {
                // The typed loop variables cast each item, so the group must hold only triples of
                // plain buttons or an InvalidCastException is thrown.
                foreach (KryptonRibbonGroupTriple triple in existingGroup.Items)
                {
                    foreach (KryptonRibbonGroupButton button in triple.Items)
                        button.Click -= new EventHandler(PropertyDefinition_Click);
                }
                    
                ribbonTab.Groups.Remove(existingGroup);
            }
            
            // The Event group is removed again here whether or not it was the one removed above.
            if( existingEventGroup != null )
                ribbonTab.Groups.Remove(existingEventGroup);
            

            // Collects up to three buttons before they are moved into a finished column.
            GroupTriple triplet = new GroupTriple();
            
            //Determine which xaml context to use.
            Context context = null;
            KryptonRibbonGroup buttonGroup = null;
            
            // If the object is neither an Activity nor an Event, context stays null, and the first
            // definition with a RegisteredItem makes GetPrescribedGroupButton throw.
            if (K2Object is Workflow.Authoring.Activity)
            {
                context = Context.Deserialize(Resource.RibbonActivity);
            }

            if (K2Object is Workflow.Authoring.Event)
            {
                context = Context.Deserialize(Resource.RibbonEvent);
            }

            using (Group group = new Group())
            {
                // This name is what K2RibbonGroup looks up on the next call, so the group built
                // here is the one removed then.
                if (K2Object is Workflow.Authoring.Activity)
                    group.Name1 = "Activity";

                if (K2Object is Workflow.Authoring.Event)
                    group.Name1 = "Event";


                foreach(Framework.PropertyWizardDefinition def in Wizard.WizardDefinition.PropertyWizardDefinitions)
                {
                    // The check runs before each add. A full triple is copied into a new medium
                    // triple, added to the group, and restarted. For example, seven matching
                    // definitions give columns of 3 and 3, and the last one is added after the
                    // loop.
                    if (triplet.Items.Count == 3)
                    {
                        GroupTriple triplet2 = new GroupTriple();
                        triplet2.MaxSize = "medium";
                        triplet2.Items.AddRange(triplet.Items.ToArray());
                        group.GroupItems.Add(triplet2);
                        triplet = new GroupTriple();
                    }
                    
                    // Definitions without a registered item, or with no matching button in the
                    // context, are skipped and do not count toward a column.
                    if (def.RegisteredItem != null)
                    {
                        GroupButton button = GetPrescribedGroupButton(context, def.RegisteredItem.Name);
                        
                        if (button != null)
                        {
                            // Tagging the button with its definition is what lets
                            // PropertyDefinition_Click create the wizard.
                            button.OnClick = PropertyDefinition_Click;
                            button.Tag = def;

                            triplet.Items.Add(button);
                        }

                    }
                }

                //Add triple
                if (triplet.Items.Count > 0)
                {
                    // Adds the last, partly filled column; an empty one is dropped.
                    triplet.MaxSize = "medium";
                    group.GroupItems.Add(triplet);
                }

                using (RibbonBuilder builder = new RibbonBuilder())
                {
                    // The rebuilt group is appended after the tab's other groups.
                    buttonGroup = builder.BuildGroup(group, this.ResourceManager);
                    ribbonTab.Groups.Add(buttonGroup);
                }
            }
        }

        /// <summary>
        /// Detaches MainRibbon_Click from the existing Integration group and empties it. It then
        /// returns every GroupButton found in triples of the integration resource, with
        /// MainRibbon_Click attached through OnClick, for the caller to place.
        /// </summary>
        public List<GroupButton> CreateIntegrationButtons()
        {
            List<GroupButton> buttons = new List<GroupButton>();
            K2Toolbox toolbox = new K2Toolbox(ApplicationManager);
            Context context = Context.Deserialize(Resource.RibbonIntegration);

            //Deregister event handlers
            KryptonRibbonGroup existingGroup = this.K2RibbonService.K2RibbonGroup("Process", "Integration");

            if (existingGroup != null)
            {
                foreach (KryptonRibbonGroupTriple triple in existingGroup.Items)
                {
                    foreach (KryptonRibbonGroupButton button in triple.Items)
                        button.Click -= new System.EventHandler(MainRibbon_Click);
                }

                // Handlers are detached before the clear, so the removed buttons no longer call
                // back into this instance.
                existingGroup.Items.Clear();

            }

            Group group = new Group();

            foreach (Tab tab in context.Tabs)
            {
                foreach (Group g1 in tab.Groups)
                {
                    foreach (Object o1 in g1.GroupItems)
                    {
                        if (o1 is GroupTriple)
                        {

                            foreach (Object o2 in ((GroupTriple)o1).Items)
                            {
                                if (o2 is GroupButton)
                                {
                                    ((GroupButton)o2).OnClick += new GroupButton.DelegateGroupButtonClick(MainRibbon_Click);  
                                    buttons.Add((GroupButton)o2);
                                }
                            }
                        }
                    }
                }
            }

            return buttons;
        }

        private object HandleGroupButtonEvent(string CommandId)
        {
            SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums enum1;
            // A command that names a registered wizard, not one of the ribbon's own, runs that
            // wizard on the process.
            if (!Enum.IsDefined(typeof(Shared.ApplicationProcessRibbonEnums), CommandId) && Configuration.ConfigurationManager.Wizards[CommandId] != null)
            {
                // Runs the wizard named by the id and skips the enum path entirely.
                RunThisWizard(ApplicationManager.MainForm.Handle, CommandId);
                return null;
            }
            // Enum.Parse throws ArgumentException for a string it cannot read as an
            // ApplicationProcessRibbonEnums value.
            enum1 = (Shared.ApplicationProcessRibbonEnums)Enum.Parse(typeof(Shared.ApplicationProcessRibbonEnums), CommandId);
            
            // Every parsed command is sent to the designer here, before the switch adds any extra
            // action.
            this.ProcessCommand(enum1);

            // The process-level entries also open the property wizard whose id is held in a
            // resource string. Start and finish rules add nothing beyond the send above.
            switch (enum1)
            {
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_ESCALATIONS:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_Process_ProcessEscalations, ApplicationManager);
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_PROPERTIES:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_Process_ProcessGeneralPropWiz, ApplicationManager);
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_ASSOCIATIONS:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_Process_AssosiationWizGUID, ApplicationManager);
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_INTSPWORKFLOW:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_Process_IntSPWorkflowWizGUID, ApplicationManager);
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_INTSPEVENTS:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_Process_IntSPEventsGUID, ApplicationManager);
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_INTSMARTFORMS:
                    SourceCode.MelneLin.Processes.Shared.RunThisPropertyWizard(Resource2.String_SmartForms_GUID, ApplicationManager);
                    break;                
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.HOME_PASTE:
                    this.ProcessCommand(enum1);
                    break;                               
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_STARTRULE:
                    break;
                case SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums.PROCESS_FINISHRULE:
                    break;                                
            }
            return null;
        }

		#endregion

		#region Public methods

		/// <summary>
		/// Load class - this is the main herder class runs the load sequence neede to set everything running
		/// </summary>
		/// <param name="AppManager"></param>
		public void Load( IApplicationManager AppManager )
		{
            // The cast throws unless the manager is a K2ApplicationManager. It must be set before
            // BuildRibbon, which reaches the ribbon service through it.
            this.ApplicationManager = (K2ApplicationManager)AppManager;
			//Load ribbon
			BuildRibbon();
			
			//Initialise commands
			InitCommands();
		}

		/// <summary>
		/// Creates the wizard only when the configuration registers the id, and throws with the
		/// not-found message otherwise. The wizard runs against the root process rather than the
		/// current selection, unlike RunWizard.
		/// </summary>
		public void RunThisWizard( IntPtr intPtr, string Guid )
		{
			try
			{
				Framework.IWizardService service = (Framework.IWizardService)this.ApplicationManager.GetService(typeof(Framework.IWizardService));
				// The studio's wizard service creates it: with its registration, as far as the licence allows.
				Framework.IWizard newWizard = Configuration.ConfigurationManager.Wizards[Guid] == null ? null : (Framework.IWizard)service.CreateWizard(Guid);
				if ( newWizard == null )
					throw new System.Exception( Resource2.String_Process_WizNotFound );

				Framework.WizardInitializeArgs wargs = new Framework.WizardInitializeArgs((Workflow.Authoring.Process)this.K2Env.ActiveItem.RootComponent, false, 0);
				//IWizardService
				if ( service != null )
				{
					service.RunWizard(this.ApplicationManager.MainForm.Handle, newWizard, wargs, (Workflow.Authoring.Process)this.K2Env.ActiveItem.RootComponent, false, null);
				}
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
		}

		#endregion

		#region Methods
		
        /// <summary>
		/// Add a button to the threes in the form when required
		/// </summary>
		/// <param name="group"></param>
		/// <param name="button"></param>
		public void AddButton(KryptonRibbonGroup group, GroupButton button)
		{
			// Each new triple is inserted at index 0, so it lands before the earlier ones. For
			// example, four calls give a one-button triple followed by the first, full triple. The
			// open triple is not tied to group, so a call naming a different group still fills a
			// triple already placed in the earlier one.
			if (_currentCluster == null)
			{
				_currentCluster = new KryptonRibbonGroupTriple();
				group.Items.Insert(0, _currentCluster);
                _currentCluster.Items.Clear();
                _currentCluster.MaximumSize = GroupItemSize.Medium;
                _currentCluster.MinimumSize = GroupItemSize.Medium;
			}
			using (RibbonBuilder builder = new RibbonBuilder())
			{
				KryptonRibbonGroupButton kgButton = builder.BuildRibbonButton(button, ResourceManager);
                // The Tag lets a click handler reach the description the ribbon button was built
                // from.
                kgButton.Tag = button;
				_currentCluster.Items.Add(kgButton);
			}
			if (_currentCluster.Items.Count == 3)
				_currentCluster = null;
		}

		/// <summary>
		/// Gets contextual button by property definition name
		/// </summary>
		/// <param name="Context"></param>
		/// <param name="DefinitionName"></param>
		/// <returns></returns>
		private GroupButton GetPrescribedGroupButton(Context Context, string DefinitionName)
		{
			// Only the first item of the first group of the first tab is searched, and it is cast
			// to GroupTriple. Names match on Name3, ignoring case, and null is returned when
			// nothing matches.
			if (Context == null)
				throw new Exception( "CALRELIO property definition prescribed button context is null." );

			if (Context.Tabs.Count > 0 && Context.Tabs[0].Groups.Count > 0 && Context.Tabs[0].Groups[0].GroupItems.Count > 0)
					foreach (object obj in ((GroupTriple)Context.Tabs[0].Groups[0].GroupItems[0]).Items)
						if (obj is GroupButton && ((GroupButton)obj).Name3.Equals(DefinitionName, StringComparison.InvariantCultureIgnoreCase))
							return (GroupButton)obj;
	
			return null;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Replacing the table changes what LookupCommand searches and what InitCommands adds to.
		/// </summary>
		public Dictionary<CommandID, object> Commands
		{
			get { return _commands; }
			set { _commands = value; }
		}

		public K2ApplicationManager ApplicationManager
		{
			get { return _applicationManager; }
			set { _applicationManager = value; }
		}

		public K2Environment K2Env
		{
			// Resolved from the service provider on each read and cast; it throws while
			// ApplicationManager is null.
			get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
		}

		public ResourceManager ResourceManager
		{
			get { return SourceCode.MelneLin.Resources.Resource2.ResourceManager; }
		}

		public K2Ribbon K2RibbonService
		{
			// Resolved on each read, like K2Env; the IRibbon service is cast to K2Ribbon.
			get {return (K2Ribbon)ApplicationManager.GetService(typeof(IRibbon));}
		}

		public string Name
		{
			get{ return Resource2.String_Process_ProcessRibbon;}
		}

		public string Text
		{
			get{ return Resource2.String_Process_ProcessRibbon;}
		}

		public ContextShowType ContextShown( string contextName )
		{
			// The ribbon is shown for every context name.
			return ContextShowType.Yes;    
		}
		
		#endregion

        /// <summary>
        /// Deserializes the process ribbon resource on each call and wraps it as the only element.
        /// </summary>
        public SourceCode.MelneLin.Common.Context[] GetContext()
        {
            SourceCode.MelneLin.Common.Context context = SourceCode.MelneLin.Common.Context.Deserialize(SourceCode.MelneLin.Processes.Resources.Resource.RibbonProcess);

            return new SourceCode.MelneLin.Common.Context[] { context };
        }

		#region Dispose methods

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
			}
		}

		#endregion
	}

    public class KprxRibbonHome
    {
        #region Properties

        /// <summary>
        /// Helper class for building ribbon dynamically
        /// </summary>
        public KryptonRibbonGroup[] RibbonHomeGroup
        {
            // Each read builds new group instances from the resource, so two reads never return
            // the same groups.
            get { return BuildHomeGroup(); }
        }

        private KryptonRibbonGroup[] BuildHomeGroup()
        {
            GroupBuilder builder = new GroupBuilder();
            return builder.Build(GetContext()[0], ResourceManager);
        }

        public SourceCode.MelneLin.Common.Context[] GetContext()
        {
            // Deserializes the home ribbon resource on each call; BuildHomeGroup uses only this
            // single element.
            SourceCode.MelneLin.Common.Context context = SourceCode.MelneLin.Common.Context.Deserialize(SourceCode.MelneLin.Processes.Resources.Resource.RibbonHome);

            return new SourceCode.MelneLin.Common.Context[] { context };
        }

        public ResourceManager ResourceManager
        {
            get { return SourceCode.MelneLin.Resources.Resource2.ResourceManager; }
        }

        #endregion

    }

}
