/*
 * Shows a guide page in a fixed-size modal dialog with an embedded web browser and an OK button
 * that closes it. The ribbon opens it with ShowDialog for guide buttons whose window type contains
 * "window", then disposes it. The constructor navigates to the given location and can resize the
 * form from the button's size text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Authoring;

namespace SourceCode.MelneLin.ProcessGuide
{
  public class frmGuide : KryptonForm
  {
	private IContainer components;

	private KryptonManager kryptonManager;

	private KryptonPanel kryptonPanel;

	private KryptonButton btnOK;

	private WebBrowser _browser;
	private string _resourceLocation = string.Empty;

	public frmGuide(string location, GroupButton GroupButton)
	{
	  InitializeComponent();
	  _browser.Navigate(location);
	  try
	  {
		if (GroupButton.Size != null && GroupButton.Size.Trim() != string.Empty && GroupButton.Size.Trim().ToLower().Contains("x"))
		{
		  // Size text is read as height, then width: "600x800" gives Height 600 and Width 800. A
		  // non-numeric part throws, and the catch keeps the designer size of 729x587.
		  int height = int.Parse(GroupButton.Size.Trim().ToLower().Split('x')[0]);
		  int width = int.Parse(GroupButton.Size.Trim().ToLower().Split('x')[1]);
		  this.Width = width;
		  this.Height = height;
		}
	  }
	  catch
	  {
	  }
	}

	public string ResourceLocation
	{
	  get { return _resourceLocation; }
	  set { _resourceLocation = value; }
	}

	private void kryptonPanel_Paint(object sender, PaintEventArgs e)
	{
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
	  Close();
	}

	protected override void Dispose(bool disposing)
	{
	  if (disposing && (components != null))
	  {
		components.Dispose();
	  }
	  base.Dispose(disposing);
	}
	
	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
	  this.components = new System.ComponentModel.Container();
	  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGuide));
	  this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
	  this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
	  this._browser = new System.Windows.Forms.WebBrowser();
	  this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
	  ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
	  this.kryptonPanel.SuspendLayout();
	  this.SuspendLayout();
	  // 
	  // kryptonPanel
	  // 
	  this.kryptonPanel.Controls.Add(this._browser);
	  this.kryptonPanel.Controls.Add(this.btnOK);
	  this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
	  this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
	  this.kryptonPanel.Name = "kryptonPanel";
	  this.kryptonPanel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
	  this.kryptonPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
	  this.kryptonPanel.Size = new System.Drawing.Size(729, 587);
	  this.kryptonPanel.TabIndex = 1;
	  this.kryptonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonPanel_Paint);
	  // 
	  // _browser
	  // 
	  this._browser.Dock = System.Windows.Forms.DockStyle.Fill;
	  this._browser.Location = new System.Drawing.Point(0, 0);
	  this._browser.MinimumSize = new System.Drawing.Size(20, 20);
	  this._browser.Name = "_browser";
	  this._browser.Size = new System.Drawing.Size(729, 587);
	  this._browser.TabIndex = 3;
	  // 
	  // btnOK
	  // 
	  this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						  | System.Windows.Forms.AnchorStyles.Right)));
	  this.btnOK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
	  this.btnOK.Location = new System.Drawing.Point(280, 549);
	  this.btnOK.Name = "btnOK";
	  this.btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
	  this.btnOK.Size = new System.Drawing.Size(144, 29);
	  this.btnOK.TabIndex = 2;
	  this.btnOK.Text = "OK";
	  this.btnOK.Values.ExtraText = "";
	  this.btnOK.Values.Image = null;
	  this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
	  this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
	  this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
	  this.btnOK.Values.Text = "OK";
	  this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
	  // 
	  // frmGuide
	  // 
	  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	  this.ClientSize = new System.Drawing.Size(729, 587);
	  this.ControlBox = false;
	  this.Controls.Add(this.kryptonPanel);
	  this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
	  this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	  this.Name = "frmGuide";
	  this.ShowInTaskbar = false;
	  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	  this.Text = "CALRELIO Studio Help Guide";
	  ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
	  this.kryptonPanel.ResumeLayout(false);
	  this.ResumeLayout(false);

	}

	#endregion
  }
}
