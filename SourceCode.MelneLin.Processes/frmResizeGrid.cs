/*
 * Dialog that changes the grid size and canvas size of the active process's current view. The
 * constructor takes the root component of the environment's active item, closes the form when
 * there is no process, no current view or a view that is not a ProcessView, and otherwise fills
 * both boxes with "width,height" text. OK, or Enter in either box, parses both boxes, checks their
 * ranges, and on the first failure shows an error dialog and selects the offending box; only when
 * both pass are the sizes written to the view and the form closed. Cancel closes without changing
 * anything.
 */
namespace SourceCode.MelneLin
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using ComponentFactory.Krypton.Toolkit;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;
    using SourceCode.MelneLin.Common;

    public class frmResizeGrid : KryptonForm
    {
        /// <summary>
        /// Set only when the constructor's checks pass; btnok_Click writes the new sizes to it.
        /// </summary>
        ProcessView _processView = null;
        Process _process;
        K2ApplicationManager _applicationManager;
        private System.ComponentModel.IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonButton btncancel;
        private KryptonButton btnok;
        private KryptonLabel lblCanvasSize;
        private KryptonTextBox txtCanvasSize;
        private KryptonLabel lblGridSize;
        private KryptonTextBox txtGridSize;
        /// <summary>
        /// InitializeComponent must run before the text boxes are filled, and the application
        /// manager must be stored before K2Environment is read, since that property asks it for the
        /// service.
        /// </summary>
        public frmResizeGrid(K2ApplicationManager AppManager)
            : base()
        {
            InitializeComponent();
            this._applicationManager = AppManager;
            _process = (Process)this.K2Environment.ActiveItem.RootComponent;
            // Close does not stop the constructor, so each check returns after closing and a
            // null process or a view that is not a ProcessView never reaches the code below.
            if (null == _process)
            {
                this.Close();
                return;
            }
            if (null == _process.CurrentView)
            {
                this.Close();
                return;
            }
            if (!(_process.CurrentView is ProcessView))
            {
                this.Close();
                return;
            }
            _processView = (ProcessView)_process.CurrentView;
            // A 20 by 20 grid shows as "20,20", the same format ConvertToSize reads back.
            this.txtGridSize.Text = _processView.GridSize.Width.ToString() + ","
                + _processView.GridSize.Height.ToString();
            this.txtCanvasSize.Text = _processView.CanvasSize.Width.ToString() + ","
                + _processView.CanvasSize.Height.ToString();
        }

        public K2ApplicationManager ApplicationManager
        {
            get { return this._applicationManager; }
            set { this._applicationManager = value; }
        }
        public K2Environment K2Environment
        {
            get { return (K2Environment)this.ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        #region Events
        private void kryptonPanel_Paint(object sender, PaintEventArgs e)
        {

        }
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnok_Click(object sender, EventArgs e)
        {

            // The canvas box is checked first, and any failure returns before the grid box is
            // read.
            Size canvassize = this.ConvertToSize(txtCanvasSize.Text);
            // Size.Empty also stands for a parse failure, so an input of "0,0" is rejected as
            // invalid.
            if (canvassize == Size.Empty)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtCanvasSize.SelectAll();
                this.txtCanvasSize.Focus();
                return;
            }
            // Each canvas dimension may run from 0 to 9000, so "9000,0" passes while "9001,10" and
            // "-1,10" fail.
            if (canvassize.Height < 0 || canvassize.Width < 0)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtCanvasSize.SelectAll();
                this.txtCanvasSize.Focus();
                return;
            }
            if (canvassize.Height > 9000)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtCanvasSize.SelectAll();
                this.txtCanvasSize.Focus();
                return;
            }
            if (canvassize.Width > 9000)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtCanvasSize.SelectAll();
                this.txtCanvasSize.Focus();
                return;
            }


            // The grid box follows the same checks, but with an upper bound of 200 per dimension,
            // so "200,10" passes and "201,10" fails.
            Size gridsize = this.ConvertToSize(txtGridSize.Text);
            if (gridsize == Size.Empty)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtGridSize.SelectAll();
                this.txtGridSize.Focus();
                return;
            }
            if (gridsize.Height < 0 || gridsize.Width < 0)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtGridSize.SelectAll();
                this.txtGridSize.Focus();
                return;
            }
            if (gridsize.Height > 200)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtGridSize.SelectAll();
                this.txtGridSize.Focus();
                return;
            }
            if (gridsize.Width > 200)
            {
                ShowErrorMessage(Resources.Resource2.String_Env_MsgTitelError
                            , Resources.Resource2.String_Env_MsgInvalidFormat);
                this.txtGridSize.SelectAll();
                this.txtGridSize.Focus();
                return;
            }

                // The view changes only after both sizes pass, the grid before the canvas.
                _processView.GridSize = gridsize;
            _processView.CanvasSize = canvassize;

            this.Close();

        }

        /// <summary>
        /// Splits on commas and parses the first two parts, ignoring any further ones, so
        /// "10,20,30" gives 10 by 20; a missing part, a non-number or an int overflow throws and
        /// comes back as Size.Empty.
        /// </summary>
        private Size ConvertToSize(string stringsize)
        {
            try
            {
                Size size = new Size(int.Parse(stringsize.Split(new char[] { ',' })[0]),
                         int.Parse(stringsize.Split(new char[] { ',' })[1]));
                return size;
            }
            catch (Exception) { return Size.Empty; }
        }


        private void ShowErrorMessage(string Title, string ErrorString)
        {
            // The error box is shown modally over the application's main form and disposed once it
            // closes.
            frmErrorMsg msg = new frmErrorMsg();
            msg.Error = ErrorString;
            msg.MsgTitel = Title;
            msg.MessageType = frmErrorMsg.MesseageboxType.Error.ToString();
            msg.ShowDialog(this._applicationManager.MainForm);
            msg.Dispose();

        }


        private void txtGridSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) runs the OK handler with null arguments, which that handler
            // does not use.
            if (e.KeyChar == (char)13)
            {
                this.btnok_Click(null, null);
            }
        }

        private void txtCanvasSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.btnok_Click(null, null);
            }
        }
        #endregion

        #region Clean up any resources being used.
        /// <summary>
        /// Disposes the components container, which owns the KryptonManager, before the base form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblCanvasSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtCanvasSize = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblGridSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtGridSize = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btncancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnok = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.lblCanvasSize);
            this.kryptonPanel.Controls.Add(this.txtCanvasSize);
            this.kryptonPanel.Controls.Add(this.lblGridSize);
            this.kryptonPanel.Controls.Add(this.txtGridSize);
            this.kryptonPanel.Controls.Add(this.btncancel);
            this.kryptonPanel.Controls.Add(this.btnok);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(190, 102);
            this.kryptonPanel.TabIndex = 0;
            this.kryptonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonPanel_Paint);
            // 
            // lblCanvasSize
            // 
            this.lblCanvasSize.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lblCanvasSize.Location = new System.Drawing.Point(10, 39);
            this.lblCanvasSize.Name = "lblCanvasSize";
            this.lblCanvasSize.Size = new System.Drawing.Size(74, 20);
            this.lblCanvasSize.TabIndex = 15;
            this.lblCanvasSize.Text = "Canvas Size";
            this.lblCanvasSize.Values.ExtraText = "";
            this.lblCanvasSize.Values.Image = null;
            this.lblCanvasSize.Values.Text = "Canvas Size";
            // 
            // txtCanvasSize
            // 
            this.txtCanvasSize.Location = new System.Drawing.Point(90, 39);
            this.txtCanvasSize.Name = "txtCanvasSize";
            this.txtCanvasSize.Size = new System.Drawing.Size(86, 20);
            this.txtCanvasSize.TabIndex = 13;
            this.txtCanvasSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCanvasSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCanvasSize_KeyPress);
            // 
            // lblGridSize
            // 
            this.lblGridSize.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lblGridSize.Location = new System.Drawing.Point(10, 12);
            this.lblGridSize.Name = "lblGridSize";
            this.lblGridSize.Size = new System.Drawing.Size(59, 20);
            this.lblGridSize.TabIndex = 14;
            this.lblGridSize.Text = "Grid Size";
            this.lblGridSize.Values.ExtraText = "";
            this.lblGridSize.Values.Image = null;
            this.lblGridSize.Values.Text = "Grid Size";
            // 
            // txtGridSize
            // 
            this.txtGridSize.Location = new System.Drawing.Point(90, 12);
            this.txtGridSize.Name = "txtGridSize";
            this.txtGridSize.Size = new System.Drawing.Size(86, 20);
            this.txtGridSize.TabIndex = 12;
            this.txtGridSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGridSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGridSize_KeyPress);
            // 
            // btncancel
            // 
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(114, 65);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(62, 27);
            this.btncancel.TabIndex = 7;
            this.btncancel.Text = "Cancel";
            this.btncancel.Values.ExtraText = "";
            this.btncancel.Values.Image = null;
            this.btncancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btncancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btncancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btncancel.Values.Text = "Cancel";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(46, 65);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(62, 27);
            this.btnok.TabIndex = 6;
            this.btnok.Text = "OK";
            this.btnok.Values.ExtraText = "";
            this.btnok.Values.Image = null;
            this.btnok.Values.ImageStates.ImageCheckedNormal = null;
            this.btnok.Values.ImageStates.ImageCheckedPressed = null;
            this.btnok.Values.ImageStates.ImageCheckedTracking = null;
            this.btnok.Values.Text = "OK";
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // frmResizeGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(190, 102);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmResizeGrid";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Size";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
