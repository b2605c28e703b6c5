/*
 * Runs an application under the Windows restart facility and lets its forms save state for a
 * restarted instance and reload it there. Run parses the command line and registers a restart
 * command that carries the current process id. It then runs the subclass body, unregisters, and
 * deletes the previous process's saved state. State lives in folders under UserDataPath named by
 * process id. Store writes into the current process's folder, while Read looks in the folder of
 * the process named by --restart-pid.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SourceCode.MelneLin.Common
{
    public class RestartManagerApplication
    {
        private string _readPidPath;
        private string _writePidPath;

        public virtual RestartManagerConditions RestartManagerConditions { get; set; }
        public virtual string RestartCommandLine { get; set; }
        public virtual string UserDataPath { get; set; }
        public bool IsRestartManagerSupported { get { return NativeMethods.RestartManagerSupported; } }

        public RestartManagerApplication()
        {
            RestartManagerConditions = RestartManagerConditions.Always;
        }

        public void Run()
        {
            // UserDataPath must be non-null before Run, because RegisterRestartManager always
            // combines it into the write path.
            ReadArgs();
            RegisterRestartManager();
            RunApplication();
            NativeMethods.UnregisterApplication();
            
            // delete the restart path with contents
            if (_readPidPath != null)
            {
                // The previous process's folder is removed only after the body returns, so forms
                // must read restored state during RunApplication. Deletion errors are swallowed.
                try { Directory.Delete(_readPidPath, true); }
                catch {}
            }
        }

        protected virtual void RunApplication() {}

        public void Show(Form form)
        {
            InitForm(form);
        }

        public DialogResult ShowDialog(Form form)
        {
            InitForm(form);
            return form.ShowDialog();
        }

        public void Run(Form form)
        {
            InitForm(form);
            Application.Run(form);
        }

        /// <summary>
        /// Only frmStudioBaseForm instances are linked to this object; other forms pass through
        /// unchanged. Saved state is loaded only when this process started with a numeric
        /// --restart-pid.
        /// </summary>
        private void InitForm(Form form)
        {
            if(form is frmStudioBaseForm)
            {
                frmStudioBaseForm studioForm = (frmStudioBaseForm)form;
                studioForm.RestartManagerApplication = this;
                if(_readPidPath != null)
                {
                    studioForm.ReadRestartState();
                }
            }
        }

        /// <summary>
        /// The token after "--restart-pid" is taken as the previous process id and parsing continues
        /// with the remaining arguments; a non-numeric value is ignored.
        /// </summary>
        private void ReadArgs()
        {
            bool restartPid = false;
            string key = null;
            // Skip(1) drops the first element, which is the program's own name.
            foreach(string arg in Environment.GetCommandLineArgs().Skip(1))
            {
                if(arg == "--restart-pid")
                {
                    restartPid = true;
                    continue;
                }

                if(restartPid)
                {
                    int pid;
                    if(int.TryParse(arg, out pid))
                    {
                        InitiateRestarted(pid);
                    }
                    restartPid = false;
                    continue;
                }
                // Example: the arguments --mode fast x give OnNamedArgument("mode", "fast"). If
                // that returns false, "--mode" and "fast" go to OnAnonymousArgument, and x goes
                // there too. A second --name before a value replaces the pending key, and a
                // trailing --name with no value is never reported.
                if(arg.StartsWith("--"))
                {
                    key = arg.Remove(0, 2);
                    continue;
                }

                if(key != null)
                {
                    // parse arg
                    if(!OnNamedArgument(key, arg))
                    {
                        OnAnonymousArgument("--" + key);
                        OnAnonymousArgument(arg); // arg provided to key but not recognized
                    }
                    key = null;
                }
                else
                {
                    OnAnonymousArgument(arg); // arg not provided to key
                }
            }
        }

        protected virtual void OnAnonymousArgument(string argumentValue) { }
        /// <summary>
        /// Returning false from OnNamedArgument makes ReadArgs pass the name and value on as
        /// anonymous arguments.
        /// </summary>
        protected virtual bool OnNamedArgument(string argumentName, string argumentValue) { return false; }

        private void InitiateRestarted(int pid)
        {
            _readPidPath = Path.Combine(UserDataPath, pid.ToString(CultureInfo.InvariantCulture));
        }

        private void RegisterRestartManager()
        {
            int pid = Process.GetCurrentProcess().Id;
            StringBuilder commandLine = new StringBuilder();
            // Example: pid 1234 with RestartCommandLine "-x" registers "--restart-pid 1234 -x",
            // which ReadArgs in the restarted process turns back into the read path.
            commandLine.AppendFormat("--restart-pid {0}", pid);
            if(!string.IsNullOrEmpty(RestartCommandLine))
            {
                commandLine.Append(" ");
                commandLine.Append(RestartCommandLine);
            }
            NativeMethods.RegisterApplication(commandLine.ToString(), RestartManagerConditions);

            _writePidPath = Path.Combine(UserDataPath, pid.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns a new writable stream that the caller must dispose. The target is UserDataPath,
        /// then the current pid, then RestartManagerKey, then key plus ".res".
        /// </summary>
        public Stream Store(frmStudioBaseForm form, string key)
        {
            if(form == null)
            {
                throw new ArgumentNullException("form");
            }
            if(string.IsNullOrEmpty(form.RestartManagerKey))
            {
                throw new ArgumentNullException("form.RestartManagerKey");
            }
            if(string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            // create store dir
            string path = Path.Combine(_writePidPath, form.RestartManagerKey);
            // CreateDirectory also creates the pid folder if needed, and does nothing if the
            // folder already exists.
            Directory.CreateDirectory(path);
            
            // Create truncates any existing file, so no old trailing bytes remain.
            return File.Create(Path.Combine(path, key + ".res"));
        }

        /// <summary>
        /// Works only in a restarted process; otherwise _readPidPath is null and Path.Combine
        /// throws ArgumentNullException. A missing folder or file yields null. A returned stream
        /// belongs to the caller, and the file is kept.
        /// </summary>
        public Stream Read(frmStudioBaseForm form, string key)
        {
            if(form == null)
            {
                throw new ArgumentNullException("form");
            }
            if(string.IsNullOrEmpty(form.RestartManagerKey))
            {
                throw new ArgumentNullException("form.RestartManagerKey");
            }
            if(string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            // sanity checks
            string path = Path.Combine(_readPidPath, form.RestartManagerKey);
            if(!Directory.Exists(path))
            {
                return null;
            }
            string fileName = Path.Combine(path, key + ".res");
            if(!File.Exists(fileName))
            {
                return null;
            }
            return File.OpenRead(fileName);
        }

        /// <summary>
        /// Unlike the stream overload, this one disposes the stream itself and deletes the file
        /// afterwards, so each stored entry can be consumed once. Returns false when nothing was
        /// stored.
        /// </summary>
        public bool Read(frmStudioBaseForm form, string key, Action<Stream> reader)
        {
            if(form == null)
            {
                throw new ArgumentNullException("form");
            }
            if(string.IsNullOrEmpty(form.RestartManagerKey))
            {
                throw new ArgumentNullException("form.RestartManagerKey");
            }
            if(string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            // sanity checks
            string path = Path.Combine(_readPidPath, form.RestartManagerKey);
            if(!Directory.Exists(path))
            {
                return false;
            }
            string fileName = Path.Combine(path, key + ".res");
            if(!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                using(FileStream stream = File.OpenRead(fileName))
                {
                    reader(stream);
                }
                return true;
            }
            finally
            {
                // The file is deleted even when reader throws; the exception then propagates and
                // no value is returned.
                File.Delete(fileName);
            }
        }
    }
}
