/*
 * Shows one editable grid row per given DocumentItem and, when the wizard finishes, writes the
 * five cell values back onto the DocumentItem that each row keeps in its Tag. The Tag link is the
 * only state the constructor and OnFinishEvent share. SetWizardPage must run before OnActiveEvent,
 * which reaches the wizard through the page to enable Finish.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRWizard.Framework;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// Page of the publish wizard: one row per document, in which the user sets its name,
    /// namespace, version, description and type. Finish writes the rows back into the
    /// DocumentItems the page was given.
    /// </summary>
    public class CreateNewDocuments_UserControl : UserControl, IWizardPageUserControl
    {
        private IContainer components = null;
        private GroupBox documentsGroupBox;
        private DataGridView documentsDataGridView;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn namespaceColumn;
        private DataGridViewTextBoxColumn versionColumn;
        private DataGridViewTextBoxColumn descriptionColumn;
        private DataGridViewComboBoxColumn typeColumn;
        /// <summary>
        /// Set by SetWizardPage; OnActiveEvent reads the wizard through it, so it must be set
        /// before the page is first shown.
        /// </summary>
        private WizardPage _page;

        public CreateNewDocuments_UserControl(DocumentItem[] documents)
        {
            InitializeComponent();
            this.documentsGroupBox.Text = WSRRProperties.SRWizard_CreateNewDocumentsAttributesWizardPageDocumentAttributes;
            this.nameColumn.HeaderText = WSRRProperties.Name;
            this.namespaceColumn.HeaderText = WSRRProperties.NameSpace;
            this.versionColumn.HeaderText = WSRRProperties.Version;
            this.descriptionColumn.HeaderText = WSRRProperties.Description;
            this.typeColumn.HeaderText = WSRRProperties.FileType;
            // The type cell offers only the DocumentItem.FileTypes entries, added here because the
            // column exists only after InitializeComponent.
            this.typeColumn.Items.AddRange(DocumentItem.FileTypes);

            foreach (DocumentItem document in documents)
            {
                // Values go in column order name, namespace, version, description, type;
                // OnFinishEvent reads them back by the same indexes 0 to 4, so reordering the
                // columns means changing both places.
                int index = this.documentsDataGridView.Rows.Add(document.Name, document.NameSpace,
                    document.Version, document.Description, document.FileType);
                // The row keeps its own DocumentItem, which OnFinishEvent fetches again to write
                // the edited values onto.
                this.documentsDataGridView.Rows[index].Tag = document;
            }
        }

        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        public bool OnActiveEvent()
        {
            // Finish is offered as soon as the page shows; no cell is checked first.
            this._page.GetWizard().EnableFinish(true);
            return true;
        }

        public bool OnBackEvent()
        {
            return true;
        }

        public bool OnNextEvent()
        {
            return true;
        }

        /// <summary>
        /// Copies every row into its DocumentItem, the cell being edited included.
        /// </summary>
        public bool OnFinishEvent()
        {
            this.documentsDataGridView.EndEdit();
            // AllowUserToAddRows is false, so there is no blank new-row entry and each row carries
            // the DocumentItem set in the constructor; the cast below relies on that.
            foreach (DataGridViewRow row in this.documentsDataGridView.Rows)
            {
                DocumentItem document = (DocumentItem)row.Tag;
                // Convert.ToString gives an empty string for a null cell, so a cleared cell is
                // stored as empty rather than null.
                document.Name = Convert.ToString(row.Cells[0].Value);
                document.NameSpace = Convert.ToString(row.Cells[1].Value);
                document.Version = Convert.ToString(row.Cells[2].Value);
                document.Description = Convert.ToString(row.Cells[3].Value);
                document.FileType = Convert.ToString(row.Cells[4].Value);
            }
            return true;
        }

        public bool OnCancelEvent()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates the container, so components stays null and only
            // the base disposal, which also disposes the child controls, does work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initializer.
        /// </summary>
        private void InitializeComponent()
        {
            this.documentsGroupBox = new System.Windows.Forms.GroupBox();
            this.documentsDataGridView = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.namespaceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.documentsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // documentsGroupBox
            // 
            this.documentsGroupBox.Controls.Add(this.documentsDataGridView);
            this.documentsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.documentsGroupBox.Name = "documentsGroupBox";
            this.documentsGroupBox.Size = new System.Drawing.Size(642, 498);
            this.documentsGroupBox.TabIndex = 0;
            this.documentsGroupBox.TabStop = false;
            this.documentsGroupBox.Text = "documents";
            // 
            // documentsDataGridView
            // 
            this.documentsDataGridView.AllowUserToAddRows = false;
            this.documentsDataGridView.AllowUserToDeleteRows = false;
            this.documentsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.documentsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.namespaceColumn,
            this.versionColumn,
            this.descriptionColumn,
            this.typeColumn});
            this.documentsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsDataGridView.Location = new System.Drawing.Point(3, 16);
            this.documentsDataGridView.Name = "documentsDataGridView";
            this.documentsDataGridView.RowHeadersVisible = false;
            this.documentsDataGridView.Size = new System.Drawing.Size(636, 479);
            this.documentsDataGridView.TabIndex = 0;
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Width = 140;
            // 
            // namespaceColumn
            // 
            this.namespaceColumn.HeaderText = "namespace";
            this.namespaceColumn.Name = "namespaceColumn";
            this.namespaceColumn.Width = 160;
            // 
            // versionColumn
            // 
            this.versionColumn.HeaderText = "version";
            this.versionColumn.Name = "versionColumn";
            this.versionColumn.Width = 70;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionColumn.HeaderText = "description";
            this.descriptionColumn.Name = "descriptionColumn";
            // 
            // typeColumn
            // 
            this.typeColumn.HeaderText = "type";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.Width = 80;
            // 
            // CreateNewDocuments_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.documentsGroupBox);
            this.Name = "CreateNewDocuments_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.documentsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
