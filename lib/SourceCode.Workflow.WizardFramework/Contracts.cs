using System;
using System.Drawing;

namespace SourceCode.Framework
{
    /// <summary>The mode the user runs a wizard in (basic pages only, or all pages).</summary>
    public enum WizardModes
    {
        Simple,
        SimpleMode = Simple,
        Standard = Simple,
        Basic = Simple,
        Normal = Simple,
        WizardOnly = Simple,
        // A wizard that sets Simple / Advanced reads the same mode as New (one item, stored on
        // Finish) / Manage (the items managed on their own page).
        New = Simple,
        NewMode = New,
        Create = New,
        Advanced,
        AdvancedMode = Advanced,
        Extended = Advanced,
        WizardAndAdvanced = Advanced,
        Manage = Advanced,
        NewDelayed,
        Edit,
        EditMode = Edit,
        Configure = Edit,
        Design,
        View
    }

    /// <summary>The buttons of a modal window or message box.</summary>
    public enum ModalWindowButtonTypes
    {
        None,
        OK,
        Ok = OK,
        Okay = OK,
        Cancel,
        Yes,
        No,
        Ignore,
        Close,
        Next,
        Back,
        Finish,
        Apply,
        Reset,
        Window
    }

    /// <summary>The icon of a message box.</summary>
    public enum ModalWindowIconTypes
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Critical,
        Very_Bad
    }

    /// <summary>What the host's Finish button does with the wizards it runs.</summary>
    public enum WizardHostFinishBehaviour
    {
        SaveCurrent,
        SaveAll
    }

    /// <summary>Raised when a button of a modal window is clicked; Cancelled keeps the window open.</summary>
    public class ModalWindowButtonClickEventArgs : EventArgs
    {
        public ModalWindowButtonClickEventArgs(ModalWindowButtonTypes button)
        {
            Button = button;
        }

        public ModalWindowButtonTypes Button { get; private set; }
        public bool Cancelled { get; set; }
    }

    /// <summary>How a wizard started by another wizard is to run.</summary>
    public enum WizardExecutionModes
    {
        NewExecution,
        NewDelayedExecution,
        ReExecution,
        DelayedExecution
    }

    /// <summary>The object (activity, event, process...) a wizard is run on and where a new item goes.</summary>
    public class WizardInitializeArgs : EventArgs
    {
        public WizardInitializeArgs(object parent, bool isDropped, int insertIndex)
        {
            Parent = parent;
            IsDropped = isDropped;
            InsertIndex = insertIndex;
        }

        /// <summary>For a wizard another wizard starts: a new item goes after the activity's last event.</summary>
        public WizardInitializeArgs(object parent, bool isDropped, WizardExecutionModes executionMode)
            : this(parent, isDropped, parent is SourceCode.Workflow.Authoring.Activity ? ((SourceCode.Workflow.Authoring.Activity)parent).Events.Count : 0)
        {
            ExecutionMode = executionMode;
        }

        public WizardExecutionModes ExecutionMode { get; private set; }

        public object Parent { get; private set; }
        public bool IsDropped { get; private set; }
        public int InsertIndex { get; private set; }
    }

    /// <summary>A page a wizard host shows.</summary>
    public interface IWizardPage
    {
        bool Enabled { get; set; }
    }

    /// <summary>A window a wizard host shows over its own, holding pages or a canvas.</summary>
    public interface IModalWindow : IDisposable
    {
        event EventHandler<ModalWindowButtonClickEventArgs> OKClicked;
        event EventHandler<ModalWindowButtonClickEventArgs> CancelClicked;
        event EventHandler<ModalWindowButtonClickEventArgs> FinishClicked;
        event EventHandler<ModalWindowButtonClickEventArgs> ResetClicked;
        event EventHandler<ModalWindowButtonClickEventArgs> BackClicked;
        event EventHandler<ModalWindowButtonClickEventArgs> NextClicked;
        event EventHandler WindowClosed;

        object AvalonWindowObject { get; }
        IWizardPage CurrentPage { get; }
        ModalWindowButtonTypes MostRecentButtonClicked { get; }
        bool IsDefaultButtonBehaviourEnabled { get; set; }

        void Show();
        void Close();
        void SetTitle(string title);
        void ShowButton(ModalWindowButtonTypes button);
        void HideButton(ModalWindowButtonTypes button);
        void EnableButton(ModalWindowButtonTypes button);
        void DisableButton(ModalWindowButtonTypes button);
        void CreateButtonArea(bool show);
        void EnableStandardWizardBehaviour();
        void EnabledUndoTransaction(object transactionContext);
        void ShowK2Error(object control, string message);
        void ShowObjectBrowser(object context, object pluginContext);
    }

    /// <summary>The content of a modal window, which knows the window it stands in.</summary>
    public interface IModalWindowCanvas
    {
        IModalWindow ModalWindow { get; }
    }

    /// <summary>The host running a wizard: its window, services and page navigation.</summary>
    public interface IWizardHostService
    {
        IntPtr WindowHandle { get; }
        IServiceProvider ServiceProvider { get; }
        SourceCode.Workflow.WizardFramework.PropertyWizard CurrentWizard { get; }
        object AvalonWindowObject { get; }
        bool AllowUserToShowHideWizardPages { get; set; }
        WizardHostFinishBehaviour FinishButtonBehaviour { get; set; }

        IModalWindow ShowModalWindow(IWizardPage[] pages, Size size, bool topMost);
        void ShowNextPage();
        void ShowPreviousPage();
        void HideWizardPages();
        void ChangeMouseCursorToWaiting();
        void ResetMouseCursor();
        void CancelWizard();
        void Close();
        void AddWizard(IPropertyWizard wizard, object parent);
        void ShowK2Error(object control, string message);
        void ShowObjectBrowser();
        IDisposable CreateTransaction(string name);
    }

    /// <summary>A wizard run on an existing object (the property wizards).</summary>
    public interface IPropertyWizard : IDisposable
    {
        WizardStatus Status { get; }
        WizardDefinitionBase Definition { get; }
        void Initialize(WizardInitializeArgs e);
        bool CanConfigureInstance(object parent);
        void Execute(IWizardHostService host);
        bool Complete();
        bool Finish(IWizardHostService host);
        bool Cancel(IWizardHostService host);
    }

    /// <summary>A wizard that creates an object (dropped from the toolbox).</summary>
    public interface IWizard : IPropertyWizard
    {
        void InitializeForNewExecution(WizardInitializeArgs e);
        void InitializeForNewDelayedExecution(WizardInitializeArgs e);
        void InitializeForReExecution(WizardInitializeArgs e);
        void InitializeForDelayedExecution(WizardInitializeArgs e);
        bool WizardDroppedMustContinue(object parent, IWizardHostService host);
    }
}

namespace SourceCode.Framework
{
    using System.Collections.Generic;
    using System.Drawing.Design;
    using SourceCode.Configuration;

    /// <summary>
    /// A toolbox entry for one wizard: the wizard type (Initialize), where it shows (Category,
    /// Category2, TargetDesigner) and the settings the wizard gets on its registered item when
    /// it is dropped.
    /// </summary>
    [System.Serializable]
    public class ToolboxItemWizard : ToolboxItem
    {
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        public string Name { get; set; }
        public string Category { get; set; }
        public string Category2 { get; set; }
        public string TargetDesigner { get; set; }

        public Dictionary<string, string> Settings
        {
            get { return _settings; }
        }

        /// <summary>The wizard's registration with this item's settings added: what a dropped wizard's definition refers to.</summary>
        public WizardElement CreateRegisteredItem(WizardElement wizardElement)
        {
            WizardElement item = new WizardElement { Name = wizardElement.Name, Text = DisplayName ?? wizardElement.Text, Type = wizardElement.Type, Assembly = wizardElement.Assembly };
            foreach (SettingElement setting in wizardElement.Settings)
                if (!_settings.ContainsKey(setting.Name))
                    item.Settings.Add(new SettingElement(setting.Name, setting.Value));
            foreach (KeyValuePair<string, string> setting in _settings)
                item.Settings.Add(new SettingElement(setting.Key, setting.Value));
            return item;
        }
    }

    /// <summary>A wizard that puts several entries in the toolbox (one per template, folder...).</summary>
    public interface IDynamicToolboxItemHandler
    {
        IEnumerable<ToolboxItemWizard> GetToolboxItems(WizardElement wizardElement);
    }
}

namespace SourceCode.Framework.Design
{
    /// <summary>Marks a wizard the designer offers in its toolbox.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = false)]
    public sealed class WizardToolboxItemAttribute : System.Attribute
    {
    }
}
