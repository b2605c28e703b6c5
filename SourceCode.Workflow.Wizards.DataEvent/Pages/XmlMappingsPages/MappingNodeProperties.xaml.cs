/*
 * A wizard page that edits one MappingNode: a source and a destination data option, each picked
 * from a three-entry combo box, a mapping mode set by two check boxes that exclude each other, the
 * Sense text, and a color shown in a border. Each activation refills both combos, then Load copies
 * the option properties and InternalMapping into the controls. While the page is active, the combo
 * handlers write the chosen index back into SourceOption and DestinationOption. Deactivation
 * writes Sense and the mapping mode back into InternalMapping. Callers must set InternalMapping
 * and the attribute flags before the page activates, because Load reads them.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.DataEvent;
using SourceCode.Workflow.Design.DataEvent;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
    /// <summary>
    /// Interaction logic for MappingNodeProperties.xaml
    /// </summary>
    public partial class MappingNodeProperties : SourceCode.Workflow.WizardFramework.WizardPage
    {
        /// <summary>
        /// Created on first use by ResourceManager and disposed in Dispose.
        /// </summary>
        private SourceCode.Workflow.WizardFramework.Localization.ResManager _resourceManager;
        private SourceCode.Framework.IWizardHostService _wizardHost;
        private SourceCode.Workflow.Design.DataEvent.DataEventItem _item;

        public System.Windows.Media.Color SelectedColor
        {
            get
            {
                // The cast expects the border's Background to be a SolidColorBrush; the setter
                // below always stores one.
                return ((System.Windows.Media.SolidColorBrush)mappingNodePropertiesPage_colorBorder.Background).Color;
            }
            set
            {
                this.mappingNodePropertiesPage_colorBorder.Background = new System.Windows.Media.SolidColorBrush(value);
            }
        }

        public MappingNode.eDataOption SourceOption { get; set; }
        public MappingNode.eDataOption DestinationOption { get; set; }

        /// <summary>
        /// When true, Load forces DestinationOption to Value and shows a label in place of the
        /// destination combo.
        /// </summary>
        public bool IsLeftAttribute
        {
            get;
            set;
        }

        /// <summary>
        /// When true, Load forces SourceOption to Value and shows a label in place of the source
        /// combo.
        /// </summary>
        public bool IsRightAttribute
        {
            get;
            set;
        }

        public SourceCode.Workflow.WizardFramework.Localization.ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    // Every later read returns this same instance until Dispose releases it.
                    _resourceManager = new SourceCode.Workflow.WizardFramework.Localization.ResManager(@"SourceCode.Workflow.Wizards.DataEvent.NewResources");
                }

                return _resourceManager;
            }
        }

        public SourceCode.Framework.IWizardHostService WizardHost
        {
            get { return _wizardHost; }
            set { _wizardHost = value; }
        }

        public SourceCode.Workflow.Design.DataEvent.DataEventWizardDefinition WizardDefinition
        {
            get
            {
                // The as-cast yields null when the event's definition is of another type.
                return this.Event.WizardDefinition as SourceCode.Workflow.Design.DataEvent.DataEventWizardDefinition;
            }
        }

        private SourceCode.Workflow.Design.DataEvent.DataEvent Event
        {
            get
            {
                // The as-cast yields null when the item's event is not a data event.
                return _item.Event as SourceCode.Workflow.Design.DataEvent.DataEvent;
            }
        }

        private SourceCode.Workflow.Design.DataEvent.DataEventItem EventItem
        {
            get
            {
                return _item;
            }
        }


        /// <summary>
        /// The node this page reads in Load and writes back to in OnDeactivate and in the Nil check
        /// box handlers.
        /// </summary>
        public MappingNode InternalMapping { get; set; }

        public MappingNodeProperties(SourceCode.Framework.PersistableContainerObject theEvent)
            : base(theEvent)
        {
            InitializeComponent();
        }

        protected override bool OnActivate()
        {
            // Resources and combo entries must exist before Load, because Load selects combo
            // entries by index.
            InitializeResources();
            Load();
            return true;
        }

        private void Load()
        {
            // Example: with IsLeftAttribute true and DestinationOption Data, the option becomes
            // Value, the destination combo gets index 2 and is collapsed, and the destination
            // value label is shown.
            if (this.IsLeftAttribute)
                this.DestinationOption = SourceCode.Workflow.Design.DataEvent.MappingNode.eDataOption.Value;

            if (this.IsRightAttribute)
                this.SourceOption = SourceCode.Workflow.Design.DataEvent.MappingNode.eDataOption.Value;

            // Setting SelectedIndex raises SelectionChanged, and the handler writes the same
            // option straight back to the property.
            SetComboBoxItem(this.SourceOption, this.mappingNodePropertiesPage_sourceComboBox);
            SetComboBoxItem(this.DestinationOption, this.mappingNodePropertiesPage_destinationComboBox);

            this.mappingNodePropertiesPage_destinationValueLabel.Visibility =
                this.IsLeftAttribute ? Visibility.Visible : Visibility.Collapsed;
            this.mappingNodePropertiesPage_destinationComboBox.Visibility =
                this.IsLeftAttribute ? Visibility.Collapsed : Visibility.Visible;

            this.mappingNodePropertiesPage_sourceValueLabel.Visibility =
                this.IsRightAttribute ? Visibility.Visible : Visibility.Collapsed;
            this.mappingNodePropertiesPage_sourceComboBox.Visibility =
                this.IsRightAttribute ? Visibility.Collapsed : Visibility.Visible;

            // Only these two modes set a check box; any other mode leaves both check boxes as they
            // are. Checking one raises its Checked handler, which clears the other.
            switch (this.InternalMapping.MappingMode)
            {
                case MappingMode.Constant:
                    this.standardMappingPage_standardNilCheckBox.IsChecked = true;
                    break;
                case MappingMode.Logic:
                    this.standardMappingPage_senseNilCheckBox.IsChecked = true;
                    break;
            }

            standardMappingPage_senseTextBox.SolriVo = this.InternalMapping.Sense;
        }

        /// <summary>
        /// The index order matches FillCombo: 0 is scope_inner, 1 is scope_outer, 2 is scope_value.
        /// An option outside these three cases leaves the selection unchanged.
        /// </summary>
        private void SetComboBoxItem(MappingNode.eDataOption option, ComboBox combo)
        {
            switch (option)
            {
                case MappingNode.eDataOption.Constant:
                    combo.SelectedIndex = 0;
                    break;
                case MappingNode.eDataOption.Data:
                    combo.SelectedIndex = 1;
                    break;
                case MappingNode.eDataOption.Value:
                    combo.SelectedIndex = 2;
                    break;
            }
        }

        protected override bool OnDeactivate()
        {
            // Copies the text before the mode, so the node holds both even when neither check box
            // is ticked.
            this.InternalMapping.Sense = standardMappingPage_senseTextBox.SolriVo;

            //
            // Ensure that the settings defined here such as Mapping Mode are always up to date
            // with the visual elements that triggered the settings.
            //
            if (standardMappingPage_senseNilCheckBox.IsChecked.Value)
            {
                // The sense check box is tested first, so if both were ticked the mode would be
                // Logic.
                this.InternalMapping.MappingMode = MappingMode.Logic;
            }
            else if (standardMappingPage_standardNilCheckBox.IsChecked.Value)
            {
                this.InternalMapping.MappingMode = MappingMode.Constant;
            }
            else
            {
                this.InternalMapping.MappingMode = MappingMode.None;
            }

            return true;
        }

        protected override bool OnValidate()
        {
            // No checks are made here, so this page never blocks the wizard on validation.
            return true;
        }

        private void InitializeResources()
        {
            // Initialize the resources
            this.ResourceManager.InitializeResources(this);

            // FillCombo clears each combo first, so every activation leaves exactly three
            // entries in each combo.
            FillCombo(mappingNodePropertiesPage_destinationComboBox);
            FillCombo(mappingNodePropertiesPage_sourceComboBox);
        }

        private void FillCombo(ComboBox combo)
        {
            // Clearing first stops the entries from piling up across repeated activations. If
            // clearing raises SelectionChanged with index -1, no handler case matches and the
            // option properties keep their values.
            combo.Items.Clear();
            ComboBoxItem item = new ComboBoxItem();
            item.Content = this.ResourceManager.GetString("scope_inner");
            combo.Items.Add(item);
            item = new ComboBoxItem();
            item.Content = this.ResourceManager.GetString("scope_outer");
            combo.Items.Add(item);
            item = new ComboBoxItem();
            item.Content = this.ResourceManager.GetString("scope_value");
            combo.Items.Add(item);
        }

        private void mappingNodePropertiesPage_sourceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reverses SetComboBoxItem: index 1 becomes Data, and so on. Index -1 (no selection)
            // leaves SourceOption unchanged.
            switch (this.mappingNodePropertiesPage_sourceComboBox.SelectedIndex)
            {
                case 0:
                    this.SourceOption = MappingNode.eDataOption.Constant;
                    break;
                case 1:
                    this.SourceOption = MappingNode.eDataOption.Data;
                    break;
                case 2:
                    this.SourceOption = MappingNode.eDataOption.Value;
                    break;
            }
        }

        private void mappingNodePropertiesPage_destinationComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same mapping as the source handler, applied to DestinationOption.
            switch (this.mappingNodePropertiesPage_destinationComboBox.SelectedIndex)
            {
                case 0:
                    this.DestinationOption = MappingNode.eDataOption.Constant;
                    break;
                case 1:
                    this.DestinationOption = MappingNode.eDataOption.Data;
                    break;
                case 2:
                    this.DestinationOption = MappingNode.eDataOption.Value;
                    break;
            }
        }

        private void mappingNodePropertiesPage_colorButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
            // The WinForms dialog is seeded with only the red, green and blue parts, so any alpha
            // on the current color is dropped.
            dialog.Color = System.Drawing.Color.FromArgb(SelectedColor.R, SelectedColor.G, SelectedColor.B);
            // Any result other than Cancel is taken as a choice.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                // FromRgb gives a fully opaque color. Example: a half-transparent red border that
                // is confirmed unchanged comes back as opaque red.
                this.SelectedColor = System.Windows.Media.Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
            }
        }

        private void standardMappingPage_standardNilCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Unticking the sense check box here raises its Unchecked handler, which disables the
            // sense text box.
            if (this.standardMappingPage_standardNilCheckBox.IsChecked.Value)
                this.standardMappingPage_senseNilCheckBox.IsChecked = false;

            // Copies the current text into the node whenever this check box is ticked.
            this.InternalMapping.Sense = standardMappingPage_senseTextBox.SolriVo;

            SaveCheckBox();
        }

        private void standardMappingPage_senseNilCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.standardMappingPage_senseNilCheckBox.IsChecked.Value)
                this.standardMappingPage_standardNilCheckBox.IsChecked = false;

            // The sense text box can be edited only while the sense check box is ticked.
            this.standardMappingPage_senseTextBox.IsEnabled = this.standardMappingPage_senseNilCheckBox.IsChecked.Value;

            SaveCheckBox();
        }

        private void standardMappingPage_senseNilCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reads the check box state (now false) rather than hard-coding it, matching the
            // Checked handler.
            this.standardMappingPage_senseTextBox.IsEnabled = this.standardMappingPage_senseNilCheckBox.IsChecked.Value;

            SaveCheckBox();
        }

        private void standardMappingPage_standardNilCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveCheckBox();
        }

        private void SaveCheckBox()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // These references are dropped whether or not disposing is true; the controls below
            // are released only when disposing.
            _wizardHost = null;
            _item = null;
            InternalMapping = null;

            if (disposing)
            {

                if (_resourceManager != null)
                {
                    // The instance is disposed and nulled together, so a later ResourceManager
                    // read would build a fresh one.
                    _resourceManager.Dispose();
                    _resourceManager = null;
                }
                gridMain = null;
                mappingNodePropertiesPage = null;
                mappingNodePropertiesPage_colorBorder = null;
                if (mappingNodePropertiesPage_colorButton != null)
                {
                    // Removal with a new delegate works because delegates compare equal when they
                    // share the same target and method.
                    mappingNodePropertiesPage_colorButton.Click -= new System.Windows.RoutedEventHandler(mappingNodePropertiesPage_colorButton_Click);
                    mappingNodePropertiesPage_colorButton = null;
                }
                mappingNodePropertiesPage_colorLabel = null;
                if (mappingNodePropertiesPage_destinationComboBox != null)
                {
                    mappingNodePropertiesPage_destinationComboBox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(mappingNodePropertiesPage_destinationComboBox_SelectionChanged);
                    mappingNodePropertiesPage_destinationComboBox = null;
                }
                mappingNodePropertiesPage_destinationLabel = null;
                mappingNodePropertiesPage_destinationValueLabel = null;
                if (mappingNodePropertiesPage_sourceComboBox != null)
                {
                    mappingNodePropertiesPage_sourceComboBox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(mappingNodePropertiesPage_sourceComboBox_SelectionChanged);
                    mappingNodePropertiesPage_sourceComboBox = null;
                }
                mappingNodePropertiesPage_sourceLabel = null;
                mappingNodePropertiesPage_sourceValueLabel = null;
                if (standardMappingPage_senseNilCheckBox != null)
                {
                    // Both the Checked and Unchecked handlers are detached, since this check box
                    // has one of each.
                    standardMappingPage_senseNilCheckBox.Checked -= new System.Windows.RoutedEventHandler(standardMappingPage_senseNilCheckBox_Checked);
                    standardMappingPage_senseNilCheckBox.Unchecked -= new System.Windows.RoutedEventHandler(standardMappingPage_senseNilCheckBox_Unchecked);
                    standardMappingPage_senseNilCheckBox = null;
                }
                standardMappingPage_senseTextBox = null;
                if (standardMappingPage_standardNilCheckBox != null)
                {
                    // As with the sense check box, both handlers are removed before the field is
                    // cleared.
                    standardMappingPage_standardNilCheckBox.Checked -= new System.Windows.RoutedEventHandler(standardMappingPage_standardNilCheckBox_Checked);
                    standardMappingPage_standardNilCheckBox.Unchecked -= new System.Windows.RoutedEventHandler(standardMappingPage_standardNilCheckBox_Unchecked);
                    standardMappingPage_standardNilCheckBox = null;
                }
            }
            // The base page gets the same disposing flag after this page has released its own
            // references.
            base.Dispose(disposing);
        }
    }
}
