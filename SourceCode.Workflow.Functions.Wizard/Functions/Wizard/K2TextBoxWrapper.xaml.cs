/*
 * A WPF Grid wraps an inner rich text box (_textBox) and mirrors its own dependency properties
 * onto it: value-changed listeners registered in the constructor copy Field, Window, Context,
 * IsRequired and WindowHandle into the text box. Edits flow back the other way: each TextChanged
 * restarts a 1 ms DispatcherTimer, and its tick writes the text box's SolriVo into Field under
 * _skipFieldChanged, then raises ValueChanged. The text-changed and adding-field-part handlers
 * keep the content either plain value text or field parts, not a mix. The expression button
 * inserts an expression field part at the caret, sometimes after a Yes/No prompt from an
 * IWizardService found through the plugin context.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Mail;




namespace SourceCode.Workflow.Functions.Wizard
{
  /// <summary>
  /// Interaction logic for K2TextBoxWrapper.xaml
  /// </summary>
  public partial class K2TextBoxWrapper : Grid, IDisposable
  {
    /// <summary>
    /// Defaults to true; the constructor also sets _textBox.IsRequired to true directly because
    /// IsRequired_Changed only fires on a later change of this value.
    /// </summary>
    public static readonly DependencyProperty IsRequiredProperty =
     DependencyProperty.Register("IsRequired", typeof(bool), typeof(K2TextBoxWrapper), new UIPropertyMetadata(true));

    /// <summary>
    /// Copied to _textBox.PluginContext; btnExpression_Click later starts its service-provider
    /// search from that copy.
    /// </summary>
    public static readonly DependencyProperty ContextProperty =
     DependencyProperty.Register("Context", typeof(object), typeof(K2TextBoxWrapper), new UIPropertyMetadata(null));

    /// <summary>
    /// Copied to _textBox.ParentWindow and preferred as the owner of the expression prompt; when it
    /// is null the prompt uses WindowHandle instead.
    /// </summary>
    public static readonly DependencyProperty WindowProperty =
    DependencyProperty.Register("Window", typeof(Window), typeof(K2TextBoxWrapper), new UIPropertyMetadata(null));

    /// <summary>
    /// Two-way mirror of the text box content: an outside set flows in through SolriVo_Changed, and
    /// user edits flow out through _timer_Tick.
    /// </summary>
    public static readonly DependencyProperty FieldProperty =
    DependencyProperty.Register("Field", typeof(SolriVo), typeof(K2TextBoxWrapper), new UIPropertyMetadata(null));

    public static readonly DependencyProperty PendingChangeProperty =
      DependencyProperty.Register("PendingChange", typeof(bool), typeof(K2TextBoxWrapper), new UIPropertyMetadata(false));

    /// <summary>
    /// Defaults to IntPtr.Zero; forwarded to _textBox.ParentWindowHandle and used as the prompt
    /// owner when Window is null.
    /// </summary>
    public static readonly DependencyProperty WindowHandleProperty =
      DependencyProperty.Register("WindowHandle", typeof(IntPtr), typeof(K2TextBoxWrapper), new UIPropertyMetadata(IntPtr.Zero));

    /// <summary>
    /// Raised from the timer tick after Field has been updated, so a burst of edits inside one
    /// timer interval produces one notification.
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// These delegates are stored so Dispose can pass the same handlers to RemoveValueChanged that
    /// the constructor registered.
    /// </summary>
    private EventHandler _solriVo_Changed;
    private EventHandler _window_Changed;
    private EventHandler _context_Changed;
    private EventHandler _required_Changed;
    private EventHandler _windowHandle_Changed;

    /// <summary>
    /// True while the wrapper itself writes Field or replaces the text box content, so
    /// SolriVo_Changed does not copy Field straight back into the text box.
    /// </summary>
    private bool _skipFieldChanged;

    /// <summary>
    /// Debounce timer: every text change stops and restarts it, so Field is synchronised on a later
    /// dispatcher pass rather than inside the change event.
    /// </summary>
    private DispatcherTimer _timer;
    private SolriVoPart _previousField = null;
    /// <summary>
    /// Set by the adding-field-part handler and cleared by the field-part-added handler, so
    /// TextChanged raised while a part is inserted does not collapse the parts into text.
    /// </summary>
    private bool _addingFieldPart;

    #region Constructor

    public K2TextBoxWrapper()
    {
      InitializeComponent();

      //// create the timer
      _timer = new DispatcherTimer();
      // A 1 ms interval defers the sync to the dispatcher; changes arriving before the tick only
      // restart it.
      _timer.Interval = new TimeSpan(0, 0, 0, 0, 1);
      _timer.Tick += _timer_Tick;


      // set the default properties on the text box
      _textBox.ContextBrowserButton = btnContext;
      _textBox.IsRequired = true;

      _textBox.AddingFieldPart += _textBox_AddingFieldPart;
      _textBox.FieldPartAdded += _textBox_FieldPartAdded;
      _textBox.TextChanged += _textBox_TextChanged;


      // FromProperty can return null, so each registration is guarded and the handler delegate is
      // only stored when a descriptor exists.
      DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.FieldProperty, typeof(K2TextBoxWrapper));
      if (descriptor != null)
      {
        _solriVo_Changed = SolriVo_Changed;
        descriptor.AddValueChanged(this, _solriVo_Changed);
      }

      descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.WindowProperty, typeof(K2TextBoxWrapper));
      if (descriptor != null)
      {
        _window_Changed = Window_Changed;
        descriptor.AddValueChanged(this, _window_Changed);
      }

      descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.ContextProperty, typeof(K2TextBoxWrapper));
      if (descriptor != null)
      {
        _context_Changed = Context_Changed;
        descriptor.AddValueChanged(this, _context_Changed);
      }

      descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.IsRequiredProperty, typeof(K2TextBoxWrapper));
      if (descriptor != null)
      {
        _required_Changed = IsRequired_Changed;
        descriptor.AddValueChanged(this, _required_Changed);
      }

      descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.WindowHandleProperty, typeof(K2TextBoxWrapper));
      if (descriptor != null)
      {
        _windowHandle_Changed = WindowHandle_Changed;
        descriptor.AddValueChanged(this, _windowHandle_Changed);
      }
    }



    #endregion
    #region event handlers
    /// <summary>
    /// Stopping first makes each tick a one-shot until the next text change restarts the timer.
    /// </summary>
    void _timer_Tick(object sender, EventArgs e)
    {
      //// stop the timer
      _timer.Stop();

      if (_textBox != null)
      {
        // skip the field changed handler
        _skipFieldChanged = true;
        // update the bindings
        this.Field = _textBox.SolriVo;
        // The Field handler runs during the assignment above, sees the flag and skips; resetting
        // it afterwards restores normal forwarding of outside changes.
        _skipFieldChanged = false;

        // ValueChanged is only raised while the text box still exists.
        if (ValueChanged != null)
          ValueChanged(this, EventArgs.Empty);
      }
    }

    void IsRequired_Changed(object sender, EventArgs e)
    {
      _textBox.IsRequired = this.IsRequired;
    }

    void _textBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Runs only when the box holds field parts and no insertion is in progress; the text of
      // every ValueTypePart is joined and, if non-empty, replaces the whole content, dropping
      // other parts. Example: parts "a", a field part, "b" become one ValueTypePart "ab".
      if (_textBox.FieldPartCount > 0 && !_addingFieldPart)
      {
        string nonDataFieldText = String.Empty;

        foreach (SolriVoPart part in _textBox.SolriVo.Parts)
        {
          if (part is SourceCode.Workflow.Design.ValueTypePart)
            nonDataFieldText += ((part as SourceCode.Workflow.Design.ValueTypePart).Value).ToString();
        }

        // we got text and data parts, clean this up so we have all text
        if (!string.IsNullOrEmpty(nonDataFieldText))
        {
          // Unhooked while SolriVo is replaced so the replacement does not re-enter this handler.
          _textBox.TextChanged -= _textBox_TextChanged;

          // TextChanged is detached around this assignment so the replacement neither re-enters
          // this handler nor recurses.
          _textBox.SolriVo = new SolriVo(new SourceCode.Workflow.Design.ValueTypePart(nonDataFieldText));

          _textBox.TextChanged += _textBox_TextChanged;
        }
      }

      //// stop the existing timer if it exists
      _timer.Stop();

      //// start the timer
      _timer.Start();
    }

    /// <summary>
    /// Before a field part is inserted, any existing ValueTypePart causes the content to be cleared
    /// to an empty SolriVo, so typed text never sits next to the new part; true is returned on
    /// every path.
    /// </summary>
    bool _textBox_AddingFieldPart(object sender, Authoring.SolriVoPart part)
    {
      _addingFieldPart = true;

      // With no content there is nothing to clear; _addingFieldPart stays set until
      // FieldPartAdded.
      if (_textBox.SolriVo == null)
      {
        return true;
      }
      else
      {
        foreach (SolriVoPart p in _textBox.SolriVo.Parts)
        {
          if (p is SourceCode.Workflow.Design.ValueTypePart)
          {
            // The flag and the detached TextChanged keep the clearing from restarting the timer or
            // triggering the text-collapse logic.
            _skipFieldChanged = true;

            _textBox.TextChanged -= _textBox_TextChanged;

            _textBox.SolriVo = new SolriVo();

            _textBox.TextChanged += _textBox_TextChanged;

            _skipFieldChanged = false;

            // One ValueTypePart is enough to justify clearing, so the scan stops after the first.
            break;
          }
        }
      }
      return true;
    }

    private void _textBox_FieldPartAdded(object sender, SolriVoPart part)
    {
      // Clears the flag set in _textBox_AddingFieldPart, re-enabling the text-collapse logic in
      // TextChanged.
      _addingFieldPart = false;

      // The text box is passed by reference, so the wrapping call can reassign _textBox itself.
      if (Common.CanWrapWorkflowContextFieldPartAsAttachment(part))
        Common.WrapWorkflowAttachments(part, ref _textBox);
    }



    /// <summary>
    /// Handles what happens when the Field property is changed
    /// </summary>
    void SolriVo_Changed(object sender, EventArgs e)
    {
      // When the skip flag is set, Field was written from the text box, so copying it back is
      // skipped.
      if (!_skipFieldChanged)
      {
        _textBox.SolriVo = this.Field;
      }
    }

    /// <summary>
    /// Handles what happens when the Window property is changed
    /// </summary>
    void Window_Changed(object sender, EventArgs e)
    {
      _textBox.ParentWindow = this.Window;
    }

    /// <summary>
    /// Handles what happens when the Context property is changed
    /// </summary>
    void Context_Changed(object sender, EventArgs e)
    {
      _textBox.PluginContext = this.Context;
    }

    /// <summary>
    /// Handles what happens when the window handle property is changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void WindowHandle_Changed(object sender, EventArgs e)
    {
      _textBox.ParentWindowHandle = this.WindowHandle;
    }



    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets whether a data item is required to be manipulated
    /// </summary>
    public bool IsRequired
    {
      get { return (bool)GetValue(IsRequiredProperty); }
      set { SetValue(IsRequiredProperty, value); }
    }

    /// <summary>
    /// Gets or sets the plugin context
    /// </summary>
    public object Context
    {
      get { return GetValue(ContextProperty); }
      set { SetValue(ContextProperty, value); }
    }

    /// <summary>
    /// Gets or sets Window
    /// </summary>
    public Window Window
    {
      get { return (Window)GetValue(WindowProperty); }
      set { SetValue(WindowProperty, value); }
    }

    /// <summary>
    /// Gets or sets the CALRELIO field value
    /// </summary>
    public SolriVo Field
    {
      get { return (SolriVo)GetValue(FieldProperty); }
      set { SetValue(FieldProperty, value); }
    }

    /// <summary>
    /// Gets or sets PendingChange
    /// </summary>
    public bool PendingChange
    {
      get { return (bool)GetValue(PendingChangeProperty); }
      set { SetValue(PendingChangeProperty, value); }
    }

    /// <summary>
    /// Gets or sets WindowHandle
    /// </summary>
    public IntPtr WindowHandle
    {
      get { return (IntPtr)GetValue(WindowHandleProperty); }
      set { SetValue(WindowHandleProperty, value); }
    }


    #endregion

    #region Utility methods

    /// <summary>
    /// Gets the first service provider in the hierarchy
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private IServiceProvider FindServiceProvider(object item)
    {
      // Walks from a designer object up to its Process: a Process is used directly, a Line or
      // Activity through its Process, an Event through its Activity's Process. An ExecutableItem
      // that is not a K2Object recurses into its Parent; anything else, including null, yields
      // null. Example: an ExecutableItem whose Parent is an Activity returns that Activity's
      // Process.
      IServiceProvider serviceProvider = null;
      if (item is K2Object)
      {
        if (item is Process)
          serviceProvider = item as IServiceProvider;
        else if (item is Line)
        {
          Process process = (item as Line).Process;
          if (process != null)
            serviceProvider = process;
        }
        else if (item is Activity)
        {
          Process process = (item as Activity).Process;
          if (process != null)
            serviceProvider = process;
        }
        else if (item is Event)
        {
          var activity = (item as Event).Activity;
          // Both the activity and its process are checked, so an Event without an activity yields
          // null.
          if (activity != null && activity.Process != null)
            serviceProvider = activity.Process;
        }
      }
      else
      {
        ExecutableItem executableItem = item as ExecutableItem;
        if (executableItem != null)
        {
          serviceProvider = FindServiceProvider(executableItem.Parent);
        }
      }

      return serviceProvider;
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Destructor
    /// </summary>
    ~K2TextBoxWrapper()
    {
      // cleanup unmanaged resources
      Dispose(false);
      _isDisposed = true;
    }

    /// <summary>
    /// Releases the resources used by the control
    /// </summary>
    public void Dispose()
    {
      // Repeated calls return here, so the cleanup below runs at most once through this method.
      if (_isDisposed)
        return;

      // cleanup managed resources
      Dispose(true);
      // Managed cleanup is done, so the finalizer is suppressed and Dispose(false) is not run
      // again.
      GC.SuppressFinalize(this);
      _isDisposed = true;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // dispose managed resources


        if (_timer != null)
        {
          //// stop the timer
          _timer.Stop();
          //// remove the event handler
          _timer.Tick -= _timer_Tick;
          //// clear the instance
          _timer = null;
        }

        // Dropping the delegate releases every subscriber at once.
        ValueChanged = null;

        DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.FieldProperty, typeof(K2TextBoxWrapper));
        if (descriptor != null)
        {
          descriptor.RemoveValueChanged(this, _solriVo_Changed);
        }

        descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.WindowProperty, typeof(K2TextBoxWrapper));
        if (descriptor != null)
        {
          descriptor.RemoveValueChanged(this, _window_Changed);
        }

        descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.ContextProperty, typeof(K2TextBoxWrapper));
        if (descriptor != null)
        {
          descriptor.RemoveValueChanged(this, _context_Changed);
        }

        descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.IsRequiredProperty, typeof(K2TextBoxWrapper));
        if (descriptor != null)
        {
          descriptor.RemoveValueChanged(this, _required_Changed);
        }

        descriptor = DependencyPropertyDescriptor.FromProperty(K2TextBoxWrapper.WindowHandleProperty, typeof(K2TextBoxWrapper));
        if (descriptor != null)
        {
          descriptor.RemoveValueChanged(this, _windowHandle_Changed);
        }

        descriptor = null;

        // Handlers are removed before the text box is disposed so none can fire on a disposed or
        // null _textBox.
        if (_textBox != null)
        {
          _textBox.AddingFieldPart -= _textBox_AddingFieldPart;
          _textBox.FieldPartAdded -= _textBox_FieldPartAdded;
          _textBox.TextChanged -= _textBox_TextChanged;

          _textBox.Dispose();
          _textBox = null;
        }

        this.btnExpression = null;
        this.btnContext = null;

        // Safe because the Window listener was removed above; otherwise Window_Changed would
        // dereference the now-null _textBox.
        this.Window = null;
      }

      // clean up unmanaged resources

      _windowHandle_Changed = null;
      // These references are cleared on both the dispose and finalizer paths.
      _previousField = null;

      _solriVo_Changed = null;
      _context_Changed = null;
      _required_Changed = null;
      _window_Changed = null;
    }

    private bool _isDisposed;
    /// <summary>
    /// Gets whether the object is in a disposed state or not
    /// </summary>
    public bool IsDisposed
    {
      get { return _isDisposed; }
    }



    #endregion

    private void btnExpression_Click(object sender, RoutedEventArgs e)
    {
      bool proceed = true;

      // Only a single-part content is special-cased; empty or multi-part content goes straight to
      // inserting a new expression part.
      if (_textBox.SolriVo != null && _textBox.SolriVo.Parts != null && _textBox.SolriVo.Parts.Count == 1)
      {
        if (_textBox.SolriVo.Parts[0] is SourceCode.Workflow.Expressions.Design.ExpressionFieldPart)
        {
          proceed = false;

          // If the single part is already an expression part, that existing part is re-inserted at
          // the caret and no new part is created.
          _textBox.InsertFieldPart(_textBox.SolriVo.Parts[0], _textBox.CaretPosition, true);
        }
        else if (_textBox.PluginContext != null)
        {
          // Otherwise the user is asked to confirm; if no service provider or wizard service is
          // found the insert proceeds without asking.
          IServiceProvider serviceProvider = FindServiceProvider(_textBox.PluginContext);

          if (serviceProvider != null)
          {
            SourceCode.Framework.IWizardService wizardService = serviceProvider.GetService(typeof(SourceCode.Framework.IWizardService)) as SourceCode.Framework.IWizardService;

            if (wizardService != null)
            {
              // Answering No cancels the insert; any other answer leaves proceed true.
              if (Window != null)
              {
                if (wizardService.ShowMessage(Window, SourceCode.Workflow.Functions.Wizard.Properties.Resources.ExpressionMessageTitle, SourceCode.Workflow.Functions.Wizard.Properties.Resources.ExpressionMessage, null, ModalWindowIconTypes.Question, new ModalWindowButtonTypes[] { ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No }) == ModalWindowButtonTypes.No)
                  proceed = false;
              }
              else
              {
                if (wizardService.ShowMessage(WindowHandle, SourceCode.Workflow.Functions.Wizard.Properties.Resources.ExpressionMessageTitle, SourceCode.Workflow.Functions.Wizard.Properties.Resources.ExpressionMessage, null, ModalWindowIconTypes.Question, new ModalWindowButtonTypes[] { ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No }) == ModalWindowButtonTypes.No)
                  proceed = false;
              }
            }
          }
        }
      }

      // if the user chooses to continue
      if (proceed)
      {
        // create an expression field part
        SourceCode.Workflow.Expressions.Design.ExpressionFieldPart expressionPart = new SourceCode.Workflow.Expressions.Design.ExpressionFieldPart();
        // The wizard definition is looked up by name only when the configured Wizards collection
        // exists; otherwise the part is inserted without one.
        if (SourceCode.Configuration.ConfigurationManager.Wizards != null)
          expressionPart.WizardDefinition = new FunctionFieldPartDefinition(SourceCode.Configuration.ConfigurationManager.Wizards["Expression FieldPart Wizard"]);

        _textBox.InsertFieldPart(expressionPart, _textBox.CaretPosition, true);
      }
    }
  }
}
