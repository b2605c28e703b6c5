// Stands in for the basic controls of the ComponentFactory Krypton Toolkit (form, panel, button,
// label, text box, link label), each built on the Windows Forms control that does its job.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteMode PaletteMode { get; set; }
        public PaletteBackStyle PanelBackStyle { get; set; }
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public class KryptonTextBox : TextBox
    {
    }

    public class KryptonLinkLabel : LinkLabel
    {
        public KryptonLinkLabel()
        {
            AutoSize = true;
        }
    }

    /// <summary>Image per checked state of a button.</summary>
    public class ButtonImageStates
    {
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedPressed { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>
    /// Text, extra text and image shown by a label or button; they are written through to the
    /// control they belong to.
    /// </summary>
    public class ContentValues
    {
        private readonly Control _owner;
        private string _extraText = string.Empty;

        internal ContentValues(Control owner)
        {
            _owner = owner;
            ImageStates = new ButtonImageStates();
        }

        public string Text
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public string ExtraText
        {
            get { return _extraText; }
            set { _extraText = value ?? string.Empty; }
        }

        public Image Image
        {
            get { return _owner is ButtonBase ? ((ButtonBase)_owner).Image : ((Label)_owner).Image; }
            set
            {
                if (_owner is ButtonBase) ((ButtonBase)_owner).Image = value;
                else ((Label)_owner).Image = value;
            }
        }

        public ButtonImageStates ImageStates { get; private set; }
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ContentValues(this);
        }

        public ButtonStyle ButtonStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentValues Values { get; private set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this);
        }

        public LabelStyle LabelStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentValues Values { get; private set; }
    }
}
