/*
 * Lets the user set a date SolriVo in one of three ways: a date picker, a today's-date check box,
 * or a single field in a K2TextBox. The choice is written back into the SolriVo given to the
 * constructor. The constructor restores the stored value into one of these inputs, OnInitialized
 * adds the code-built text box and browse button to the grid, and DateSelector_Loaded connects the
 * text box to the wizard host. The picker and the text box clear each other when used, the check
 * box disables both, and OnValidate turns the active input into parts on the caller's SolriVo.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Controls.K2DatePicker.DateControls;
using SolriVoAssist = SourceCode.Workflow.Wizards.Crm.Common.SolriVoAssist;

#endregion

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
  /// <summary>
  /// Date picker
  /// </summary>
  public partial class DateSelector : WizardPage
  {
    //Members
    private IWizardHostService _wizardHost;

    /// <summary>
    /// The caller's SolriVo; OnValidate clears and refills its parts, and ReturnValue returns the
    /// same reference.
    /// </summary>
    private SolriVo _singleValue;

    private K2TextBox _k2txtSingleValue = new K2TextBox();
    private Button _btnSingleValue = new Button();
    private Window _controlParentWindow;


    //Methods
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public DateSelector(IWizardHostService wizardHost, SolriVo singleValue, String textBoxHeading)
    {
      _wizardHost = wizardHost;
      _singleValue = singleValue;

      this.InitializeComponent();

      txbHeading.Text = textBoxHeading;
      chkTodaysDate.Content = CrmSharedResources.labelTodaysDate;

      //Sets the control according to the value passed in.
      if (_singleValue.Parts.Count.Equals(0))
      {
        // With no parts yet, the text box gets an empty SolriVo with the same Parent, ready for a
        // field to be added.
        _k2txtSingleValue.SolriVo = new SolriVo(_singleValue.Parent);
      }
      else if (SolriVoAssist.IsValueTypePart(_singleValue.Parts[0]))
      {
        if (!_singleValue.DesignTimeValue.Equals(String.Empty))
        {
          //Check for the today's date label.
          if(_singleValue.DesignTimeValue.Equals(CrmSharedResources.labelTodaysDate))
          {
            // The Checked and Unchecked handlers are attached further down, so setting IsChecked
            // here does not run them.
            this.UseTodaysDate(true);
          }
          else
          {
            UseTodaysDate(false);
            // Convert.ToDateTime parses with the current culture and throws FormatException for
            // text it cannot read. OnValidate writes this text as a short date string.
            datePicker.Value = Convert.ToDateTime(_singleValue.DesignTimeValue);
          }
        }
      }
      else //must be a PropertyType
      {
        UseTodaysDate(false);
        // Field or property references go to the text box as a clone, and the picker stays empty.
        _k2txtSingleValue.SolriVo = singleValue.Clone<SolriVo>();
      }

      // These are set once here, so the text box holds a single field and takes no typed text.
      _k2txtSingleValue.SingleField = true;
      _k2txtSingleValue.AllowUserInput = false;

      datePicker.ValueChanged += new RoutedPropertyChangedEventHandler<DateTime?>(this.datePicker_ValueChanged);
      _k2txtSingleValue.FieldPartAdded += new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);
      this.chkTodaysDate.Checked += new RoutedEventHandler(chkTodaysDate_Checked);
      this.chkTodaysDate.Unchecked += new RoutedEventHandler(chkTodaysDate_Unchecked);
      this.Loaded += DateSelector_Loaded;
    }

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      //Add K2 TextBox visual elements.
      Grid.SetRow(_k2txtSingleValue, 4);
      this.grdMain.Children.Add(_k2txtSingleValue);
      Grid.SetColumn(_btnSingleValue, 2);
      Grid.SetRow(_btnSingleValue, 4);
      this.grdMain.Children.Add(_btnSingleValue);
      _btnSingleValue.Style = (System.Windows.Style)this.FindResource("K2ContextBrowserButtonStyle");
      _k2txtSingleValue.ContextBrowserButton = _btnSingleValue;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Validates the input.
    /// </summary>
    protected override Boolean OnValidate()
    {
      // Parts are cleared first, so after a failed check below, ReturnValue holds no parts.
      _singleValue.Parts.Clear();

      // A checked "today" box takes precedence over both the picker and the textbox. The part
      // holds the today's date label.
      if (chkTodaysDate.IsChecked.Value)
      {
        _singleValue.Parts.Add(new ValueTypePart(CrmSharedResources.labelTodaysDate));
        return true;
      }

      // An error is shown only when neither the picker nor the text box has a value.
      if (!datePicker.Value.HasValue)
      {
        if (_k2txtSingleValue.SolriVo.Parts.Count.Equals(0))
        {
          this.ShowK2Error(datePicker, CrmSharedResources.errorSupplyValue);
          return false;
        }
      }


      // The picker value wins over the text box; normally only one of them is set, because using
      // one clears the other.
      if (!datePicker.Value.HasValue)
      {
        _singleValue.Parts.AddRange(_k2txtSingleValue.SolriVo.Parts.ToArray());
      }
      else
      {
        // The date goes to its string form and back, then is stored as a short date in the current
        // culture with the time dropped. The constructor reads it back with Convert.ToDateTime.
        _singleValue.Parts.Add(new ValueTypePart(DateTime.Parse(datePicker.Value.ToString()).ToShortDateString()));
      }

      this.HideK2Error(_k2txtSingleValue);

      return true;
    }

    #endregion

    #region Properties

    public SolriVo ReturnValue
    {
      get { return _singleValue; }
    }

    /// <summary>
    /// Must be set before the page loads. If it is null, DateSelector_Loaded gives the text box the
    /// host's window handle instead.
    /// </summary>
    public Window ControlParentWindow
    {
      get { return _controlParentWindow; }
      set { _controlParentWindow = value; }
    }

    #endregion

    #region Control Event Handlers

    /// <summary>
    /// Handlers are removed with new delegate instances, which match the attached ones because
    /// delegates compare equal by target and method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      _wizardHost = null;
      if (disposing)
      {
        if (this.datePicker != null)
        {
          this.datePicker.ValueChanged -= new RoutedPropertyChangedEventHandler<DateTime?>(this.datePicker_ValueChanged);
        }
        if (this._k2txtSingleValue != null)
        {
          this._k2txtSingleValue.FieldPartAdded -= new FieldPartAddedHandler(this._k2txtSingleValue_FieldPartAdded);
        }
        if (this.chkTodaysDate != null)
        {
          chkTodaysDate.Checked -= new RoutedEventHandler(this.chkTodaysDate_Checked);
          this.chkTodaysDate.Unchecked -= new RoutedEventHandler(this.chkTodaysDate_Unchecked);
        }
        this.Loaded -= DateSelector_Loaded;
        if (_k2txtSingleValue != null)
        {
          _k2txtSingleValue.Dispose();
          _k2txtSingleValue = null;
        }
      }

      base.Dispose(disposing);
    }

    private void DateSelector_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      if (_wizardHost != null && _wizardHost.ServiceProvider != null)
      {
        _k2txtSingleValue.PluginContext = _wizardHost.ServiceProvider;
        _k2txtSingleValue.IsRequired = false;
        _k2txtSingleValue.CollapseRequiredVisualSpace = true;
      }

      if (ControlParentWindow == null)
      {
        IntPtr handle = _wizardHost.WindowHandle;
        _k2txtSingleValue.ParentWindowHandle = _wizardHost.WindowHandle;
      }
      else
      {
        _k2txtSingleValue.ParentWindow = ControlParentWindow;
      }

      this.datePicker.Focus();
    }

    private void datePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
    {
      // FieldPartAdded is detached while the text box is cleared, so the clear cannot call back
      // and reset the picker value just chosen.
      _k2txtSingleValue.FieldPartAdded -= new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);

      _k2txtSingleValue.SolriVo.Parts.Clear();
      _k2txtSingleValue.Clear();

      _k2txtSingleValue.FieldPartAdded += new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);
    }

    private void _k2txtSingleValue_FieldPartAdded(object sender, SolriVoPart part)
    {
      // The picker handler is detached so that resetting the picker to null does not empty the
      // text box that has just received the part.
      datePicker.ValueChanged -= new RoutedPropertyChangedEventHandler<DateTime?>(this.datePicker_ValueChanged);

      datePicker.Value = null;

      datePicker.ValueChanged += new RoutedPropertyChangedEventHandler<DateTime?>(this.datePicker_ValueChanged);
    }

    private void chkTodaysDate_Checked(object sender, RoutedEventArgs e)
    {
      UseTodaysDate(true);
    }

    private void chkTodaysDate_Unchecked(object sender, RoutedEventArgs e)
    {
      UseTodaysDate(false);
    }

    #endregion

    /// <summary>
    /// A single switch for the check-box state. True disables the picker, text box and browse
    /// button and clears the text box; false re-enables them but does not restore earlier values.
    /// Setting IsChecked to the value it already holds raises no Checked or Unchecked event, so
    /// calls from those handlers do not loop.
    /// </summary>
    private void UseTodaysDate(Boolean useToday)
    {
      datePicker.IsEnabled = !useToday;
      if (useToday)
      {
        _k2txtSingleValue.Clear();
      }
      _k2txtSingleValue.IsEnabled = !useToday;
      _btnSingleValue.IsEnabled = !useToday;
      chkTodaysDate.IsChecked = useToday;
      this.PageHelpIndex = "0";
    }
  }
}
