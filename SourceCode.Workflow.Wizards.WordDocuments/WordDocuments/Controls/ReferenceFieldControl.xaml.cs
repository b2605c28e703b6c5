/*
 * Lets a Word documents wizard page choose or create the process field that receives a reference
 * to the item, and set whether the object is added to that field. InitializeData fills the
 * checkbox and text box from the event item, and looks the stored field name up in the parent
 * activity's process; SaveData writes both back. The create button opens a modal single-text page.
 * When it closes with OK, the typed name becomes a Text process field, created or reused by
 * CreateNewProcessField. A field part dropped into the text box is accepted only if it validates
 * as a Text or Number field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.SharePoint.ProcessFields;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using DefaultField = SourceCode.Workflow.Design.SharePoint.ProcessFields.DefaultField;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
    /// <summary>
    /// Interaction logic for ReferenceFieldControl.xaml
    /// </summary>
    public partial class ReferenceFieldControl
    {
        public ReferenceFieldControl()
        {
            // Default object name, which InitializeResources formats into the checkbox label; a
            // caller can assign another name before that runs.
            ObjectName = "Item";
            InitializeComponent();
        }

        /// <summary>
        /// Both are kept between the create click and modal_WindowClosed, which reads the typed
        /// value from the page after the window closes.
        /// </summary>
        private IModalWindow _modal;
        private SingleTextBox _singleTextBoxPage;

        public IHasReferenceField Item
        {
            get { return EventItem as IHasReferenceField; }
        }

        public Process Process
        {
            get
            {
                // Returns null when the event item's parent container is not an Activity;
                // InitializeData checks for that before using the process.
                var activity = ((ExecutableItem)EventItem).Parent.Container as Activity;
                return activity == null ? null : activity.Process;
            }
        }

        public IWizardHostService WizardHost
        {
            get { return this.GetParent<IWizardHostService>(); }
        }

        private void btnReferenceFieldCreate_Click(object sender, RoutedEventArgs e)
        {
            // The using covers only the page construction, so the page is given a clone and the
            // field itself is disposed as soon as that statement ends.
            using (var field = new SolriVo(EventItem))
            _singleTextBoxPage = new SingleTextBox(WizardHost, field.Clone(), WordDocumentsResource.ReferenceFieldName, true, true, false, FieldFilters.Empty, "");
            
            _singleTextBoxPage.ShowContextButton = false;
            // Lets the page check the typed name against the field names of this process.
            _singleTextBoxPage.CurrentProcessForProcessFieldNameValidation = Process;

            _modal = WizardHost.ShowModalWindow(new IWizardPage[] { _singleTextBoxPage }, new System.Drawing.Size(350, 70), false);
            _modal.ShowButton(ModalWindowButtonTypes.OK);
            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(WordDocumentsResource.SupplyValueFor);
            // The handler is attached before Show so the closing result is caught; only an OK
            // close changes the text box.
            _modal.WindowClosed += modal_WindowClosed;
            _modal.Show();
        }

        void modal_WindowClosed(object sender, EventArgs e)
        {
            if ((sender as IModalWindow).MostRecentButtonClicked.Equals(ModalWindowButtonTypes.OK))
            {
                var returnValue = _singleTextBoxPage.ReturnValue;
                // The typed text names a Text process field, created if missing, and the box then
                // shows a single field part for it.
                txtReferenceField.SolriVo = CreateNewProcessField(returnValue);
            }
        }

        public override void InitializeResources()
        {
            chkAddOjectToThisReferenceField.Content = string.Format(WordDocumentsResource.chkAddOjectToThisReferenceField, ObjectName);
            base.InitializeResources();
        }

        public override void SaveData()
        {
            Item.AddToReferenceField = chkAddOjectToThisReferenceField.IsChecked.Value;
            // There are three cases: a field part chosen in the box gives its name directly, typed
            // text alone is first turned into a process field, and an empty box leaves
            // ReferenceFieldName as it was.
            if (txtReferenceField.SolriVo.Parts.Count > 0 && txtReferenceField.SolriVo.Parts[0] is XmlFieldPart)
            {
                Item.ReferenceFieldName = (txtReferenceField.SolriVo.Parts[0] as XmlFieldPart).XmlFieldName;
            }
            else if (!string.IsNullOrEmpty(txtReferenceField.DesignTimeValue))
            {
                var field = CreateNewProcessField(txtReferenceField.SolriVo);
                Item.ReferenceFieldName = (field.Parts[0] as XmlFieldPart).XmlFieldName;
            }
            
            base.SaveData();
        }

        public override void InitializeData()
        {
            if (Item != null)
            {
                chkAddOjectToThisReferenceField.IsChecked = Item.AddToReferenceField;
                var referenceField = Item.ReferenceFieldName;
                // The stored name is shown only if the process still has a field by that name;
                // otherwise the text box keeps whatever it held.
                if (Process != null && Process.XmlFields.Contains(referenceField))
                {
                    using (var field = new SolriVo())
                    {
                        field.Parts.Add(new XmlFieldPart(Process.XmlFields[referenceField]));
                        txtReferenceField.SolriVo = field.Clone();
                    }
                }
            }
            base.InitializeData();
        }

        public XmlField NewField { get; private set; }

        public string ObjectName { get; set; }

        /// <summary>
        /// Creates a Text process field named after the typed design-time value, unless one with
        /// that name already exists, in which case it is reused. Either way it returns a new
        /// SolriVo holding a single part for that field.
        /// </summary>
        private SolriVo CreateNewProcessField(SolriVo name)
        {
            // Process must be non-null here. For example, typing "OrderRef" when no such field
            // exists creates a Text field "OrderRef" and wraps it, and a later call with the same
            // name reuses that field.
            var fieldName = name.DesignTimeValue;
            if (!Process.XmlFields.Contains(fieldName))
            {
                DefaultField.CreateXMLField(Process, fieldName, ItemTypes.Text);
            }
            using (var field = new SolriVo())
            {
                field.Parts.Add(Process.XmlFields[fieldName], String.Empty);
                return field.Clone();
            }
        }

        private bool txtReferenceField_AddingFieldPart(object sender, SolriVoPart part)
        {
            // Returning false rejects the part. Only field parts are checked, and only Text and
            // Number fields pass; other parts, and any part dropped when no WordDocumentsEventPage
            // parent is found, are accepted.
            if (part is XmlFieldPart)
            {
                var allowedTypes = new List<ItemTypes>{ItemTypes.Text, ItemTypes.Number};
                var control = this.GetParent<WordDocumentsEventPage>();
                if (control != null)
                {
                    if (!StandardValidation.IsValidSPIntegrationField(control.WordDocumentsEvent.Activity.Process,
                                                                     part as XmlFieldPart, allowedTypes.ToArray()))
                        return false;
                }                
            }
            return true;
        }
    }
}
