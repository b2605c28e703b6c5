/*
 * Loads and creates process documents for the designer. Create opens the project file when needed
 * and hands over to the base loader, which builds a new root through CreateRootComponentInstance:
 * a process with a process view and a document view and a placed start activity. Flush regenerates
 * the process's custom context code when the document is modified and then always runs the base
 * flush. FileName gives the project file's full path, or an empty string when no project file is
 * set. Two private helpers add a process, its views, activities, lines and events to the designer
 * container, or remove them from it.
 */
using System.Collections.Generic;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.MelneLin;

using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Framework.Design;
using SourceCode.ProjectSystem;

namespace SourceCode.MelneLin.Processes
{
    public class KprxFileType : ProjectItemDesignerLoader
    {
        /// <summary>
        /// Stores the application manager in the ApplicationManager property inherited from the
        /// base loader.
        /// </summary>
        public KprxFileType(K2ApplicationManager AppManager)
        {
            this.ApplicationManager = AppManager;
        }

        public override void Create(SourceCode.ProjectSystem.Project project, SourceCode.ProjectSystem.ProjectFile projectfile)
        {
            try
            {   
                // An already open file is not opened again before the base loader takes over.
                if (!projectfile.IsOpen)
                {
                    projectfile.Open();
                }
                base.Create(project, projectfile);
            }
            catch 
            {
                // The bare rethrow passes any failure from Open or the base Create to the caller
                // with its original stack trace.
                throw;
            }
        }
        protected override string FileName
        {
            get {
                // Without a project file the loader reports an empty name instead of failing.
                if (this.ProjectFile != null)
                {
                    return this.ProjectFile.FullFileName;
                }
                return string.Empty;
            }
        }

        protected override SourceCode.Framework.PersistableContainerObject
            CreateRootComponentInstance()
        {
            //Create an empty Process
            DefaultProcess defaultRootObject = new DefaultProcess();
            // ProjectFile is dereferenced here without a check, so it must already be set when the
            // base loader asks for a root component.
            defaultRootObject.Name = this.ProjectFile.Name;
            //Set the Wizard Definition
            defaultRootObject.WizardDefinition = new DefaultWizardDefinition(
                ConfigurationManager.Wizards[SourceCode.MelneLin.Resources.Resource2.String_Process_DefualtProcessWizard]);
            // The wizard definition is looked up in the configuration by a resource key, and its
            // status is set straight to Complete.
            defaultRootObject.WizardDefinition.Status = Framework.WizardStatus.Complete;

            ////Create a view for the process
            ProcessView processView = new ProcessView();
            // Views keep the order they are added in: the process view first, the document view
            // second.
            defaultRootObject.Views.Add(processView);


            ////Add the DocView
            DocumentView docView = new DocumentView();
            defaultRootObject.Views.Add(docView);

            ////Set the current view - That is which is visible at the start
            defaultRootObject.CurrentView = processView;

            // This layout data object is created only to read its default activity colour, which
            // is converted to a System.Drawing colour.
            ProcessActivityDesignerLayoutData dfad = new ProcessActivityDesignerLayoutData();
            // The start activity is placed at (350, 20) on the process view.
            processView.ActivityLayoutData(defaultRootObject.StartActivity).Location = new System.Drawing.Point(350, 20);
            processView.ActivityLayoutData(defaultRootObject.StartActivity).MainColor = Utilities.ConvertToSystemDrawingColor(dfad.DefaultActivityColor);


            return defaultRootObject;
        }

        /// <summary>
        /// Flush to the designer interface and update the CustomCode 
        /// </summary>
        public override void Flush()
        {
            try
            {
                // The cast is inside the try, so a root component of another type raises an
                // exception that is rethrown, and base.Flush in the finally block still runs.
                Process process = (Process)this.RootComponent;
                if (process != null && this.Modified)
                {
                    // Custom code is regenerated only for a modified document, using the Multi
                    // generation option.
                    process.UpdateCustomContextCode(SourceCode.Workflow.Authoring.Design.Serialization.GenerationOptions.Multi);
                }
                return ;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on every path, including the early return and a rethrown exception, so any
                // regeneration always comes before the base flush.
                base.Flush();
            }
        }
        private void RemoveItemFromDesigner(SourceCode.Framework.PersistableObject item)
        {
            // Only a sited item is removed from the container itself; the children below are
            // removed whether or not it was sited.
            if (item.Site != null)
            {
                this.LoaderHost.Container.Remove(item);
            }
            if (item is Process)
            {
                Process process = (Process)item;
                // Each loop runs from the last index down to zero: for a process, lines, then
                // activities, then views are removed, and for an activity, its events.
                for (int i = process.Lines.Count - 1; i >= 0; i--)
                {
                    this.LoaderHost.Container.Remove(process.Lines[i]);
                }
                for (int i = process.Activities.Count - 1; i >= 0; i--)
                {
                    this.LoaderHost.Container.Remove(process.Activities[i]);
                }
                for (int i = process.Views.Count - 1; i >= 0; i--)
                {
                    this.LoaderHost.Container.Remove(process.Views[i]);
                }
                process = null;
            }
            if (item is Activity)
            {
                Activity activity = (Activity)item;
                for (int i = activity.Events.Count - 1; i >= 0; i--)
                {
                    this.LoaderHost.Container.Remove(activity.Events[i]);
                }
                activity = null;
            }
        }
        private void AddItemToDesigner(SourceCode.Framework.PersistableObject item)
        {
            // Only unsited items are added, so calling this again on an item already in the
            // container does not add it twice, though its children are still visited.
            if (item.Site == null)
            {
                this.AddComponentToContainer(item);
            }
            if (item is Process)
            {
                Process process = (Process)item;
                // Views, activities and lines are added in that order, and each activity then adds
                // its own events through the recursive call.
                foreach (Framework.View v in process.Views)
                {
                    AddItemToDesigner(v);
                }
                foreach (Activity a in process.Activities)
                {
                    AddItemToDesigner(a);
                }
                foreach (Line l in process.Lines)
                {
                    AddItemToDesigner(l);
                }
                process = null;
            }
            if (item is Activity)
            {
                foreach (Event ae in ((Activity)item).Events)
                {
                    AddItemToDesigner(ae);
                }
            }
        }
    }
}
