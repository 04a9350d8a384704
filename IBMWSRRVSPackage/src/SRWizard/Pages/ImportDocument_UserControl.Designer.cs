namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
	partial class ImportDocument_UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TreeView projectsTreeView;
		private System.Windows.Forms.TextBox folderTextBox;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.CheckBox dependentCheckBox;
		private System.Windows.Forms.CheckBox folderStructureCheckBox;
		private System.Windows.Forms.CheckBox removePrefixCheckBox;
		private System.Windows.Forms.TextBox filenameTextBox;
		private System.Windows.Forms.Label selectLabel;
		private System.Windows.Forms.Label errorLabel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.projectsTreeView = new System.Windows.Forms.TreeView();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.dependentCheckBox = new System.Windows.Forms.CheckBox();
			this.folderStructureCheckBox = new System.Windows.Forms.CheckBox();
			this.removePrefixCheckBox = new System.Windows.Forms.CheckBox();
			this.filenameTextBox = new System.Windows.Forms.TextBox();
			this.selectLabel = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel1.Controls.Add(this.projectsTreeView, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.folderTextBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.fileNameLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.dependentCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.folderStructureCheckBox, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.removePrefixCheckBox, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.filenameTextBox, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.selectLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.errorLabel, 0, 7);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(605, 415);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// projectsTreeView
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.projectsTreeView, 2);
			this.projectsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectsTreeView.Location = new System.Drawing.Point(3, 53);
			this.projectsTreeView.Name = "projectsTreeView";
			this.projectsTreeView.Size = new System.Drawing.Size(599, 234);
			this.projectsTreeView.TabIndex = 2;
			this.projectsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.projectsTreeView_AfterSelect);
			// 
			// folderTextBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.folderTextBox, 2);
			this.folderTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderTextBox.Location = new System.Drawing.Point(3, 28);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(599, 20);
			this.folderTextBox.TabIndex = 3;
			this.folderTextBox.TextChanged += new System.EventHandler(this.folderTextBox_TextChanged);
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.fileNameLabel.AutoSize = true;
			this.fileNameLabel.Location = new System.Drawing.Point(3, 296);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(48, 13);
			this.fileNameLabel.TabIndex = 4;
			this.fileNameLabel.Text = "fileName";
			// 
			// dependentCheckBox
			// 
			this.dependentCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.dependentCheckBox, 2);
			this.dependentCheckBox.Location = new System.Drawing.Point(3, 318);
			this.dependentCheckBox.Name = "dependentCheckBox";
			this.dependentCheckBox.Size = new System.Drawing.Size(77, 17);
			this.dependentCheckBox.TabIndex = 5;
			this.dependentCheckBox.Text = "dependent";
			this.dependentCheckBox.UseVisualStyleBackColor = true;
			// 
			// folderStructureCheckBox
			// 
			this.folderStructureCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.folderStructureCheckBox, 2);
			this.folderStructureCheckBox.Location = new System.Drawing.Point(3, 343);
			this.folderStructureCheckBox.Name = "folderStructureCheckBox";
			this.folderStructureCheckBox.Size = new System.Drawing.Size(95, 17);
			this.folderStructureCheckBox.TabIndex = 6;
			this.folderStructureCheckBox.Text = "folderStructure";
			this.folderStructureCheckBox.UseVisualStyleBackColor = true;
			this.folderStructureCheckBox.CheckedChanged += new System.EventHandler(this.folderStructureCheckBox_CheckedChanged);
			// 
			// removePrefixCheckBox
			// 
			this.removePrefixCheckBox.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.removePrefixCheckBox, 2);
			this.removePrefixCheckBox.Enabled = false;
			this.removePrefixCheckBox.Location = new System.Drawing.Point(3, 368);
			this.removePrefixCheckBox.Name = "removePrefixCheckBox";
			this.removePrefixCheckBox.Size = new System.Drawing.Size(87, 17);
			this.removePrefixCheckBox.TabIndex = 7;
			this.removePrefixCheckBox.Text = "removePrefix";
			this.removePrefixCheckBox.UseVisualStyleBackColor = true;
			// 
			// filenameTextBox
			// 
			this.filenameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filenameTextBox.Location = new System.Drawing.Point(184, 293);
			this.filenameTextBox.Name = "filenameTextBox";
			this.filenameTextBox.Size = new System.Drawing.Size(418, 20);
			this.filenameTextBox.TabIndex = 8;
			this.filenameTextBox.TextChanged += new System.EventHandler(this.filenameTextBox_TextChanged);
			// 
			// selectLabel
			// 
			this.selectLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.selectLabel.AutoSize = true;
			this.selectLabel.Location = new System.Drawing.Point(3, 6);
			this.selectLabel.Name = "selectLabel";
			this.selectLabel.Size = new System.Drawing.Size(35, 13);
			this.selectLabel.TabIndex = 9;
			this.selectLabel.Text = "label1";
			// 
			// errorLabel
			// 
			this.errorLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.errorLabel.AutoSize = true;
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(3, 396);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(0, 13);
			this.errorLabel.TabIndex = 10;
			// 
			// ImportDocument_UserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ImportDocument_UserControl";
			this.Size = new System.Drawing.Size(605, 415);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
