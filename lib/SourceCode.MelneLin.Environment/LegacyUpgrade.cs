using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.Framework;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Interop;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// Opens a legacy solution, project, process or code module in the studio: the upgrader of its
    /// kind writes the upgraded files into a folder named after the file beside it (a lone process
    /// or code module gets a project of its own there), with the studio as its service provider;
    /// the upgrade log is shown, and the project file the upgrade gives is returned to be opened.
    /// </summary>
    public class LegacyUpgrade : IUpgradeLogger
    {
        public const string FileFilter = "Legacy files (*.ksn;*.kpj;*.kpr;*.kcm)|*.ksn;*.kpj;*.kpr;*.kcm";

        private readonly K2ApplicationManager _applicationManager;
        private readonly List<string> _log = new List<string>();

        public LegacyUpgrade(K2ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;
        }

        /// <summary>The upgrader of the file's kind, or null for a file that is not a legacy one.</summary>
        private static FileUpgrade Upgrader(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".ksn": return new UpgradeSolutionFile();
                case ".kpj": return new UpgradeProjectFile();
                case ".kpr": return new UpgradeProcessFile();
                case ".kcm": return new UpgradeCodeModuleFile();
                default: return null;
            }
        }

        public static bool IsLegacyFile(string fileName)
        {
            using (FileUpgrade upgrader = Upgrader(fileName))
                return upgrader != null;
        }

        public void LogMessage(ErrorLevel errorLevel, string category, string source, string description)
        {
            _log.Add(string.Join("\t", errorLevel.ToString(), category, source, description));
        }

        /// <summary>Upgrades the file and shows the log; the project file to open, or null when the upgrade failed.</summary>
        public string Upgrade(string fileName)
        {
            string output = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName));
            string upgraded = null;
            _applicationManager.Wait = "Upgrading " + fileName;
            try
            {
                Directory.CreateDirectory(output);
                using (FileUpgrade upgrader = Upgrader(fileName))
                {
                    bool lone = upgrader is UpgradeProcessFile || upgrader is UpgradeCodeModuleFile;
                    Project project = lone ? new Project(Path.GetFileNameWithoutExtension(fileName), output) : null;
                    string language = upgrader is UpgradeProcessFile && UpgradeProcessFile.DetermineLanguage(fileName) == "vb" ? "VisualBasic" : "CSharp";
                    upgrader.UpgradeFile(fileName, output, false, null, out upgraded, this, lone ? (object)project : _applicationManager, language);
                    if (upgrader is UpgradeCodeModuleFile)
                        project.Files.Add(new ProjectFile(Path.GetFileName(upgraded)));
                    if (lone)
                    {
                        project.Save();
                        upgraded = project.FullFileName;
                    }
                }
            }
            catch (Exception ex)
            {
                for (Exception e = ex; e != null; e = e.InnerException)
                    LogMessage(ErrorLevel.Error, string.Empty, fileName, e.Message);
                upgraded = null;
            }
            finally
            {
                _applicationManager.Wait = string.Empty;
            }
            ShowLog(fileName);
            return string.IsNullOrEmpty(upgraded) ? null : upgraded;
        }

        /// <summary>Shows the log beside the main form, one message a line.</summary>
        private void ShowLog(string fileName)
        {
            KryptonForm form = new KryptonForm { Text = "Upgrade log - " + Path.GetFileName(fileName), Width = 700, Height = 400, StartPosition = FormStartPosition.CenterParent };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Text = string.Join(System.Environment.NewLine, _log.ToArray()) });
            form.Show(_applicationManager.MainForm);
        }
    }
}
