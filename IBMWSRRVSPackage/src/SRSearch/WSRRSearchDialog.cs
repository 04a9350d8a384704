using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Search dialog of the Service Registry window. The criteria are entered in the hosted
	/// WSRRSearchUserControl, which enables the Search button while at least one type is ticked.
	/// </summary>
	public class WSRRSearchDialog : Form
	{
		private WSRRSearchUserControl wsrrSearchUserControl1;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button searchButton;
		private Button cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opened from the Service Registry window, whose control reads the commands back once the
		/// dialog closes with OK; the dialog itself needs nothing from the window.
		/// </summary>
		public WSRRSearchDialog(ServiceRegistryWindow parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = WSRRProperties.SRSearch_Dialog;
			searchButton.Text = WSRRProperties.SRSearch_SearchButton;
			cancelButton.Text = WSRRProperties.ButtonCancel;
		}

		/// <summary>
		/// One query command per ticked type, as built by the hosted control.
		/// </summary>
		public WSRRCommand[] GetCommands()
		{
			return wsrrSearchUserControl1.GetCommands();
		}

		public void EnableSearchButton(bool enable)
		{
			searchButton.Enabled = enable;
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
			this.wsrrSearchUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRSearchUserControl();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.searchButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wsrrSearchUserControl1
			// 
			this.wsrrSearchUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wsrrSearchUserControl1.Location = new System.Drawing.Point(0, 0);
			this.wsrrSearchUserControl1.Name = "wsrrSearchUserControl1";
			this.wsrrSearchUserControl1.Size = new System.Drawing.Size(739, 513);
			this.wsrrSearchUserControl1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.cancelButton);
			this.flowLayoutPanel1.Controls.Add(this.searchButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 513);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(739, 35);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(661, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// searchButton
			// 
			this.searchButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.searchButton.Enabled = false;
			this.searchButton.Location = new System.Drawing.Point(580, 3);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 0;
			this.searchButton.Text = "search";
			this.searchButton.UseVisualStyleBackColor = true;
			// 
			// WSRRSearchDialog
			// 
			this.AcceptButton = this.searchButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(739, 548);
			this.Controls.Add(this.wsrrSearchUserControl1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.MinimizeBox = false;
			this.Name = "WSRRSearchDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WSRRSearchDialog";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
