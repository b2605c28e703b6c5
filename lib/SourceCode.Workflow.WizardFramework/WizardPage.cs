using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SourceCode.Framework;

namespace SourceCode.Workflow.WizardFramework
{
    /// <summary>
    /// A page of a wizard: the host activates it when it is shown, asks it to validate and to
    /// deactivate before leaving it. Errors are shown beside the control they concern.
    /// </summary>
    public class WizardPage : UserControl, IWizardPage, IDisposable
    {
        private bool _enabled = true;
        private bool _visible = true;
        private bool _activatedOnce;

        public WizardPage()
        {
        }

        public WizardPage(PersistableContainerObject dataObject)
            : this()
        {
            DataObject = dataObject;
        }

        /// <summary>The object the page edits.</summary>
        public PersistableContainerObject DataObject { get; set; }

        /// <summary>The wizard the page belongs to (set when the page is added to its pages).</summary>
        public PropertyWizard Wizard { get; internal set; }

        /// <summary>Raised when Enabled changes.</summary>
        public event EventHandler EnabledChanged;

        /// <summary>Whether the host may move to this page.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the page shows in the wizard's page list (the advanced pages hide in simple mode).</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>The help topic of the page.</summary>
        public string PageHelpIndex { get; set; }

        /// <summary>The text of the host's title bar while the page shows.</summary>
        public string TitleBarContent { get; set; }

        /// <summary>The text of the host's info bar while the page shows.</summary>
        public string InfoBarContent { get; set; }

        public bool IsInfoBarVisible { get; set; } = true;

        /// <summary>The message of each control that shows an error now.</summary>
        public System.Collections.Generic.Dictionary<FrameworkElement, string> Errors { get; } = new System.Collections.Generic.Dictionary<FrameworkElement, string>();

        /// <summary>Shows the page: the plug-in context is set the first time, then OnActivate.</summary>
        public bool Activate()
        {
            if (!_activatedOnce)
            {
                _activatedOnce = true;
                OnSetPluginContext();
            }
            bool result = OnActivate();
            OnAfterPageDisplayed();
            return result;
        }

        public bool Deactivate()
        {
            return OnDeactivate();
        }

        public bool Validate()
        {
            return OnValidate();
        }

        /// <summary>Whether the page counts as complete when the wizard finishes.</summary>
        public bool VerifyComplete()
        {
            return OnVerifyComplete();
        }

        protected virtual bool OnVerifyComplete()
        {
            return OnValidate();
        }

        protected virtual bool OnActivate()
        {
            return true;
        }

        protected virtual bool OnDeactivate()
        {
            return true;
        }

        protected virtual bool OnValidate()
        {
            return Errors.Count == 0;
        }

        /// <summary>The page gives its controls the context (process, activity) they browse.</summary>
        protected virtual void OnSetPluginContext()
        {
        }

        protected virtual void OnAfterPageDisplayed()
        {
        }

        /// <summary>Marks the control as wrong: red border and the message as its tool tip.</summary>
        public void ShowK2Error(FrameworkElement control, string message)
        {
            ShowK2Error(control, message, null);
        }

        public void ShowK2Error(FrameworkElement control, string message, string title)
        {
            if (control == null)
                return;
            Errors[control] = message;
            control.ToolTip = string.IsNullOrEmpty(title) ? message : title + ": " + message;
            Control c = control as Control;
            if (c != null)
            {
                c.BorderBrush = Brushes.Red;
                c.BorderThickness = new Thickness(1);
            }
        }

        /// <summary>Clears the error shown on the control.</summary>
        public void HideK2Error(FrameworkElement control)
        {
            if (control == null || !Errors.Remove(control))
                return;
            control.ClearValue(ToolTipProperty);
            Control c = control as Control;
            if (c != null)
            {
                c.ClearValue(BorderBrushProperty);
                c.ClearValue(BorderThicknessProperty);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
