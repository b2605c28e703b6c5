/*
 * A WinForms user control that shows one centered label with a sunken border reading "Template Not
 * Found"; its layout and disposal follow the usual designer pattern.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SourceCode.Workflow.Wizards.Interop
{
	public class UnableToLoadPage : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblMessage;

		public UnableToLoadPage()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblMessage.Location = new System.Drawing.Point(40, 37);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(202, 29);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Template Not Found";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UnableToLoadPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblMessage);
			this.Name = "UnableToLoadPage";
			this.Size = new System.Drawing.Size(284, 183);
			this.ResumeLayout(false);

		}
	}
}
