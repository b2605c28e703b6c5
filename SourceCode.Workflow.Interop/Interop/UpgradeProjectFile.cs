using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using SourceCode.Configuration;
using SourceCode.Workflow.Design;
using IProject = SourceCode.Framework.IProject;
using Process = SourceCode.Workflow.Authoring.Process;
using SubProject = SourceCode.ProjectSystem.SubProject;
using AssemblyReference = SourceCode.ProjectSystem.AssemblyReference;
using ProjectReference = SourceCode.ProjectSystem.ProjectReference;
using IProjectFile = SourceCode.Framework.IProjectFile;
using SourceCode.Framework;

namespace SourceCode.Workflow.Interop
{
	/// <summary>
	/// Class used to perform the upgrade from a MelneLin Project file (MelneLinFileReader.Project) 
	/// to a K# Project File (K2BuildProject).
	/// </summary>
	public class UpgradeProjectFile : FileUpgrade
	{
		private string _outputPath;
		private string _fileName;
		private MelneLinFileReader.Project _project;
		private bool _backupFile;
		private string _backupPath;
		private IUpgradeLogger _upgradeLogger;
		private EnvironmentSettings.Client.EnvironmentSettingsManager _environmentSettingsManager;
		private IServiceProvider _serviceProvider;
		private string _importsCodeSnippet = string.Empty;

		/// <summary>
		/// Default constructor
		/// </summary>
		public UpgradeProjectFile()
		{
			this.PossibleFileExtensionsList.Add(".kpj");
		}

		/// <summary>
		/// <see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/>
		/// </summary>
		/// <param name="fileName"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <param name="outputPath"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <param name="backupFile"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <param name="backupPath"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <param name="upgradedFullyQualifiedFileName"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <param name="upgradeLogger"><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></param>
		/// <returns><see cref="SourceCode.Framework.UpgradeFile.OnUpgradeFile"/></returns>
		/// <exception cref="System.IO.FileNotFoundException">This exception is thrown when the <paramref name="fileName"/> does not exist.</exception>
		/// <exception cref="System.Exception">This exception is thrown when the project defined by the <paramref name="fileName"/> cannot be loaded.</exception>
		/// <exception cref="System.IO.FileNotFoundException">This exception is thrown when the schema file (*.2003 config file) used to load the MelneLin Project file does not exist.</exception>
		/// <exception cref="System.Exception">This exception is thrown when any exception occurs upgrading the MelneLin project file.</exception>
		protected override int OnUpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath, out string upgradedFullyQualifiedFileName, IUpgradeLogger upgradeLogger, object parent, string language)
		{
			this._outputPath = outputPath;
			this._fileName = fileName;
			this._backupFile = backupFile;
			this._backupPath = backupPath;
			this._upgradeLogger = upgradeLogger;
			upgradedFullyQualifiedFileName = string.Empty;
			this._serviceProvider = parent as IServiceProvider;

			try
			{
				if (!File.Exists(fileName))
					throw new FileNotFoundException(Resources.FileNotFoundExceptionMessage, fileName);

				if (!Directory.Exists(outputPath))
					Directory.CreateDirectory(outputPath);

                // Look for the schema file through the templates config file of the ConfigurationManager.
                string schemaConfigFullPath = SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile;

                // Check that the schema file exists:
                if (string.IsNullOrEmpty(schemaConfigFullPath) || !File.Exists(schemaConfigFullPath))
                    throw new FileNotFoundException(Resources.FileNotFound2003ConfigExceptionMessage, schemaConfigFullPath);

                MelneLinFileReader.Project project = MelneLinFileReader.Project.LoadFromFile(fileName, schemaConfigFullPath);

				if (project == null)
				{
					this.LogMessage(ErrorLevel.Error, "", fileName, Resources.ProjectLoadException);
					throw new Exception(Resources.ProjectLoadException);
				}

                this.UpgradeProjectInternal(project, outputPath, out upgradedFullyQualifiedFileName);
			}
			catch (Exception ex)
			{
				// Any failure, including a missing input file or schema file, reaches the caller
				// as a general Exception with the cause attached as its inner exception.
				throw new Exception(Resources.ProjectUpgradeException, ex);
			}

			// The original file is moved only after a successful upgrade. A failure above throws
			// before this point, so the source stays in place. Errors from the move itself are not
			// wrapped.
			if (backupFile)
			{
				if (!Directory.Exists(backupPath))
					Directory.CreateDirectory(backupPath);

				File.Move(fileName, Path.Combine(backupPath, Path.GetFileName(fileName)));
			}

			return 1;
		}

		private MelneLinFileReader.Project Project
		{
			get
			{
				return this._project;
			}
			set
			{
				this._project = value;
			}
		}

		/// <summary>
		/// Property used to store a reference to an IUpgradeLogger. If not null, this class instance will use this instance to
		/// log any problems that are found while upgrading.
		/// </summary>
		internal IUpgradeLogger UpgradeLogger
		{
			get
			{
				return this._upgradeLogger;
			}
			set
			{
				this._upgradeLogger = value;
			}
		}

		/// <summary>
		/// Property used to store a reference to a ServiceProvider object.
		/// </summary>
		internal IServiceProvider ServiceProvider
		{
			get
			{
				return this._serviceProvider;
			}
			set
			{
				this._serviceProvider = value;
			}
		}

		/// <summary>
		/// Property used to referenece a directory path.
		/// </summary>
		internal string OutputPath
		{
			get
			{
				return this._outputPath;
			}
			set
			{
				this._outputPath = value;
			}
		}
		
		/// <summary>
		/// Core method that performs the upgrade of a MelneLin Project File to a K#/WF.Net Project File (K2BlackPearlProject).
		/// </summary>
		/// <param name="project">This parameter defines the instance of the MelneLin project file loaded.</param>
		/// <param name="outputPath">This parameter defines the K#/WF.Net project location path.</param>
		/// <param name="upgradedFullyQualifiedFileName">This is an output parameter. It will be populated with the fully qualified K#/WF.Net project file (K2BlackPearlProject).</param>
		/// <returns>The K#/WF.Net project file (K2BlackPearlProject).</returns>
		internal SourceCode.ProjectSystem.Project UpgradeProjectInternal(MelneLinFileReader.Project project, string outputPath, out string upgradedFullyQualifiedFileName)
		{
			this._project = project;
			this._outputPath = outputPath;

			SourceCode.ProjectSystem.Project newProject = null;
			
			try
			{
				// Language values map as 1 to C# and 2 to VB, and anything else defaults to C#.
				newProject = new SourceCode.ProjectSystem.Project(project.Name, outputPath);

				//- Language
				switch (project.Language)
				{
					case 1:
						newProject.DefaultLanguage = SourceCode.Framework.SupportedLanguages.CSharp;
						break;
					case 2:
						newProject.DefaultLanguage = SourceCode.Framework.SupportedLanguages.VisualBasic;
						break;
					default:
						newProject.DefaultLanguage = SourceCode.Framework.SupportedLanguages.CSharp;
						break;
				}

				//- Project Name
				newProject.Name = project.Name;

				//- Description
				newProject.Description = project.Description;

				//- Save our initial information.
				newProject.SaveAll();

				//- Perform the actual upgrade
				this.UpgradeExportServers(project, newProject);

				// Build the imports snippet before the processes and code modules are upgraded,
				// because UpgradeCodeModules passes this field to every converted module. Moving
				// this line later would give those modules an empty header.
				this._importsCodeSnippet = BuildImportsCodeSnippet(project);

				// Processes must exist before UpgradeCodeModules and UpgradeReferences run. Both
				// of them look up Process files in newProject and add references to them, so
				// running either one first would leave the processes without those references.
				this.UpgradeProcesses(project, newProject);
				this.UpgradeCodeModules(project, newProject);

				// Upgrade project references
				this.UpgradeReferences(project, newProject);

				//- Save our changes...
				newProject.SaveAll();

				//- Return some information about where the project resides.
				upgradedFullyQualifiedFileName = newProject.FullFileName;

				string description = Resources.UpgradeConvertedMessage;
				this.LogMessage(ErrorLevel.Success, newProject.Name, upgradedFullyQualifiedFileName, description);
				this.LogMessage(ErrorLevel.Information, newProject.Name, upgradedFullyQualifiedFileName, Resources.UpgradeProjectConversionSuccessfull);				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The project is unloaded even on success, so the returned object is no longer
				// loaded.
				if (newProject != null)
					newProject.Unload();
			}

			return newProject;
		}

		/// <summary>
		/// Method used to convert a MelneLin Project to K# Project
		/// </summary>
		/// <param name="project"><see cref="MelneLinFileReader.Project"/></param>
		/// <param name="newProject"><see cref="SourceCode.Framework.IProject"/></param>
		private void UpgradeExportServers(MelneLinFileReader.Project project, SourceCode.ProjectSystem.Project newProject)
		{
			bool upgradeAsWarning = false;
			// We are going to use the string table logic as provided by the EnvironmentSettingsManager
			if (this.EnvironmentSettingsManager == null || this.EnvironmentSettingsManager.CurrentEnvironment == null)
			{
				this.LogMessage(ErrorLevel.Success, newProject.Name, "String Table", "Not Converted");
				this.LogMessage(ErrorLevel.Error, newProject.Name, "String Table", string.Format("Unable to upgrade the String Table. The environment service is unavailable."));
				upgradeAsWarning = true;
				return;
			}

			bool connectionError = false;
			string errMessage = null;
			// This connection attempt only checks that the server can be reached. The manager is
			// always disconnected again before any entries are added.
			try
			{
				this.EnvironmentSettingsManager.ConnectToServer();
			}
			catch(Exception ex)
			{
				errMessage = ex.Message;
				connectionError = true;
			}
			finally
			{
				this.EnvironmentSettingsManager.Disconnect();
			}

			if (connectionError)
			{
				this.LogMessage(ErrorLevel.Success, newProject.Name, "String Table", "Not Converted");
				this.LogMessage(ErrorLevel.Error, newProject.Name, "String Table", string.Format("Unable to upgrade the String Table. {0}", errMessage));
				return;
			}
		
			MelneLin.StringTableClass worker = new MelneLin.StringTableClass(this.EnvironmentSettingsManager);
	
			MelneLinFileReader.ExportServer server = null;

			int exportServersNumber = 0;
			// Only the first export server's string table is converted. A second one triggers a
			// single informational message, and the loop stops.
			foreach (MelneLinFileReader.ExportServer exportServer in project.ExportServers)
			{
				exportServersNumber++;
				if (exportServersNumber == 1)
				{
					server = exportServer;
				}
				else
				{
					this.LogMessage(ErrorLevel.Information, newProject.Name, "String Table",
						string.Format("More than one export server exist. Using the values from '{0}'", server.Name));

					break;
				}
			}

			if (exportServersNumber > 0)
			{
				this.LogMessage(ErrorLevel.Success, newProject.Name, "String Table", "Converted");

				foreach(MelneLinFileReader.StringTableEntry stringTableEntry in server.StringTable)
				{
					if (upgradeAsWarning)
					{
						this.LogMessage(ErrorLevel.Information, newProject.Name, "String Table",
							string.Format("Manually add String Table entry '{0}' with value '{1}'", stringTableEntry.Name, stringTableEntry.Value));
					}
					else
					{
						// Existing environment fields are never overwritten. A name that is
						// already present is reported as a warning instead.
						if (this.EnvironmentSettingsManager.CurrentEnvironment.EnvironmentFields.GetItemByName(stringTableEntry.Name) != null)
						{
							this.LogMessage(ErrorLevel.Warning, newProject.Name, "String Table",
								string.Format("String Table entry '{0}' already exists", stringTableEntry.Name));
						}
						else
						{
							worker.Add(stringTableEntry.Name, stringTableEntry.Value);
							this.LogMessage(ErrorLevel.Information, newProject.Name, "String Table",
								string.Format("String Table entry '{0}' successfully created", stringTableEntry.Name));
						}
					}
				}
			}
		}

		private SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager EnvironmentSettingsManager
		{
			get
			{
				// The manager is looked up once from the service provider and then cached. It
				// stays null when there is no provider or no environment library service.
				if (this._serviceProvider != null && this._environmentSettingsManager == null)
				{
					Design.IEnvironmentLibraryService envLibService = this._serviceProvider.GetService(typeof(Design.IEnvironmentLibraryService)) as Design.IEnvironmentLibraryService;
					if (envLibService != null)
					{
						this._environmentSettingsManager = envLibService.EnvironmentSettingsManager;
					}
				}
				return this._environmentSettingsManager;
			}
		}

		/// <summary>
		/// Method used to build a code snippet that will be a part of the header of the new process file that will reside in the process folder.
		/// This method will create the necessary IMPORTS (for VB.NET, USING for C# and Using for J#)
		/// for our new process file.
		/// </summary>
		/// <param name="project">MelneLin Project file already loaded and represented in memory.</param>
		/// <returns>The String representation of the code snippet that will live in the header of the new process file.</returns>
		internal static string BuildImportsCodeSnippet(MelneLinFileReader.Project project)
		{
			if(project == null)
				return string.Empty;

			StringBuilder builder = new StringBuilder();

			foreach(MelneLinFileReader.Import import in project.Imports)
			{
				// Language 2 produces VB Imports lines, and every other value produces C# using
				// lines, with one line per import.
				if (project.Language == 2) // VB
					builder.AppendFormat(Resources.ImportsCodeVB, import.Name);
				else
					builder.AppendFormat(Resources.ImportsCodeCS, import.Name);
				builder.AppendLine();
			}

			return builder.ToString();
		}

		/// <summary>
		/// Method to iterate through process folders in the MelneLin Project file 
		/// and convert all the process files they contain into our new K# Project file.
		/// </summary>
		/// <param name="project">MelneLin project already loaded and available to provide information.</param>
		/// <param name="newProject">K2 Blackpearl project to add the process files.</param>
		private void UpgradeProcesses(MelneLinFileReader.Project project, IProject newProject)
		{
			InterateProcessFolder(project.ProcessFolder, null, newProject);
		}

		private void UpgradeCodeModuleReferences(MelneLinFileReader.Project project, SourceCode.Framework.ISubProject codeModulesProject)
		{
			AssemblyReference[] convertedRefs = null;
			try
			{
				convertedRefs = ConvertReferences(project, codeModulesProject);

				//- Add our references to the code modules project.
				foreach(AssemblyReference reference in convertedRefs)
				{
					// References are matched by name, so a reference already present is not added
					// twice. The converted array is disposed in the finally block, so only clones
					// are kept.
					if (!codeModulesProject.References.Contains(reference.Name))
						codeModulesProject.References.Add(reference.Clone<SourceCode.ProjectSystem.Reference>());
				}

                // K2Utilities comes from the templates folder and KO from the configuration
                // folder. Both are added with CopyLocal off.
                if (!codeModulesProject.References.Contains("K2Utilities"))
                    codeModulesProject.References.Add(CreateAssemblyReference(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile), "K2Utilities.dll"), false));

                if (!codeModulesProject.References.Contains("KO"))
                    codeModulesProject.References.Add(CreateAssemblyReference(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.ConfigurationFolder), "KO.dll"), false));
			}
			finally
			{
				if (convertedRefs != null)
				{
					foreach(AssemblyReference convertedRef in convertedRefs)
						convertedRef.Dispose();
					convertedRefs = null;
				}
			}
		}

        private SourceCode.ProjectSystem.AssemblyReference CreateAssemblyReference(string assemblyFullPath, bool localCopy)
        {
            SourceCode.ProjectSystem.AssemblyReference ret = new SourceCode.ProjectSystem.AssemblyReference(assemblyFullPath);
            ret.CopyLocal = localCopy;
            return ret;
        }

		private void UpgradeReferences(MelneLinFileReader.Project project, IProject newProject)
		{
			SourceCode.ProjectSystem.AssemblyReference[] convertedRefs = null;
			try
			{
				convertedRefs = ConvertReferences(project, newProject);

				//- Add our references to all our process files, so every process file has the right references ready for us.
				Process[] processes = newProject.FindFilesOfType<Process>(true);

				foreach(AssemblyReference reference in convertedRefs)
				{
					AddReference(processes, reference);
				}

				AssemblyReference utilitiesAssRef = new AssemblyReference(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile), "K2Utilities.dll"));
				utilitiesAssRef.CopyLocal = false;

				this.AddReference(processes, utilitiesAssRef);
			}
			finally
			{
				if (convertedRefs != null)
				{
					foreach(AssemblyReference convertedRef in convertedRefs)
						convertedRef.Dispose();
					convertedRefs = null;
				}
			}
		}

		private void AddReference(Process[] processes, SourceCode.ProjectSystem.AssemblyReference asmRef)
		{
			foreach(Process p in processes)
			{
				// Every process receives its own clone. Processes that already hold a reference
				// with the same name are left unchanged.
				if (!p.References.Contains(asmRef.Name))
					p.References.Add(asmRef.Clone<AssemblyReference>());
			}
		}


		private AssemblyReference[] ConvertReferences(MelneLinFileReader.Project project, SourceCode.Framework.IBuildProject newProject)
		{
			List<AssemblyReference> references = new List<AssemblyReference>();

			string[] specificServerAssemblyItems = null;

			// Without this wizard entry or its ServerAssemblies setting, no infrastructure
			// assembly is treated as a server assembly.
			WizardElement wizard = ConfigurationManager.Wizards["ECFF585F-2F3A-4bf4-9AA2-E84742C7B745"];
			if (wizard != null)
			{
				System.Configuration.KeyValueConfigurationElement serverAssemblies = wizard.Settings["ServerAssemblies"];
				if (serverAssemblies != null)
				{
					specificServerAssemblyItems = serverAssemblies.Value.Split(';');
				}
			}

			// Each reference is resolved separately. An exception in the try block drops only that
			// reference, because the empty catch lets the loop go on to the next one.
			foreach(MelneLinFileReader.Reference reference in project.References)
			{
				bool localCopy = true;
				bool SpecificServerAssembly = false;

				try
				{
					// Drop the extension, for some reason the AED uses this and causes issues for
					// K# when we're resolving references.
					string name = Path.GetFileNameWithoutExtension(reference.Name);

					// Check here to see if we need to upgrade the actual reference.

					if (!reference.GlobalAssemblyCache)
					{
						localCopy = false;
						string candidate = string.Empty;
						string newPath = string.Empty;

						// A non-GAC reference is looked up first in the folder holding the
						// templates config file, which holds infrastructure assemblies. It is then
						// looked up in the old project's "bin" folder, for custom code. If it is
						// found in neither, it stays as a bare name.
						candidate = Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile);
						if (Directory.Exists(candidate))
						{
							newPath = Path.Combine(candidate, reference.Name);
							if (!File.Exists(newPath))
							{	// UTILITIES IE. CUSTOM CODE
								candidate = Path.Combine(Path.GetDirectoryName(project.FileName), "bin");
								if (Directory.Exists(candidate))
								{
									newPath = Path.Combine(candidate, (reference.Name));
									if (File.Exists(newPath))
									{
										// First create a copy of the assembly in the output directory
										string outDir = Path.GetDirectoryName(newProject.OutputPath);
										if (!Directory.Exists(outDir))
										{
											Directory.CreateDirectory(outDir);
										}
										string outFile = Path.Combine(outDir, Path.GetFileName(newPath));
										if (!File.Exists(outFile))
										{
											File.Copy(newPath, outFile);
										}

										name = outFile;
									}
								}
							}
							else
							{	// INFRASTRUCTURE
								name = newPath;

								if(specificServerAssemblyItems != null)
								{
									// The name is compared without regard to case against the
									// semicolon-separated ServerAssemblies setting of the wizard.
									// A match turns CopyLocal off for that infrastructure
									// assembly.
									int indexLocation = Array.FindIndex(specificServerAssemblyItems, delegate(string item) { return item.ToLower() == (reference.Name.ToLower()); });
									SpecificServerAssembly = indexLocation > -1;
								}
							}
						}
					}

					AssemblyReference r = new AssemblyReference(name);
					// Assemblies not covered by this condition keep the default CopyLocal of
					// AssemblyReference.
					if (localCopy || SpecificServerAssembly)
					{
						r.CopyLocal = false;
					}

					references.Add(r);
				}
				catch(Exception)
				{
				}
			}

			return references.ToArray();
		}

		/// <summary>
		/// Method used to convert a set of code modules in a MelneLin project (.NET class libraries) to
		/// their equivalence in K# Projects (K2BlackPearlCodeModule).
		/// </summary>
		/// <param name="project">MelneLin project that holds the code modules.</param>
		/// <param name="newProject">K# Project that will receive the upgraded code modules.</param>
		private void UpgradeCodeModules(MelneLinFileReader.Project project, IProject newProject)
		{
			// First make sure we have some code modules to create a project with...
			int modulesNum = 0;
			foreach (MelneLinFileReader.CodeModule module in project.CodeModules)
			{
				modulesNum++;
			}

			// With no code modules, no code project is created and no project reference is added
			// to the processes.
			if (modulesNum == 0)
				return; //- Return if no code modules exists...

			//- Boring book keeping...
			string projectPath = null;
			string projectTypeName = null;
			string codeModulesProjectFullPath = null;
			Guid projectTypeGuid = Guid.Empty;
			string extension = null;

			// Only a language value of 1 selects the C# template. Every other value, including
			// values that are not 2, selects the VB project.
			if (project.Language == 1)
			{
				projectTypeName = Resources.CSProject;
				projectTypeGuid = Constants.VsCSProjectGuid;
				extension = ".csproj";
				codeModulesProjectFullPath = "CSCodeModules";
			}
			else
			{
				projectTypeName = Resources.VBProject;
				projectTypeGuid = Constants.VsVBProjectGuid;
				extension = ".vbproj";
				codeModulesProjectFullPath = "VBCodeModules";
			}

			// Add unique prefix
			codeModulesProjectFullPath = codeModulesProjectFullPath + "-" + newProject.Name;
			// Create the project
			projectPath = Path.Combine(newProject.FolderPath, codeModulesProjectFullPath) + extension;

			StringBuilder codeModulesProjectContent = new StringBuilder(projectTypeName);

			using (StreamWriter codeModulesProjectWriter = new StreamWriter(projectPath))
			{
				Guid projectGuid = Guid.NewGuid();

				// The template placeholders are replaced in memory first. The same text is written
				// to disk and then loaded into MSBuild below, so the file and the evaluated
				// project start out identical.
				codeModulesProjectContent = codeModulesProjectContent.Replace("$guid1$", projectGuid.ToString("B"));
				codeModulesProjectContent = codeModulesProjectContent.Replace("$rootnamespace$", string.Empty);
				codeModulesProjectContent = codeModulesProjectContent.Replace("$name$", codeModulesProjectFullPath);

				codeModulesProjectWriter.Write(codeModulesProjectContent.ToString());
				codeModulesProjectWriter.Flush();
				codeModulesProjectWriter.Close();
			}

			Microsoft.Build.Evaluation.Project codeModulesProject = new Microsoft.Build.Evaluation.Project(System.Xml.XmlReader.Create(new StringReader(codeModulesProjectContent.ToString())));
			foreach (MelneLinFileReader.CodeModule codeModule in project.CodeModules)
			{
				using (UpgradeCodeModuleFile codeModuleFileUpgrade = new UpgradeCodeModuleFile())
				{
					SourceCode.ProjectSystem.ProjectFile newCodeModule =
						codeModuleFileUpgrade.UpgradeCodeModule(codeModule, (MelneLin.EnumLanguage)project.Language, this._importsCodeSnippet);

					string newCodeModuleFullFileName = Path.Combine(newProject.FolderPath, newCodeModule.FileName);
					using (StreamWriter codeModuleWriter = new StreamWriter(newCodeModuleFullFileName))
					{
						newCodeModule.Save(codeModuleWriter);
						codeModuleWriter.Close();
					}

					codeModulesProject.AddItem("Compile", newCodeModule.FileName);

					//- Log stuff...
					this.LogMessage(
						ErrorLevel.Success,
						newProject.Name,
						newCodeModuleFullFileName,
						Resources.UpgradeConvertedMessage);

					this.LogMessage(
						ErrorLevel.Information,
						newProject.Name,
						newCodeModuleFullFileName,
						Resources.UpgradeCodeModuleFileConverted);
				}
			}

			// Saving overwrites the template file with the version that includes the Compile
			// items. The project is unloaded from the global collection before SubProject loads
			// the same path.
			codeModulesProject.Save(projectPath);
			Microsoft.Build.Evaluation.ProjectCollection.GlobalProjectCollection.UnloadProject(codeModulesProject);
			codeModulesProject = null;

			SubProject cmProject = new SubProject(projectPath);
			cmProject.Load(projectPath);

			// Add a project reference from every process in the parent K2 project to the code modules subproject,
			// so that the processes know about the code module types and the designer loads them.
			ProjectReference cmProjRef = new ProjectReference(projectPath);
			// This runs after UpgradeProcesses, so every converted process, including those in
			// subfolders, gets its own clone of the reference.
			foreach (Process process in newProject.FindFilesOfType<Process>(true))
			{
				process.References.Add(cmProjRef.Clone<ProjectReference>());
			}

			this.UpgradeCodeModuleReferences(project, cmProject);

			cmProject.Save();
			cmProject.Unload();

			SourceCode.Framework.IProjectManager projectMgr = null;
			// Opening the code project in the IDE is optional. It only happens when the parent
			// supplies an IProjectManager.
			if (this._serviceProvider != null)
				projectMgr = (SourceCode.Framework.IProjectManager) this._serviceProvider.GetService(typeof(SourceCode.Framework.IProjectManager));
			if (projectMgr != null)
			{
				projectMgr.OpenProject(projectPath, projectTypeGuid);
			}
		}

		/// <summary>
		/// Method used to upgrade a single MelneLin code module file (.cs or .vb) to 
		/// its equivalence in our K# Projects (K2BlackPearlCodeModule)
		/// </summary>
		/// <param name="codeModule">MelneLin file to upgrade, represented by a MelneLinFileReader.CodeModule</param>
		/// <param name="language">The language or syntax in which the code module file is written.</param>
		/// <param name="newProject">The new project is where the code module file will live at the end of the upgrade.</param>
		private void UpgradeCodeModule(MelneLinFileReader.CodeModule codeModule, int language, IProject newProject)
		{
			UpgradeCodeModuleFile codeModuleFileUpgrade = new UpgradeCodeModuleFile();
			string newCodeModuleFullFileName;

			SourceCode.ProjectSystem.ProjectFile newCodeModule = codeModuleFileUpgrade.UpgradeCodeModule(codeModule, (MelneLin.EnumLanguage)language, this._importsCodeSnippet);

			newCodeModuleFullFileName = newCodeModule.FileName;
			newProject.Files.Add(newCodeModule);

			//- Log stuff...
			string block = Resources.UpgradeConvertedMessage;

			this.LogMessage(ErrorLevel.Success, newProject.Name, newCodeModuleFullFileName, block);

			this.LogMessage(
				ErrorLevel.Information,
				newProject.Name,
				newCodeModuleFullFileName,
				Resources.UpgradeCodeModuleFileConverted);
		}


		private void InterateProcessFolder(MelneLinFileReader.ProcessFolder processFolder, string processFolderFullPath, IProject newProject)
		{
			InterateProcessFolder(processFolder, processFolderFullPath, newProject, this._outputPath);
		}

		private void InterateProcessFolder(MelneLinFileReader.ProcessFolder processFolder, string processFolderFullPath, IProject newProject, string outPath)
		{
			// Combine the output path with the name of the MelneLin Process Folder
			outPath = System.IO.Path.Combine(outPath, processFolder.Name);

			foreach (MelneLinFileReader.Process process in processFolder.Processes)
			{
				UpgradeProcessFile procFile = new UpgradeProcessFile();
				procFile.UpgradeLogger = this.UpgradeLogger;
				string fileName = string.Empty;

				try
				{
					//- Build our new process...
                    SourceCode.Workflow.Design.Interop.InteropProcess newProcess = new SourceCode.Workflow.Design.Interop.InteropProcess();

					//- Let's add the imports (or using statements to the process format file)

                    if (this._project != null)
                    {
                        foreach (MelneLinFileReader.Import import in _project.Imports)
                        {
                            newProcess.Imports.Add(new SourceCode.Workflow.Design.Interop.InteropImport(import.Name));
                        }

                        // Add the destination Queues to our process.
                        foreach (MelneLinFileReader.DestinationQueue queue in _project.DestinationQueues)
                        {
                            SourceCode.Workflow.Design.Interop.InteropDestinationQueue newQueue = new SourceCode.Workflow.Design.Interop.InteropDestinationQueue(queue.Name, queue.Data);
                            newQueue.PropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();

                            newQueue.PropertyTemplate.AssemblyPath = queue.PropertyTemplate.AssemblyPath;
                            newQueue.PropertyTemplate.Category = SourceCode.Workflow.Design.Interop.InteropPropertyTemplateCategory.SystemForProcess;
                            newQueue.PropertyTemplate.Data = queue.PropertyTemplate.Data;
                            newQueue.PropertyTemplate.Name = queue.PropertyTemplate.Name;
                            newQueue.PropertyTemplate.Type = queue.PropertyTemplate.Type;

                            newProcess.DestinationQueues.Add(newQueue);
                        }
                    }
					// First resolve any duplicate issues. If there are any, then the first process will retain
					// the name, and the second found will be prefixed with its path to resolve the issue.
					//
					// This is due to the implementation of Processes being files. Even though two processes may be in
					// different directories, if the only thing different is the path, they are not allowed to exist
					newProcess.Name = EnsureProcessName(process, newProject, processFolderFullPath);

					// Language values map as 1 to C# and 2 to VB, and any other value falls back
					// to C#, matching the project default set in UpgradeProjectInternal.
					switch (this._project.Language)
					{
						case 1:

							procFile.OriginalLanguage = MelneLin.EnumLanguage.CSharp;
							newProcess.DefaultLanguage = SourceCode.Framework.SupportedLanguages.CSharp;						
							break;
						case 2:

							procFile.OriginalLanguage = MelneLin.EnumLanguage.VBasic;
							newProcess.DefaultLanguage = SourceCode.Framework.SupportedLanguages.VisualBasic;						
							break;
						default:
							procFile.OriginalLanguage = MelneLin.EnumLanguage.CSharp;
							newProcess.DefaultLanguage = SourceCode.Framework.SupportedLanguages.CSharp;						
							break;
					}


					// The file is added to the project before UpgradeProcess runs. A failure after
					// this point leaves the entry in the project, and it is only logged by the
					// catch below.
					IProjectFile newFile = newProject.CreateNewFile();
					newFile.FileName = newProcess.FileName;
					newFile.Content = newProcess;
					newProject.Files.Add(newFile);

					fileName = newProcess.FileName;

					//- Perform the upgrade...
					procFile.UpgradeProcess(process, newProcess);

					// Save the file! A bit of a hit on performance, but required for serialization to happen.
					// We wont have to pay for this hit when the file is loaded by the studio... serialization happens
					// Automatically
					newProcess.Save();

					//- Log stuff...
					this.LogMessage(ErrorLevel.Success, newProject.Name, fileName, Resources.UpgradeConvertedMessage);

					this.LogMessage(
						ErrorLevel.Information,
						newProject.Name,
						fileName,
						Resources.UpgradeProcessFileConverted);
				}
				catch (Exception ex)
				{
					this.LogMessage(ErrorLevel.Success, newProject.Name, fileName, Resources.UpgradeConvertedMessage);
					this.LogMessage(ErrorLevel.Error, newProject.Name, fileName, Resources.UpgradeProcessNotConverted);
					this.LogMessage(ErrorLevel.Error, newProject.Name, fileName, ex.Message);
				}
				finally
				{
					procFile = null;
				}
			}

			foreach (MelneLinFileReader.ProcessFolder subProcessFolder in processFolder.ProcessFolders)
			{
				// Every subfolder path starts from an empty string, so paths take the form
				// "\Folder\Sub". EnsureProcessName depends on that leading separator to stop
				// prefixing.
				if (string.IsNullOrEmpty(processFolderFullPath))
					processFolderFullPath = string.Empty;
				InterateProcessFolder(subProcessFolder, string.Format(@"{0}\{1}", processFolderFullPath, subProcessFolder.Name), newProject, outPath);
			}
		}

		private string EnsureProcessName(MelneLinFileReader.Process process, IProject newProject, string processFolderFullPath)
		{
			string processFileName = process.Name;
			// SPECIAL CASE : A process in a sub folder and process with the same name exists in the base folder
			// Note we don't need to do anything if the process exists in the base folder since fully qualified naming will handle that
			if (processFolderFullPath != null)
			{
				// If the name is already taken, parent folder names are prefixed one level at a
				// time, from the innermost folder outwards. The path always starts with '\',
				// because of how it is built at line 821. For a process "P" under "\A\B": the
				// first pass gives "BP" and trims the path to "\A". If "BP" is also taken, the
				// next pass finds '\' at index 0, gives "ABP", and then appends 1, 2, … until the
				// name is unused.
				while (newProject.Files.Contains(processFileName))
				{
					int i = processFolderFullPath.LastIndexOf('\\');
					processFileName = processFolderFullPath.Substring(i + 1) + processFileName;
					if (i == 0)
					{
						string possibleFileName = processFileName;
						int uniquePostfix = 0;
						while (newProject.Files.Contains(possibleFileName))
						{
							uniquePostfix++;
							possibleFileName = processFileName + uniquePostfix.ToString();
						}
						processFileName = possibleFileName;
						break;
					}
					processFolderFullPath = processFolderFullPath.Substring(0, processFolderFullPath.LastIndexOf('\\'));
				}
			}
			return processFileName;
		}

		#region IDisposable Members

        public override void Dispose()
		{
			if (this._environmentSettingsManager != null)
				this._environmentSettingsManager = null;
			base.Dispose();
		}

		#endregion

        /// <summary>
        /// Method used to log the messages we receive during the upgrade.
        /// </summary>
        /// <param name="errorLevel">Level of the error being logged.</param>
        /// <param name="category">Category that the upgrade message is for.</param>
        /// <param name="source">Source of the message.</param>
        /// <param name="description">Description of the upgrade message.</param>
		private void LogMessage(SourceCode.Framework.ErrorLevel errorLevel, string category, string source, string description)
		{
			// Logging is optional. With no logger, every message is dropped without error.
			if (this._upgradeLogger != null)
			{
                this._upgradeLogger.LogMessage(errorLevel, category, source, description);
			}
		}
	}
}
