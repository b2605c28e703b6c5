using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent
{
    /// <summary>
    /// A page of one field text box under a heading, shown in a modal window to enter one
    /// value (a field name, a reference name...). The value must not be empty; XML fields are
    /// refused unless allowed; with a process to check against, a literal value must not name
    /// one of the process's fields already.
    /// </summary>
    public class SingleTextBox : WizardPage
    {
        private readonly K2TextBox _textBox = new K2TextBox();
        private readonly bool _allowXmlFields;
        private readonly Type[] _fieldPartFilter;
        private bool _showContextButton = true;

        public SingleTextBox(IWizardHostService wizardHost, SolriVo singleValue, string textBoxHeading, bool singleField, bool allowUserInput, bool allowXMLFields, Type[] fieldPartFilter, string spType)
        {
            _allowXmlFields = allowXMLFields;
            _fieldPartFilter = fieldPartFilter;
            PageHelpIndex = "58001";
            StackPanel panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = textBoxHeading, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 5) });
            panel.Children.Add(_textBox);
            Content = panel;
            _textBox.SingleField = singleField;
            _textBox.AllowUserInput = allowUserInput;
            _textBox.FieldPartFilter = fieldPartFilter;
            _textBox.AddContextService(wizardHost);
            _textBox.SolriVo = singleValue == null ? new SolriVo() : singleValue.Clone<SolriVo>();
        }

        public K2TextBox K2TextBox
        {
            get { return _textBox; }
        }

        /// <summary>The value entered.</summary>
        public SolriVo ReturnValue
        {
            get { return _textBox.SolriVo; }
        }

        /// <summary>Whether field parts may be added from the context browser; without it only typing is possible.</summary>
        public bool ShowContextButton
        {
            get { return _showContextButton; }
            set
            {
                _showContextButton = value;
                _textBox.FieldPartFilter = value ? _fieldPartFilter : new[] { typeof(ValueTypePart) };
            }
        }

        /// <summary>The process whose field names a typed name must not repeat.</summary>
        public Process CurrentProcessForProcessFieldNameValidation { get; set; }

        public Window ControlParentWindow
        {
            get { return _textBox.ParentWindow; }
            set { _textBox.ParentWindow = value; }
        }

        protected override bool OnValidate()
        {
            HideK2Error(_textBox);
            SolriVo value = _textBox.SolriVo;
            if (value.Parts.Count == 0 || _textBox.IsEmpty)
            {
                ShowK2Error(_textBox, "A value is required.");
                return false;
            }
            if (!_allowXmlFields && value.Parts.Cast<SolriVoPart>().Any(p => p is XmlFieldPart))
            {
                ShowK2Error(_textBox, "An XML field cannot be used here.");
                return false;
            }
            Process process = CurrentProcessForProcessFieldNameValidation;
            string name = value.DesignTimeValue;
            if (process != null && (process.DataFields.Contains(name) || process.XmlFields.Contains(name)))
            {
                ShowK2Error(_textBox, "The process already has a field called " + name + ".");
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _textBox.Dispose();
            base.Dispose(disposing);
        }
    }
}
