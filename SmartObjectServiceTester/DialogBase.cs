using System;
using System.Windows.Forms;

namespace SmartObjectServiceTester
{
    /// <summary>Layout shared by the small dialogs: labelled rows above an OK/Cancel bar.</summary>
    public class DialogBase : Form
    {
        protected readonly TableLayoutPanel Rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        protected readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        protected readonly Button btnOK = new Button { Text = "OK" };

        public DialogBase()
        {
            Width = 480;
            Height = 260;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Buttons.Controls.Add(btnCancel);
            Buttons.Controls.Add(btnOK);
            Controls.Add(Rows);
            Controls.Add(Buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                try
                {
                    if (OnOK())
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
            };
        }

        /// <summary>Does the dialog's work; false keeps it open.</summary>
        protected virtual bool OnOK()
        {
            return true;
        }

        protected T AddRow<T>(string label, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            Rows.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            Rows.Controls.Add(control);
            return control;
        }
    }
}
