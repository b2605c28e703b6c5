/*
 * Shows a modal window holding one K2CrmDialogPage for three CRM design-time values (server URL,
 * organization name and entity type) and returns the button the user last clicked. Show records
 * optional read-only flags and passes the three ref arguments to ShowDialog. ShowDialog builds the
 * page, opens the window and wires the OK, Cancel and Reset handlers. Once the window's Show call
 * returns, it copies the page's values into the caller's variables on Ok or empties their parts on
 * Reset. Dispose clears the host, after which both Show overloads return Cancel without opening
 * anything.
 */
using System;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Crm
{
    public class K2CrmDialog : IDisposable
    {
        private bool _bCanceled = false;
        private bool _bReset = false;
        private IModalWindow _IModalWindow;
        private bool _ImplementReadOnlyFields;
        /// <summary>
        /// Read-only flags set only by the first Show overload. When one is true, ShowDialog
        /// neither copies that value back on Ok nor clears it on Reset. They stay on the instance,
        /// so a later call to the second overload reuses them.
        /// </summary>
        private bool _readOnlyCrmServerUrl;
        private bool _readOnlyOrganizationName;
        private bool _readOnlyEntityType;

        private IWizardHostService _wizardHost;

        private bool _isDisposed;

        public K2CrmDialog(IWizardHostService wizardHost)
        {
            _wizardHost = wizardHost;
        }

        private void _IModalWindow_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            DetachEvents();
        }

        private void ModalWindow_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            DetachEvents();
        }

        private void ModalWindow_ResetClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// Records which values the caller wants left untouched before opening the window. With no
        /// host, as after Dispose, it returns Cancel and leaves every argument as passed.
        /// </summary>
        public ModalWindowButtonTypes Show(ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl, ref SolriVo organizationName, bool readOnlyOrganizationName,
            ref SolriVo entityType, bool readOnlyEntityType)
        {
            _ImplementReadOnlyFields = true;
            _readOnlyCrmServerUrl = readOnlyCrmServerUrl;
            _readOnlyOrganizationName = readOnlyOrganizationName;
            _readOnlyEntityType = readOnlyEntityType;

            if (_wizardHost != null)
                return ShowDialog(ref crmServerUrl, ref organizationName, ref entityType, "None");
            else
                return ModalWindowButtonTypes.Cancel;
        }

        /// <summary>
        /// Leaves the read-only flags alone: on a new instance all three are false, so every value
        /// can be written back, while earlier flags still apply on a reused instance.
        /// </summary>
        public ModalWindowButtonTypes Show(ref SolriVo crmServerUrl, ref SolriVo organizationName, ref SolriVo entityType)
        {

            if (_wizardHost != null)
                return ShowDialog(ref crmServerUrl, ref organizationName, ref entityType, "None");
            else
                return ModalWindowButtonTypes.Cancel;
        }

        private ModalWindowButtonTypes ShowDialog(ref SolriVo crmServerUrl, ref SolriVo organizationName, ref SolriVo entityType, string webTemplate)
        {
            try
            {
                K2CrmDialogPage dialogPage = null;

                // The page gets the caller's current objects, but nothing reaches the caller's
                // variables until the Ok or Reset branch below.
                dialogPage = new K2CrmDialogPage(_wizardHost, ref crmServerUrl, ref organizationName, ref entityType);
                _IModalWindow = this._wizardHost.ShowModalWindow(new IWizardPage[] { dialogPage }, new System.Drawing.Size(560, 170), false);
                dialogPage.K2TxTCrmServerUrl.ParentWindow = (System.Windows.Window)_IModalWindow.AvalonWindowObject;
                dialogPage.K2TxTOrganizationName.ParentWindow = (System.Windows.Window)_IModalWindow.AvalonWindowObject;
                dialogPage.K2TxTEntityType.ParentWindow = (System.Windows.Window)_IModalWindow.AvalonWindowObject;

                _IModalWindow.ShowButton(ModalWindowButtonTypes.Ok);
                _IModalWindow.ShowButton(ModalWindowButtonTypes.Cancel);

                _IModalWindow.SetTitle("Crm Design Time Values");
                _IModalWindow.OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(_IModalWindow_OKClicked);
                _IModalWindow.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_CancelClicked);
                _IModalWindow.ResetClicked += new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_ResetClicked);

                _IModalWindow.Show();

                // On Ok each writable ref argument is replaced by the field the page kept, which
                // may be a new SolriVo and not the object passed in.
                if (_IModalWindow.MostRecentButtonClicked == ModalWindowButtonTypes.Ok)
                {
                    if (!_readOnlyCrmServerUrl)
                    {
                        crmServerUrl = dialogPage.CrmServerUrl;
                    }
                    if (!_readOnlyOrganizationName)
                    {
                        organizationName = dialogPage.OrganizationName;
                    }
                    if (!_readOnlyEntityType)
                    {
                        entityType = dialogPage.EntityType;
                    }
                }
                else if (_IModalWindow.MostRecentButtonClicked == ModalWindowButtonTypes.Reset)
                {
                    // Reset empties the Parts of the caller's own objects in place instead of
                    // replacing them; null and read-only arguments are skipped.
                    if (!_readOnlyCrmServerUrl && crmServerUrl != null)
                    {
                        crmServerUrl.Parts.Clear();
                    }
                    if (!_readOnlyOrganizationName && organizationName != null)
                    {
                        organizationName.Parts.Clear();
                    }
                    if (!_readOnlyEntityType && entityType != null)
                    {
                        entityType.Parts.Clear();
                    }
                }

                return _IModalWindow.MostRecentButtonClicked;
            }
            catch (Exception ex)
            {
                // Callers get a new plain Exception carrying the caught exception's message and
                // its inner exception, not the caught exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        private void DetachEvents()
        {
            if (_IModalWindow != null)
            {
                // A new delegate for the same instance method compares equal to the one attached,
                // so these lines remove the subscriptions made in ShowDialog.
                _IModalWindow.OKClicked -= new System.EventHandler<ModalWindowButtonClickEventArgs>(_IModalWindow_OKClicked);
                _IModalWindow.CancelClicked -= new System.EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_CancelClicked);
                _IModalWindow.ResetClicked -= new System.EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_ResetClicked);
            }
        }

        public void Dispose()
        {
            // Repeat calls return at once; _isDisposed is set only after Dispose(true) has run.
            if (_isDisposed) return;

            Dispose(true);

            GC.SuppressFinalize(this);
            _isDisposed = true;
        }

        protected virtual void Dispose(Boolean disposing)
        {
            _wizardHost = null;
        }

        public Boolean IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
    }
}
