/*
 * Upgrades one ".kcm" code module. OnUpgradeFile can first copy the file to a backup folder, then
 * loads it as a code module, converts it to a project file and writes that file into outputPath,
 * returning its path through the out parameter. UpgradeCodeModule builds the project file from the
 * module's code and name.
 */
using System;
using System.IO;

namespace SourceCode.Workflow.Interop
{
	public class UpgradeCodeModuleFile : FileUpgrade
	{
		#region Constructor(s)

		public UpgradeCodeModuleFile()
		{
			PossibleFileExtensionsList.Add(".kcm");
		}

		#endregion Constructor(s)
		#region UpgradeFile()

		protected override int OnUpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath, out string upgradedFullyQualifiedFileName, SourceCode.Framework.IUpgradeLogger upgradeLogger, object parent, string language)
		{
			int returnValue = 0;
			try
			{
				if (backupFile)
				{
					if (!Directory.Exists(backupPath))
						Directory.CreateDirectory(backupPath);
					string backupFileName = Path.Combine(backupPath, Path.GetFileName(fileName));
					// An earlier backup with the same name is deleted first, because File.Copy
					// here does not overwrite.
					if (File.Exists(backupFileName))
						File.Delete(backupFileName);
					File.Copy(fileName, backupFileName);
				}

				MelneLinFileReader.CodeModule codeModule = null;
				SourceCode.Framework.IProjectFile convertedCodeFile = null;

				try
				{
					codeModule = MelneLinFileReader.CodeModule.LoadFromFile(fileName);

					// Passing CSharp makes the output file name end in ".cs".
					convertedCodeFile = UpgradeCodeModule(codeModule, MelneLin.EnumLanguage.CSharp);

					// The output folder is not created here, so outputPath must already exist for
					// StreamWriter to open the file.
					String outputFile = Path.Combine(outputPath, convertedCodeFile.FileName);
					using (StreamWriter streamWriter = new StreamWriter(outputFile))
					{
						convertedCodeFile.Save(streamWriter);
						streamWriter.Flush();
					}

					upgradedFullyQualifiedFileName = outputFile;
				}
				catch(Exception ex)
				{
					throw ex;
				}
				finally
				{
					if (codeModule != null)
						codeModule = null;
					if (convertedCodeFile != null)
						convertedCodeFile = null;
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (returnValue >= 0 && backupFile)
					File.Delete(fileName);
			}
			return returnValue;
		}

		internal SourceCode.ProjectSystem.ProjectFile UpgradeCodeModule(MelneLinFileReader.CodeModule codeModule, MelneLin.EnumLanguage language)
		{
			return UpgradeCodeModule(codeModule, language, string.Empty);
		}

		internal SourceCode.ProjectSystem.ProjectFile UpgradeCodeModule(MelneLinFileReader.CodeModule codeModule, MelneLin.EnumLanguage language, string importsCodeSnippet)
		{
			SourceCode.ProjectSystem.ProjectFile projectFile = new SourceCode.ProjectSystem.ProjectFile();

			// A non-empty snippet is placed before the code with a newline between them; snippet
			// "using A;" and code "class B {}" give those two lines.
			if (String.IsNullOrEmpty(importsCodeSnippet))
				projectFile.Content = codeModule.Code;
			else
				projectFile.Content = string.Format(Constants.ImportsCodeSnippitFormat, importsCodeSnippet, Environment.NewLine, codeModule.Code);
				
			projectFile.Type = SourceCode.Framework.FileTypes.K2Code;
			// Only VBasic gives ".vb", and any other language gives ".cs", so module "Calc"
			// becomes "Calc.cs".
			projectFile.FileName = language == MelneLin.EnumLanguage.VBasic ? codeModule.Name + ".vb" : codeModule.Name + ".cs";

			return projectFile;
		}

		#endregion UpgradeFile()
	}
}
