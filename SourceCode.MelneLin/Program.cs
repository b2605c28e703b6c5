/*
 * Starts the application by showing a splash form, then building the main form with an optional
 * file path taken from the first command-line argument, and running the message loop. The splash
 * form stays up until the main form is first shown. Any exception that escapes startup or the
 * message loop is reported in an error message box.
 */
using System;
using System.Windows.Forms;

using SourceCode.Framework;
using SourceCode.MelneLin.Common;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// program start
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Kept in static fields so the Shown handler can reach both forms.
        /// </summary>
        static frmMelneLin _frmMelneLin;
        static frmSplash _frmSplashScreen;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // An empty path means no file is opened at load.
                String fileArgument = string.Empty;
                if (args.Length != 0)
                {
                    fileArgument = args[0];
                }

                _frmSplashScreen = new frmSplash();
                _frmSplashScreen.Show();

                // Reading the property makes it evaluate before the main form is built.
                GC.KeepAlive(Shared.MelneLinProfileConfigurationSerializer);

                using (_frmMelneLin = new frmMelneLin())
                {
                    _frmMelneLin.Shown += _frmMelneLin_Shown;
                    _frmMelneLin.OnLoad(fileArgument, K2LicenseProvider.CurrentProduct.ToString());
                    Application.Run(_frmMelneLin);
                }
            }
            catch (Exception ex)
            {
                ApplicationCrash(ex);
            }
        }

        private static void _frmMelneLin_Shown(object sender, EventArgs e)
        {
            // Unsubscribing makes the splash close only on the first Shown event.
            _frmMelneLin.Shown -= _frmMelneLin_Shown;
            _frmSplashScreen.Close();
            _frmSplashScreen.Dispose();
        }

        /// <summary>
        /// Prepares the user to exit the application.
        /// </summary>
        /// <param name="ex">The ex.</param>
        private static void ApplicationCrash(Exception ex)
        {
            MessageBox.Show(Resources.Resource2.String_Program_ApplicationFailure + ":\n\n" + ex.ToString(), "Application Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
