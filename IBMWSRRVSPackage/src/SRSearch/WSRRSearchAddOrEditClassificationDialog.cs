using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Chooses the classifications of the search in the hosted WSRRClassificationUserControl. The
	/// search control creates it once and opens it again for every choice.
	/// </summary>
	public class WSRRSearchAddOrEditClassificationDialog : Form
	{
		private WSRRSearchUserControl _searchUserControl;

		private WSRRClassificationUserControl wsrrClassificationUserControl1;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WSRRSearchAddOrEditClassificationDialog(WSRRSearchUserControl searchUserControl)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_searchUserControl = searchUserControl;

			this.Text = WSRRProperties.SRSearch_ClassificationsLabel;
			okButton.Text = WSRRProperties.ButtonOK;
			cancelButton.Text = WSRRProperties.ButtonCancel;
		}

		/// <summary>
		/// Loads the classification systems into the tree; the parent decides the icons.
		/// </summary>
		public void SetRootNodes(Control parent)
		{
			wsrrClassificationUserControl1.SetRootNodes(parent);
		}

		public void SetClassificationItems(ClassificationItem[] items)
		{
			wsrrClassificationUserControl1.SetClassificationItems(items);
		}

		public ClassificationItem[] GetClassificationItems()
		{
			return wsrrClassificationUserControl1.GetClassificationItems();
		}

		/// <summary>
		/// Shows the dialog modally over the form of the search control that opened it.
		/// </summary>
		public DialogResult OpenDialog()
		{
			return this.ShowDialog(_searchUserControl);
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
			this.wsrrClassificationUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRClassificationUserControl();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wsrrClassificationUserControl1
			// 
			this.wsrrClassificationUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wsrrClassificationUserControl1.Location = new System.Drawing.Point(0, 0);
			this.wsrrClassificationUserControl1.Name = "wsrrClassificationUserControl1";
			this.wsrrClassificationUserControl1.Size = new System.Drawing.Size(605, 417);
			this.wsrrClassificationUserControl1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.cancelButton);
			this.flowLayoutPanel1.Controls.Add(this.okButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 417);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(605, 35);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(527, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(446, 3);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "ok";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// WSRRSearchAddOrEditClassificationDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(605, 452);
			this.Controls.Add(this.wsrrClassificationUserControl1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.MinimizeBox = false;
			this.Name = "WSRRSearchAddOrEditClassificationDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WSRRSearchAddOrEditClassificationDialog";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
