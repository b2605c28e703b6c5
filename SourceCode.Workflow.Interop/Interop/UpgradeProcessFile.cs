/*
 * Converts a process definition read by MelneLinFileReader into a new authoring process inside a
 * project. OnUpgradeFile picks the source language from its language argument, checks that the
 * source file and the templates config file exist, and loads the source. It then hands the source
 * to UpgradeProcess, which creates and saves a project file and fills the new process from the top
 * down: process properties, the process exception, data and XML fields, working hours, activities
 * with their escalations and events, then lines. Each of these parts also copies its property
 * template and its template. The language held in _originalLanguage is pushed into each code item
 * that exposes a SetLanguage method. DetermineLanguage separately loads a file and guesses its
 * script language by counting code items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.VisualDesigners;

namespace SourceCode.Workflow.Interop
{
    /// <summary>
    /// Each instance keeps the language, project and logger between calls, so one instance carries
    /// the settings of one upgrade run into the helper methods below.
    /// </summary>
    public class UpgradeProcessFile : FileUpgrade
    {
        /// <summary>
        /// Reset in the second UpgradeProcess overload each time it runs, from
        /// UpgradeProjectFile.BuildImportsCodeSnippet applied to the source process's project.
        /// </summary>
        private string _importsCodeSnippet = String.Empty;
        /// <summary>
        /// Set only through the internal constructor or the Project property; OnUpgradeFile takes
        /// its target project from the parent argument instead.
        /// </summary>
        private IProject _project;
        /// <summary>
        /// May be null; LogMessage checks for that, so upgrade code can log without guarding each
        /// call.
        /// </summary>
        private IUpgradeLogger _upgradeLogger;
        /// <summary>
        /// Chosen in OnUpgradeFile, or through OriginalLanguage when UpgradeProcess is called
        /// directly; it drives both the new process's DefaultLanguage and the language pushed into
        /// each code item.
        /// </summary>
        private MelneLin.EnumLanguage _originalLanguage;

       

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeProcessFile"/> class.
        /// </summary>
        public UpgradeProcessFile()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeProcessFile"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        internal UpgradeProcessFile(global::SourceCode.ProjectSystem.Project project)
        {
            // The concrete Project is stored through its IProject interface.
            _project = project;
        }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        /// <value>The project.</value>
        internal IProject Project
        {
            get { return _project; }
            set { _project = value; }
        }

        /// <summary>
        /// Gets or sets the original language.
        /// </summary>
        /// <value>The original language.</value>
        internal MelneLin.EnumLanguage OriginalLanguage
        {
            get { return _originalLanguage; }
            set { _originalLanguage = value; }
        }

        /// <summary>
        /// Gets or sets the upgrade logger.
        /// </summary>
        /// <value>The upgrade logger.</value>
        internal IUpgradeLogger UpgradeLogger
        {
            get { return _upgradeLogger; }
            set { _upgradeLogger = value; }
        }

        /// <summary>
        /// Logs the message.
        /// </summary>
        /// <param name="errorLevel">The error level.</param>
        /// <param name="category">The category.</param>
        /// <param name="source">The source.</param>
        /// <param name="description">The description.</param>
        private void LogMessage(ErrorLevel errorLevel, string category, string source, string description)
        {
            // Messages are dropped, not queued, when no logger has been given.
            if (_upgradeLogger != null)
                _upgradeLogger.LogMessage(errorLevel, category, source, description);
        }

        /// <summary>
        /// Called when [upgrade file].
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="backupFile">if set to <c>true</c> [backup file].</param>
        /// <param name="backupPath">The backup path.</param>
        /// <param name="upgradedFullyQualifiedFileName">Full name of the upgraded fully qualified file.</param>
        /// <param name="upgradeLogger">The upgrade logger.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="language">The language.</param>
        protected override int OnUpgradeFile(String fileName,
                                             String outputPath,
                                             bool backupFile,
                                             String backupPath,
                                             out String upgradedFullyQualifiedFileName,
                                             IUpgradeLogger upgradeLogger,
                                             Object parent,
                                             String language)
        {
            // Nothing in this method changes this value, so a run that returns normally always
            // returns 0; failures surface as exceptions instead.
            int returnValue = 0;
            // Stored before any work so that LogMessage calls made deeper in UpgradeLines reach
            // the caller's logger.
            _upgradeLogger = upgradeLogger;

            try
            {
                // Only the exact text "VisualBasic", in any letter case, selects VB; every other
                // value, including null, falls back to C#.
                if (String.Compare(language, "VisualBasic", StringComparison.OrdinalIgnoreCase) == 0)
                    _originalLanguage = MelneLin.EnumLanguage.VBasic;
                else
                    _originalLanguage = MelneLin.EnumLanguage.CSharp;

                // The out parameter must be assigned on every path; it is set to empty here and
                // not changed afterwards.
                upgradedFullyQualifiedFileName = String.Empty;

                // Checked before any directory is created, so a missing source file leaves the
                // output location untouched.
                if (!File.Exists(fileName))
                    throw new FileNotFoundException(Resources.FileNotFoundExceptionMessage, fileName);

                // Creates the output folder if it is missing, including any missing parent
                // folders.
                if (!Directory.Exists(outputPath))
                    Directory.CreateDirectory(outputPath);

                // The templates config file is required here, unlike OpenFile, which can load
                // without one.
                string configFileName = ConfigurationManager.TemplatesConfigFile;
                if (!File.Exists(configFileName))
                    throw new FileNotFoundException(Resources.FileNotFound2003ConfigExceptionMessage, configFileName);

                // Loads the source process together with the templates config that the reader is
                // given for it.
                var process = MelneLinFileReader.Process.LoadFromFile(fileName, configFileName);
                // parent must be an IProject; the new process file is created in that project.
                // Save is called on the returned process after UpgradeProcess has already saved
                // the project file and its dependent files.
                UpgradeProcess(process, parent as IProject).Save();
            }
            catch (Exception ex)
            {
                // Any exception, including the FileNotFoundException cases above, is passed on to
                // the caller.
                throw ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="configFileName">Name of the config file.</param>
        private static MelneLinFileReader.Process OpenFile(String fileName, String configFileName)
        {
            // Stays null only if LoadFromFile itself returns null, which DetermineLanguage checks
            // for.
            MelneLinFileReader.Process process = null;
            if (!File.Exists(fileName))
                throw new FileNotFoundException(Resources.FileNotFoundExceptionMessage, fileName);

            // A null config name loads the file without a templates config, as DetermineLanguage
            // does; a non-null name must point to an existing file.
            if (configFileName != null)
            {
                if (!File.Exists(configFileName))
                    throw new FileNotFoundException(Resources.FileNotFound2003ConfigExceptionMessage, configFileName);

                process = MelneLinFileReader.Process.LoadFromFile(fileName, configFileName);
            }
            else
                process = MelneLinFileReader.Process.LoadFromFile(fileName);

            return process;
        }

        /// <summary>
        /// Upgrades the process.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="parentProject">The parent project.</param>
        internal Authoring.Process UpgradeProcess(MelneLinFileReader.Process process, IProject parentProject)
        {
            // The switch below maps _originalLanguage onto the new process's default language; any
            // value other than VBasic gives C#.
            InteropProcess newProcess = new InteropProcess();

            //set the default language based on the wizard language.
            var lang = _originalLanguage;
            switch (lang)
            {
                case MelneLin.EnumLanguage.CSharp:
                    newProcess.DefaultLanguage = SupportedLanguages.CSharp;
                    break;
                case MelneLin.EnumLanguage.VBasic:
                    newProcess.DefaultLanguage = SupportedLanguages.VisualBasic;
                    break;
                default:
                    newProcess.DefaultLanguage = SupportedLanguages.CSharp;
                    break;
            }

            // The file is created, named after the new process, given it as content, added to the
            // project and saved before UpgradeProcess fills it. At that point the saved content
            // holds only the name and default language.
            var processFile = parentProject.CreateNewFile();

            // The name is set before the file name is read, since processFile.FileName is taken
            // from newProcess.FileName.
            newProcess.Name = process.Name;
            processFile.FileName = newProcess.FileName;
            processFile.Content = newProcess;

            parentProject.Files.Add(processFile);
            processFile.Save();

            // Fills newProcess in place through the other overload, which wraps it in a
            // MelneLin.ProcessClass.
            UpgradeProcess(process, newProcess);

            // Dependent files are searched for in the folder that holds the process file, or in
            // the project root when it has no parent folder.
            var parentFolder = processFile.ParentFolder == null ? (IProjectFilesContainer)processFile.Project : (IProjectFilesContainer)processFile.ParentFolder;

            // Saves each other file in that container whose DependsOn is the process file, so
            // companions written during the fill are stored too; the process file itself is
            // skipped here.
            foreach (var file in parentFolder.Files)
            {
                if (file != processFile && file.DependsOn == processFile)
                    file.Save();
            }
            return newProcess;
        }

        /// <summary>
        /// Upgrades the process.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="authoringProcess">The process.</param>
        internal void UpgradeProcess(MelneLinFileReader.Process process, Authoring.Process authoringProcess)
        {
            // Rebuilt from the source process's project on every call, so an instance reused for
            // several processes never keeps an older snippet.
            _importsCodeSnippet = UpgradeProjectFile.BuildImportsCodeSnippet(process.Project);

            // The wrapper exposes the MelneLin object model over the authoring process; its
            // setters write through to authoringProcess, which the caller owns.
            var newProcess = new MelneLin.ProcessClass(authoringProcess);
            // The new view is added and made current before activities and lines are created;
            // UpgradeLines later reads line layout data from Views[0].
            var view = new ProcessView { Name = "ProcessView" };
            newProcess.AuthoringProcess.Views.Add(view);
            newProcess.Name = process.Name;
            newProcess.BusinessOwner = process.BusinessOwner;
            newProcess.Description = process.Description;
            newProcess.ExpectedDuration = process.ExpectedDuration;
            newProcess.MetaData = process.MetaData;
            newProcess.Priority = process.Priority;
            newProcess.TechnicalOwner = process.TechnicalOwner;
            newProcess.AuthoringProcess.CurrentView = view;

            // Each upgraded code item gets, as its fallback, the first template entry of the
            // matching kind from the application's PropertyTemplates, used when the source names
            // no assembly or type.
            UpgradeCodeItem(process.Exception, newProcess.Exception, newProcess.Application.PropertyTemplates.Exception[0].AssemblyPath, newProcess.Application.PropertyTemplates.Exception[0].Type);

            UpgradeDataFields(process.DataFields, newProcess.DataFields, newProcess.Application.PropertyTemplates.DataFields[0].AssemblyPath, newProcess.Application.PropertyTemplates.DataFields[0].Type);
            UpgradeXmlFields(process.XmlFields, newProcess.XmlFields, newProcess.Application.PropertyTemplates.XmlFields[0].AssemblyPath, newProcess.Application.PropertyTemplates.XmlFields[0].Type);
            UpgradeWorkingHours(process.WorkingHours, newProcess.WorkingHours);

            // Activities are upgraded before lines, because each new line is added by the names of
            // its start and finish activities and is placed relative to their positions.
            UpgradeActivies(process, newProcess);
            UpgradeLines(process, newProcess);

            // The process's own property template and template are copied last, after all child
            // elements exist.
            UpgradePropertyTemplate(process.PropertyTemplate, newProcess.PropertyTemplate, newProcess.Application.PropertyTemplates.Process[0].AssemblyPath, newProcess.Application.PropertyTemplates.Process[0].Type);
            UpgradeTemplate(process.Template, newProcess.Template);
            //turn off the intro as it has already been run.
            (authoringProcess as InteropProcess).WizardDefinition.Status = WizardStatus.EndUserCanceled;
        }

        /// <summary>
        /// Gets the name of the unique.
        /// </summary>
        /// <param name="baseName">Name of the base.</param>
        /// <param name="names">The names.</param>
        private String GetUniqueName(String baseName, System.Collections.IEnumerable names)
        {
            // Passes over the names in their stored order. The suffix goes up each time the
            // current candidate matches, e.g. "Line" against {"line", "Line1"} gives "Line2".
            // Passes repeat until the candidate matches no name in the list.
            int index = 0;
            // Holds the candidate under test; the suffix is always appended to the original
            // baseName, so a match on "Line1" gives "Line2" and never "Line11".
            string newBaseName = baseName;
            bool matched = true;
            while (matched)
            {
                matched = false;
                foreach (string existingName in names)
                {
                    // The third argument true makes this comparison ignore case, so "line" counts
                    // as a duplicate of "Line".
                    if (String.Compare(newBaseName, existingName, true) == 0)
                    {
                        ++index;
                        newBaseName = baseName + index;
                        matched = true;
                    }
                }
            }
            return newBaseName;
        }

        /// <summary>
        /// Upgrades the lines.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="newProcess">The new process.</param>
        private void UpgradeLines(MelneLinFileReader.Process process, MelneLin.ProcessClass newProcess)
        {
            // Holds the final names of lines already added from this source, in order; it is only
            // consulted for renaming, never for the activity names.
            var existingLineNames = new List<string>();
            string newLineName = string.Empty;

            string component;
            // The new process's file name and its project name, or its own name when it has no
            // project, label each log message written for a renamed line.
            var procfileName = newProcess.FileName;
            if (newProcess.AuthoringProcess.Project != null)
                component = newProcess.AuthoringProcess.Project.Name;
            else
                component = newProcess.Name;
            foreach (MelneLinFileReader.Line melneLinLine in process.Lines)
            {
                // The first line always keeps its source name; later ones are renamed only when
                // they clash, ignoring case, with an earlier final name.
                if (existingLineNames.Count > 0)
                    newLineName = GetUniqueName(melneLinLine.Name, existingLineNames);
                else
                    newLineName = melneLinLine.Name;

                // The absolute source coordinates passed here are overwritten below with offsets
                // relative to the start and finish activities.
                MelneLin.Line newLine = newProcess.Lines.Add(newLineName,
                                                             melneLinLine.StartActivity.Name,
                                                             melneLinLine.FinishActivity.Name,
                                                             0,
                                                             melneLinLine.Label,
                                                             melneLinLine.StartX,
                                                             melneLinLine.StartY,
                                                             melneLinLine.FinishX,
                                                             melneLinLine.FinishY);
                existingLineNames.Add(newLineName);

                
                // This comparison is case-sensitive, so any rename made by GetUniqueName is
                // caught; for example, a second "Line" becomes "Line1" and two messages are
                // logged, an information message followed by a warning naming both names.
                if (String.Compare(newLineName, melneLinLine.Name) != 0)
                {
                    string message = String.Format(Resources.DuplicateLineNameWarningMessage, melneLinLine.Name, newLineName);
                    LogMessage(ErrorLevel.Information, component, procfileName, Resources.UpgradeConvertedMessage);
                    LogMessage(ErrorLevel.Warning, component, procfileName, message);
                }


                // Converts each end point from absolute canvas coordinates to an offset from its
                // activity's top-left corner. For example, a start activity at Left 100, Top 50
                // with a start point at (130, 88) gives offsets (30, 38).
                int startXOffset = melneLinLine.StartX - melneLinLine.StartActivity.Left;
                int startYOffset = melneLinLine.StartY - melneLinLine.StartActivity.Top;
                int finishXOffset = melneLinLine.FinishX - melneLinLine.FinishActivity.Left;
                int finishYOffset = melneLinLine.FinishY - melneLinLine.FinishActivity.Top;
                newLine.StartX = startXOffset;
                newLine.StartY = startYOffset;
                newLine.FinishX = finishXOffset;
                newLine.FinishY = finishYOffset;

                // Picks the activity side the line leaves from: within 5 of the top gives Up,
                // within 5 of the bottom gives Down, otherwise within 5 of the left gives Left,
                // and anything else gives Right. With Height 40 and offsets (30, 38), 38 is
                // greater than 35, so Down.
                var startDirection = ProcessViewLineDirections.Down;
                if (startYOffset < 5)
                    startDirection = ProcessViewLineDirections.Up;
                else if (startYOffset > melneLinLine.StartActivity.Height - 5)
                    startDirection = ProcessViewLineDirections.Down;
                else if (startXOffset < 5)
                    startDirection = ProcessViewLineDirections.Left;
                else
                    startDirection = ProcessViewLineDirections.Right;

                // Uses the same 5-unit tests for the finish end. For example, offsets (0, 20) on a
                // 40-high activity pass neither vertical test, and 0 < 5 selects Left.
                var finishDirection = ProcessViewLineDirections.Up;
                if (finishYOffset < 5)
                    finishDirection = ProcessViewLineDirections.Up;
                else if (finishYOffset > melneLinLine.FinishActivity.Height - 5)
                    finishDirection = ProcessViewLineDirections.Down;
                else if (finishXOffset < 5)
                    finishDirection = ProcessViewLineDirections.Left;
                else
                    finishDirection = ProcessViewLineDirections.Right;

                // Layout data comes from the first view of the line's process and is keyed by the
                // line's authoring object; both the maximized and the minimized directions receive
                // the same value.
                ProcessViewLineLayoutData line = ((newLine.Process as MelneLin.ProcessClass).AuthoringProcess.Views[0] as ProcessView).LineLayoutData(((newLine as MelneLin.LineClass).AuthoringLine));
                line.StartDirectionMaximized = startDirection;
                line.StartDirectionMinimized = startDirection;
                line.EndDirectionMaximized = finishDirection;
                line.EndDirectionMinimized = finishDirection;
                line.LabelLocked = false;

                // A pure white source color is replaced by the designer's default line color; any
                // other color keeps its ARGB value, cast to uint.
                if (melneLinLine.Color.ToArgb() == Color.White.ToArgb())
                {
                    var convertToSystemDrawingColor = Utilities.ConvertToSystemDrawingColor(new ProcessActivityDesignerLayoutData().DefaultLineColor);
                    newLine.Color = (uint) convertToSystemDrawingColor.ToArgb();
                }
                else
                    newLine.Color = (uint)melneLinLine.Color.ToArgb();

                newLine.Description = melneLinLine.Description;
                newLine.MetaData = melneLinLine.MetaData;
                newLine.LabelX = melneLinLine.LabelX;
                newLine.LabelY = melneLinLine.LabelY;

                // Each code item gets its own kind of default template: Exception for the line's
                // exception and LineRule for its rule.
                UpgradeCodeItem(melneLinLine.Exception, newLine.Exception, newLine.Application.PropertyTemplates.Exception[0].AssemblyPath, newLine.Application.PropertyTemplates.Exception[0].Type);
                UpgradeCodeItem(melneLinLine.LineRule, newLine.LineRule, newLine.Application.PropertyTemplates.LineRule[0].AssemblyPath, newLine.Application.PropertyTemplates.LineRule[0].Type);

                UpgradePropertyTemplate(melneLinLine.PropertyTemplate, newLine.PropertyTemplate, newLine.Application.PropertyTemplates.Line[0].AssemblyPath, newLine.Application.PropertyTemplates.Line[0].Type);
                UpgradeTemplate(melneLinLine.Template, newLine.Template);
                
                ((newLine as MelneLin.LineClass).AuthoringLine as InteropLine).WizardDefinition.Status = WizardStatus.EndUserCanceled;

                //Add reference to K2Utilities
                if (!newProcess.AuthoringProcess.References.Contains("K2Utilities"))
                {
                    // The assembly is looked for in the folder of the templates config file and
                    // referenced without local copy. It is checked on every line but added at most
                    // once because of the Contains test, and never if the file is missing.
                    string referencePath = Path.Combine(Path.GetDirectoryName(ConfigurationManager.TemplatesConfigFile), "K2Utilities.dll");
                    if (File.Exists(referencePath))
                    {
                        var reference = new AssemblyReference(referencePath) {CopyLocal = false};
                        newProcess.AuthoringProcess.References.Add(reference);
                    }
                }
            }
        }

        /// <summary>
        /// Upgrades the activies.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="newProcess">The new process.</param>
        private void UpgradeActivies(MelneLinFileReader.Process process, MelneLin.ProcessClass newProcess)
        {
            // Activities are processed in source order; the start activity is handled separately
            // because the new process already owns one.
            foreach (MelneLinFileReader.Activity activity in process.Activities)
            {
                // For the start activity, only its name, position, size and color are carried
                // over, onto the existing StartActivity; its rules, fields, events and escalations
                // are not copied.
                if (activity.IsStart)
                {
                    var newActivity = new MelneLin.ActivityClass(newProcess.AuthoringProcess.StartActivity, true);
                    newProcess.AuthoringProcess.StartActivity.Name = activity.Name;
                    newActivity.Top = activity.Top;
                    newActivity.Left = activity.Left;
                    newActivity.Width = activity.Width;
                    newActivity.Height = activity.Height;
                    // The same white-to-default rule as for lines applies, but here it uses the
                    // default activity color.
                    if (activity.Color.ToArgb() == Color.White.ToArgb())
                    {
                        var convertToSystemDrawingColor = Utilities.ConvertToSystemDrawingColor(new ProcessActivityDesignerLayoutData().DefaultActivityColor);
                        newActivity.Color = (uint) convertToSystemDrawingColor.ToArgb();
                    }
                    else
                        newActivity.Color = (uint)activity.Color.ToArgb();
                }
                else
                {
                    // Non-start activities are added by name at their source left and top.
                    MelneLin.Activity newActivity = newProcess.Activities.Add(activity.Name, activity.Left, activity.Top);
                    if (activity.Color.ToArgb() == Color.White.ToArgb())
                    {
                        var convertToSystemDrawingColor = Utilities.ConvertToSystemDrawingColor(new ProcessActivityDesignerLayoutData().DefaultActivityColor);
                        newActivity.Color = (uint) convertToSystemDrawingColor.ToArgb();
                    }
                    else
                        newActivity.Color = (uint)activity.Color.ToArgb();
                    (newActivity as MelneLin.ActivityClass).SetIcon(activity.Icon);
                    newActivity.Description = activity.Description;
                    newActivity.ExpectedDuration = activity.ExpectedDuration;
                    // The height comes from Resources.DefaultActivityHeight rather than from the
                    // source, while the width comes from the source; a value that does not parse
                    // as an integer throws FormatException.
                    newActivity.Height = int.Parse(Resources.DefaultActivityHeight);
                    newActivity.MetaData = activity.MetaData;
                    newActivity.Notes.Height = activity.Notes.Height;
                    newActivity.Notes.Left = activity.Notes.Left;
                    newActivity.Notes.RTF = activity.Notes.RTF;
                    newActivity.Notes.Text = activity.Notes.Text;
                    newActivity.Notes.Top = activity.Notes.Top;
                    newActivity.Notes.Width = activity.Notes.Width;
                    newActivity.Priority = activity.Priority;
                    newActivity.Slots = activity.Slots;
                    newActivity.Transaction = activity.Transaction;
                    newActivity.Width = activity.Width;


                    // Working hours and escalations are copied before the code items.
                    UpgradeWorkingHours(activity.WorkingHours, newActivity.WorkingHours);
                    UpgradeEscalations(activity, newActivity);

                    // Each of the five activity code items gets the first template of its own kind
                    // as its fallback property template.
                    UpgradeCodeItem(activity.DestRule, newActivity.DestRule, newActivity.Application.PropertyTemplates.DestRule[0].AssemblyPath, newActivity.Application.PropertyTemplates.DestRule[0].Type);
                    UpgradeCodeItem(activity.Exception, newActivity.Exception, newActivity.Application.PropertyTemplates.Exception[0].AssemblyPath, newActivity.Application.PropertyTemplates.Exception[0].Type);
                    UpgradeCodeItem(activity.PrecRule, newActivity.PrecRule, newActivity.Application.PropertyTemplates.PrecRule[0].AssemblyPath, newActivity.Application.PropertyTemplates.PrecRule[0].Type);
                    UpgradeCodeItem(activity.StartRule, newActivity.StartRule, newActivity.Application.PropertyTemplates.StartRule[0].AssemblyPath, newActivity.Application.PropertyTemplates.StartRule[0].Type);
                    UpgradeCodeItem(activity.SucRule, newActivity.SucRule, newActivity.Application.PropertyTemplates.SucRule[0].AssemblyPath, newActivity.Application.PropertyTemplates.SucRule[0].Type);

                    UpgradePropertyTemplate(activity.PropertyTemplate, newActivity.PropertyTemplate, newActivity.Application.PropertyTemplates.Activity[0].AssemblyPath, newActivity.Application.PropertyTemplates.Activity[0].Type);
                    UpgradeTemplate(activity.Template, newActivity.Template);

                    // Activity data and XML fields use the process-level default templates, since
                    // they are taken from newProcess.Application and not from the activity.
                    UpgradeDataFields(activity.DataFields, newActivity.DataFields, newProcess.Application.PropertyTemplates.DataFields[0].AssemblyPath, newProcess.Application.PropertyTemplates.DataFields[0].Type);
                    UpgradeXmlFields(activity.XmlFields, newActivity.XmlFields, newProcess.Application.PropertyTemplates.XmlFields[0].AssemblyPath, newProcess.Application.PropertyTemplates.XmlFields[0].Type);
                    
                    // Events are upgraded last, after the rest of the activity has been filled.
                    UpgradeEvents(activity, newActivity);
                    ((newActivity as MelneLin.ActivityClass).AuthoringActivity as InteropActivity).WizardDefinition.Status = WizardStatus.EndUserCanceled;
                }
            }
        }

        /// <summary>
        /// Upgrades the escalations.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="newActivity">The new activity.</param>
        private void UpgradeEscalations(MelneLinFileReader.Activity activity, MelneLin.Activity newActivity)
        {
            // Escalations are added by name in source order; their action and rule code items fall
            // back to the EscAction and EscRule default templates.
            foreach (MelneLinFileReader.Escalation escalation in activity.Escalations)
            {
                MelneLin.Escalation newEscalation = newActivity.Escalations.Add(escalation.Name);
                newEscalation.Description = escalation.Description;
                newEscalation.MetaData = escalation.MetaData;

                UpgradeCodeItem(escalation.Action, newEscalation.Action, newActivity.Application.PropertyTemplates.EscAction[0].AssemblyPath, newActivity.Application.PropertyTemplates.EscAction[0].Type);
                UpgradeCodeItem(escalation.Rule, newEscalation.Rule, newActivity.Application.PropertyTemplates.EscRule[0].AssemblyPath, newActivity.Application.PropertyTemplates.EscRule[0].Type);

                UpgradePropertyTemplate(escalation.PropertyTemplate, newEscalation.PropertyTemplate, newActivity.Application.PropertyTemplates.Escalation[0].AssemblyPath, newActivity.Application.PropertyTemplates.Escalation[0].Type);
                UpgradeTemplate(escalation.Template, newEscalation.Template);
            }
        }

        /// <summary>
        /// Upgrades the code item.
        /// </summary>
        /// <param name="codeItem">The code item.</param>
        /// <param name="newCodeItem">The new code item.</param>
        /// <param name="defaultPropertyTemplateAssembly">The default property template assembly.</param>
        /// <param name="defaultPropertyTemplateType">Type of the default property template.</param>
        private void UpgradeCodeItem(MelneLinFileReader.CodeItem codeItem, MelneLin.CodeItem newCodeItem, string defaultPropertyTemplateAssembly, string defaultPropertyTemplateType)
        {
            // Looks up a non-public instance SetLanguage method on the runtime type; when it is
            // present, it is called with _originalLanguage before the code is written, and when it
            // is absent the language step is skipped.
            MethodInfo setLanguageMethodInfo = newCodeItem.GetType().GetMethod("SetLanguage", BindingFlags.NonPublic | BindingFlags.Instance);
            if (setLanguageMethodInfo != null)
				setLanguageMethodInfo.Invoke(newCodeItem, new object[] { _originalLanguage });
            
            // Code items that implement ICodeItem2 take their code through SetCode; all others
            // take it through the Code property.
            if (newCodeItem is MelneLin.ICodeItem2)
                ((MelneLin.ICodeItem2)newCodeItem).SetCode(codeItem.Code);
            else
                newCodeItem.Code = codeItem.Code;
            newCodeItem.MetaData = codeItem.MetaData;

            // The property template of the code item is copied last, with the caller's defaults
            // used as fallbacks.
            UpgradePropertyTemplate(codeItem.PropertyTemplate, newCodeItem.PropertyTemplate, defaultPropertyTemplateAssembly, defaultPropertyTemplateType);
        }

        /// <summary>
        /// Upgrades the property template.
        /// </summary>
        /// <param name="propertyTemplate">The property template.</param>
        /// <param name="newPropertyTemplate">The new property template.</param>
        /// <param name="defaultAssembly">The default assembly.</param>
        /// <param name="defaultType">Type of the default.</param>
        private void UpgradePropertyTemplate(MelneLinFileReader.PropertyTemplate propertyTemplate, MelneLin.PropertyTemplate newPropertyTemplate, string defaultAssembly, string defaultType)
        {
            // Data and Name are always copied from the source.
            newPropertyTemplate.Data = propertyTemplate.Data;
            newPropertyTemplate.Name = propertyTemplate.Name;
            // The source assembly path and type are kept only as a pair; if either is null or
            // empty, both are replaced by the defaults. For example, a template with a path but an
            // empty type takes the default path and the default type.
            if (String.IsNullOrEmpty(propertyTemplate.AssemblyPath) || String.IsNullOrEmpty(propertyTemplate.Type))
            {
                newPropertyTemplate.AssemblyPath = defaultAssembly;
                newPropertyTemplate.Type = defaultType;
            }
            else
            {
                newPropertyTemplate.AssemblyPath = propertyTemplate.AssemblyPath;
                newPropertyTemplate.Type = propertyTemplate.Type;
            }
        }

        /// <summary>
        /// Upgrades the template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="newTemplate">The new template.</param>
        private void UpgradeTemplate(MelneLinFileReader.Template template, MelneLin.Template newTemplate)
        {
            // All five values are copied unchanged, with no defaults applied, unlike
            // UpgradePropertyTemplate.
            newTemplate.AssemblyPath = template.AssemblyPath;
            newTemplate.Data = template.Data;
            newTemplate.Description = template.Description;
            newTemplate.Name = template.Name;
            newTemplate.Type = template.Type;
        }

        /// <summary>
        /// Upgrades the working hours.
        /// </summary>
        /// <param name="workingHours">The working hours.</param>
        /// <param name="newWorkingHours">The new working hours.</param>
        private void UpgradeWorkingHours(MelneLinFileReader.WorkingHours workingHours, MelneLin.WorkingHours newWorkingHours)
        {
            // Source days are treated as numbered from 1 and the target's WeekDays as indexed from
            // 0, so source Day 1 updates item 0; the target days must already exist, since this
            // loop only updates them.
            foreach (MelneLinFileReader.WeekDay weekDay in workingHours.WeekDays)
            {
                MelneLin.WeekDay newWeekDay = newWorkingHours.WeekDays.Item((weekDay.Day - 1));
                // Hours and minutes are narrowed to short with a plain cast.
                newWeekDay.FromHour = (short)weekDay.FromHour;
                newWeekDay.FromMinute = (short)weekDay.FromMinute;
                newWeekDay.MetaData = weekDay.MetaData;
                newWeekDay.ToHour = (short)weekDay.ToHour;
                newWeekDay.ToMinute = (short)weekDay.ToMinute;
                newWeekDay.Working = weekDay.Working;
                    
            }

            // Exception days, unlike week days, are created new, one for each source entry, by
            // name.
            foreach (MelneLinFileReader.ExceptionDay exceptionDay in workingHours.ExceptionDays)
            {
                MelneLin.ExceptionDay newExceptionDay = newWorkingHours.ExceptionDays.Add(exceptionDay.Name);
                newExceptionDay.Day = (short)exceptionDay.Day;
                newExceptionDay.FromHour = (short)exceptionDay.FromHour;
                newExceptionDay.FromMinute = (short)exceptionDay.FromMinute;
                newExceptionDay.MetaData = exceptionDay.MetaData;
                newExceptionDay.Month = (short)exceptionDay.Month;
                newExceptionDay.ToHour = (short)exceptionDay.ToHour;
                newExceptionDay.ToMinute = (short)exceptionDay.ToMinute;
                newExceptionDay.Working = exceptionDay.Working;
            }

            UpgradePropertyTemplate(workingHours.PropertyTemplate, newWorkingHours.PropertyTemplate, newWorkingHours.Application.PropertyTemplates.WorkingHours[0].AssemblyPath, newWorkingHours.Application.PropertyTemplates.WorkingHours[0].Type);
            // UseParent is copied after the days and the property template, so those values are
            // kept in the target whatever the flag says.
            newWorkingHours.UseParent = workingHours.UseParent;
        }

        /// <summary>
        /// Upgrades the events.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="newActivity">The new activity.</param>
        private void UpgradeEvents(MelneLinFileReader.Activity activity, MelneLin.Activity newActivity)
        {
            foreach (MelneLinFileReader.Event melneLinEvent in activity.Events)
            {
                MelneLin.Event newEvent = null;
                // Source type 1 gives a server event, 2 a client event and 3 an IPC event; any
                // other value also gives a server event.
                switch (melneLinEvent.Type)
                {
                    case 1:
                        newEvent = newActivity.Events.AddServerEvent(melneLinEvent.Name);
                        break;

                    case 2:
                        newEvent = newActivity.Events.AddClientEvent(melneLinEvent.Name);
                        break;
                    case 3:
                        newEvent = newActivity.Events.AddIPCEvent(melneLinEvent.Name);
                        break;

                    default:
                        newEvent = newActivity.Events.AddServerEvent(melneLinEvent.Name);
                        break;
                }

                // Copied after the event is created; each upgraded event then gets
                // Resources.DefaultEventIcon rather than an icon from the source.
                newEvent.Description = melneLinEvent.Description;
                newEvent.ExpectedDuration = melneLinEvent.ExpectedDuration;
                newEvent.MetaData = melneLinEvent.MetaData;
                newEvent.Priority = melneLinEvent.Priority;
                newEvent.Transaction = melneLinEvent.Transaction;
                (newEvent as MelneLin.EventClass).SetIcon(Resources.DefaultEventIcon);

                // The event's code item falls back to the EventCodeItem default template and its
                // exception to the Exception default template.
                UpgradeCodeItem(melneLinEvent.CodeItem, newEvent.CodeItem, newEvent.Application.PropertyTemplates.EventCodeItem[0].AssemblyPath, newEvent.Application.PropertyTemplates.EventCodeItem[0].Type);
                UpgradeCodeItem(melneLinEvent.Exception, newEvent.Exception, newEvent.Application.PropertyTemplates.Exception[0].AssemblyPath, newEvent.Application.PropertyTemplates.Exception[0].Type);

                UpgradePropertyTemplate(melneLinEvent.PropertyTemplate, newEvent.PropertyTemplate, newEvent.Application.PropertyTemplates.Event[0].AssemblyPath, newEvent.Application.PropertyTemplates.Event[0].Type);
                UpgradeTemplate(melneLinEvent.Template, newEvent.Template);
                ((newEvent as MelneLin.EventClass).AuthoringEvent as InteropEvent).WizardDefinition.Status = WizardStatus.EndUserCanceled;
            }
        }

        /// <summary>
        /// Upgrades the data fields.
        /// </summary>
        /// <param name="dataFields">The data fields.</param>
        /// <param name="newDataFields">The new data fields.</param>
        /// <param name="defaultAssembly">The default assembly.</param>
        /// <param name="defaultType">Type of the default.</param>
        private void UpgradeDataFields(MelneLinFileReader.DataFields dataFields, MelneLin.DataFields newDataFields, string defaultAssembly, string defaultType)
        {
            // Fields are added by name in source order; the data type is converted with a direct
            // cast between the two enums.
            foreach (MelneLinFileReader.DataField dataField in dataFields)
            {
                MelneLin.DataField newDataField = newDataFields.Add(dataField.Name);
                newDataField.Audit = dataField.Audit;
                newDataField.Hidden = dataField.Hidden;
                newDataField.MetaData = dataField.MetaData;
                newDataField.OnDemand = dataField.OnDemand;
                newDataField.Type = (MelneLin.EnumDataType)dataField.Type;
                newDataField.Value = dataField.Value;
            }

            // The property template of the collection is copied after all of its fields.
            UpgradePropertyTemplate(dataFields.PropertyTemplate, newDataFields.PropertyTemplate, defaultAssembly, defaultType);
        }

        /// <summary>
        /// Upgrades the XML fields.
        /// </summary>
        /// <param name="xmlFields">The XML fields.</param>
        /// <param name="newXmlFields">The new XML fields.</param>
        /// <param name="defaultAssembly">The default assembly.</param>
        /// <param name="defaultType">Type of the default.</param>
        private void UpgradeXmlFields(MelneLinFileReader.XmlFields xmlFields, MelneLin.XmlFields newXmlFields, string defaultAssembly, string defaultType)
        {
            // Schema and Xsl are copied as they are, together with the same flags used for data
            // fields.
            foreach (MelneLinFileReader.XmlField xmlField in xmlFields)
            {
                MelneLin.XmlField newXmlField = newXmlFields.Add(xmlField.Name);
                newXmlField.Audit = xmlField.Audit;
                newXmlField.Hidden = xmlField.Hidden;
                newXmlField.MetaData = xmlField.MetaData;
                newXmlField.OnDemand = xmlField.OnDemand;
                newXmlField.Schema = xmlField.Schema;
                newXmlField.Xsl = xmlField.Xsl;
            }

            // As for data fields, the collection's property template is copied once, after its
            // items.
            UpgradePropertyTemplate(xmlFields.PropertyTemplate, newXmlFields.PropertyTemplate, defaultAssembly, defaultType);
        }

        /// <summary>
        /// Determines the language.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public static string DetermineLanguage(string fileName)
        {
            // Loads without a templates config; a missing file raises FileNotFoundException
            // instead of returning null.
            MelneLinFileReader.Process proc = OpenFile(fileName, null);
            if (proc != null)
                return DetermineLanguageFromProcess(proc);

            // Reached only when the loader returns no process.
            return null;
        }

        /// <summary>
        /// Determines the language from process.
        /// </summary>
        /// <param name="process">The process.</param>
        private static string DetermineLanguageFromProcess(MelneLinFileReader.Process process)
        {
            // Samples the process exception and, for each activity, its five rule and exception
            // code items plus each event's code item; line and escalation code is not sampled.
            var languages = new List<string>();
            languages.Add(LanguageHelpers.DetermineLanguageFromCode(process.Exception.Code));
            foreach (MelneLinFileReader.Activity activity in process.Activities)
            {
                languages.Add(LanguageHelpers.DetermineLanguageFromCode(activity.DestRule.Code));
                languages.Add(LanguageHelpers.DetermineLanguageFromCode(activity.Exception.Code));
                languages.Add(LanguageHelpers.DetermineLanguageFromCode(activity.PrecRule.Code));
                languages.Add(LanguageHelpers.DetermineLanguageFromCode(activity.StartRule.Code));
                languages.Add(LanguageHelpers.DetermineLanguageFromCode(activity.SucRule.Code));
                foreach (MelneLinFileReader.Event evt in activity.Events)
                {
                    languages.Add(LanguageHelpers.DetermineLanguageFromCode(evt.CodeItem.Code));
                }
            }

            // Null results are not counted; "vb" adds to the VB tally, and any other non-null
            // result counts as C#.
            int vbResult = 0;
            int csResult = 0;

            // For example, results {"vb", null, "vb"} give vbResult 2 and csResult 0, so "vb" is
            // returned; {"vb", "cs"} gives a mixed tally and null.
            foreach (var result in languages)
            {
                if(result != null)
                {
                    if (result == "vb")
                        vbResult++;
                    else
                        csResult++;
                }
            }

            //return null if no code items to evaluate langauge
            if (vbResult == 0 && csResult == 0)
                return null;

            //return VB if vb appears to be only language
            if (vbResult > 0 && csResult == 0)
                return "vb";

            //return C# if c# appears to be only language
            if (vbResult == 0 && csResult > 0)
                return "cs";

            //if scripting languages look to be mixed, return null
            return null;
        }
    }
}
