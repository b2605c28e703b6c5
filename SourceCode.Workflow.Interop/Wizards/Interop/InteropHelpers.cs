/*
 * Looks up registered templates in the configuration, loads a template's assembly and creates an
 * instance of it, then runs that instance against a workflow item for the interop wizards.
 * ExecuteTemplate first wraps the target item in the matching MelneLin interop class. Outside the
 * finishing-up and reviewing states it instead builds a new activity, event, line or escalation,
 * attaches it to the parent and wraps that. It then calls the template's Execute method by
 * reflection with the wrapper. CreateTemplate uses GetRegisteredTemplate for the registration and
 * LoadK22003Assembly for the assembly, which always looks in the templates configuration folder by
 * file name. GetRegisteredPropertyTemplate, GetUniqueName and AddProjectReference are standalone
 * lookups and edits.
 */
using System;
using System.IO;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Interop;

namespace SourceCode.Workflow.Wizards.Interop
{
    /// <summary>
    /// Holds no state: every member is static, and most of them read the shared template
    /// registrations from ConfigurationManager.
    /// </summary>
    class InteropHelpers
    {
        #region ---- Helper Methods -------------------------------------------------
        /// <summary>
        /// Adds the assembly at assemblyPath to the process's references, with CopyLocal taken from
        /// localCopy. A null process is ignored without error.
        /// </summary>
        internal static void AddProjectReference(SourceCode.Workflow.Authoring.Process process, string assemblyPath, bool localCopy)
        {
            if (process == null)
                return;

            // Duplicates are detected by file name without extension. For example, D:\b\Foo.dll
            // after C:\a\Foo.dll counts as already referenced and is skipped.
            string refName = Path.GetFileNameWithoutExtension(assemblyPath);
            if (process.References.Contains(refName))
                return;

            // The reference keeps the full path, while the duplicate check above compared only the
            // name.
            AssemblyReference newRef = new AssemblyReference(assemblyPath);
            newRef.CopyLocal = localCopy;
            process.References.Add(newRef);
        }

        /// <summary>
        /// Runs a template instance against a workflow item and returns its outcome. While the
        /// wizard is finishing up or reviewing, item is the existing authoring object to wrap.
        /// Otherwise parent receives a new object named after the template. Returns false when
        /// templateInstance is null, the Execute result when it is a bool, and true for any other
        /// result.
        /// </summary>
        internal static bool ExecuteTemplate(string templateName, InteropTemplateCategory templateCategory, Object templateInstance, Object item, Object parent, InteropWizard wizard)
        {
            // The interop assembly is loaded from the configuration folder before any MelneLin
            // type below is used, and is then loaded into the current domain by its full name.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(Path.Combine(ConfigurationManager.ConfigurationFolder, "Interop.MelneLin.dll"));
            AppDomain.CurrentDomain.Load(assembly.FullName);

            // In every supported case this is replaced by a one-element array holding the interop
            // wrapper, and the Execute lookup below reads that first element.
            object[] parameters = new object[] { };
            switch (templateCategory)
            {
                // Solution, Project, CodeModule and None cannot run through this method, although
                // GetRegisteredTemplate does resolve the first three.
                case InteropTemplateCategory.None:
                case InteropTemplateCategory.Solution:
                case InteropTemplateCategory.Project:
                    throw new Exception("Template not supported.");
                case InteropTemplateCategory.Process:
                    MelneLin.ProcessClass processClass = null;
                    // A process template can only wrap an existing process, so in any other wizard
                    // state the call throws.
                    if (wizard.Status == WizardStatus.FinishingUp || wizard.Status == WizardStatus.Reviewing)
                    {
                        // item is converted with as, so an item that is not a Process reaches the
                        // wrapper as null.
                        processClass = new MelneLin.ProcessClass(item as SourceCode.Workflow.Authoring.Process);
                    }
                    else
                        throw new Exception("Template not supported.");

                    parameters = new object[] { processClass };
                    break;

                case InteropTemplateCategory.CodeModule:
                    throw new Exception("Template not supported.");

                case InteropTemplateCategory.Escalation:
                    MelneLin.Escalation escalationClass = null;
                    // When finishing up or reviewing, item is cast directly and must be an
                    // Escalation. In other states parent must be the activity that receives a new
                    // escalation.
                    if (wizard.Status == WizardStatus.FinishingUp || wizard.Status == WizardStatus.Reviewing)
                    {
                        escalationClass = new MelneLin.EscalationClass((SourceCode.Workflow.Authoring.Escalation)item);
                    }
                    else
                    {
                        // A wrapper around the parent activity is needed to reach its interop
                        // escalation collection.
                        MelneLin.ActivityClass activityClass = new MelneLin.ActivityClass(parent as SourceCode.Workflow.Authoring.Activity);
                        string uniqueName = templateName;

                        // The name starts from the template name and is made unique against the
                        // activity's current escalations.
                        uniqueName = SourceCode.Workflow.Authoring.Design.NameGenerationService.GenerateUniqueName((parent as SourceCode.Workflow.Authoring.Activity).Escalations, uniqueName);
                        // The escalation is created through the wrapper's collection rather than
                        // directly. The authoring object behind the returned wrapper is then cast
                        // to InteropEscalation so its template details can be filled in.
                        MelneLin.Escalation esc = ((MelneLin.IEscalations)activityClass.Escalations).Add(uniqueName);
                        SourceCode.Workflow.Design.Interop.InteropEscalation escalation = ((esc as MelneLin.EscalationClass).AuthoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation);

                        // The assembly path and type come from the escalation registration, Data
                        // starts empty, and the wizard definition is stored on the new escalation.
                        RegisteredTemplate template = ConfigurationManager.Templates.Escalation[templateName];
                        escalation.Template.AssemblyPath = template.AssemblyPath;
                        escalation.Template.Category = templateCategory;
                        escalation.Template.Name = templateName;
                        escalation.Template.Data = string.Empty;
                        escalation.Template.Type = template.Type;
                        escalation.WizardDefinition = wizard.Definition;

                        escalationClass = esc;
                    }

                    parameters = new object[] { escalationClass };
                    break;

                case InteropTemplateCategory.Line:
                    MelneLin.Line lineClass = null;
                    if (wizard.Status == WizardStatus.FinishingUp || wizard.Status == WizardStatus.Reviewing)
                    {
                        // The existing line is passed as item, and the direct cast throws if item
                        // is not a Line.
                        lineClass = new MelneLin.LineClass((SourceCode.Workflow.Authoring.Line)item);
                    }
                    else
                    {
                        // A new line starts at the parent activity but is added to the Lines of
                        // the parent's process, not to the activity.
                        SourceCode.Workflow.Design.Interop.InteropLine newLine = new SourceCode.Workflow.Design.Interop.InteropLine();
                        newLine.StartActivity = parent as SourceCode.Workflow.Authoring.Activity;
                        RegisteredTemplate template = ConfigurationManager.Templates.Line[templateName];
                        newLine.Template.AssemblyPath = template.AssemblyPath;
                        newLine.Template.Category = templateCategory;
                        newLine.Template.Name = templateName;
                        newLine.Template.Data = string.Empty;
                        newLine.Template.Type = template.Type;
                        string uniqueName = templateName;
                        // Uniqueness is checked against every line in the process, and the name is
                        // set before the line joins that collection.
                        uniqueName = SourceCode.Workflow.Authoring.Design.NameGenerationService.GenerateUniqueName(((parent as SourceCode.Workflow.Authoring.Activity).Process.Lines), uniqueName);
                        newLine.Name = uniqueName;
                        ((parent as SourceCode.Workflow.Authoring.Activity).Process.Lines).Add(newLine);
                        // The wizard definition is attached after the line is already in the
                        // process.
                        newLine.WizardDefinition = wizard.Definition;
                        lineClass = new MelneLin.LineClass(newLine);
                    }

                    parameters = new object[] { lineClass };
                    break;
                case InteropTemplateCategory.Activity:
                    MelneLin.Activity activityClass2 = null;
                    if (wizard.Status == WizardStatus.FinishingUp || wizard.Status == WizardStatus.Reviewing)
                    {
                        // The existing activity is reached through a new wrapper of its own
                        // process and looked up by name. item must therefore be an Activity whose
                        // name matches an entry in that process.
                        activityClass2 = new MelneLin.ProcessClass(((SourceCode.Workflow.Authoring.Activity)item).Process).Activities.Item(((SourceCode.Workflow.Authoring.Activity)item).Name);
                    }
                    else
                    {
                        string uniqueName = templateName;

                        // In this branch parent is the process that receives the new activity.
                        MelneLin.ProcessClass processClass2 = new MelneLin.ProcessClass(parent as SourceCode.Workflow.Authoring.Process);
                        SourceCode.Workflow.Design.Interop.InteropActivity newActivity = new SourceCode.Workflow.Design.Interop.InteropActivity();

                        SourceCode.Workflow.Design.Interop.InteropActivity activity = newActivity;
                        RegisteredTemplate template = ConfigurationManager.Templates.Activity[templateName];
                        activity.Template.AssemblyPath = template.AssemblyPath;
                        activity.Template.Category = templateCategory;
                        activity.Template.Name = templateName;
                        activity.Template.Data = string.Empty;
                        activity.Template.Type = template.Type;
                        (parent as SourceCode.Workflow.Authoring.Process).Activities.Add(activity);
                        activity.WizardDefinition = wizard.Definition;
                        uniqueName = SourceCode.Workflow.Authoring.Design.NameGenerationService.GenerateUniqueName((parent as SourceCode.Workflow.Authoring.Process).Activities, uniqueName);
                        activity.Name = uniqueName;
                        // The wrapper is fetched from the process wrapper by name, which relies on
                        // the unique name having been assigned on the line above.
                        activityClass2 = processClass2.Activities.Item(uniqueName);
                    }

                    parameters = new object[] { activityClass2 };
                    break;
                case InteropTemplateCategory.Event:
                    MelneLin.EventClass eventClass = null;
                    if (wizard.Status == WizardStatus.FinishingUp || wizard.Status == WizardStatus.Reviewing)
                    {
                        // The existing event is found by two name lookups. First the activity is
                        // found by parent's name inside the process of the event's own activity,
                        // then the event by item's name inside that activity. parent must
                        // therefore be the activity that owns item.
                        eventClass = (MelneLin.EventClass)((MelneLin.ActivityClass)new MelneLin.ProcessClass((item as SourceCode.Workflow.Authoring.Event).Activity.Process).Activities.Item((parent as SourceCode.Workflow.Authoring.Activity).Name)).Events.Item((item as SourceCode.Workflow.Authoring.Event).Name);
                    }
                    else
                    {
                        string uniqueName = templateName;

                        // The unique name is generated against the parent activity's events before
                        // the new event exists, and it is assigned before the event is added.
                        uniqueName = SourceCode.Workflow.Authoring.Design.NameGenerationService.GenerateUniqueName((parent as SourceCode.Workflow.Authoring.Activity).Events, uniqueName);

                        SourceCode.Workflow.Design.Interop.InteropEvent newEvent = new SourceCode.Workflow.Design.Interop.InteropEvent();
                        newEvent.Name = uniqueName;
                        newEvent.WizardDefinition = wizard.Definition;

                        SourceCode.Workflow.Design.Interop.InteropEvent evt = newEvent;
                        RegisteredTemplate template = ConfigurationManager.Templates.Event[templateName];
                        evt.Template.AssemblyPath = template.AssemblyPath;
                        evt.Template.Category = templateCategory;
                        evt.Template.Name = templateName;
                        evt.Template.Data = string.Empty;
                        evt.Template.Type = template.Type;
                        (parent as SourceCode.Workflow.Authoring.Activity).Events.Add(evt);
                        eventClass = new MelneLin.EventClass(evt);
                    }

                    parameters = new object[] { eventClass };
                    break;

                default:
                    throw new Exception("Template not supported.");
            }

            // Execute is looked up as a method accepting the runtime type of the wrapper built
            // above. For example, a line template is matched against MelneLin.LineClass.
            if (templateInstance != null)
            {
                System.Reflection.MethodInfo methodInfo = templateInstance.GetType().GetMethod("Execute", new Type[] { parameters[0].GetType() });
                if (methodInfo != null)
                {
                    Object result = methodInfo.Invoke(templateInstance, parameters);

                    // A null or non-bool result from Execute counts as success.
                    return result is bool ? (bool)result : true;
                }
                else
                    throw new Exception("Unable to find the Execute method.");
            }

            // Without a template instance nothing runs and false is returned. Any activity, event,
            // line or escalation built above has already been added to its parent by this point.
            return false;
        }

        /// <summary>
        /// Creates an instance of the registered type for the named template. Throws when the
        /// category has no lookup or the registration comes back null. Returns null when the
        /// assembly cannot be loaded or, as Assembly.CreateInstance does for an unknown type name,
        /// when the type is not found.
        /// </summary>
        internal static object CreateTemplate(string templateName, InteropTemplateCategory templateCategory)
        {
            RegisteredTemplate registeredTemplate = GetRegisteredTemplate(templateName, templateCategory);
            if (registeredTemplate == null)
                throw new Exception(string.Format("Event Template not found: {0}", templateName));

            Object template = null;
            System.Reflection.Assembly assembly = null;

            string assemblyPath = registeredTemplate.AssemblyPath;
            string typeName = registeredTemplate.Type;
            // Only the file name of the registered path matters, because LoadK22003Assembly looks
            // for it in the templates configuration folder.
            assembly = LoadK22003Assembly(assemblyPath);

            if (assembly != null)
            {
                template = assembly.CreateInstance(typeName);
            }

            return template;
        }

        /// <summary>
        /// Maps the category to its collection in ConfigurationManager.Templates and indexes that
        /// collection by name. None and any unlisted value throw instead of returning null.
        /// </summary>
        internal static RegisteredTemplate GetRegisteredTemplate(string templateName, InteropTemplateCategory templateCategory)
        {
            RegisteredTemplate registeredTemplate = null;
            switch (templateCategory)
            {
                case InteropTemplateCategory.Solution:
                    registeredTemplate = ConfigurationManager.Templates.Solution[templateName];
                    break;

                case InteropTemplateCategory.Project:
                    registeredTemplate = ConfigurationManager.Templates.Project[templateName];
                    break;

                case InteropTemplateCategory.Process:
                    registeredTemplate = ConfigurationManager.Templates.Process[templateName];
                    break;

                case InteropTemplateCategory.CodeModule:
                    registeredTemplate = ConfigurationManager.Templates.CodeModule[templateName];
                    break;

                case InteropTemplateCategory.Activity:
                    registeredTemplate = ConfigurationManager.Templates.Activity[templateName];
                    break;

                case InteropTemplateCategory.Event:
                    registeredTemplate = ConfigurationManager.Templates.Event[templateName];
                    break;

                case InteropTemplateCategory.Line:
                    registeredTemplate = ConfigurationManager.Templates.Line[templateName];
                    break;

                case InteropTemplateCategory.Escalation:
                    registeredTemplate = ConfigurationManager.Templates.Escalation[templateName];
                    break;

                case InteropTemplateCategory.None:
                default:
                    throw new Exception("Invalid category.");
            }

            return registeredTemplate;
        }

        /// <summary>
        /// Follows the same category-to-collection mapping over the property templates, with two
        /// differences from GetRegisteredTemplate. A null or empty name returns the first
        /// registration in the category, and an unlisted category returns null instead of throwing.
        /// </summary>
        internal static RegisteredPropertyTemplate GetRegisteredPropertyTemplate(string propertyTemplateName, InteropPropertyTemplateCategory propertyTemplateCategory)
        {
            // For example, an empty name with the Line category returns PropertyTemplates.Line[0],
            // while "X" returns PropertyTemplates.Line["X"].
            bool flag = string.IsNullOrEmpty(propertyTemplateName);
            switch (propertyTemplateCategory)
            {
                case InteropPropertyTemplateCategory.Activity:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Activity[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Activity[propertyTemplateName];
                case InteropPropertyTemplateCategory.DataFields:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.DataFields[0];
                    else
                        return ConfigurationManager.PropertyTemplates.DataFields[propertyTemplateName];
                case InteropPropertyTemplateCategory.DestRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.DestRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.DestRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.DestinationQueue:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.DestinationQueue[0];
                    else
                        return ConfigurationManager.PropertyTemplates.DestinationQueue[propertyTemplateName];
                case InteropPropertyTemplateCategory.Escalation:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Escalation[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Escalation[propertyTemplateName];
                case InteropPropertyTemplateCategory.EscAction:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.EscAction[0];
                    else
                        return ConfigurationManager.PropertyTemplates.EscAction[propertyTemplateName];
                case InteropPropertyTemplateCategory.EscRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.EscRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.EscRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.Event:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Event[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Event[propertyTemplateName];
                case InteropPropertyTemplateCategory.EventCodeItem:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.EventCodeItem[0];
                    else
                        return ConfigurationManager.PropertyTemplates.EventCodeItem[propertyTemplateName];
                case InteropPropertyTemplateCategory.Exception:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Exception[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Exception[propertyTemplateName];
                case InteropPropertyTemplateCategory.ExportServers:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.ExportServers[0];
                    else
                        return ConfigurationManager.PropertyTemplates.ExportServers[propertyTemplateName];
                case InteropPropertyTemplateCategory.Imports:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Imports[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Imports[propertyTemplateName];
                case InteropPropertyTemplateCategory.Line:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Line[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Line[propertyTemplateName];
                case InteropPropertyTemplateCategory.LineRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.LineRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.LineRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.CodeModule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.CodeModule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.CodeModule[propertyTemplateName];
                case InteropPropertyTemplateCategory.PrecRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.PrecRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.PrecRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.Process:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Process[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Process[propertyTemplateName];
                case InteropPropertyTemplateCategory.Project:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.Project[0];
                    else
                        return ConfigurationManager.PropertyTemplates.Project[propertyTemplateName];
                case InteropPropertyTemplateCategory.References:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.References[0];
                    else
                        return ConfigurationManager.PropertyTemplates.References[propertyTemplateName];
                case InteropPropertyTemplateCategory.StartRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.StartRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.StartRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.StringTable:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.StringTable[0];
                    else
                        return ConfigurationManager.PropertyTemplates.StringTable[propertyTemplateName];
                case InteropPropertyTemplateCategory.SucRule:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.SucRule[0];
                    else
                        return ConfigurationManager.PropertyTemplates.SucRule[propertyTemplateName];
                case InteropPropertyTemplateCategory.WorkingHours:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.WorkingHours[0];
                    else
                        return ConfigurationManager.PropertyTemplates.WorkingHours[propertyTemplateName];
                case InteropPropertyTemplateCategory.XmlFields:
                    if (flag)
                        return ConfigurationManager.PropertyTemplates.XmlFields[0];
                    else
                        return ConfigurationManager.PropertyTemplates.XmlFields[propertyTemplateName];

                // Unlisted categories yield null here, so callers must check the result.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Loads a template assembly from the folder that holds the templates configuration file,
        /// using only the file name from assemblyPath. Returns null if that load fails, since every
        /// exception it throws is caught.
        /// </summary>
        internal static System.Reflection.Assembly LoadK22003Assembly(string assemblyPath)
        {
            System.Reflection.Assembly assemblyForm = null;

            string configInterop = System.IO.Path.GetDirectoryName(ConfigurationManager.TemplatesConfigFile);
            // Two support assemblies in the same folder are loaded first by their assembly names.
            // Unlike the template load below, a failure here is not caught and reaches the caller.
            System.Reflection.Assembly K2PTI = System.Reflection.Assembly.Load(System.Reflection.AssemblyName.GetAssemblyName(System.IO.Path.Combine(configInterop, "K2PTI.dll")));
            System.Reflection.Assembly K2Utilities = System.Reflection.Assembly.Load(System.Reflection.AssemblyName.GetAssemblyName(System.IO.Path.Combine(configInterop, "K2Utilities.dll")));
            if (assemblyForm == null)
            {
                try
                {
                    // For example, a registered path of C:\Build\MyTemplate.dll becomes
                    // MyTemplate.dll inside the configuration folder, whatever folder was
                    // registered.
                    assemblyPath = System.IO.Path.Combine(configInterop, System.IO.Path.GetFileName(assemblyPath));
                    assemblyForm = System.Reflection.Assembly.LoadFrom(assemblyPath);                    
                }
                catch
                { }
            }

            return assemblyForm;
        }

        /// <summary>
        /// Appends a counter to baseName until the result is not in namesList. The counter starts
        /// at 1 and baseName itself is never returned: with Step1 and Step2 present, baseName Step
        /// gives Step3.
        /// </summary>
        internal static string GetUniqueName(string baseName, IPersistableList namesList)
        {
            int uniqueNum = 0;

            string newName;

            // namesList.Contains returns a position, so any value of zero or more means the name
            // is taken and the next number is tried.
            do
            {
                newName = baseName + (++uniqueNum).ToString();
            }
            while (namesList.Contains(newName) >= 0);

            return newName;
        }
        #endregion
        }
}
