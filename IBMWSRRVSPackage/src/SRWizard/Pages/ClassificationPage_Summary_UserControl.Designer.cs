namespace IBM.WSRR.VSPackage.SRWizard.Pages {
    public partial class ClassificationPage_Summary_UserControl {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.entitiesAndClassificationGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.classificationDetailListView = new System.Windows.Forms.ListView();
            this.systemColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.uriColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.entitiesListViewUserControl1 = new IBM.WSRR.VSPackage.SRWizard.Pages.EntitiesListView_UserControl();
            this.entitiesAndClassificationGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // entitiesAndClassificationGroupBox
            // 
            this.entitiesAndClassificationGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.entitiesAndClassificationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesAndClassificationGroupBox.Location = new System.Drawing.Point(0, 0);
            this.entitiesAndClassificationGroupBox.Name = "entitiesAndClassificationGroupBox";
            this.entitiesAndClassificationGroupBox.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndClassificationGroupBox.TabIndex = 1;
            this.entitiesAndClassificationGroupBox.TabStop = false;
            this.entitiesAndClassificationGroupBox.Text = "entitiesAndClassifications";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.classificationDetailListView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.entitiesListViewUserControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(636, 479);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // classificationDetailListView
            // 
            this.classificationDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.systemColumnHeader,
            this.nameColumnHeader,
            this.uriColumnHeader});
            this.classificationDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationDetailListView.FullRowSelect = true;
            this.classificationDetailListView.GridLines = true;
            this.classificationDetailListView.Location = new System.Drawing.Point(3, 242);
            this.classificationDetailListView.Name = "classificationDetailListView";
            this.classificationDetailListView.ShowItemToolTips = true;
            this.classificationDetailListView.Size = new System.Drawing.Size(630, 234);
            this.classificationDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.classificationDetailListView.TabIndex = 7;
            this.classificationDetailListView.UseCompatibleStateImageBehavior = false;
            this.classificationDetailListView.View = System.Windows.Forms.View.Details;
            // 
            // systemColumnHeader
            // 
            this.systemColumnHeader.Text = "system";
            this.systemColumnHeader.Width = 117;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "name";
            this.nameColumnHeader.Width = 140;
            // 
            // uriColumnHeader
            // 
            this.uriColumnHeader.Text = "uri";
            this.uriColumnHeader.Width = 271;
            // 
            // entitiesListViewUserControl1
            // 
            this.entitiesListViewUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesListViewUserControl1.Location = new System.Drawing.Point(3, 3);
            this.entitiesListViewUserControl1.Name = "entitiesListViewUserControl1";
            this.entitiesListViewUserControl1.Size = new System.Drawing.Size(630, 233);
            this.entitiesListViewUserControl1.TabIndex = 6;
            // 
            // ClassificationPage_Summary_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.entitiesAndClassificationGroupBox);
            this.Name = "ClassificationPage_Summary_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndClassificationGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox entitiesAndClassificationGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private EntitiesListView_UserControl entitiesListViewUserControl1;
        private System.Windows.Forms.ListView classificationDetailListView;
        private System.Windows.Forms.ColumnHeader systemColumnHeader;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader uriColumnHeader;
    }
}
