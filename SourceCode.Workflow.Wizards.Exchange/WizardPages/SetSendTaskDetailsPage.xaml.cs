/*
 * Wizard page that edits the task fields of an Exchange event: recipient, subject, start and due
 * dates, status, priority and percent complete. The constructor fills the status and priority
 * combo boxes with localized resource strings in a fixed order. InitializeData copies the
 * EventItem values into the controls and maps stored status and priority text back to a combo
 * index. DoValidation checks the entered values, and SaveData writes the controls back to
 * EventItem. The indices chosen in InitializeData rely on the item order set in
 * PopulateComboBoxes, so both must change together.
 */
using System;
using System.Globalization;
using System.Windows;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Exchange.Resources;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
  /// <summary>
  /// Interaction logic for SetSendTaskDetailsPage.xaml
  /// </summary>
  public partial class SetSendTaskDetailsPage : SendTaskPage
  {
    public SetSendTaskDetailsPage(ExchangeEvent exEvent) : base(exEvent)
    {
      PageHelpIndex = "62004";
      InitializeComponent();
      PopulateComboBoxes();
      // Appends the current culture's short date and long time patterns to the existing info bar
      // text, so in en-US it ends with "M/d/yyyy h:mm:ss tt.".
      InfoBarContent = String.Format(CultureInfo.CurrentCulture, "{0} {1} {2}.", InfoBarContent, CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
    }

    void PopulateComboBoxes()
    {
      //Status
      cmbTaskStatus.Items.Clear();
      // Status items are added in the order 0 NotStarted, 1 InProgress, 2 Completed, 3
      // WaitingOnOthers, 4 Deferred, which InitializeData's SelectedIndex values assume.
      cmbTaskStatus.Items.Add(ExchangeWizardResources.cmbItemTaskStatusNotStarted);
      cmbTaskStatus.Items.Add(ExchangeWizardResources.cmbItemTaskStatusInProgress);
      cmbTaskStatus.Items.Add(ExchangeWizardResources.cmbItemTaskStatusCompleted);
      cmbTaskStatus.Items.Add(ExchangeWizardResources.cmbItemTaskStatusWaitingOnOthers);
      cmbTaskStatus.Items.Add(ExchangeWizardResources.cmbItemTaskStatusDeferred);
      cmbTaskStatus.Drop += new System.Windows.DragEventHandler(cmbTaskStatus_Drop);

      //Priority
      cmbTaskPriority.Items.Clear();
      // Priority items are added in the order 0 Normal, 1 Low, 2 High, so index 0, the fallback in
      // InitializeData, means Normal rather than Low.
      cmbTaskPriority.Items.Add(ExchangeWizardResources.cmbItemTaskPriorityNormal);
      cmbTaskPriority.Items.Add(ExchangeWizardResources.cmbItemTaskPriorityLow);
      cmbTaskPriority.Items.Add(ExchangeWizardResources.cmbItemTaskPriorityHigh);
      cmbTaskPriority.Drop += new System.Windows.DragEventHandler(cmbTaskPriority_Drop);
    }

    void cmbTaskPriority_Drop(object sender, System.Windows.DragEventArgs e)
    {
      //okay so this prevents the drag event"defaulting" to a leftover value
      this.cmbTaskPriority.Text = "";
    }

    void cmbTaskStatus_Drop(object sender, System.Windows.DragEventArgs e)
    {
      //okay so this prevents the drag event"defaulting" to a leftover value
      this.cmbTaskStatus.Text = "";
    }

    /// <summary>
    /// Parameterless form builds the page around a new, empty ExchangeEvent.
    /// </summary>
    public SetSendTaskDetailsPage() : this(new ExchangeEvent())
    {
    }

    public override void DoValidation()
    {
      base.DoValidation();

      ValidateTextBoxIsNotEmpty(txtTaskTo, ExchangeWizardResources.errorEmptyTaskTo);
      // The multiple-email check runs only when the recipient box is non-empty, so an empty box
      // produces only the empty-field error.
      if(ValidateTextBoxIsNotEmpty(txtTaskTo, ExchangeWizardResources.errorEmptyTaskTo)) ValidateTextBoxHasMultipleEmailTypeFields(txtTaskTo, ExchangeWizardResources.errorEmptyTaskTo);
      ValidateTextBoxIsNotEmpty(txtTaskSubject, ExchangeWizardResources.errorEmptyTaskSubject);

      DateTime? startDate = null;
      if(ValidateTextBoxIsNotEmpty(txtTaskStartDate, ExchangeWizardResources.errorEmptyTaskStartDate))
      {
        // Validation itself writes the start date into EventItem before checking it, so EventItem
        // already holds the entered value even if the date check then fails.
        EventItem.StartDate = txtTaskStartDate.SolriVo;
        startDate = ValidateTextBoxIsDate(txtTaskStartDate, EventItem.StartDate, ExchangeWizardResources.errorEmptyTaskStartDate);
      }

      DateTime? dueDate = null;
      if(ValidateTextBoxIsNotEmpty(txtTaskDueDate, ExchangeWizardResources.errorEmptyTaskDueDate))
      {
        EventItem.DueDate = txtTaskDueDate.SolriVo;
        dueDate = ValidateTextBoxIsDate(txtTaskDueDate, EventItem.DueDate, ExchangeWizardResources.errorEmptyTaskDueDate);
      }

      // Due must be strictly after start: if both boxes hold the same moment, the comparison is
      // false and the invalid-due-date error is raised. The lambda ignores its control argument
      // and compares the captured dates. It runs only when both boxes produced a date.
      if(dueDate.HasValue && startDate.HasValue) ValidateControl<K2TextBox>(i => dueDate.Value > startDate.Value, txtTaskDueDate, ExchangeWizardResources.errorInvalidTaskDueDate);

      ValidateComboBoxIsNotEmpty(cmbTaskStatus, ExchangeWizardResources.errorEmptyTaskStatus);
      ValidateComboBoxIsNotEmpty(cmbTaskPriority, ExchangeWizardResources.errorEmptyTaskPriority);
      // Integer and range checks run only on non-empty input, so an empty box reports just the
      // empty-field error; the range check is given the bounds 0 and 100.
      if(ValidateTextBoxIsNotEmpty(txtTaskPercentComplete, ExchangeWizardResources.errorEmptyTaskPercentComplete))
      {
        ValidateTextBoxHasIntegerTypeField(txtTaskPercentComplete, ExchangeWizardResources.errorEmptyTaskPercentComplete);
        ValidateTextBoxHasIntegerInRange(txtTaskPercentComplete, ExchangeWizardResources.errorEmptyTaskPercentComplete, 0, 100);
      }
    }

    public override void SaveData()
    {
      this.EventItem.To = txtTaskTo.SolriVo;
      this.EventItem.Subject = txtTaskSubject.SolriVo;
      this.EventItem.StartDate = txtTaskStartDate.SolriVo;
      this.EventItem.DueDate = txtTaskDueDate.SolriVo;
      this.EventItem.Status = cmbTaskStatus.SolriVo;
      this.EventItem.Priority = cmbTaskPriority.SolriVo;
      this.EventItem.PercentComplete = txtTaskPercentComplete.SolriVo;
      //Clear out any extra entries.
      this.EventItem.ResourceLookup.Clear();
      this.EventItem.ResourceLookup.Add("NotStarted", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskStatusNotStarted) }));
      this.EventItem.ResourceLookup.Add("InProgress", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskStatusInProgress) }));
      this.EventItem.ResourceLookup.Add("Completed", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskStatusCompleted) }));
      this.EventItem.ResourceLookup.Add("WaitingOnOthers", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskStatusWaitingOnOthers) }));
      this.EventItem.ResourceLookup.Add("Deferred", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskStatusDeferred) }));
      this.EventItem.ResourceLookup.Add("Normal", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskPriorityNormal) }));
      this.EventItem.ResourceLookup.Add("Low", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskPriorityLow) }));
      this.EventItem.ResourceLookup.Add("High", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemTaskPriorityHigh) }));
      // The base save runs only after all fields and the lookup have been written to EventItem.
      base.SaveData();
    }

    public override void InitializeData()
    {
      // Text fields are copied directly; only status and priority need the index mapping below.
      txtTaskTo.SolriVo = this.EventItem.To;
      txtTaskSubject.SolriVo = this.EventItem.Subject;
      txtTaskStartDate.SolriVo = this.EventItem.StartDate;
      txtTaskDueDate.SolriVo = this.EventItem.DueDate;

      //Status
      if(this.EventItem.Status != null && this.EventItem.Status.Parts.Count == 1)
      {
        var status = this.EventItem.Status.Parts[0];

        // A single literal part is matched against the resource texts; for example, a value equal
        // to cmbItemTaskStatusCompleted selects index 2, and unmatched text falls back to index 0.
        if(status is ValueTypePart)
        {
          var value = ((ValueTypePart)status).DesignTimeValue;
          if(value == ExchangeWizardResources.cmbItemTaskStatusNotStarted)
          {
            cmbTaskStatus.SelectedIndex = 0;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskStatusInProgress)
          {
            cmbTaskStatus.SelectedIndex = 1;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskStatusCompleted)
          {
            cmbTaskStatus.SelectedIndex = 2;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskStatusWaitingOnOthers)
          {
            cmbTaskStatus.SelectedIndex = 3;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskStatusDeferred)
          {
            cmbTaskStatus.SelectedIndex = 4;
          }
          //Default to the first item
          else
          {
            cmbTaskStatus.SelectedIndex = 0;
          }
        }
        else
        {
          // A single part that is not a ValueTypePart is handed to the combo box as a SolriVo
          // instead of being matched to an item.
          cmbTaskStatus.SolriVo = this.EventItem.Status;
        }
      }
      //Default to the first item
      else
      {
        // Also reached when Status is null or has more than one part; multi-part values are not
        // loaded, and the box shows the first item.
        cmbTaskStatus.SelectedIndex = 0;
      }
      //Priority
      if(this.EventItem.Priority != null && this.EventItem.Priority.Parts.Count == 1)
      {
        var status = this.EventItem.Priority.Parts[0];

        if(status is ValueTypePart)
        {
          // Matching uses the same resource strings as PopulateComboBoxes: cmbItemTaskPriorityHigh
          // selects index 2, and any other text selects index 0, Normal.
          var value = ((ValueTypePart)status).DesignTimeValue;
          if(value == ExchangeWizardResources.cmbItemTaskPriorityNormal)
          {
            cmbTaskPriority.SelectedIndex = 0;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskPriorityLow)
          {
            cmbTaskPriority.SelectedIndex = 1;
          }
          else if(value == ExchangeWizardResources.cmbItemTaskPriorityHigh)
          {
            cmbTaskPriority.SelectedIndex = 2;
          }
          //Default to the first item
          else
          {
            cmbTaskPriority.SelectedIndex = 0;
          }
        }
        else
        {
          cmbTaskPriority.SolriVo = this.EventItem.Priority;
        }
      }
      //Default to the first item
      else
      {
        // Reached when Priority is null or has more than one part, so the box starts at Normal.
        cmbTaskPriority.SelectedIndex = 0;
      }
      txtTaskPercentComplete.SolriVo = this.EventItem.PercentComplete;

      // The base initialization runs only after every control has been filled from EventItem.
      base.InitializeData();
    }
  }
}
