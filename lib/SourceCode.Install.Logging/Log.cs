using System;

namespace SourceCode.Install.Logging
{
    /// <summary>
    /// A destination for install log lines.
    /// </summary>
    public interface IInstallLogger
    {
        void WriteLine(string message);
    }

    /// <summary>
    /// The process-wide install log. Lines go to the logger given to Instantiate; before that, or
    /// while a Silencer is alive, they are dropped.
    /// </summary>
    public static class Log
    {
        private static readonly object _sync = new object();
        private static IInstallLogger _logger;
        private static int _indent;
        private static int _silenced;

        public static void Instantiate(IInstallLogger logger)
        {
            lock (_sync)
            {
                _logger = logger;
                _indent = 0;
            }
        }

        public static void Write(string message)
        {
            lock (_sync)
            {
                if (_logger == null || _silenced > 0) return;
                _logger.WriteLine(new string(' ', _indent * 2) + message);
            }
        }

        public static void Write(string format, params object[] args)
        {
            Write(string.Format(format, args));
        }

        /// <summary>Writes the message, then indents the lines after it.</summary>
        public static void WriteIndent(string message)
        {
            Write(message);
            lock (_sync) _indent++;
        }

        /// <summary>Ends one indent level, then writes the message.</summary>
        public static void WriteUnindent(string message)
        {
            lock (_sync) if (_indent > 0) _indent--;
            Write(message);
        }

        internal static void Silence(bool on)
        {
            lock (_sync) _silenced += on ? 1 : -1;
        }
    }

    /// <summary>
    /// Writes the install log to the console.
    /// </summary>
    public class ConsoleLogger : IInstallLogger
    {
        public void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Writes the install log to "&lt;source&gt;.log" in the given folder (the temp folder when
    /// empty), each line stamped with the time and the source; with echo the line also goes to
    /// the console.
    /// </summary>
    public class InstallTrace : IInstallLogger
    {
        public InstallTrace(string logFolder, string source, bool echo)
        {
            this.Source = source;
            this.Echo = echo;
            this.FileName = System.IO.Path.Combine(string.IsNullOrEmpty(logFolder) ? System.IO.Path.GetTempPath() : logFolder, source + ".log");
        }

        public string Source { get; }

        public bool Echo { get; }

        public string FileName { get; }

        public void WriteLine(string message)
        {
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{this.Source}] {message}";
            System.IO.File.AppendAllText(this.FileName, line + Environment.NewLine);
            if (this.Echo) Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Mutes the install log until it is disposed, so a caller's own console output stays clean.
    /// </summary>
    public sealed class Silencer : IDisposable
    {
        private bool _disposed;

        public Silencer()
        {
            Log.Silence(true);
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Log.Silence(false);
        }
    }
}
