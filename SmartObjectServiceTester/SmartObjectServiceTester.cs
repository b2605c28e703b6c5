/*
 * Wraps a BaseAPI-derived server object so its connection is opened on construction and closed on
 * disposal. It also provides two wrappers whose ToString returns the metadata display name, so
 * list controls show readable names while the internal Name keeps the system name. Finally, it
 * provides a dialog that loads a SmartProperty's value into a text box and writes the edited text
 * back when OK is clicked.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SourceCode.Data.SmartObjectsClient;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Management;
using SourceCode.Categories.Client;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Client;

namespace SmartObjectServiceTester
{
    /// <summary>
    /// The new() constraint lets the wrapper build its own API object. Callers reach that object
    /// through Server.
    /// </summary>
    public class K2Server<T> : IDisposable where T : BaseAPI, new()
    {
        private T _k2Server;
        private bool _isDisposed;

        /// <summary>
        /// The finalizer calls the same Dispose, so a wrapper that was never disposed still closes
        /// its connection when collected.
        /// </summary>
        ~K2Server()
        {
            Dispose();
        }

        public K2Server(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new Exception("Connectionstring is empty");
            }

            // The connection is created and then opened here. A constructed wrapper is therefore
            // already connected, or the constructor has thrown.
            _k2Server = new T();
            _k2Server.CreateConnection();
            _k2Server.Connection.Open(connectionString);
        }

        public T Server
        {
            get { return _k2Server; }
        }

        public void Dispose()
        {
            // The connection is closed only if it is still open. After this, Server returns null.
            if (!_isDisposed && _k2Server != null && _k2Server.Connection != null && _k2Server.Connection.IsConnected)
            {
                _k2Server.Connection.Close();
            }

            _k2Server = null;

            _isDisposed = true;
        }
    }
	
	public class SmartObjectMetaName
    {
        public string DisplayName
        {
            // Metadata is dereferenced without a check, so a null SmartObject throws here and in
            // ToString.
            get { return SmartObject.Metadata.DisplayName; }
        }

        internal string Name
        {
            get { return SmartObject.Name; }
        }

        internal SmartObjectInfo SmartObject { get; set; }

        public SmartObjectMetaName(SmartObjectInfo smartObject)
        {
            SmartObject = smartObject;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class PropertyMetaName
    {
        public string DisplayName
        {
            get { return Property.Metadata.DisplayName; }
        }

        internal string Name
        {
            get { return Property.Name; }
        }

        internal SmartPropertyInfo Property { get; set; }

        public PropertyMetaName(SmartPropertyInfo property)
        {
            Property = property;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
	public class frmTextInput : Form
    {
        private readonly SmartProperty _smartProperty;
        private IContainer components;
        private Panel panel3;
        private Button btnCancel;
        private Button btnOK;
        private RichTextBox rtbXml;

        public frmTextInput(SmartProperty smartProperty)
        {
            InitializeComponent();
            _smartProperty = smartProperty;
            Initialize(smartProperty.Value);
        }

        /// <summary>
        /// If assigning the value throws, the error is shown and the dialog stays open so the text
        /// can be corrected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                _smartProperty.Value = rtbXml.Text;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
                return;
            }

            Close();
        }

        private void DisplayError(Exception ex)
        {
            Common.DisplayError(ex);
        }

        private void Initialize(string xml)
        {
            try
            {
                rtbXml.Text = xml;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel carries DialogResult.Cancel, so it closes the dialog without touching the
        /// property.
        /// </summary>
        private void InitializeComponent()
        {
            panel3 = new Panel();
            btnCancel = new Button();
            btnOK = new Button();
            rtbXml = new RichTextBox();
            panel3.SuspendLayout();
            SuspendLayout();
            //
            // panel3
            //
            panel3.Controls.Add(btnCancel);
            panel3.Controls.Add(btnOK);
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new Point(0, 504);
            panel3.Name = "panel3";
            panel3.Size = new Size(556, 28);
            panel3.TabIndex = 1;
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Location = new Point(406, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 28);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            btnOK.Dock = DockStyle.Right;
            btnOK.Location = new Point(481, 0);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 28);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // rtbXml
            //
            rtbXml.Dock = DockStyle.Fill;
            rtbXml.Location = new Point(0, 0);
            rtbXml.Name = "rtbXml";
            rtbXml.Size = new Size(556, 504);
            rtbXml.TabIndex = 0;
            rtbXml.Text = "";
            //
            // frmTextInput
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(556, 532);
            Controls.Add(rtbXml);
            Controls.Add(panel3);
            Name = "frmTextInput";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit Text";
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
