using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// Base of the studio's forms: the Krypton palette manager, and the restart manager that
    /// shows the form and keeps its state under RestartManagerKey across a restart.
    /// </summary>
    public class frmStudioBaseForm : KryptonForm
    {
        protected KryptonManager kryptonManager;

        public frmStudioBaseForm()
        {
            kryptonManager = new KryptonManager();
        }

        /// <summary>
        /// Set by RestartManagerApplication when it shows this form.
        /// </summary>
        public RestartManagerApplication RestartManagerApplication { get; set; }

        /// <summary>
        /// Folder name of this form's restart state; the form's name unless a derived form says
        /// otherwise.
        /// </summary>
        public virtual string RestartManagerKey
        {
            get { return Name; }
        }

        /// <summary>
        /// Called when the process was started by a restart, before the form is shown; a derived
        /// form reads back what it stored through RestartManagerApplication.Read.
        /// </summary>
        public virtual void ReadRestartState()
        {
        }
    }
}
