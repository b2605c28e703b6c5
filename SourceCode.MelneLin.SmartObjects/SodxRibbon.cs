/*
 * Adds the SmartObject tabs to the application's ribbon and turns button clicks into commands.
 * Load stores the application manager, builds Krypton tabs from the deserialized ribbon context,
 * adds them to the ribbon service and hooks every group button and cluster button to one click
 * handler. It then fills the table that maps command IDs to ribbon enum values. A click reads the
 * button's Tag, parses its CommandId into an enum value, looks up the matching CommandID in that
 * table and sends it with Shared.SendCommand. The Advanced button alternates between sending the
 * advanced and the basic command.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel.Design;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Resources;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Common;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin.SmartObjects
{
    /// <summary>
    /// This is the super ribbon class 
    /// </summary>
    public class SodxRibbon : IRibbonProvider, IPlugin, IDisposable
    {
        /// <summary>
        /// Each key is a command ID and each value is a boxed ribbon enum value; LookupCommand
        /// searches this table by value.
        /// </summary>
        private Dictionary<CommandID, object> _commands = new Dictionary<CommandID, object>();
        /// <summary>
        /// Starts false, so the first Advanced click sends SMARTOBJECT_ADVANCED and the second
        /// sends SMARTOBJECT_BASIC.
        /// </summary>
        private bool _advanced = false;
        private K2ApplicationManager _applicationManager;
        /// <summary>
        /// Only read by Dispose(bool); nothing shown sets it.
        /// </summary>
        private bool _disposed;

        #region IRibbonProvider Members

        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <returns></returns>
        public Context[] GetContext()
        {
            // Each call deserializes a new Context from the resource; BuildRibbon uses only the
            // first element of the returned array.
            Context ctx = Context.Deserialize(Resources.Resource.Ribbon);

            return new Context[] { ctx };
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return "SmartObjects Ribbon"; }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Text
        {
            get { return "SmartObjects Ribbon"; }
        }

        /// <summary>
        /// Passed to RibbonBuilder together with the context when the tabs are built.
        /// </summary>
        public System.Resources.ResourceManager ResourceManager
        {
            get { return SourceCode.MelneLin.Resources.Resource2.ResourceManager; }
        }

        /// <summary>
        /// Gets or sets the application manager.
        /// </summary>
        /// <value>The application manager.</value>
        public K2ApplicationManager ApplicationManager
        {
            get { return _applicationManager; }
            set
            {
                // Must be set before BuildRibbon and K2Env run, because both go through this
                // manager; Load sets it first.
                _applicationManager = value;     
            }
        }

        public Dictionary<CommandID,object> Commands
        { 
            get { return _commands; } 
            // Replacing the dictionary changes what InitCommands fills and what LookupCommand
            // searches, since both use the field.
            set { _commands = value; }
        }

        #endregion
        #region IPlugin Members

        /// <summary>
        /// Gets the K2 env.
        /// </summary>
        /// <value>The K2 env.</value>
        public K2Environment K2Env
        {
            // Resolved from the service on every access. Before Load this throws because
            // ApplicationManager is null, and a service of another type makes the cast throw.
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        #endregion
        /// <summary>
        /// Processes the command.
        /// </summary>
        /// <param name="enum1">The enum1.</param>
        public void ProcessCommand(Shared.ApplicationSmartObjectRibbonEnums enum1)
        {
            // An enum value with no entry in the table still sends a command, namely the
            // empty-GUID ID that LookupCommand falls back to.
            Shared.SendCommand(LookupCommand(enum1), K2Env);
        }

        /// <summary>
        /// Handles the group button event.
        /// </summary>
        /// <param name="CommandId">The command id.</param>
        /// <returns></returns>
        private object HandleGroupButtonEvent(string CommandId)
        {
            try
            {
                // Enum.Parse matches names case-sensitively. An unknown or null CommandId throws,
                // and the catch below swallows it.
                Shared.ApplicationSmartObjectRibbonEnums  e = (Shared.ApplicationSmartObjectRibbonEnums)Enum.Parse(typeof(Shared.ApplicationSmartObjectRibbonEnums), CommandId);

                if(e == Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_ADVANCED)
                {
                    // The command matches the current state: with _advanced true this click
                    // returns to basic mode.
                    if(_advanced == true)
                    {
                        ProcessCommand(Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_BASIC); 
 
                    }
                    else
                    {
                        ProcessCommand (Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_ADVANCED);
                    }

                    // The flag flips only after ProcessCommand returns. If sending throws, the
                    // catch skips this line and the mode stays where it was.
                    _advanced = !_advanced;  
                }
                else
                {
                    ProcessCommand(e); 
                }  
            }
            catch
            {
                // Parse and send failures are dropped silently. The method returns null on every
                // path, so callers get no success signal.
                return null ;
            }
            return null;
        }

        private void MainRibbon_Click(object sender, EventArgs e)
        {
            // Triple-layout buttons are handled here; cluster buttons get the same handler in
            // BuildRibbon and are handled in the branch below.
            if (sender is KryptonRibbonGroupButton)
            {
                // The Tag holds the GroupButton or GroupClusterButton that HandleEvent dispatches
                // on.
                object item = ((KryptonRibbonGroupButton)sender).Tag;
                this.HandleEvent(item);
                // we expect the sender to be krypton buttons
                KryptonRibbonGroupButton button = (KryptonRibbonGroupButton)sender;

                // The command has already been sent by HandleEvent, so a "remove all" button is
                // disabled only after its action has run. The text comparison ignores case.
                if (button.TextLine1.ToLower() == "remove all")
                {
                    button.Enabled = false;
                }
            }
            else if (sender is KryptonRibbonGroupClusterButton)
            {
                // The cast goes to the KryptonRibbonGroupItem base class, which is enough to read
                // Tag for cluster buttons.
                this.HandleEvent(((KryptonRibbonGroupItem)sender).Tag);
            }
        }
        /// <summary>
        /// Generates the Table with the Command and selecter enum
        /// </summary>
        private void InitCommands()
        {
            // Each key must be unique, so Dictionary.Add throws ArgumentException if this runs a
            // second time, for example after a second Load.
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.Assosciations, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_ASSOCIATIONS);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.AdvancedMode, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_ADVANCED);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.SimpleMode, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_BASIC);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.AddProperty, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_ADD);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.EditProperty, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_EDIT);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.RemoveProperty, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_REMOVE);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.RemoveAllProperties, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_REMOVEALL);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.MovePropertyUp, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_MOVEUP);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.MovePropertyDown, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_MOVEDOWN);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.Settings, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROP_SETTINGS);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.AddMethod, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_METHOD_ADD);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.EditMethod, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_METHOD_EDIT);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.RemoveMethod, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_METHOD_REMOVE);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.RemoveMethods, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_METHOD_REMOVEALL);
            // The SmartBox settings command maps to SMARTOBJECT_PROPERTIES, not to a PROP_ value
            // like the Settings entry above.
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.SmartBoxSettings, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_PROPERTIES);
            _commands.Add(SourceCode.SmartObjects.Authoring.StandardCommands.CreateSmartBoxMethods, Shared.ApplicationSmartObjectRibbonEnums.SMARTOBJECT_METHOD_CREATESMARTBOXMETHODS);
         }

        /// <summary>
        /// Lookups the command.
        /// </summary>
        /// <param name="enum1">The enum1.</param>
        /// <returns></returns>
        public CommandID LookupCommand(Shared.ApplicationSmartObjectRibbonEnums enum1)
        {
            // A linear search over the keys in enumeration order returns the first key whose value
            // matches. Example: SMARTOBJECT_PROP_ADD gives StandardCommands.AddProperty.
            foreach (CommandID item in _commands.Keys)
            {
                // object.Equals on the boxed enum compares both type and value, so only a value of
                // the same enum type matches.
                if (object.Equals(_commands[item], enum1))
                {
                    return item;
                }
            }
            // A fallback ID with an empty GUID and -1 is returned instead of null, so callers
            // always get a CommandID.
            return new CommandID( Guid.Empty,-1); 
        }

        /// <summary>
        /// Loads the specified app manager.
        /// </summary>
        /// <param name="AppManager">The app manager.</param>
        public void Load(SourceCode.MelneLin.Common.IApplicationManager AppManager)
        {
            this.ApplicationManager = (K2ApplicationManager)AppManager;
            // The ribbon is built before the table is filled. Both steps run in this call, so no
            // click can arrive before InitCommands.
            BuildRibbon();
            InitCommands(); 
        }
        /// <summary>
        /// Runs on each Load, so calling Load twice would add a second set of tabs before
        /// InitCommands throws.
        /// </summary>
        private void BuildRibbon()
        {
            //pull ribbons
            KryptonRibbonTab[] krt = new RibbonBuilder().Build(GetContext()[0],ResourceManager);
            ((IRibbon)ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon.RibbonTabs.AddRange(krt);
            foreach (KryptonRibbonTab tab in krt)
            {
                foreach (var group in tab.Groups)
                {
                    // Only members of type KryptonRibbonGroup are walked; any other group type is
                    // ignored.
                    if ((group is KryptonRibbonGroup))
                    {

                        // Two layouts are handled: triple containers holding buttons, and line
                        // containers holding clusters of cluster buttons. Buttons placed in any
                        // other layout never get the click handler.
                        foreach (var container in group.Items)
                        {                  
                            //Group > KryptonRibbonGroupItem > KryptonRibbonGroupButton                          
                            if (container is KryptonRibbonGroupTriple)
                            {                               
                                foreach (var item in (container as KryptonRibbonGroupTriple).Items)
                                {
                                    if (item is KryptonRibbonGroupButton)
                                    {                                     
                                        (item as KryptonRibbonGroupButton).Click += new EventHandler(MainRibbon_Click);                                                                             
                                    }
                                }
                            }
                            //Group > KryptonRibbonGroupLine > KryptonRibbonGroupCluster > KryptonRibbonGroupClusterButton                            
                            if (container is KryptonRibbonGroupLines)
                            {                              
                                foreach (var item in (container as KryptonRibbonGroupLines).Items)
                                {
                                    if (item is KryptonRibbonGroupCluster)
                                    {                                       
                                        foreach (var item1 in (item as KryptonRibbonGroupCluster).Items)
                                        {
                                            if (item1 is KryptonRibbonGroupClusterButton)
                                            {                                              
                                                (item1 as KryptonRibbonGroupClusterButton).Click += new EventHandler(MainRibbon_Click);                                              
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
        /// Handles the event.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public object HandleEvent(object obj)
        {

            // Only GroupButton and GroupClusterButton tags are dispatched; any other tag,
            // including null, yields null.
            if (obj is GroupButton)
            {
                return HandleGroupButtonEvent((obj as GroupButton).CommandId);
            }
            if (obj is GroupClusterButton)
            {

                return HandleGroupButtonEvent((obj as GroupClusterButton).CommandId);
            }
            return null;
        }

        /// <summary>
        /// Contexts the shown.
        /// </summary>
        /// <param name="contextName">Name of the context.</param>
        /// <returns></returns>
        public ContextShowType ContextShown(string contextName)
        {
            // Every context name is shown, whatever name is passed.
            return ContextShowType.Yes;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The object's cleanup has already run here, so the runtime is told not to run a
            // finalizer for it.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The body is empty, so disposing releases nothing and leaves the ribbon handlers
            // attached.
            if (!this._disposed)
            {


            }
        }



    }
}
