/*
 * Adds a formatting ribbon to the host and routes its button clicks to designer commands. Load
 * stores the application manager, then BuildRibbon deserializes the embedded ribbon context,
 * builds Krypton tabs from it, adds them to the host ribbon and hooks the Click of the buttons it
 * can reach to MainRibbon_Click; InitCommands then fills the map from standard designer CommandIDs
 * to ribbon enum values. A click reads the button's Tag, HandleEvent pulls its CommandId string,
 * and HandleGroupButtonEvent parses that string to the enum. ProcessCommand then finds the
 * matching CommandID by reverse lookup in the map and sends it through Shared.SendCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using SourceCode.ProjectSystem;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;

namespace SourceCode.MelneLin.Processes
{
    public class KprxRibbonFormat : IRibbonProvider, IPlugin, IDisposable
    {
        /// <summary>
        /// Maps each standard designer CommandID to the ribbon enum value it stands for. Lookups
        /// run in reverse, from value to key, so each enum value should appear at most once or
        /// LookupCommand returns whichever key the enumeration reaches first.
        /// </summary>
        private Dictionary<CommandID, object> _commands = new Dictionary<CommandID, object>();
        private K2ApplicationManager _applicationManager;

        /// <summary>
        /// The manager must be stored first because BuildRibbon reaches the host ribbon through
        /// ApplicationManager.ServiceProvider. Calling Load a second time on the same instance
        /// makes InitCommands throw ArgumentException, since Dictionary.Add rejects keys already
        /// present.
        /// </summary>
        public void Load(IApplicationManager AppManager)
        {
            this.ApplicationManager = (K2ApplicationManager)AppManager;
            BuildRibbon();
            InitCommands();
        }

        private void BuildRibbon()
        {
            // Only the first context returned by GetContext is used for the tab layout;
            // ResourceManager is passed along for the builder to resolve resources.
            ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] tabs = new RibbonBuilder().Build(GetContext()[0], ResourceManager);
            ((IRibbon)ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon.RibbonTabs.AddRange(tabs);
            // Wiring walks tab, group, item and button levels. Only a KryptonRibbonGroupButton
            // inside a triple and a KryptonRibbonGroupClusterButton inside a cluster within a
            // lines item get the handler, so a button placed anywhere else in the layout shows but
            // does nothing on click.
            foreach (ComponentFactory.Krypton.Ribbon.KryptonRibbonTab tab in tabs)
            {
                foreach (object group in tab.Groups)
                {
                    if (group is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup)
                    {
                        foreach (object item in (group as ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup).Items)
                        {
                            if (item is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple)
                            {
                                foreach (object buttonItem in (item as ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple).Items)
                                {
                                    if (buttonItem is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)
                                    {
                                        ((ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)buttonItem).Click += new EventHandler(MainRibbon_Click);
                                    }
                                }
                            }
                            if (item is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines)
                            {
                                foreach (object buttonItem in (item as ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines).Items)
                                {
                                    if (buttonItem is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster)
                                    {
                                        foreach (object buttonGroup in (buttonItem as ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster).Items)
                                        {
                                            if (buttonGroup is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton)
                                            {
                                                ((ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton)buttonGroup).Click += new EventHandler(MainRibbon_Click);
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
        /// Returns null in every case. The Tag must be a GroupButton or GroupClusterButton; any
        /// other object, including null, is ignored.
        /// </summary>
        public object HandleEvent(object obj)
        {
            if (obj is GroupButton)
            {
                return HandleGroupButtonEvent(((GroupButton)obj).CommandId);
            }
            if (obj is GroupClusterButton)
            {
                return HandleGroupButtonEvent(((GroupClusterButton)obj).CommandId);
            }
            return default(object);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here, so CommandId must match an
        /// ApplicationProcessRibbonEnums name exactly. An unknown name throws ArgumentException,
        /// which the catch swallows, so the click does nothing and null is returned.
        /// </summary>
        private object HandleGroupButtonEvent(String CommandId)
        {
            try
            {
                Shared.ApplicationProcessRibbonEnums id = (Shared.ApplicationProcessRibbonEnums)Enum.Parse(typeof(Shared.ApplicationProcessRibbonEnums), CommandId);

                ProcessCommand(id);

                // PROCESS_GRIDRESIZE has no entry in _commands, so ProcessCommand above sends the
                // fallback CommandID(Guid.Empty, -1) for it. The grid dialog opens here, and only
                // when the active item's root component is a Workflow.Authoring.Process.
                if (id == Shared.ApplicationProcessRibbonEnums.PROCESS_GRIDRESIZE && this.K2Environment != null && this.K2Environment.ActiveItem != null && this.K2Environment.ActiveItem.RootComponent != null && this.K2Environment.ActiveItem.RootComponent is Workflow.Authoring.Process)
                {
                    frmResizeGrid frmRes = new frmResizeGrid(ApplicationManager);
                    // The dialog is modal over the main form. Dispose follows because a form shown
                    // with ShowDialog is not disposed when it closes.
                    frmRes.ShowDialog(_applicationManager.MainForm);
                    frmRes.Dispose();
                }
            }
            catch
            { return default(object); }
            return default(object);
        }

        public void ProcessCommand(Shared.ApplicationProcessRibbonEnums enum1)
        {
            Shared.SendCommand(LookupCommand(enum1), (K2Environment)this.K2Env);
        }

        /// <summary>
        /// Linear scan comparing boxed values with object.Equals, which compares enum values. For
        /// example PROCESS_ALIGNTOP returns StandardCommands.AlignTop. A value with no entry
        /// returns CommandID(Guid.Empty, -1) rather than null.
        /// </summary>
        public CommandID LookupCommand(Shared.ApplicationProcessRibbonEnums enum1)
        {
            foreach (CommandID id in _commands.Keys)
            {
                if (object.Equals(_commands[id], enum1))
                    return id;
            }
            return new CommandID(Guid.Empty, -1);
        }

        /// <summary>
        /// Sixteen fixed pairs. A button's CommandId must parse to one of the enum values on the
        /// right for its command to be found by LookupCommand.
        /// </summary>
        private void InitCommands()
        {
            _commands.Add(System.ComponentModel.Design.StandardCommands.AlignBottom, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNBOTTOM);
            _commands.Add(System.ComponentModel.Design.StandardCommands.AlignLeft, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNLEFT);
            _commands.Add(System.ComponentModel.Design.StandardCommands.AlignRight, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNRIGHT);
            _commands.Add(System.ComponentModel.Design.StandardCommands.AlignToGrid, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNGRID);
            _commands.Add(System.ComponentModel.Design.StandardCommands.AlignTop, Shared.ApplicationProcessRibbonEnums.PROCESS_ALIGNTOP);
            _commands.Add(System.ComponentModel.Design.StandardCommands.Cut, Shared.ApplicationProcessRibbonEnums.HOME_CUT);
            _commands.Add(System.ComponentModel.Design.StandardCommands.Copy, Shared.ApplicationProcessRibbonEnums.HOME_COPY);
            _commands.Add(System.ComponentModel.Design.StandardCommands.Paste, Shared.ApplicationProcessRibbonEnums.HOME_PASTE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.HorizSpaceDecrease, Shared.ApplicationProcessRibbonEnums.PROCESS_DECHORSPACE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.HorizSpaceIncrease, Shared.ApplicationProcessRibbonEnums.PROCESS_INCHORSPACE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.VertSpaceDecrease, Shared.ApplicationProcessRibbonEnums.PROCESS_DECVERSPACE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.VertSpaceIncrease, Shared.ApplicationProcessRibbonEnums.PROCESS_INCVERSPACE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.SizeToControl, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMESIZE);
            _commands.Add(System.ComponentModel.Design.StandardCommands.SizeToControlWidth, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMEWIDTH);
            _commands.Add(System.ComponentModel.Design.StandardCommands.SizeToControlHeight, Shared.ApplicationProcessRibbonEnums.PROCESS_SAMEHEIGHT);
            _commands.Add(System.ComponentModel.Design.StandardCommands.ShowGrid, Shared.ApplicationProcessRibbonEnums.PROCESS_SHOWGRID);
        }

        /// <summary>
        /// A button carries its command in Tag. Both button kinds are handled the same way, and a
        /// sender of any other type is ignored.
        /// </summary>
        private void MainRibbon_Click(object sender, EventArgs e)
        {
            if (sender is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)
            {
                object item = ((ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)sender).Tag;
                this.HandleEvent(item);
            }
            if (sender is ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton)
            {
                object item = ((ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton)sender).Tag;
                this.HandleEvent(item);
            }
        }

        /// <summary>
        /// The setter replaces the whole map, so the entries added by InitCommands are lost unless
        /// the new dictionary repeats them.
        /// </summary>
        public Dictionary<CommandID, object> Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        #region Property
        /// <summary>
        /// Both properties fetch the same IK2Environment service on every call and need Load to
        /// have set ApplicationManager first. This one casts to the concrete K2Environment, which
        /// throws InvalidCastException if the service is another implementation.
        /// </summary>
        public K2Environment K2Environment
        {
            get
            {
                return (K2Environment)this.ApplicationManager.GetService(typeof(IK2Environment));
            }
        }
        public IK2Environment K2Env
        {
            get
            {
                return (IK2Environment)this.ApplicationManager.GetService(typeof(IK2Environment));
            }
        }

        #endregion

        /// <summary>
        /// Returns Agnostic for every context name.
        /// </summary>
        public ContextShowType ContextShown(String contextName)
        {
            return ContextShowType.Agnostic;
        }

        #region IPlugin Members

        /// <summary>
        /// Name and Text return the same resource string.
        /// </summary>
        public String Name
        {
            get
            {
                return SourceCode.MelneLin.Resources.Resource2.String_Process_ProcessRibbonFormat;
            }
        }

        public String Text
        {
            get
            {
                return SourceCode.MelneLin.Resources.Resource2.String_Process_ProcessRibbonFormat;
            }
        }

        public ResourceManager ResourceManager
        {
            get
            {
                return SourceCode.MelneLin.Resources.Resource2.ResourceManager;
            }
        }

        public K2ApplicationManager ApplicationManager
        {
            get { return this._applicationManager; }
            set { this._applicationManager = value; }
        }
        /// <summary>
        /// Deserializes the embedded RibbonFormat resource on each call, so every call yields a
        /// fresh one-element array.
        /// </summary>
        public Context[] GetContext()
        {
            Context context = Context.Deserialize(Processes.Resources.Resource.RibbonFormat);
            return new Context[] { context };
        }
        #endregion

        #region IDisposable Members

        private bool _disposed = false;

        /// <summary>
        /// Dispose the Resources.
        /// </summary>
        public void Dispose()
        {
            // Passes true to mark a call from code rather than from a finalizer, then tells the
            // garbage collector to skip finalization for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the Resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {

            }
        }

        #endregion
    }

}
