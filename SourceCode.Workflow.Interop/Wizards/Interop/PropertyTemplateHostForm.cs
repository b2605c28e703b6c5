/*
 * Shows the property page of a PropertyTemplateObjectHost inside a fixed dialog. The constructor
 * takes the host's title and page, docks the page into panel1 (or an UnableToLoadPage placeholder
 * when Page is null), and widens the page's checkboxes and buttons. Ok and Apply both call the
 * host's Validate and then its Save; only Ok closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace SourceCode.Workflow.Wizards.Interop
{
    internal partial class PropertyTemplateHostForm : System.Windows.Forms.Form
    {
        private PropertyTemplateObjectHost _propertyTemplateObjectHost;

        /// <summary>
        /// Used only through constructor chaining, so the designer controls, panel1 above all,
        /// exist before FillForm runs.
        /// </summary>
        private PropertyTemplateHostForm()
        {
            InitializeComponent();
        }

        public PropertyTemplateHostForm(PropertyTemplateObjectHost propertyTemplateObjectHost)
            : this()
        {
            _propertyTemplateObjectHost = propertyTemplateObjectHost;
            this.Text = propertyTemplateObjectHost.Title;
            FillForm();
        }

        /// <summary>
        /// Fix for the text wrapping on checkboxes.
        /// Resize the checkboxes 4 pixels wider
        /// Will also resize the width of buttons
        /// </summary>
        /// <param name="parentctrl">The parent control </param>
        private void ResizeTemplateControls(System.Windows.Forms.Control parentctrl)
        {
            // Controls that have children are searched but not widened themselves; only controls
            // whose exact type is CheckBox or Button are widened, so a 100-pixel checkbox becomes
            // 104 and subclasses stay as they are.
            foreach (System.Windows.Forms.Control ctrl in parentctrl.Controls)
            {
                if (ctrl.HasChildren)
                    ResizeTemplateControls(ctrl);

                else if (ctrl.GetType() == typeof(System.Windows.Forms.CheckBox))
                    ctrl.Width += 4;

                else if (ctrl.GetType() == typeof(System.Windows.Forms.Button))
                    ctrl.Width += 4;
            }
        }


        private void FillForm()
        {
            // The first read of Page builds the plugin control through GetControl; a null result
            // is not cached, so each later read tries again.
            if (_propertyTemplateObjectHost.Page != null)
            {
                _propertyTemplateObjectHost.Page.Dock = DockStyle.Fill;
                // Clearing first leaves exactly one page in the panel.
                panel1.Controls.Clear();

                ResizeTemplateControls(_propertyTemplateObjectHost.Page);

                panel1.Controls.Add(_propertyTemplateObjectHost.Page);
            }
            else
            {
                UnableToLoadPage page = new UnableToLoadPage();
                page.Dock = DockStyle.Fill;
                panel1.Controls.Clear();
                panel1.Controls.Add(page);
            }
        }

        /// <summary>
        /// The Ok button sets the dialog's result to OK before this runs; when validation fails the
        /// result is cleared so the dialog stays open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Validate also returns true when the host never initialized or the plugin throws, and
            // in that case Save does nothing.
            if (_propertyTemplateObjectHost.Validate())
            {
                _propertyTemplateObjectHost.Save();
                this.Close();
            }
            else
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Apply saves but leaves the dialog open; a failed validation shows nothing here and does
        /// not save.
        /// </summary>
        private void cmdApply_Click(object sender, EventArgs e)
        {
            if (_propertyTemplateObjectHost.Validate())
            {
                _propertyTemplateObjectHost.Save();
            }
        }

        private void PropertyTemplateHostForm_Load(object sender, EventArgs e)
        {
        }
    }
}
