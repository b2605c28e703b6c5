/*
 * Lets the user pick one value for a field from a fixed list in a combo box, then writes the
 * choice back into the SolriVo it was given. The constructor fills the combo with one single-part
 * field per list entry. It then either preselects the entry matching the incoming value or puts
 * the incoming field itself into the combo. The Loaded handler wires the browser button and host
 * services. OnValidate copies the combo's field or selected item into the same SolriVo instance
 * that ReturnValue exposes.
 */
using System;
using System.Windows;
using SourceCode.Workflow.Design;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Authoring;
using SolriVoAssist = SourceCode.Workflow.Wizards.Crm.Common.SolriVoAssist;
using SourceCode.Workflow.Wizards.Crm;

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
    /// <summary>
    /// Interaction logic for DropDown.xaml
    /// </summary>
    public partial class DropDown : WizardPage
    {
        private SourceCode.Framework.IWizardHostService _wizardHost;
        /// <summary>
        /// The caller's field: OnValidate clears and refills its parts in place, so ReturnValue
        /// hands back this same instance.
        /// </summary>
        private SourceCode.Workflow.Authoring.SolriVo _singleValue;
        private bool _allowsFillInValue;
        
        public SourceCode.Workflow.Authoring.SolriVo ReturnValue
        {
            get { return _singleValue; }
        }

        public bool AllowsFillInValue
        {
            get { return _allowsFillInValue; }
            set { _allowsFillInValue = value; }
        }
        
        public DropDown(SourceCode.Framework.IWizardHostService wizardHost, SourceCode.Workflow.Authoring.SolriVo singleValue, string textBoxHeading, string [] itemsList)
        {
            int count;
            _wizardHost = wizardHost;
            _singleValue = singleValue;
            
            InitializeComponent();
            txbHeading.Text = textBoxHeading;

            cboItems.Items.Clear();
            foreach (string name in itemsList)
            {
                // Each list entry becomes its own field holding one ValueTypePart, so entries can
                // be matched by DesignTimeValue below.
                cboItems.AddField(new SolriVo(new SolriVoPart[] { new ValueTypePart(name) }));
            }
            count = singleValue.Parts.Count;
            if (count.Equals(0))
            {
                // An empty field still gets a combo field with the same parent, so later reads of
                // cboItems.SolriVo.Parts see zero parts rather than a missing field.
                cboItems.SolriVo = new SolriVo(singleValue.Parent);
            }
            else
            {
                // A leading plain value, as SolriVoAssist judges it, is matched against the list;
                // any other first part puts the whole incoming field into the combo unchanged.
                if (SolriVoAssist.IsValueTypePart(singleValue.Parts[0]))
                {
                    // An empty design-time value skips matching and leaves the selection as the
                    // combo has it.
                    if (!singleValue.DesignTimeValue.Equals(""))
                    {
                        for (int index = 0; index < cboItems.Items.Count; ++index)
                        {
                            if (cboItems.FieldItems[index].DesignTimeValue.Equals(singleValue.DesignTimeValue))
                            {
                                cboItems.SelectedIndex = index;
                                break;
                            }
                        }
                        // With items A and B and a stored value of B, the loop selects index 1. If
                        // a stored value of C matches nothing and the index is still -1, the first
                        // item is selected instead.
                        count = cboItems.SelectedIndex;
                        if (count.Equals(-1))
                        {
                            cboItems.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    cboItems.SolriVo = singleValue;
                }
            }

            // Typing into the combo is turned off, so the value comes from the list or from the
            // combo's field.
            cboItems.AllowUserInput = false;
            
            Loaded += new RoutedEventHandler(SingleTextBox_Loaded);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        protected override bool OnValidate()
        {
            // Fails only when nothing is selected and the combo's field is also empty; either one
            // alone is enough to continue.
            if (cboItems.SelectedIndex.Equals(-1) && (cboItems.SolriVo.Parts.Count == 0))
            {
                base.ShowK2Error(cboItems, CrmSharedResources.errorSelectValue);
                return false;
            }
            // The parts are taken into an array before _singleValue is cleared, because the
            // constructor may have made the combo's field _singleValue itself, and clearing first
            // would then lose them.
            var comboParts = cboItems.SolriVo.Parts.ToArray();
            _singleValue.Parts.Clear();
            if (comboParts.Length.Equals(0))
            {
                // No parts in the combo's field means a list item was picked, so the selected
                // item's ToString text becomes a single ValueTypePart.
                _singleValue.Parts.Add(new ValueTypePart(cboItems.SelectedItem.ToString()));
            }
            else
            {
                _singleValue.Parts.AddRange(comboParts);
            }
            base.HideK2Error(cboItems);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The host reference is dropped on every call, whether or not managed disposal was
            // requested.
            _wizardHost = null;

            if (disposing)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                Loaded -= new RoutedEventHandler(SingleTextBox_Loaded);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The plugin context is set only when both the host and its ServiceProvider exist; the
        /// other settings, the help index and focus are applied on every load.
        /// </summary>
        private void SingleTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            cboItems.ContextBrowserButton = cmdContextButtonItems;
            cboItems.IsRequired = true;
            cboItems.CollapseRequiredVisualSpace = true;

            if (_wizardHost != null)
            {
                if (_wizardHost.ServiceProvider != null)
                {
                    cboItems.PluginContext = _wizardHost.ServiceProvider;
                }
            }

            base.PageHelpIndex = "0";

            cboItems.Focus();

        }

    }
}
