/*
 * Drives a Visual Studio template that generates a wizard project and a design project. When
 * $exclusiveproject$ is "true", RunStarted shows a StartPage dialog, derives project and class
 * names from its answers and writes them as one ';'-separated record to params.kwpx. When the flag
 * is present but not "true", ReadWizardData loads that record from the parent of the destination
 * directory into the replacement tokens. A cancel sets _cancelled, which stops project items from
 * being added and makes RunFinished do nothing. Otherwise RunFinished renames the generated
 * projects, copies icons, edits resources and build properties, and with two or more projects sets
 * the startup project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using EnvDTE;
using System.IO;
using Microsoft.VisualStudio.TemplateWizard;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.VisualDesigners;
using System.Runtime.InteropServices;
using SourceCode.Configuration;

namespace SourceCode.Workflow.WizardSDK
{
    /// <summary>
    /// A wizard implementation of the IWizard Visual Studio Interface. This class holds
    /// the properties used for the 2 projects that are being generated. 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("7C61ADD8-369B-4af3-B2D7-2F134DF1EC0C")]
    public class SDKWizard : IWizard
    {
        /// <summary>
        /// Chooses which extender item the design project keeps; WWF is the default value until
        /// ReadWizardData sets it.
        /// </summary>
        private enum ExtenderType
        {
            WWF,
            Code
        }

        /// <summary>
        /// Automation object taken from RunStarted. RunFinished and the resource editing use it, so
        /// RunStarted must run first on the same instance.
        /// </summary>
        DTE newDte;
        /// <summary>
        /// Cleaned project names, set by SaveWizardData or from record fields 1 and 5. When a name
        /// is null or empty, the matching Set...Environment method does nothing.
        /// </summary>
        string _safewizardProj;
        string _safedesignProj;
        /// <summary>
        /// Full path of the params.kwpx file that ReadFromTempFile last looked for.
        /// </summary>
        string _paramFile;
        /// <summary>
        /// Icon source paths read from record fields 13 and 14. SaveWizardData declares locals with
        /// these names, so only ReadWizardData assigns these fields.
        /// </summary>
        string _wizardIcon;
        string _designIcon;
        /// <summary>
        /// Set by the Cancel button, by a dialog that was not shown, or by a missing params file.
        /// Once true, ShouldAddProjectItem returns false and RunFinished skips all setup.
        /// </summary>
        bool _cancelled;
        string _outPath = string.Empty;
        /// <summary>
        /// Stays WWF, the first enum member, unless field 15 reads "False".
        /// </summary>
        ExtenderType _extType;
        #region IWizard Members

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        public void ProjectFinishedGenerating(Project project)
        {
        }

        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        public void RunFinished()
        {
            try
            {
                if (_cancelled == false)
                {
                    Solution sln = newDte.Solution;
                    Projects projs = sln.Projects;

                    // With exactly one project, only the project at index 1 is set up as the
                    // design project. With more, only the project at index 2 is set up and, if it
                    // has a name, made the startup project. With zero projects nothing happens.
                    if (projs.Count == 1)
                    {
                        SetDesignProjectEnvironment(projs);
                    }
                    else if (projs.Count > 1)
                    {
                        SetWizardProjectEnviroment(projs);
                        if (_safewizardProj != null && _safewizardProj != string.Empty)
                        {
                            SetSolutionEnvironment(sln);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            newDte = automationObject as DTE;

            // There are three cases. A flag of "true" shows the dialog and writes the record. A
            // flag present but not "true" reads the record into the tokens. No flag and a root
            // name containing "xaml" reads names from the first project in the open solution.
            if (replacementsDictionary.ContainsKey("$exclusiveproject$"))
            {
                if (replacementsDictionary["$exclusiveproject$"].ToLower() == "true")
                {
                    StartPage myWindow = new StartPage();
                    SourceCode.Framework.IModalWindow modalWindow = ModalWindow.ShowModalWindow(newDte.MainWindow.HWnd, myWindow, new Size(544, 200), false);

                    modalWindow.IsDefaultButtonBehaviourEnabled = true;
                    modalWindow.CreateButtonArea(true);
                    modalWindow.ShowButton(SourceCode.Framework.ModalWindowButtonTypes.Next);
                    modalWindow.ShowButton(SourceCode.Framework.ModalWindowButtonTypes.Cancel);
                    modalWindow.CancelClicked += new EventHandler<SourceCode.Framework.ModalWindowButtonClickEventArgs>(myWindow_CancelClicked);
                    modalWindow.Show();

                    // The record is written to this directory. The reading pass looks in the
                    // parent of its own destination directory, so the projects are expected to sit
                    // in sibling folders under it.
                    string s = replacementsDictionary["$destinationdirectory$"].ToString();
                    
                    // Shown is checked only after Show returns. When it is false, the run is
                    // marked cancelled and WizardCancelledException makes Visual Studio abort the
                    // template.
                    if (myWindow.Shown == true)
                    {
                        SaveWizardData(s, myWindow);
                    }
                    else
                    {
                        _cancelled = true;
                        throw new WizardCancelledException();
                    }
                }
                else
                {
                    ReadWizardData(replacementsDictionary);
                }
            }
            else
            {
                // Item templates whose root name contains "xaml" take their design names from the
                // open solution instead of from params.kwpx.
                if (replacementsDictionary["$rootname$"].Contains("xaml") == true)
                {
                    ReadWizardData(replacementsDictionary, true);
                }
            }
        }

        void myWindow_CancelClicked(object sender, SourceCode.Framework.ModalWindowButtonClickEventArgs e)
        {
            _cancelled = true;
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            if (_cancelled == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        private void WriteToTempFile(StringBuilder sb, string baseDirectory)
        {
            // Append is false, so any earlier params.kwpx is overwritten. The path is joined with
            // a backslash, so baseDirectory should not end in a separator.
            StreamWriter sw = new StreamWriter(baseDirectory + "\\params.kwpx", false, Encoding.UTF8);
            sw.Write(sb.ToString());
            sw.Close();
        }

        private string[] ReadFromTempFile(string baseDirectory)
        {
            string line;
            // Strips the last path segment: "C:\Work\Sln\DesignX" gives "C:\Work\Sln". A path with
            // no backslash makes LastIndexOf return -1, and Remove then throws.
            int intpos = baseDirectory.LastIndexOf("\\");
            int intlen = baseDirectory.Length;
            string newDir = baseDirectory.Remove(intpos, intlen - intpos);

            _paramFile = Path.Combine(newDir, "params.kwpx");

            if (File.Exists(_paramFile))
            {

                StreamReader sr = new StreamReader(_paramFile);

                // The whole record is expected on the first line, since WriteToTempFile writes it
                // with no line breaks.
                line = sr.ReadLine();

                while (sr.ReadLine() != null)
                {
                    line += sr.ReadLine();
                }

                sr.Close();

                // Fields are split on ';', so a name that contains ';' shifts every later index
                // (SaveWizardData turns ';' in the descriptions into ',').
                return line.Split(";".ToCharArray());
            }
            else
            {
                // A missing file is treated as a cancel: null makes ReadWizardData return without
                // filling any tokens.
                _cancelled = true;
                return null;
            }
        }

        private void SaveWizardData(string dir, StartPage window)
        {
            string _automationGuid = Guid.NewGuid().ToString();
            // Names are prefixed or suffixed, then spaces and dots are removed: a
            // WizardProjectName of "My Tool.v2" gives "WizardMyToolv2".
            string _wizardProjectName = ("Wizard" + window.WizardProjectName).Replace(" ", "").Replace(".", "");
            string _wizardDefaultWizard = (window.WizardProjectName + "DefaultWizard").Replace(" ", "").Replace(".","");
            string _wizardPropertyWizard = (window.WizardProjectName + "PropertyWizard").Replace(" ", "").Replace(".", "");
            // A null description stays null and is appended as an empty field.
            string _wizardDescription = window.WizardDescription == null ? null : window.WizardDescription.Replace(";", ",");
            string _wizardIcon = window.WizardIcon;
            // Format "B" wraps the GUID in braces, which ReadWizardData strips again.
            String _wizardObjectWizardGUID = Guid.NewGuid().ToString("B").Replace(" ", "");
            String _wizardPropertyWizardGUID = Guid.NewGuid().ToString("B").Replace(" ", "");
            string _designGuid = Guid.NewGuid().ToString();
            string _designProjectName = ("Design" + window.DesignProjectName).Replace(" ", "").Replace(".", "");
            string _designEvent = (window.DesignProjectName + "Event").Replace(" ", "").Replace(".", "");
            string _designEventItem = (window.DesignProjectName + "EventItem").Replace(" ", "").Replace(".", "");
            string _designPropWizardDef = (window.DesignProjectName + "PropertyWizardDefinition").Replace(" ", "").Replace(".", "");
            string _designWizardDef = (window.DesignProjectName + "WizardDefinition").Replace(" ", "").Replace(".", "");
            // The match ignores case and "server" is tested first. A value containing neither word
            // is written unchanged.
            string _typeOfEventHandler= window.WizardObjectType;
            if (_typeOfEventHandler.ToLower().Contains("server"))
            {
                _typeOfEventHandler = "Server";
            }
            else if (_typeOfEventHandler.ToLower().Contains("client"))
            {
                _typeOfEventHandler = "Client";
            }
            string _designDescription = window.DesignDescription == null ? null : window.DesignDescription.Replace(";", ",");
            string _designIcon = window.DesignIcon;
            bool _designWWFExtender = window.WorkflowExtender;
            bool _designCodeExtender = window.CodeExtender;

            // The build output path is the directory of the configuration file's path.
            _outPath = System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.FilePath);

            // The append order below is the index contract for ReadWizardData: 0 automation GUID,
            // 1–10 names and event type, 11–12 descriptions, 13–14 icon paths, 15–16 extender
            // flags, 17–18 wizard GUIDs, 19 the design name as typed, 20 output path. The trailing
            // ';' adds one empty element after the split.
            StringBuilder sb = new StringBuilder();
            sb.Append(_automationGuid + ";");
            sb.Append(_wizardProjectName + ";");
            sb.Append(_wizardDefaultWizard + ";");
            sb.Append(_wizardPropertyWizard + ";");
            sb.Append(_designGuid + ";");
            sb.Append(_designProjectName + ";");
            sb.Append(_designEvent + ";");
            sb.Append(_designEventItem + ";");
            sb.Append(_designPropWizardDef + ";");
            sb.Append(_designWizardDef + ";");
            sb.Append(_typeOfEventHandler + ";");
            sb.Append(_wizardDescription + ";");
            sb.Append(_designDescription + ";");
            sb.Append(_wizardIcon + ";");
            sb.Append(_designIcon + ";");
            sb.Append(_designWWFExtender.ToString() + ";");
            sb.Append(_designCodeExtender.ToString() + ";");
            sb.Append(_wizardObjectWizardGUID + ";");
            sb.Append(_wizardPropertyWizardGUID + ";");
            sb.Append(window.DesignProjectName + ";");
            sb.Append(_outPath + ";");

            // Stored so that RunFinished on this same instance can rename the projects.
            _safedesignProj = _designProjectName;
            _safewizardProj = _wizardProjectName;

            WriteToTempFile(sb, dir);
        }

        private void ReadWizardData(Dictionary<string, string> replacementsDictionary)
        {
            string s = replacementsDictionary["$destinationdirectory$"].ToString();
            _outPath = System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.FilePath);

            string[] properties = ReadFromTempFile(s);

            if (_cancelled == false && properties != null)
            {
                _safewizardProj = properties[1];
                _safedesignProj = properties[5];

                // Braces are removed so each token holds the bare GUID whichever format was
                // written.
                replacementsDictionary["$wizardprojectguid$"] = properties[0].Replace("{", "").Replace("}", "");
                replacementsDictionary["$safewizardprojectname$"] = properties[1];
                replacementsDictionary["$safewizardobjectwizardname$"] = properties[2];
                replacementsDictionary["$safewizardpropertywizardname$"] = properties[3];

                replacementsDictionary["$designprojectguid$"] = properties[4].Replace("{", "").Replace("}", "");
                replacementsDictionary["$safedesignprojectname$"] = properties[5];
                replacementsDictionary["$safedesigneventname$"] = properties[6];
                replacementsDictionary["$safedesigneventitemname$"] = properties[7];
                replacementsDictionary["$safedesignpropertywizarddefname$"] = properties[8];
                replacementsDictionary["$safedesignwizarddefname$"] = properties[9];
                replacementsDictionary["$safetypeofevent$"] = properties[10];
                replacementsDictionary["$wizardprojectdesc$"] = properties[11];
                replacementsDictionary["$designprojectdesc$"] = properties[12];
                _wizardIcon = properties[13];
                _designIcon = properties[14];

                // Keeps only the file name: "C:\Icons\a.ico" has its last backslash at 8, and
                // Remove(0, 9) leaves "a.ico". With no backslash, the index is -1 and nothing is
                // removed.
                int idip = _designIcon.LastIndexOf("\\");
                int iwip = _wizardIcon.LastIndexOf("\\");

                string sdip = _designIcon.Remove(0, idip + 1);
                string swip = _wizardIcon.Remove(0, iwip + 1);

                replacementsDictionary["$safedesignicon$"] = sdip;
                replacementsDictionary["$safewizardicon$"] = swip;

                // Parses the "True"/"False" text written by bool.ToString. True selects WWF
                // whatever field 16 holds.
                if (bool.Parse(properties[15]) == true)
                {
                    _extType = ExtenderType.WWF;
                    replacementsDictionary["$safewizardwwfextender$"] = "WindowsWorkflowExtender";
                }
                else
                {
                    _extType = ExtenderType.Code;
                    replacementsDictionary["$safewizardwwfextender$"] = "CodeExtender";
                }

                // Passed through as the raw "True" or "False" text.
                replacementsDictionary["$safewizardceextender$"] = properties[16];

                replacementsDictionary["$wizardobjectwizardguid$"] = properties[17].Replace("{", "").Replace("}", "");
                replacementsDictionary["$wizardpropertywizardguid$"] = properties[18].Replace("{", "").Replace("}", "");
                // Field 19 is the design name as the user typed it, before any prefix or cleanup.
                replacementsDictionary["$xomlextender$"] = properties[19];
                replacementsDictionary["$buildpath$"] = _outPath;
            }
        }

        /// <summary>
        /// Reads names back from the project at index 1. It takes the first item whose name
        /// contains "Event" but not "EventItem", the first containing "EventItem", and the
        /// RootNamespace property. ".cs" is removed from both item names, and a name with no match
        /// stays empty.
        /// </summary>
        private void ReadWizardData(Dictionary<string, string> replacementsDictionary, bool isWizardPage)
        {
            Project designProj = newDte.Solution.Projects.Item(1);
            Properties props = designProj.Properties;

            string designEvtHandlr = string.Empty;
            string designEvtItemHandlr = string.Empty;

            foreach (ProjectItem item in designProj.ProjectItems)
            {
                // Every "EventItem" name also contains "Event", so it has to be excluded here. The
                // empty checks keep the first match of each kind.
                if (designEvtHandlr == string.Empty && item.Name.Contains("Event") == true && item.Name.Contains("EventItem") == false)
                {
                    designEvtHandlr = item.Name.ToString();
                }

                if (designEvtItemHandlr == string.Empty && item.Name.Contains("EventItem") == true)
                {
                    designEvtItemHandlr = item.Name.ToString();
                }
            }

            string RootNamespace = props.Item("RootNamespace").Value.ToString();

            replacementsDictionary["$safedesignprojectname$"] = RootNamespace;
            replacementsDictionary["$safedesigneventname$"] = designEvtHandlr.Replace(".cs", "");
            replacementsDictionary["$safedesigneventitemname$"] = designEvtItemHandlr.Replace(".cs", "");
        }

        private void SetDesignProjectEnvironment(Projects proj)
        {
            try
            {
                if (_safedesignProj != string.Empty && _safedesignProj != null)
                {
                    // The project is renamed to the cleaned design name.
                    proj.Item(1).Name = _safedesignProj;
                    ProjectItem projIcon = null;

                    if (_designIcon != string.Empty && _designIcon != null)
                    {
                        // AddFromFileCopy copies the icon into the project's Resources folder. The
                        // returned item's Name later forms the resource path.
                        projIcon = proj.Item(1).ProjectItems.Item(("Resources")).ProjectItems.AddFromFileCopy(_designIcon);
                    }

                    // Only the extender matching _extType is kept; the other item is deleted.
                    if (_extType == ExtenderType.Code)
                    {
                        proj.Item(1).ProjectItems.Item("WindowsWorkflowExtender").Delete();
                    }
                    else
                    {
                        proj.Item(1).ProjectItems.Item("CodeExtender").Delete();
                    }

                    ProjectItem resProjItem = proj.Item(1).ProjectItems.Item("Properties").ProjectItems.Item("Resources.resx");
                    // Sets CustomToolNamespace so the generated Resources class uses the project's
                    // new name as its namespace.
                    resProjItem.Properties.Item("CustomToolNamespace").Value = _safedesignProj;
                    if (projIcon != null)
                    {
                        // The path is relative to the resx file in Properties, pointing at the
                        // copied icon in Resources.
                        AddResourcesToResourceFile(@"..\Resources\" + projIcon.Name, resProjItem, "DesignerIcon");
                    }

                    resProjItem = null;

                    Properties projprops = proj.Item(1).Properties;
                    projprops.Item("AssemblyName").Value = _safedesignProj;

                    // Probes SDK folders in a fixed order and uses the first gacutil.exe found to
                    // install the built assembly into the GAC after each build. /f forces the
                    // install. If none is found, PostBuildEvent is left unchanged.
                    if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v7.0A\Bin\NETFX 4.0 Tools\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v7.0A\Bin\NETFX 4.0 Tools\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v7.0A\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v7.0A\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft Visual Studio 8\SDK\v2.0\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft Visual Studio 8\SDK\v2.0\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft Visual Studio 9.0\SDK\v3.5\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft Visual Studio 9.0\SDK\v3.5\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v6.0A\bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v6.0A\bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }

                    //Get directory where build path is supposed to be.
                    string outputPath = System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.FilePath);
                    // Only the active configuration's OutputPath is changed.
                    proj.Item(1).ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value = outputPath;
                    _outPath = outputPath;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetWizardProjectEnviroment(Projects proj)
        {
            try
            {
                if (_safewizardProj != string.Empty && _safewizardProj != null)
                {
                    // The wizard project is at index 2; its icon is copied but no resx entry is
                    // added for it here.
                    proj.Item(2).Name = _safewizardProj;

                    ProjectItem projIcon = null;

                    if (!string.IsNullOrEmpty(_wizardIcon))
                    {
                        projIcon = proj.Item(2).ProjectItems.Item(("Resources")).ProjectItems.AddFromFileCopy(_wizardIcon);
                    }
                    ProjectItem refItem = proj.Item(2).ProjectItems.Item("Properties").ProjectItems.Item("Resources.resx");
                    refItem.Properties.Item("CustomToolNamespace").Value = _safewizardProj;

                    Properties projprops = proj.Item(2).Properties;
                    projprops.Item("AssemblyName").Value = _safewizardProj;

                    if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v7.0A\Bin\NETFX 4.0 Tools\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v7.0A\Bin\NETFX 4.0 Tools\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v7.0A\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v7.0A\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft Visual Studio 8\SDK\v2.0\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft Visual Studio 8\SDK\v2.0\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft Visual Studio 9.0\SDK\v3.5\Bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft Visual Studio 9.0\SDK\v3.5\Bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }
                    else if (File.Exists(GetProgramFilesx86() + @"\Microsoft SDKs\Windows\v6.0A\bin\gacutil.exe") == true)
                    {
                        projprops.Item("PostBuildEvent").Value = string.Format(@"""{0}\Microsoft SDKs\Windows\v6.0A\bin\gacutil.exe"" /i ""$(TargetPath)"" /f", GetProgramFilesx86());
                    }

                    //Get directory where build path is supposed to be.
                    string outputPath = System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.FilePath);
                    proj.Item(2).ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value = outputPath;
                    _outPath = outputPath;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetSolutionEnvironment(Solution solution)
        {
            if (_safewizardProj != null)
            {
                // The startup project is chosen by project name, which was set from the same
                // field.
                solution.Properties.Item("StartupProject").Value = _safewizardProj;
            }
        }

        private void SetWizardPageEnvironment(Projects proj)
        {

        }

        #region private methods

        private void OpenResourceFileInTextViewAndActivate(ProjectItem resFileToOpen)
        {
            // Opened in text view so that the XML can be edited through the text selection.
            resFileToOpen.Open(Constants.vsViewKindTextView);
            resFileToOpen.Document.Activate();
        }

        private void AddResourcesToResourceFile(string ControlsHtml, ProjectItem resXFile, string resName)
        {
            ProjectItem resProjItem = resXFile;

            if (resProjItem == null)
            { return; }

            this.OpenResourceFileInTextViewAndActivate(resProjItem);

            // ActiveDocument is the resx file that was just activated.
            TextSelection sel = newDte.ActiveDocument.Selection as TextSelection;

            //Position Anchor before </root> closing tag.
            sel.EndOfDocument(false);
            // Puts the cursor at the first column of the last line, so the inserted text goes
            // before the closing root tag when that tag sits alone on the last line.
            sel.StartOfLine(vsStartOfLineOptions.vsStartOfLineOptionsFirstColumn, false);

            //Insert Resource line.
            AddResourcesXmlAtSelection(resName, ControlsHtml, sel);

            //Close Resource File.
            resProjItem.Document.Close(vsSaveChanges.vsSaveChangesYes);
        }

        /// <summary>
        /// Writes a ResXFileRef data entry. The type after ';' in the value tells the resource
        /// reader how to load the file, and extensions other than png, ico and xaml get no type.
        /// </summary>
        private void AddResourcesXmlAtSelection(string name, string value, TextSelection AddLocation)
        {
            //Process resource text as per XML-Resource file.
            string ExtendedValue = string.Empty;
            // Tests the last four characters: "..\Resources\a.ico" ends in ".ico" and gets the
            // Icon type. A value shorter than four characters makes Substring throw.
            if (value.Substring(value.Length - 4).ToLower().Contains("png") == true)
            {
                ExtendedValue = ";System.Drawing.Bitmap, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
            }
            else if(value.Substring(value.Length - 4).ToLower().Contains("ico") == true)
            {
                ExtendedValue = ";System.Drawing.Icon, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
            }
            else if (value.Substring(value.Length - 4).ToLower().Contains("xaml") == true)
            {
                ExtendedValue = ";System.Byte[], mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
            }

            // The vsInsertFlags value passed to Insert sets where the cursor ends up
            // after the text.
            AddLocation.Insert("<data name=\"" + name + "\" type=\"System.Resources.ResXFileRef, System.Windows.Forms\" >" + "\r", (int)vsInsertFlags.vsInsertFlagsInsertAtEnd);
            // Each inserted line ends with "\r".
            AddLocation.Insert("<value>" + value + ExtendedValue + "</value>" + "\r", (int)vsInsertFlags.vsInsertFlagsInsertAtEnd);
            AddLocation.Insert("</data>" + "\r", (int)vsInsertFlags.vsInsertFlagsInsertAtEnd);
        }

        private string GetProgramFilesx86()
        {
            // A 64-bit process, or a 32-bit process on 64-bit Windows where PROCESSOR_ARCHITEW6432
            // is set, reads ProgramFiles(x86); any other process reads ProgramFiles.
            if (8 == IntPtr.Size
                || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

#endregion
    }
}
