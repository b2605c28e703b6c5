using System;
using System.Linq;
using System.Windows.Forms;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Client.Filters;
using SortOrder = SourceCode.SmartObjects.Client.SortOrder;

namespace SmartObjectServiceTester
{
    /// <summary>Asks for one text value; with btnNo shown it is a Yes/No/Cancel question.</summary>
    public class frmInputBox : DialogBase
    {
        public Button btnNo = new Button { Text = "No", DialogResult = DialogResult.No, Visible = false };
        private readonly TextBox _text;

        public frmInputBox(string prompt, string caption) : this(prompt, caption, false)
        {
        }

        public frmInputBox(string prompt, string caption, bool password)
        {
            Text = caption;
            Height = 150;
            _text = AddRow(prompt, new TextBox { UseSystemPasswordChar = password });
            Buttons.Controls.Add(btnNo);
            btnNo.VisibleChanged += (s, e) =>
            {
                _text.Visible = !btnNo.Visible;
                btnOK.Text = btnNo.Visible ? "Yes" : "OK";
            };
        }

        public string Value { get { return _text.Text; } }

        protected override bool OnOK()
        {
            if (btnNo.Visible)
            {
                DialogResult = DialogResult.Yes;
                Close();
                return false;
            }
            return true;
        }

        /// <summary>The text entered, or null when cancelled.</summary>
        public static string Show(string prompt, string caption)
        {
            return Show(prompt, caption, false);
        }

        public static string Show(string prompt, string caption, bool password)
        {
            using (var form = new frmInputBox(prompt, caption, password))
                return form.ShowDialog() == DialogResult.OK ? form.Value : null;
        }
    }

    public class frmHyperLink : DialogBase
    {
        private readonly SmartHyperlinkProperty _property;
        private readonly TextBox _link, _display;

        public frmHyperLink(SmartHyperlinkProperty property)
        {
            _property = property;
            Text = "Hyperlink: " + property.Metadata.DisplayName;
            _link = AddRow("Link", new TextBox { Text = property.Link });
            _display = AddRow("Display", new TextBox { Text = property.Display });
        }

        protected override bool OnOK()
        {
            _property.Link = _link.Text;
            _property.Display = _display.Text;
            return true;
        }
    }

    public class frmValueBehaviour : DialogBase
    {
        private readonly ComboBox _behaviour;

        public frmValueBehaviour(ValueBehaviour valueBehaviour)
        {
            Text = "Value Behaviour";
            Height = 130;
            _behaviour = AddRow("Value behaviour", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (ValueBehaviour value in Enum.GetValues(typeof(ValueBehaviour)))
                _behaviour.Items.Add(value);
            _behaviour.SelectedItem = valueBehaviour;
        }

        public ValueBehaviour ValueBehaviour { get { return (ValueBehaviour)_behaviour.SelectedItem; } }
    }

    public class frmDisplayMessage : DialogBase
    {
        public frmDisplayMessage(string message, string caption)
        {
            Text = caption;
            btnCancel.Visible = false;
            Rows.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = message }, 0, 0);
            Rows.SetColumnSpan(Rows.Controls[0], 2);
        }
    }

    public class frmDisplayAssociation : DialogBase
    {
        public frmDisplayAssociation(AssociationDefinition association)
        {
            Text = "Association: " + association.AssociationDisplay.DisplayName;
            btnCancel.Visible = false;
            AddRow("Name", new TextBox { ReadOnly = true, Text = association.Name });
            AddRow("SmartObject", new TextBox { ReadOnly = true, Text = association.AssociatedSmartObjectName });
            AddRow("Properties", new TextBox { ReadOnly = true, Text = string.Join("; ", association.PropertyMappings.Select(m => m.Value + " = " + m.Key)) });
        }
    }

    public class frmAboutBox : DialogBase
    {
        public frmAboutBox()
        {
            Text = "About SmartObject Service Tester";
            btnCancel.Visible = false;
            var name = typeof(frmAboutBox).Assembly.GetName();
            AddRow("Product", new Label { Text = "SmartObject Service Tester" });
            AddRow("Version", new Label { Text = name.Version.ToString() });
        }
    }

    /// <summary>Builds a one-condition filter on a list method or a join.</summary>
    public class frmFilter : DialogBase
    {
        private readonly ComboBox _property, _operator;
        private readonly TextBox _value;

        public frmFilter(SmartListMethod listMethod) : this(listMethod.ParentObject.Properties.ToArray())
        {
        }

        public frmFilter(JoinDetails joinDetails)
            : this(joinDetails.From.Properties.Concat(joinDetails.Joins.SelectMany(j => j.To.Properties)).ToArray())
        {
        }

        private frmFilter(SmartProperty[] properties)
        {
            Text = "Filter";
            _property = AddRow("Property", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _property.Items.AddRange(properties);
            _operator = AddRow("Operator", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _operator.Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=", "Contains", "StartsWith", "EndsWith", "IsNull" });
            _operator.SelectedIndex = 0;
            _value = AddRow("Value", new TextBox());
        }

        public Filter Filter { get; private set; }

        protected override bool OnOK()
        {
            var property = _property.SelectedItem as SmartProperty;
            if (property == null)
            {
                Filter = null;
                return true;
            }
            var left = new PropertyExpression(property.Name, property.Type);
            if ((string)_operator.SelectedItem == "IsNull")
            {
                Filter = new IsNull { Expression = left };
                return true;
            }
            BinaryComparisonFilter comparison;
            switch ((string)_operator.SelectedItem)
            {
                case "<>": comparison = new NotEquals(); break;
                case ">": comparison = new GreaterThan(); break;
                case ">=": comparison = new GreaterThanOrEquals(); break;
                case "<": comparison = new LessThan(); break;
                case "<=": comparison = new LessThanOrEquals(); break;
                case "Contains": comparison = new Contains(); break;
                case "StartsWith": comparison = new StartsWith(); break;
                case "EndsWith": comparison = new EndsWith(); break;
                default: comparison = new SourceCode.SmartObjects.Client.Filters.Equals(); break;
            }
            comparison.Left = left;
            comparison.Right = new ValueExpression(_value.Text, property.Type);
            Filter = comparison;
            return true;
        }
    }

    /// <summary>Sets the order of a list method or a join (one property).</summary>
    public class frmOrderBy : DialogBase
    {
        private readonly ComboBox _property, _order;

        public frmOrderBy(SmartListMethod listMethod) : this(listMethod.ParentObject.Properties.ToArray(), listMethod.OrderBy)
        {
        }

        public frmOrderBy(JoinDetails joinDetails)
            : this(joinDetails.From.Properties.Concat(joinDetails.Joins.SelectMany(j => j.To.Properties)).ToArray(), joinDetails.OrderBy)
        {
        }

        private frmOrderBy(SmartProperty[] properties, OrderByCollection orderBy)
        {
            Text = "Order By";
            OrderBy = orderBy;
            _property = AddRow("Property", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _property.Items.AddRange(properties);
            _order = AddRow("Order", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _order.Items.AddRange(new object[] { SortOrder.Ascending, SortOrder.Descending });
            _order.SelectedIndex = 0;
        }

        public OrderByCollection OrderBy { get; private set; }

        public string Display
        {
            get { return string.Join(", ", OrderBy.Select(o => o.ToString())); }
        }

        protected override bool OnOK()
        {
            OrderBy.Clear();
            var property = _property.SelectedItem as SmartProperty;
            if (property != null)
                OrderBy.Add(new OrderBy(property, (SortOrder)_order.SelectedItem));
            return true;
        }
    }
}
