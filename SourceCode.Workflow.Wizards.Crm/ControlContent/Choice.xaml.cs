/*
 * Lets the user set a SolriVo either by picking from a fixed list of strings or by adding a single
 * field to a K2TextBox, and writes the result back into the SolriVo passed to the constructor. The
 * constructor fills the list and preselects items from the incoming design-time value.
 * OnInitialized places the code-built text box and its browse button in the grid, and
 * Choice_Loaded connects them to the wizard host. The two inputs exclude each other: a list
 * selection empties the text box, and an added field clears the list. OnValidate copies whichever
 * input is in use into the caller's SolriVo, which ReturnValue exposes.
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
using SolriVoAssist = SourceCode.Workflow.Wizards.Crm.Common.SolriVoAssist;

#endregion

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
  /// <summary>
  /// Plain choice
  /// </summary>
  public partial class Choice : WizardPage
  {
    //Members
    private IWizardHostService _wizardHost;

    /// <summary>
    /// The caller's SolriVo; OnValidate rebuilds its parts in place, so the caller sees the result
    /// through its own reference as well as through ReturnValue.
    /// </summary>
    private SolriVo _singleValue;
    private Boolean _isMultiChoice;
    /// <summary>
    /// Built in code rather than in markup; OnInitialized adds it to grdMain and Dispose disposes
    /// it.
    /// </summary>
    private K2TextBox _k2txtSingleValue = new K2TextBox();
    private Button _btnSingleValue = new Button();
    private Boolean _allowsFillInValue;
    private Window _controlParentWindow;

    //Methods
    #region Constructor

    public Choice(IWizardHostService wizardHost, SolriVo singleValue, String textBoxHeading, String[] itemsList)
    {
      _wizardHost = wizardHost;
      _singleValue = singleValue;

      this.InitializeComponent();

      txbHeading.Text = textBoxHeading;

      lstItems.Items.Clear();
      foreach(String choice in itemsList)
      {
        this.lstItems.Items.Add(choice);
      }

      //Sets the control according to the value passed in.
      if (singleValue.Parts.Count.Equals(0))
      {
        _k2txtSingleValue.SolriVo = new SolriVo(singleValue.Parent);
      }
      else if (SolriVoAssist.IsValueTypePart(singleValue.Parts[0]))
      {
        //Handle string type items.
        if (!singleValue.DesignTimeValue.Equals(String.Empty))
        {
          //Selected value can be a list of items
          if (!singleValue.DesignTimeValue.Contains("; "))
          {
            for (int index = 0; index < this.lstItems.Items.Count; index++)
            {
              //Only select item if the value has been passed in.
              if (this.lstItems.Items[index].ToString().Equals(singleValue.DesignTimeValue))
              {
                lstItems.SelectedIndex = index;
                break;
              }
            }
          }
          else
          {
            // The pattern has no regex metacharacters, so this is a plain split; for example "Red;
            // Blue" yields "Red" and "Blue". Multiple mode lets more than one item stay selected.
            String[] selectedValues = System.Text.RegularExpressions.Regex.Split(singleValue.DesignTimeValue, "; ");
            lstItems.SelectionMode = SelectionMode.Multiple;

            //Loop over values to be selected and add to list.
            foreach (String selectedValue in selectedValues)
            {
              // Only values equal to a list item get selected; values with no match are skipped
              // without any error.
              foreach (String item in this.lstItems.Items)
              {
                if (item.Equals(selectedValue))
                {
                  this.lstItems.SelectedItems.Add(selectedValue);
                  break;
                }
              }
            }
          }


          // If no stored value matched an item, the first item is selected, so a stored literal
          // always opens with some selection.
          if (lstItems.SelectedIndex.Equals(-1))
          {
            lstItems.SelectedIndex = 0;
          }
        }
      }
      else //must be a PropertyType
      {
        // The text box gets a clone of the value, and OnValidate later rebuilds the caller's parts
        // from the text box.
        _k2txtSingleValue.SolriVo = singleValue.Clone<SolriVo>();
      }


      // Handlers are attached only after preselection, so the selection made above does not run
      // lstItems_SelectionChanged.
      this.Loaded += new RoutedEventHandler(this.Choice_Loaded);
      this.lstItems.SelectionChanged += new SelectionChangedEventHandler(this.lstItems_SelectionChanged);
      this._k2txtSingleValue.FieldPartAdded += new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);
    }

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      //Adds the K2TextBox visual elements.
      Grid.SetRow(_k2txtSingleValue, 4);
      // The text box goes in row 4, and the browse button goes in column 2 of the same row.
      this.grdMain.Children.Add(_k2txtSingleValue);
      Grid.SetColumn(_btnSingleValue, 2);
      Grid.SetRow(_btnSingleValue, 4);
      this.grdMain.Children.Add(_btnSingleValue);
      // FindResource throws if the style key cannot be resolved through the element tree or the
      // application resources.
      _btnSingleValue.Style = (System.Windows.Style)this.FindResource("K2ContextBrowserButtonStyle");
      _k2txtSingleValue.ContextBrowserButton = _btnSingleValue;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Validates the controls.
    /// </summary>
    protected override Boolean OnValidate()
    {
      // Validation fails only when both inputs are empty: no list item is selected and the text
      // box has no parts.
      if (lstItems.SelectedIndex.Equals(-1))
      {
        if (_k2txtSingleValue.SolriVo.Parts.Count.Equals(0))
        {
          this.ShowK2Error(lstItems, CrmSharedResources.errorSelectValue);
          return false;
        }
      }

      // Parts are rebuilt from scratch so earlier content does not mix with the new choice.
      _singleValue.Parts.Clear();

      if (_k2txtSingleValue.SolriVo.Parts.Count.Equals(0))
      {
        this.AddSelectedChoicesToSingleValue();
      }
      else if (_k2txtSingleValue.SolriVo.Parts[0].GetType().Equals(typeof(ValueTypePart)))
      {
        this.AddSelectedChoicesToSingleValue();
      }
      else
      {
        _singleValue.Parts.AddRange(_k2txtSingleValue.SolriVo.Parts.ToArray());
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
    /// Read in Choice_Loaded, so it must be set before the page loads to switch the list to
    /// Extended selection and, in AddSelectedChoicesToSingleValue, to insert separators.
    /// </summary>
    public Boolean IsMultiChoice
    {
      get { return _isMultiChoice; }
      set { _isMultiChoice = value; }
    }


    public Boolean AllowsFillInValue
    {
      get { return _allowsFillInValue; }
      set { _allowsFillInValue = value; }
    }


    /// <summary>
    /// When this is null, Choice_Loaded gives the text box the host's window handle instead of a
    /// window.
    /// </summary>
    public Window ControlParentWindow
    {
      get { return _controlParentWindow; }
      set { _controlParentWindow = value; }
    }

    /// <summary>
    /// Returns -1 when no item is selected.
    /// </summary>
    public Int32 SelectedItemIndex
    {
      get { return lstItems.SelectedIndex; }
    }
    #endregion

    #region Control Event Handlers

    /// <summary>
    /// Handlers are removed with new delegate instances; this works because delegates compare equal
    /// by target and method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      _wizardHost = null;
      if (disposing)
      {
        if (this._k2txtSingleValue != null)
        {
          this._k2txtSingleValue.FieldPartAdded -= new FieldPartAddedHandler(this._k2txtSingleValue_FieldPartAdded);
        }
        if (this.lstItems != null)
        {
          this.lstItems.SelectionChanged -= new SelectionChangedEventHandler(this.lstItems_SelectionChanged);
        }
        this.Loaded -= new RoutedEventHandler(this.Choice_Loaded);
        if (_k2txtSingleValue != null)
        {
          _k2txtSingleValue.Dispose();
          _k2txtSingleValue = null;
        }
      }

      base.Dispose(disposing);
    }

    private void Choice_Loaded(object sender, System.Windows.RoutedEventArgs e)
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

      // Extended replaces any Multiple mode that the constructor set for a stored multi-value
      // string.
      if (IsMultiChoice)
      {
        this.lstItems.SelectionMode = SelectionMode.Extended;
      }
      // The text box takes one field and no typed text, so its content comes only from added field
      // parts.
      _k2txtSingleValue.SingleField = true;
      _k2txtSingleValue.AllowUserInput = false;

      this.lstItems.Focus();
    }

    /// <summary>
    /// Event handler for the change of item selection in the K2 list control.
    /// It will cause the other textbox entries to be cleared.
    /// </summary>
    private void lstItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // FieldPartAdded is detached while clearing and then reattached, so the clear cannot run
      // _k2txtSingleValue_FieldPartAdded and undo the list selection just made.
      _k2txtSingleValue.FieldPartAdded -= new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);

      _k2txtSingleValue.SolriVo.Parts.Clear();
      _k2txtSingleValue.Clear();

      _k2txtSingleValue.FieldPartAdded += new FieldPartAddedHandler(_k2txtSingleValue_FieldPartAdded);
    }

    private void _k2txtSingleValue_FieldPartAdded(object sender, SolriVoPart part)
    {
      // This mirrors lstItems_SelectionChanged. The list handler is detached so that clearing the
      // selection does not empty the text box that has just received the part.
      this.lstItems.SelectionChanged -= new SelectionChangedEventHandler(this.lstItems_SelectionChanged);

      if (lstItems.SelectionMode.Equals(SelectionMode.Extended))
      {
        lstItems.SelectedItems.Clear();
      }
      else
      {
        lstItems.SelectedIndex = -1;
      }

      this.lstItems.SelectionChanged +=new SelectionChangedEventHandler(this.lstItems_SelectionChanged);
    }

    #endregion

    /// <summary>
    /// Each selected string becomes a ValueTypePart, in SelectedItems order. For a multi-choice
    /// with more than one item, a "; " part goes between items but not after the last, matching the
    /// separator the constructor splits on. For example, selecting A, B and C gives A, "; ", B, ";
    /// ", C, while a single selection gives just A.
    /// </summary>
    private void AddSelectedChoicesToSingleValue()
    {
      Int32 selectedIndex = 0;
      foreach (String choice in lstItems.SelectedItems)
      {
        _singleValue.Parts.Add(new ValueTypePart(choice));

        selectedIndex++;
        if (this.IsMultiChoice && lstItems.SelectedItems.Count > 1)
        {
          if (!lstItems.SelectedItems.Count.Equals(selectedIndex))
          {
            _singleValue.Parts.Add(new ValueTypePart("; "));
          }
        }
      }
      this.PageHelpIndex = "0";
    }
  }
}
