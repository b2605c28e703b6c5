/*
 * Hosts a property-template plugin that is loaded by reflection, and adapts a workflow authoring
 * object to it. The constructor and Reset call LoadAssembly, which works out the plugin's assembly
 * and type and creates the instance. Reading Page calls GetControl, which runs Initialize: that
 * step wraps _dataObject in a MelneLin class, narrows it by category through GetInitObject, and
 * passes the result to the plugin's Initialize. Validate and Save call into the plugin only after
 * Initialize has succeeded. All plugin methods are found through GetMethod.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using MelneLin;
using SourceCode.Configuration;

namespace SourceCode.Workflow.Wizards.Interop
{
    class PropertyTemplateObjectHost : IDisposable
    {
        #region Members

        /// <summary>
        /// Supplies the assembly path, type name and category for the plugin; when null,
        /// LoadAssembly does nothing.
        /// </summary>
        private InteropPropertyTemplate _interopPropertyTemplate;       
        /// <summary>
        /// Cached page control; while it is set, LoadAssembly will not replace the plugin.
        /// </summary>
        private Control _page;
        private string _title;
        /// <summary>
        /// Plugin instance created by LoadAssembly; it is null when no assembly path or type can be
        /// found, or when the type is not found.
        /// </summary>
        private object _propertyTemplateObject;
        private PersistableContainerObject _dataObject;
        /// <summary>
        /// Set only after the plugin's Initialize has been invoked; until then Validate returns
        /// true and Save does nothing.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Passed as the second argument to the plugin's Initialize.
        /// </summary>
        private PropertyTemplateParent _ptparent;

        #endregion

        #region Constructor

        /// <summary>
        /// Loads the plugin at construction, so a missing Interop.MelneLin.dll makes the
        /// constructor throw. The page itself is only built on the first read of Page.
        /// </summary>
        public PropertyTemplateObjectHost(string title, InteropPropertyTemplate interopPropertyTemplate, PersistableContainerObject dataObject, PropertyTemplateParent ptparent)
        {
            _title = title;
            _interopPropertyTemplate = interopPropertyTemplate;
            _dataObject = dataObject;
            _initialized = false;
            _ptparent = ptparent;
            LoadAssembly();
        }

        /// <summary>
        /// Clearing _page is needed because LoadAssembly returns early while a page is cached;
        /// clearing _initialized makes the next read of Page run the plugin's Initialize again.
        /// </summary>
        public void Reset()
        {
            _initialized = false;
            _page = null;
            LoadAssembly();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses the part of the wrapped object that the template's category edits.
        /// SpecifyCategory throws even before the null check. A category that is not listed, an
        /// object of the wrong type or a null member leaves obj null and leads to the exception at
        /// the end.
        /// </summary>
        private object GetInitObject(InteropPropertyTemplate interopPropertyTemplate, object MelneLinObject)
        {
            if (interopPropertyTemplate.Category == InteropPropertyTemplateCategory.SpecifyCategory)
            {
                throw new Exception("Property Template category has not been set.");
            }

            if (MelneLinObject == null)
                return null;

            object obj = null;
            switch (interopPropertyTemplate.Category)
            {
                case InteropPropertyTemplateCategory.Activity:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = MelneLinObject as Activity;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityDataFields:
                    {
                        // Example: with the ActivityDataFields category and a ProcessClass, the
                        // process's DataFields are passed, not an activity's.
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).DataFields;
                        }
                        else if (MelneLinObject is Process)
                        {
                            obj = (MelneLinObject as Process).DataFields;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityDestinationRule:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).DestRule;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityDestinationQueue:
                    {
                        // Accepts a single queue as it is, or falls back to the project's whole
                        // queue collection, reached directly or through the process's Project.
                        if (MelneLinObject is DestinationQueue)
                        {
                            obj = MelneLinObject;
                        }
                        else if (MelneLinObject is Project)
                        {
                            obj = (MelneLinObject as Project).DestinationQueues;
                        }
                        else if (MelneLinObject is Process)
                        {
                            obj = (MelneLinObject as Process).Project.DestinationQueues;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityManualAction:
                    {                       
                        // For the pass-through categories the object is handed over whatever its
                        // type, so they never reach the unsupported exception.
                        obj = MelneLinObject;
                        break;
                    }
                case InteropPropertyTemplateCategory.EscalationAction:
                    {
                        obj = (MelneLinObject as Escalation).Action;
                        break;
                    }
                case InteropPropertyTemplateCategory.EscalationRule:
                    {
                        obj = (MelneLinObject as Escalation).Rule;
                        break;
                    }
                case InteropPropertyTemplateCategory.EventAssemblyItem:
                    {                      
                        obj = MelneLinObject;
                        break;
                    }
                case InteropPropertyTemplateCategory.EventCode:
                    {
                        if (MelneLinObject is Event)
                        {
                            obj = (MelneLinObject as Event).CodeItem;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ExceptionPlan:
                    {
                        if (MelneLinObject is Process)
                        {
                            obj = (MelneLinObject as Process).Exception;
                        }
                        else if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).Exception;
                        }
                        else if (MelneLinObject is Event)
                        {
                            obj = (MelneLinObject as Event).Exception;
                        }
                        else if (MelneLinObject is Line)
                        {
                            obj = (MelneLinObject as Line).Exception;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ExportServer:
                    {
                        if (MelneLinObject is Project)
                        {
                            obj = (MelneLinObject as Project).ExportServers;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ProjectImports:
                    {
                        if (MelneLinObject is Project)
                        {
                            obj = (MelneLinObject as Project).Imports;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.Line:
                    {
                        if (MelneLinObject is Line)
                        {
                            obj = MelneLinObject as Line;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.LineRule:
                    {
                        obj = (MelneLinObject  as Line).LineRule;
                        break;
                    }
                case InteropPropertyTemplateCategory.ManualActivityEmailItem:
                    {                       
                        obj = MelneLinObject;
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityPreferedRule:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).PrecRule;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.Process:
                    {
                        if (MelneLinObject is Process)
                        {
                            obj = MelneLinObject as Process;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ManualActivityPDFForm:
                    {                       
                        obj = MelneLinObject;
                        break;
                    }
                case InteropPropertyTemplateCategory.ProjectReferences:
                    {
                        if (MelneLinObject is Project)
                        {
                            obj = (MelneLinObject as Project).References;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityStartRule:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).StartRule;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ProjectStringTable:
                    {
                        if (MelneLinObject is Project)
                        {
                            obj = (MelneLinObject as Project).StringTable;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityTransitionRule:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).SucRule;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityWorkingHours:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).WorkingHours;
                        }
                        else if (MelneLinObject is Process)
                        {
                            obj = (MelneLinObject as Process).WorkingHours;
                        }
                        break;
                    }
                case InteropPropertyTemplateCategory.ActivityXmlFields:
                    {
                        if (MelneLinObject is Activity)
                        {
                            obj = (MelneLinObject as Activity).XmlFields;
                        }
                        else if (MelneLinObject is Process)
                        {
                            obj = (MelneLinObject as Process).XmlFields;
                        }
                        break;
                    }
            }

            // Also reached when the type matched but the member read, such as DestRule, is null.
            if (obj == null)
            {
                throw new Exception(string.Format("Object not supported: {0}", MelneLinObject.ToString()));
            }

            return obj;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Built lazily; the setter lets a caller supply a page, which Dispose will then dispose as
        /// well.
        /// </summary>
        public Control Page
        {
            get
            {
                if (_page == null)
                {
                    _page = (Control)GetControl();
                }

                return _page;
            }
            set
            {
                _page = value;
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public object PropertyTemplateObject
        {
            get
            {
                return _propertyTemplateObject;
            }
            private set
            {
                _propertyTemplateObject = value;
            }
        }

        #endregion

        #region Public Overrides

        public override string ToString()
        {
            return Title;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Creates PropertyTemplateObject and is called from the constructor, Reset and GetControl.
        /// </summary>
        public void LoadAssembly()
        {
            if (_interopPropertyTemplate == null)
            {
                return;
            }

            if (_page != null)
            {
                return;
            }


            string assemblyPath = _interopPropertyTemplate.AssemblyPath;
            string type = _interopPropertyTemplate.Type;
            // If either value is empty, both are taken from the template registered for the
            // category, so a non-empty value on the template is replaced too.
            if (string.IsNullOrEmpty(assemblyPath) || string.IsNullOrEmpty(type))
            {
                RegisteredPropertyTemplate rpt = InteropHelpers.GetRegisteredPropertyTemplate(null, _interopPropertyTemplate.Category);
                if (rpt != null)
                {
                    assemblyPath = rpt.AssemblyPath;
                    type = rpt.Type;
                }
            }

            // Interop.MelneLin.dll is loaded from the configuration folder before the path check
            // below, so it is loaded even when no plugin can be created. Assembly.LoadFrom throws
            // if the file is absent.
            Assembly asmInteropMelneLin = Assembly.LoadFrom(System.IO.Path.Combine(ConfigurationManager.ConfigurationFolder, "Interop.MelneLin.dll"));
            AppDomain.CurrentDomain.Load(asmInteropMelneLin.FullName);

            // With no path or type even after the fallback, PropertyTemplateObject keeps its
            // earlier value, which may be null.
            if (string.IsNullOrEmpty(assemblyPath) || string.IsNullOrEmpty(type))
            {
                return;
            }

            if (asmInteropMelneLin != null)
            {
                // If InteropHelpers returns no assembly, no instance is created and the earlier
                // value stays.
                Assembly asm = InteropHelpers.LoadK22003Assembly(assemblyPath);
                if (asm != null)
                {
                    // Assembly.CreateInstance returns null when the type name is not found in the
                    // assembly.
                    PropertyTemplateObject = asm.CreateInstance(type);
                }
            }
        }

        /// <summary>
        /// Runs at most once successfully. Without a plugin or an Initialize method it returns with
        /// _initialized still false.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
                return;

            try
            {
                // The finally block restores the cursor even when wrapping or the plugin call
                // throws.
                Cursor.Current = Cursors.WaitCursor;
                if (PropertyTemplateObject != null)
                {
                    MethodInfo mInit = GetMethod("Initialize");
                    if (mInit != null)
                    {
                        object objMelneLin;
                        object melneLinClass = null;

                        // Each supported authoring type gets its own MelneLin wrapper; any other
                        // type throws, and GetControl turns that into the placeholder page.
                        if (_dataObject is SourceCode.Workflow.Authoring.Process)
                        {
                            melneLinClass = new ProcessClass(_dataObject as SourceCode.Workflow.Authoring.Process, true);
                        }
                        else if (_dataObject is SourceCode.Workflow.Authoring.Event)
                        {
                            melneLinClass = new EventClass(_dataObject as SourceCode.Workflow.Authoring.Event, true);
                        }
                        else if (_dataObject is SourceCode.Workflow.Authoring.Activity)
                        {
                            melneLinClass = new ActivityClass(_dataObject as SourceCode.Workflow.Authoring.Activity, true);
                        }
                        else if (_dataObject is SourceCode.Workflow.Authoring.Line)
                        {
                            melneLinClass = new LineClass(_dataObject as SourceCode.Workflow.Authoring.Line, true);
                        }
                        else if (_dataObject is SourceCode.Workflow.Authoring.Escalation)
                        {
                            melneLinClass = new EscalationClass(_dataObject as SourceCode.Workflow.Authoring.Escalation);
                        }
                        else if (_dataObject is InteropDestinationQueue)
                        {
                            melneLinClass = new DestinationQueueClass(_dataObject as InteropDestinationQueue);
                        }
                        else
                        {
                            throw new Exception(string.Format("Object not supported: {0}", _dataObject.ToString()));
                        }

                        objMelneLin = GetInitObject(_interopPropertyTemplate, melneLinClass);

                        // The order of the arguments, the adapted object first and then the
                        // parent, must match the plugin's Initialize signature.
                        object[] args = new object[]{ objMelneLin,_ptparent };
                        mInit.Invoke(PropertyTemplateObject, args);

                        // Reached only if Invoke returns normally, so a failed call is tried again
                        // on the next Initialize.
                        _initialized = true;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the plugin if needed, initializes it and asks it for its control. Any exception in
        /// these steps yields an UnableToLoadPage instead. When there is no plugin or no GetControl
        /// method, the result is null and the form shows its own placeholder.
        /// </summary>
        public object GetControl()
        {
            object o = null;

            try
            {
                if (PropertyTemplateObject == null)
                {
                    LoadAssembly();
                }

                Initialize();

                MethodInfo mGetControl = GetMethod("GetControl");
                if (mGetControl != null)
                {
                    o = mGetControl.Invoke(PropertyTemplateObject, null);
                }
            }
            catch
            {
                o = new UnableToLoadPage();
            }

            return o;
        }

        /// <summary>
        /// Does nothing until initialized. MethodInfo.Invoke wraps an exception thrown by the
        /// plugin in a TargetInvocationException, which reaches the caller.
        /// </summary>
        public void Save()
        {
            if(!_initialized)
                return;

            try
            {
                if (PropertyTemplateObject != null)
                {
                    MethodInfo mSave = GetMethod("Save");
                    if (mSave != null)
                    {
                        mSave.Invoke(PropertyTemplateObject, null);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only a plugin that returns the bool false blocks saving. Not being initialized, no
        /// plugin, no method, a result that is not a bool and any exception all count as valid.
        /// </summary>
        public bool Validate()
        {
            bool b = true;

            if (!_initialized)
                return true;

            try
            {
                if (PropertyTemplateObject != null)
                {

                    MethodInfo m = GetMethod("Validate");
                    if (m != null)
                    {
                        object o = m.Invoke(PropertyTemplateObject, null);
                        if (o is bool)
                        {
                            b = (bool)o;
                        }

                    }
                }
            }
            catch
            {
                b = true;
            }

            return b;
        } 

        /// <summary>
        /// Takes the first interface, in the order GetInterfaces returns them, whose full name
        /// starts with the fixed prefix, ignoring case, and stops there. If that interface lacks
        /// the method, the result is null even when a later matching interface has it.
        /// </summary>
        private MethodInfo GetMethod(string methodName)
        {
            MethodInfo mi = null;
          
            if (PropertyTemplateObject != null)
            {
                foreach(Type interf in PropertyTemplateObject.GetType().GetInterfaces() )
                {
                    if(interf.FullName.StartsWith ( "SourceCode.K2PTI",StringComparison.InvariantCultureIgnoreCase ))
                    {
                        mi = interf.GetMethod(methodName);
                        break;
                    }
                }
            }
            return mi;
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Dispose(false) releases nothing, because the page and plugin are released only in the
        /// disposing branch.
        /// </summary>
        ~PropertyTemplateObjectHost()
        {
            Dispose(false);
        }

        public void Dispose()
        { 
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The host owns the page, including one set through Page, so a form that still
                // shows it must not use it afterwards.
                if (_page != null)
                {
                    _page.Dispose();
                    _page = null;
                }

                if (_propertyTemplateObject != null)
                {
                    // The plugin is disposed only if it implements IDisposable, but the reference
                    // is cleared in both cases.
                    IDisposable disp = _propertyTemplateObject as IDisposable;
                    if (disp != null)
                    {
                        disp.Dispose();
                    }

                    _propertyTemplateObject = null;
                }
            }
        }
        #endregion
    }
}
