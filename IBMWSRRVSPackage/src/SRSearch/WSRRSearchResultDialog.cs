/*
 * Shows a search's results by wrapping WSRRSearchResultUserControl: the constructor sets localized
 * captions and whether rows get check boxes, and Clear and AddRow pass straight to the control. OK
 * is both the accept and the cancel button, so Enter and Escape each close it with OK.
 */
using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Lists the objects a search retrieved, in the hosted WSRRSearchResultUserControl. The same
	/// instance is cleared, filled and shown again for every search.
	/// </summary>
	public class WSRRSearchResultDialog : Form
	{
		private WSRRSearchResultUserControl wsrrSearchResultUserControl1;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button okButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WSRRSearchResultDialog(bool showCheckBoxes)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = WSRRProperties.SRSearch_DialogResult;
			okButton.Text = WSRRProperties.ButtonOK;
			// Fixed at construction; nothing in this class changes it afterwards.
			wsrrSearchResultUserControl1.ShowCheckBoxes(showCheckBoxes);
		}

		public void Clear()
		{
			wsrrSearchResultUserControl1.Clear();
		}

		public void AddRow(BaseObjectItem baseObjectItem)
		{
			wsrrSearchResultUserControl1.AddRow(baseObjectItem);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.wsrrSearchResultUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRSearchResultUserControl();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.okButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wsrrSearchResultUserControl1
			// 
			this.wsrrSearchResultUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wsrrSearchResultUserControl1.Location = new System.Drawing.Point(0, 0);
			this.wsrrSearchResultUserControl1.Name = "wsrrSearchResultUserControl1";
			this.wsrrSearchResultUserControl1.Size = new System.Drawing.Size(642, 576);
			this.wsrrSearchResultUserControl1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.okButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 576);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(642, 35);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(564, 3);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "ok";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// WSRRSearchResultDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(642, 611);
			this.Controls.Add(this.wsrrSearchResultUserControl1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.MinimizeBox = false;
			this.Name = "WSRRSearchResultDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WSRRSearchResultDialog";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
