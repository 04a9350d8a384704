namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
	partial class EntitiesListView_UserControl
	{
		private System.ComponentModel.IContainer components = null;
		protected bool _isFilled = false;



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
			this.entitiesListView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.namespaceColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.versionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// EntitiesListView
			// 
			this.entitiesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.namespaceColumnHeader,
            this.versionColumnHeader,
            this.typeColumnHeader});
			this.entitiesListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.entitiesListView.FullRowSelect = true;
			this.entitiesListView.GridLines = true;
			this.entitiesListView.Location = new System.Drawing.Point(0, 0);
			this.entitiesListView.Name = "entitiesListView";
			this.entitiesListView.Size = new System.Drawing.Size(642, 304);
			this.entitiesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.entitiesListView.TabIndex = 0;
			this.entitiesListView.UseCompatibleStateImageBehavior = false;
			this.entitiesListView.View = System.Windows.Forms.View.Details;
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "name";
			this.nameColumnHeader.Width = 192;
			// 
			// namespaceColumnHeader
			// 
			this.namespaceColumnHeader.Text = "namespace";
			this.namespaceColumnHeader.Width = 256;
			// 
			// versionColumnHeader
			// 
			this.versionColumnHeader.Text = "version";
			this.versionColumnHeader.Width = 67;
			// 
			// typeColumnHeader
			// 
			this.typeColumnHeader.Text = "type";
			this.typeColumnHeader.Width = 96;
			// 
			// EntitiesListViewUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.entitiesListView);
			this.Name = "EntitiesListViewUserControl";
			this.Size = new System.Drawing.Size(642, 304);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.ListView entitiesListView;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private System.Windows.Forms.ColumnHeader namespaceColumnHeader;
		private System.Windows.Forms.ColumnHeader versionColumnHeader;
		private System.Windows.Forms.ColumnHeader typeColumnHeader;

		#endregion

	}
}
