namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Globalization;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Exchange;
    using SourceCode.Workflow.WizardFramework.Controls;
    using SourceCode.Workflow.Wizards.Exchange.Resources;

    /// <summary>
    /// Interaction logic for SetSendMeetingRequestDetailsPage.xaml
    /// </summary>
    /// <example>
    /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage"/> constructor.
    /// <code>
    /// <![CDATA[SetSendMeetingRequestDetailsPage myObject = new SetSendMeetingRequestDetailsPage();]]>
    /// </code>
    /// </example>
    public partial class SetSendMeetingRequestDetailsPage : SendMeetingRequestPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetSendMeetingRequestDetailsPage" /> class.
        /// </summary>
        public SetSendMeetingRequestDetailsPage()
            : this(new ExchangeEvent())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSendMeetingRequestDetailsPage" /> class.
        /// </summary>
        /// <param name="exEvent">The event in design.</param>
        /// <example>
        /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage.#ctor(ExchangeEvent)"/> constructor.
        /// <code>
        /// <![CDATA[SetSendMeetingRequestDetailsPage myObject = new SetSendMeetingRequestDetailsPage(exEvent);]]>
        /// </code>
        /// </example>
        public SetSendMeetingRequestDetailsPage(ExchangeEvent exEvent)
            : base(exEvent)
        {
            this.PageHelpIndex = "62003";
            this.InitializeComponent();

            // Authors can't change the types
            this.PopulateComboBoxes();

            // Appends the current culture's date and time patterns so the info bar shows the
            // format dates must be typed in. For en-US this adds "M/d/yyyy h:mm:ss tt".
            this.InfoBarContent = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}.", this.InfoBarContent, CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
        }

        /// <summary>
        /// Populate all the combo boxes that need to be fixed in combo boxes with the appropriate items.
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage.PopulateComboBoxes()"/> method.
        /// <code>
        /// <![CDATA[myObject.PopulateComboBoxes();]]>
        /// </code>
        /// </example>
        private void PopulateComboBoxes()
        {
            // Clearing first means a second call cannot add the items twice. The order of the Add
            // calls fixes the indexes that InitializeData selects: Free 0, Busy 1, Tentative 2,
            // OOF 3.
            this.cmbMeetingRequestShowTimeAs.Items.Clear();
            this.cmbMeetingRequestShowTimeAs.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsFree);
            this.cmbMeetingRequestShowTimeAs.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsBusy);
            this.cmbMeetingRequestShowTimeAs.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsTentative);
            this.cmbMeetingRequestShowTimeAs.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsOOF);

            // The same rule applies here: Minutes 0, Hours 1, Days 2, Weeks 3. Reordering these
            // lines means changing the SelectedIndex values in InitializeData too.
            this.cmbMeetingRequestReminderPeriod.Items.Clear();
            this.cmbMeetingRequestReminderPeriod.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodMinutes);
            this.cmbMeetingRequestReminderPeriod.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodHours);
            this.cmbMeetingRequestReminderPeriod.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodDays);
            this.cmbMeetingRequestReminderPeriod.Items.Add(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodWeeks);
        }

        /// <summary>
        /// Does the validation to ensure that the page data is valid so the user can continue.
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage.DoValidation()"/> method.
        /// <code>
        /// <![CDATA[myObject.DoValidation();]]>
        /// </code>
        /// </example>
        public override void DoValidation()
        {
            base.DoValidation();

            //Validate the OnBehalfOf
            if (this.ValidateTextBoxIsNotEmpty(this.txtMeetingRequestOnBehalfOf, ExchangeWizardResources.errorEmptyMeetingRequestOnBehalfOf))
            {
                // The email format is checked only when the box has content. An empty box
                // therefore reports a single error.
                this.ValidateTextBoxHasMultipleEmailTypeFields(this.txtMeetingRequestOnBehalfOf, ExchangeWizardResources.errorEmptyMeetingRequestOnBehalfOf);
            }

            // Field is required
            this.ValidateTextBoxIsNotEmpty(this.txtMeetingRequestSubject, ExchangeWizardResources.errorEmptyMeetingRequestSubject);

            // Field is required
            this.ValidateTextBoxIsNotEmpty(this.txtMeetingRequestLocation, ExchangeWizardResources.errorEmptyMeetingRequestLocation);

            // This stays null unless the start date passes both checks.
            DateTime? startDate = null;

            // Field is required, and has to be a date field type
            if (this.ValidateTextBoxIsNotEmpty(this.txtMeetingRequestStartDate, ExchangeWizardResources.errorEmptyMeetingRequestStartDate))
            {
                // Just in case it was a constant
                this.EventItem.StartDate = this.txtMeetingRequestStartDate.SolriVo;
                // This stays null when the entry is not a valid date, so the start/end comparison
                // below is skipped.
                startDate = this.ValidateTextBoxIsDate(this.txtMeetingRequestStartDate, this.EventItem.StartDate, ExchangeWizardResources.errorEmptyMeetingRequestStartDate);
            }

            DateTime? endDate = null;

            // Field is required, and has to be a date field type
            if (this.ValidateTextBoxIsNotEmpty(this.txtMeetingRequestEndDate, ExchangeWizardResources.errorEmptyMeetingRequestEndDate))
            {
                // Just in case it was a constant
                this.EventItem.EndDate = this.txtMeetingRequestEndDate.SolriVo;
                // The same ordering applies as for the start date: the event is updated first,
                // then its value is checked.
                endDate = this.ValidateTextBoxIsDate(this.txtMeetingRequestEndDate, this.EventItem.EndDate, ExchangeWizardResources.errorEmptyMeetingRequestEndDate);
            }

            // Lets make sure the end date is later than start date
            if (endDate.HasValue && startDate.HasValue)
            {
                // The check is strict, so an end equal to the start is rejected. It only runs when
                // both dates parsed, so a bad date gives its own error and not this one as well.
                this.ValidateControl<K2TextBox>(i => endDate.Value > startDate.Value, this.txtMeetingRequestEndDate, ExchangeWizardResources.errorInvalidMeetingRequestEndDate);
            }

            // Field is required
            this.ValidateComboBoxIsNotEmpty(this.cmbMeetingRequestShowTimeAs, ExchangeWizardResources.errorEmptyMeetingRequestShowTimeAs);

            // Field is optional, and has to be an integer if its not empty
            if (!this.txtMeetingRequestReminderNumber.IsEmpty)
            {
                // An empty reminder number is accepted. Only a filled-in value has to be an
                // integer.
                this.ValidateTextBoxHasIntegerTypeField(this.txtMeetingRequestReminderNumber, ExchangeWizardResources.errorEmptyMeetingRequestReminderNumber);
            }

            // Field is required
            this.ValidateComboBoxIsNotEmpty(this.cmbMeetingRequestReminderPeriod, ExchangeWizardResources.errorEmptyMeetingRequestReminderPeriod);
        }

        /// <summary>
        /// Once the user jumps to another page save the data from the wizard page to the correct properties on the event.
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage.SaveData()"/> method.
        /// <code>
        /// <![CDATA[myObject.SaveData();]]>
        /// </code>
        /// </example>
        public override void SaveData()
        {
            this.EventItem.OnBehalfOf = this.txtMeetingRequestOnBehalfOf.SolriVo;
            this.EventItem.Subject = this.txtMeetingRequestSubject.SolriVo;
            this.EventItem.Location = this.txtMeetingRequestLocation.SolriVo;
            this.EventItem.StartDate = this.txtMeetingRequestStartDate.SolriVo;
            this.EventItem.EndDate = this.txtMeetingRequestEndDate.SolriVo;
            // IsChecked is a nullable bool. The check box is not three-state in the XAML, so it
            // holds true or false here.
            this.EventItem.AllDayEvent = this.chkAllDayEvent.IsChecked.Value;
            this.EventItem.ShowTimeAs = this.cmbMeetingRequestShowTimeAs.SolriVo;
            this.EventItem.ReminderNumber = this.txtMeetingRequestReminderNumber.SolriVo;
            this.EventItem.ReminderPeriod = this.cmbMeetingRequestReminderPeriod.SolriVo;

            // clear the dictionary
            this.EventItem.ResourceLookup.Clear();

            // Translations from server speak to design language
            this.EventItem.ResourceLookup.Add("Minutes", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodMinutes) }));
            // Each key is the server-side name. Its value is the text of the matching combo box
            // item, so a saved selection can be translated back to the server name.
            this.EventItem.ResourceLookup.Add("Hours", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodHours) }));
            this.EventItem.ResourceLookup.Add("Days", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodDays) }));
            this.EventItem.ResourceLookup.Add("Weeks", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodWeeks) }));
            // The Show time as entries follow the same pattern as the reminder periods above.
            this.EventItem.ResourceLookup.Add("Free", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsFree) }));
            this.EventItem.ResourceLookup.Add("Busy", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsBusy) }));
            this.EventItem.ResourceLookup.Add("Tentative", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsTentative) }));
            this.EventItem.ResourceLookup.Add("OOF", new SolriVo(new SolriVoPart[] { new ValueTypePart(ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsOOF) }));

            // The base save runs last, after every event property and the lookup have been set.
            base.SaveData();
        }

        /// <summary>
        /// Initializes the data based on the information in the event currently. This is good for loading the form
        /// with the previous value of what was there.
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="SetSendMeetingRequestDetailsPage.InitializeData()"/> method.
        /// <code>
        /// <![CDATA[myObject.InitializeData();]]>
        /// </code>
        /// </example>
        public override void InitializeData()
        {
            this.txtMeetingRequestOnBehalfOf.SolriVo = this.EventItem.OnBehalfOf;
            this.txtMeetingRequestSubject.SolriVo = this.EventItem.Subject;
            this.txtMeetingRequestLocation.SolriVo = this.EventItem.Location;
            this.txtMeetingRequestStartDate.SolriVo = this.EventItem.StartDate;
            this.txtMeetingRequestEndDate.SolriVo = this.EventItem.EndDate;
            this.chkAllDayEvent.IsChecked = this.EventItem.AllDayEvent;

            // Just in case type changed
            if (this.EventItem.ShowTimeAs != null && this.EventItem.ShowTimeAs.Parts.Count == 1)
            {
                // Only a single literal value is matched against the fixed items by its text. Any
                // other kind of part, such as a workflow field, goes straight into the combo box.
                if (this.EventItem.ShowTimeAs.Parts[0] is ValueTypePart)
                {
                    string value = this.EventItem.ShowTimeAs.Parts[0].DesignTimeValue;

                    if (value == ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsFree)
                    {
                        this.cmbMeetingRequestShowTimeAs.SelectedIndex = 0;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsBusy)
                    {
                        this.cmbMeetingRequestShowTimeAs.SelectedIndex = 1;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsTentative)
                    {
                        this.cmbMeetingRequestShowTimeAs.SelectedIndex = 2;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestShowTimeAsOOF)
                    {
                        this.cmbMeetingRequestShowTimeAs.SelectedIndex = 3;
                    }
                    else
                    {
                        // Text that matches none of the items falls back to Busy. This happens,
                        // for example, when the value was saved under resources in another
                        // language.
                        this.cmbMeetingRequestShowTimeAs.SelectedIndex = 1;
                    }
                }
                else
                {
                    this.cmbMeetingRequestShowTimeAs.SolriVo = this.EventItem.ShowTimeAs;
                }
            }
            else
            {
                // A missing value, or one made of several parts, also falls back to Busy. Any
                // parts it held are not shown.
                this.cmbMeetingRequestShowTimeAs.SelectedIndex = 1;
            }

            // The reminder number is loaded as it is. It is only checked later, in DoValidation.
            this.txtMeetingRequestReminderNumber.SolriVo = this.EventItem.ReminderNumber;

            // Just in case type changed
            if (this.EventItem.ReminderPeriod != null && this.EventItem.ReminderPeriod.Parts.Count == 1)
            {
                if (this.EventItem.ReminderPeriod.Parts[0] is ValueTypePart)
                {
                    string value = this.EventItem.ReminderPeriod.Parts[0].DesignTimeValue;

                    if (value == ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodMinutes)
                    {
                        this.cmbMeetingRequestReminderPeriod.SelectedIndex = 0;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodHours)
                    {
                        this.cmbMeetingRequestReminderPeriod.SelectedIndex = 1;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodDays)
                    {
                        this.cmbMeetingRequestReminderPeriod.SelectedIndex = 2;
                    }
                    else if (value == ExchangeWizardResources.cmbItemMeetingRequestReminderPeriodWeeks)
                    {
                        this.cmbMeetingRequestReminderPeriod.SelectedIndex = 3;
                    }
                    else
                    {
                        // Unrecognized reminder period text falls back to Minutes.
                        this.cmbMeetingRequestReminderPeriod.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.cmbMeetingRequestReminderPeriod.SolriVo = this.EventItem.ReminderPeriod;
                }
            }
            else
            {
                // A missing or multi-part reminder period falls back to Minutes.
                this.cmbMeetingRequestReminderPeriod.SelectedIndex = 0;
            }

            // The base initialization runs after all controls have been filled from the event.
            base.InitializeData();
        }
    }
}
