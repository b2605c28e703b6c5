/*
 * Holds the design-time state of a smart wizard event: the wizard folder path, the wizard XML, two
 * keyed SolriVo collections, one SolriVo for filters, and a list of string triples. OnSave writes
 * only values that are set or non-empty, and OnLoad reads each property back only when present, so
 * absent ones keep the defaults init created. Before a build, PrepareConfigurationForBuild clears
 * the extender's configuration, reruns the base step, then writes both collections, the filter
 * value when it has parts, and the wizard XML under their keys. PrepareCodeFiles fills the
 * extender's code files from disk when there are none, and OnDeleting rebuilds the wizard from the
 * stored XML to remove the items it created in the process.
 */
#region imports

using System;
using System.Collections.Generic;
using System.IO;
using SourceCode.Framework;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.Windows.Forms;
using SourceCode.Workflow.Design.Filters;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security;
using SourceCode.Workflow.SmartWizards.Framework;

#endregion



namespace SourceCode.Workflow.SmartWizards.Design
{
    #region Event Item

    public class K2SmartWizardEventItem : EventItem
    {

        /// <summary>
        /// Public field set by setRendering; the constructor leaves it null.
        /// </summary>
        public SmartWizardRendering _rendering = null;
        private string _wizardPath;
        /// <summary>
        /// Assembly paths under the configuration folder, handed to the build through References.
        /// </summary>
        private List<string> _references;
        private PersistableObjectDictionary<SolriVo> _myfields;
        private PersistableObjectDictionary<SolriVo> _gridfields;
        private string _wizardXML;
        private SolriVo _filterfields;
        List<Tuple<string, string, string>> _valuesToSet;

        public string WizardPath
        {
            get { return _wizardPath; }
            // OnLoad writes _wizardPath directly and so bypasses this notifying setter.
            set { OnNotifyPropertyChanged<string>("WizardPath", ref _wizardPath, value); }
        }

        protected override string[] References
        {
            // Builds a new array on each call from the three paths the constructor adds.
            get { return _references.ToArray(); }
        }


        public K2SmartWizardEventItem()
        {
            _rendering = null;
            _wizardPath = null;
            _references = new List<string>();
            // Each path is resolved against the configuration folder when the item is constructed.
            _references.Add(Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder, "SourceCode.SmartObjects.Client.dll"));
            _references.Add(Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder, "SourceCode.HostClientAPI.dll"));
            _references.Add(Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder, "SourceCode.Workflow.SmartWizards.Runtime.dll"));
            init();
        }

        public void setRendering(SmartWizardRendering rendering)
        {
            // The rendering's _wizardXML is copied as well, so the XML saved with this item
            // matches the rendering passed in.
            _rendering = rendering;
            _wizardXML = _rendering._wizardXML;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void init()
        {
            // Each field is created only if it is still null (or, for the XML, empty), so init
            // never replaces a value that already exists.
            if (string.IsNullOrEmpty(_wizardXML))
            {
                _wizardXML = @"";
            }
            if (_valuesToSet == null)
            {
                _valuesToSet = new List<Tuple<string, string, string>>();
            }

            if (_myfields == null)
            {
                _myfields = new PersistableObjectDictionary<SolriVo>(this);
            }
            if (_gridfields == null)
            {
                _gridfields = new PersistableObjectDictionary<SolriVo>(this);
            }
            if (_filterfields == null)
            {
                _filterfields = new SolriVo(this);
            }

            // Unlike the fields above, Extender is replaced with a fresh CodeExtender every time
            // init runs.
            Extender = new CodeExtender();
        }

        /// <summary>
        /// Read-only property. The collection is created once in init, and OnLoad and Clone fill
        /// that same instance.
        /// </summary>
        public PersistableObjectDictionary<SolriVo> myfields
        {
            get
            {
                return _myfields;
            }
        }

        public PersistableObjectDictionary<SolriVo> gridfields
        {
            get
            {
                return _gridfields;
            }
        }
        public string WizardXML
        {
            get
            {
                return _wizardXML;
            }
            set
            {
                _wizardXML = value;
            }
        }

        public SolriVo filterfields
        {
            get
            {
                return _filterfields;
            }
            set
            {
                _filterfields = value;
            }
        }

        public List<Tuple<string, string, string>> ValuesToSet
        {
            get { return _valuesToSet; }
            set { _valuesToSet = value; }
        }
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The early return means this override passes disposal to the base only once.
            if (IsDisposed)
                return;

            base.Dispose(disposing);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("WizardPath"))
                _wizardPath = content.GetPropertyAsString("WizardPath");

            // The lists are filled into the existing collections from init; filterfields is handed
            // to the loader as the existing instance.
            if (myfields != null)
            {
                if (content.HasProperty("myfields"))
                    content.GetListProperty("myfields", myfields);
            }
            if (gridfields != null)
            {
                if (content.HasProperty("gridfields"))
                    content.GetListProperty("gridfields", gridfields);
            }
            if (content.HasProperty("filterfields"))
            {
                content.GetPropertyAsPersistableObject("filterfields", filterfields);
            }
            if (content.HasProperty("WizardXML"))
            {
                _wizardXML = content.GetPropertyAsString("WizardXML");
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // An empty path, an empty collection or empty XML is not written; on load, the init
            // default stays in its place.
            if (!string.IsNullOrEmpty(_wizardPath))
                content.SetProperty("WizardPath", _wizardPath);

            if (myfields != null)
            {
                if (myfields.Count > 0)
                {
                    content.SetListProperty("myfields", myfields);
                }
            }
            if (gridfields != null)
            {
                if (gridfields.Count > 0)
                {
                    content.SetListProperty("gridfields", gridfields);
                }
            }
            // filterfields is written whenever it is non-null, even when it has no parts.
            if (filterfields != null)
            {
                content.SetProperty("filterfields", filterfields);
            }
            if (!String.IsNullOrEmpty(_wizardXML))
            {
                content.SetProperty("WizardXML", _wizardXML);
            }

        }

        /// <summary>
        /// Copies fields one by one so the clone does not share SolriVo instances with the
        /// original.
        /// </summary>
        public override T Clone<T>()
        {
            K2SmartWizardEventItem returnItem = base.Clone<K2SmartWizardEventItem>();

            returnItem.WizardPath = WizardPath;

            returnItem.WizardXML = WizardXML;

            // Each entry's SolriVo is cloned, so the two items hold separate value objects under
            // the same keys.
            foreach (PersistableObjectDictionaryEntry entry in myfields)
            {
                returnItem.myfields.Add(entry.Key, ((SolriVo)entry.Value).Clone<SolriVo>());
            }

            foreach (PersistableObjectDictionaryEntry entry in gridfields)
            {
                returnItem.gridfields.Add(entry.Key, ((SolriVo)entry.Value).Clone<SolriVo>());
            }

            // A null filter stays null in the clone.
            returnItem.filterfields = filterfields != null ? filterfields.Clone<SolriVo>() : null;
            return returnItem as T;
        }
       
        protected override void PrepareCodeFiles()
        {
            try
            {
                base.PrepareCodeFiles();

                // Code files are read from disk, through CodeFileResolver and the fixed path
                // below, only when the extender has a process and no code files yet. Existing code
                // files are kept.
                if (Extender.Process != null)
                {
                    if (Extender.CodeFiles.Count == 0)
                    {
                        foreach (CodeFile cf in new CodeFileResolver(Extender, "K2 SmartWizard.K2 SmartWizardEventItem\\EventItem").GetCodeFilesFromDisk())
                        {
                            Extender.CodeFiles.Add(cf);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected override void PrepareConfigurationForBuild()
        {
            try
            {
                // The base step runs once here. Then every existing configuration key is set to
                // null, and the base step runs again before this item's values are written on top.
                base.PrepareConfigurationForBuild();
                //add our configured fields
                if (Extender != null)
                {
                    // Keys are collected into a separate list so the configuration is not changed
                    // while it is being enumerated.
                    List<string> removelist = new List<string>();

                    foreach (KeyValuePair<string, SolriVo> item in Extender.Configuration)
                    {
                        removelist.Add(item.Key);
                    }

                    foreach (string rem in removelist)
                        Extender.Configuration[rem] = null;
                    //call base
                    base.PrepareConfigurationForBuild();
                    //our configuration
                    if (myfields != null)
                    {
                        // gridfields is written second, so a key present in both collections ends
                        // with the gridfields value.
                        foreach (string key in myfields.Keys)
                        {
                            Extender.Configuration[string.Format(key)] = myfields[key];
                        }
                    }
                    if (gridfields != null)
                    {
                        foreach (string key in gridfields.Keys)
                        {
                            Extender.Configuration[string.Format(key)] = gridfields[key];
                        }
                    }
                    if (filterfields != null)
                    {
                        // The FilterFields key is written only when the filter holds at least one
                        // part.
                        if (filterfields.Parts.Count > 0)
                            Extender.Configuration[string.Format("FilterFields")] = filterfields;
                    }

                    // WizardXML is always written, wrapped as a single ValueTypePart, even when it
                    // holds only the empty default.
                    Extender.Configuration[string.Format("WizardXML")] = new SolriVo(new ValueTypePart(WizardXML));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override PlaceHolderCollection GetPlaceHolders()
        {
            return base.GetPlaceHolders();
        }

        /// <summary>
        /// The supplied placeholders are ignored; nothing from them is applied to this item.
        /// </summary>
        protected override void SetPlaceHolders(PlaceHolderCollection items)
        {
        }

        internal void OnDeleting()
        {
            // This local shadows the _rendering field, so the stored rendering is left alone.
            // Clean-up runs only when the saved XML loads, and it passes the owning Process and
            // myfields to DeleteAllCreatedItemReferences.
            SmartWizardRendering _rendering = new SmartWizardRendering();
            //recreate the wizard, we need all controls. 
            if (_rendering.LoadWizardFromXml(_wizardXML))
            {
                //delete all created items
                _rendering.DeleteAllCreatedItemReferences(Process, myfields);
            }
        }
    }
    #endregion

}
