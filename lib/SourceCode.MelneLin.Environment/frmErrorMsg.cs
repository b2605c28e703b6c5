using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The studio's message box: a title, the message and an icon by MessageType (the name of a
    /// MesseageboxType value); it closes with OK.
    /// </summary>
    public class frmErrorMsg : KryptonForm
    {
        public enum MesseageboxType
        {
            OK,
            OKMsg,
            Error,
            EXCEPTION,
            ExclamationMsg
        }

        private readonly Label _message = new Label { Dock = DockStyle.Fill, Padding = new Padding(8), Name = "lblError" };
        private readonly PictureBox _icon = new PictureBox { Dock = DockStyle.Left, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage };
        private string _messageType = MesseageboxType.OK.ToString();

        public frmErrorMsg()
        {
            Width = 420;
            Height = 180;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_message);
            Controls.Add(_icon);
            Controls.Add(ok);
            AcceptButton = ok;
            MessageType = _messageType;
        }

        /// <summary>The message shown.</summary>
        public string Error
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        /// <summary>The window's title.</summary>
        public string MsgTitel
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Which kind of message it is: the name of a MesseageboxType value; it picks the icon.</summary>
        public string MessageType
        {
            get { return _messageType; }
            set
            {
                MesseageboxType type = (MesseageboxType)Enum.Parse(typeof(MesseageboxType), value, true);
                _messageType = type.ToString();
                _icon.Image = (type == MesseageboxType.Error || type == MesseageboxType.EXCEPTION ? SystemIcons.Error
                    : type == MesseageboxType.ExclamationMsg ? SystemIcons.Exclamation : SystemIcons.Information).ToBitmap();
            }
        }
    }
}
