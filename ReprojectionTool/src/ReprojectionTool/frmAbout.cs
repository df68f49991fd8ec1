/*
 * Shows fixed help text on the output's X/Y domain in a fixed-size dialog centred on its parent,
 * closed by its one button, by Enter or by Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReprojectionTool
{
	/// <summary>
	/// About Setting the X/Y Domain: what the three domain values mean.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAbout;
		private System.Windows.Forms.Button btnClose;

		public frmAbout()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblAbout = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAbout
			// 
			this.lblAbout.Location = new System.Drawing.Point(16, 16);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(360, 200);
			this.lblAbout.TabIndex = 0;
			this.lblAbout.Text = "The X/Y domain of the output geodatabase is the range of coordinates its features can hold.\n\n" +
				"Min X and Min Y are the lower left corner of the domain, in the units of the output coordinate system. " +
				"Every feature must lie above and to the right of it.\n\n" +
				"Precision is the number of stored units per coordinate unit: 1000 keeps millimetres in a system in metres. " +
				"The higher the precision, the smaller the area the domain covers.\n\n" +
				"A feature that falls outside the domain is not reprojected and is listed in the log file.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(160, 224);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 262);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblAbout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Setting the X/Y Domain";
			this.ResumeLayout(false);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
