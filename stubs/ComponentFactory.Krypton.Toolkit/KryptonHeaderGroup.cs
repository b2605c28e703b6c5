// Stands in for ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup and its button specs: a panel
// with a primary header (heading, image, buttons) on top, a secondary header below and a content
// panel filling the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Content panel of a header group.</summary>
    public class KryptonGroupPanel : Panel
    {
    }

    /// <summary>Heading, description and image of one header, written through to its label.</summary>
    public class HeaderValues
    {
        private readonly Label _label;
        private string _description = string.Empty;

        internal HeaderValues(Label label, string heading)
        {
            _label = label;
            _label.Text = heading;
        }

        public string Heading
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; }
        }

        public Image Image
        {
            get { return _label.Image; }
            set { _label.Image = value; }
        }
    }

    /// <summary>A button shown on the right of the primary header.</summary>
    public class ButtonSpecHeaderGroup : Component
    {
        private bool _visible = true;
        private bool _enabled = true;
        private string _text = string.Empty;
        private Image _image;
        internal Button Button;

        public event EventHandler Click;

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; if (Button != null) Button.Text = _text; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; if (Button != null) Button.Image = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (Button != null) Button.Visible = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; if (Button != null) Button.Enabled = value; }
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        internal Button CreateButton()
        {
            Button = new Button { Text = _text, Image = _image, Visible = _visible, Enabled = _enabled, Dock = DockStyle.Right, AutoSize = true, FlatStyle = FlatStyle.Flat };
            Button.FlatAppearance.BorderSize = 0;
            Button.Click += delegate { OnClick(EventArgs.Empty); };
            return Button;
        }
    }

    /// <summary>Button specs of a header group; each added spec gets its button on the primary header.</summary>
    public class ButtonSpecHeaderGroupCollection : IEnumerable<ButtonSpecHeaderGroup>
    {
        private readonly List<ButtonSpecHeaderGroup> _specs = new List<ButtonSpecHeaderGroup>();
        private readonly Control _header;

        internal ButtonSpecHeaderGroupCollection(Control header)
        {
            _header = header;
        }

        public int Count { get { return _specs.Count; } }

        public ButtonSpecHeaderGroup this[int index] { get { return _specs[index]; } }

        public void Add(ButtonSpecHeaderGroup spec)
        {
            _specs.Add(spec);
            _header.Controls.Add(spec.CreateButton());
        }

        public void AddRange(ButtonSpecHeaderGroup[] specs)
        {
            foreach (ButtonSpecHeaderGroup spec in specs)
                Add(spec);
        }

        public bool Remove(ButtonSpecHeaderGroup spec)
        {
            if (spec.Button != null)
                _header.Controls.Remove(spec.Button);
            return _specs.Remove(spec);
        }

        public IEnumerator<ButtonSpecHeaderGroup> GetEnumerator() { return _specs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _specs.GetEnumerator(); }
    }

    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly Panel _primary;
        private readonly Label _primaryLabel;
        private readonly Label _secondaryLabel;
        private readonly KryptonGroupPanel _panel;

        public KryptonHeaderGroup()
        {
            _panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            _primary = new Panel { Dock = DockStyle.Top, Height = 24, BackColor = SystemColors.ActiveCaption };
            _primaryLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText };
            _primary.Controls.Add(_primaryLabel);
            _secondaryLabel = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.InactiveCaption };
            // Fill first, so the docked headers take their edges before the content panel.
            Controls.Add(_panel);
            Controls.Add(_secondaryLabel);
            Controls.Add(_primary);
            ValuesPrimary = new HeaderValues(_primaryLabel, "Heading");
            ValuesSecondary = new HeaderValues(_secondaryLabel, "Description");
            ButtonSpecs = new ButtonSpecHeaderGroupCollection(_primary);
        }

        /// <summary>Panel that holds the group's content.</summary>
        public KryptonGroupPanel Panel { get { return _panel; } }

        public HeaderValues ValuesPrimary { get; private set; }
        public HeaderValues ValuesSecondary { get; private set; }
        public ButtonSpecHeaderGroupCollection ButtonSpecs { get; private set; }

        public bool HeaderVisiblePrimary
        {
            get { return _primary.Visible; }
            set { _primary.Visible = value; }
        }

        public bool HeaderVisibleSecondary
        {
            get { return _secondaryLabel.Visible; }
            set { _secondaryLabel.Visible = value; }
        }

        public PaletteMode PaletteMode { get; set; }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
