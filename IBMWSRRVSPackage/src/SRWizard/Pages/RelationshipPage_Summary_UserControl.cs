/*
 * Shows a summary of the relationship wizard: the base object and each relationship set up on the
 * edit page, with how many targets it has. OnActiveEvent runs each time the wizard reaches this
 * page. It rebuilds the relationship list from the control of wizard page 1, fills the entities
 * list from the parent wizard's base object only once, and enables Finish. SetWizardPage must be
 * called before the page is activated, because OnActiveEvent reads _page. The other navigation
 * handlers all return true, so they never hold the wizard on this page.
 */
namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    using System.Windows.Forms;

    using IBM.WSRR.VSPackage.SRData;
    using IBM.WSRR.VSPackage.SRWizard.Framework;
    using IBM.WSRR.VSPackage.NLS;

    /// <summary>
    /// Summary page of the relationship wizard: the objects and the relationships they will get.
    /// </summary>
    public class RelationshipPage_Summary_UserControl : UserControl, IWizardPageUserControl
    {
        /// <summary>
        /// Used to reach the wizard, the edit page at index 1 and the Finish button.
        /// </summary>
        private WizardPage _page;

        #region "Standard Methods"

        public RelationshipPage_Summary_UserControl()
        {
            InitializeComponent();

            // The headers and group box are created in InitializeComponent, so their placeholder
            // texts can only be replaced with localized strings after it runs.
            this.nameColumnHeader.Text = WSRRProperties.SRSearch_RelationshipNameLabel;
            this.targetsColumnHeader.Text = WSRRProperties.SRWizard_AddEditRelationshipSummaryPageTargetTitle;
            this.entitiesAndRelationshipsGroupBox.Text =
                WSRRProperties.SRWizard_AddEditRelationshipSummaryPageAttribute;
        }

        public void SetWizardPage(WizardPage page)
        {
            _page = page;
        }

        #endregion

        #region IWizardPageUserControl Members

        /// <summary>
        /// Called to when the wizard reaches this page moving either forwards or backwards. 
        /// </summary>
        /// <returns>False to remain on the current page</returns>
        public bool OnActiveEvent()
        {
            // The cast assumes the wizard's Parent implements IWizardForm; any other parent throws
            // InvalidCastException.
            IWizardForm parentWizard = (IWizardForm)_page.GetWizard().Parent;
            // The page can be reached many times by going back and forth, so the list is cleared
            // before it is refilled.
            relationshipDetailListView.Items.Clear();

            // Get the relationships of the edit page, each with its number of targets
            RelationshipPage_Edit_UserControl relationships =
                (RelationshipPage_Edit_UserControl)_page.GetWizard().GetPage(1).GetControl();

            // Each relationship becomes one row with its name and its target count as text, e.g. a
            // relationship with 3 targets shows "3". Ascending sorting orders the rows by name,
            // not by their order on the edit page.
            foreach (RelationshipItem item in relationships.GetRelationshipsItems())
            {
                ListViewItem relationshipItemList = new ListViewItem();
                relationshipItemList.Text = item.GetName();
                relationshipItemList.SubItems.Add(item.GetTargetsCount().ToString());
                this.relationshipDetailListView.Items.Add(relationshipItemList);
            }

            // Later activations keep the entities shown the first time; they are not reloaded.
            if (!this.entitiesListViewUserControl1.IsFilled())
            {
                this.entitiesListViewUserControl1.SetBaseObject(
                    parentWizard.GetBaseObjectItem());
            }

            _page.GetWizard().EnableFinish(true);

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

        public bool OnFinishEvent()
        {
            return true;
        }

        public bool OnCancelEvent()
        {
            return true;
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.entitiesAndRelationshipsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.relationshipDetailListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.targetsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.entitiesListViewUserControl1 = new IBM.WSRR.VSPackage.SRWizard.Pages.EntitiesListView_UserControl();
            this.entitiesAndRelationshipsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // entitiesAndRelationshipsGroupBox
            // 
            this.entitiesAndRelationshipsGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.entitiesAndRelationshipsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesAndRelationshipsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.entitiesAndRelationshipsGroupBox.Name = "entitiesAndRelationshipsGroupBox";
            this.entitiesAndRelationshipsGroupBox.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndRelationshipsGroupBox.TabIndex = 1;
            this.entitiesAndRelationshipsGroupBox.TabStop = false;
            this.entitiesAndRelationshipsGroupBox.Text = "entitiesAndRelationships";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.relationshipDetailListView, 0, 1);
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
            // relationshipDetailListView
            // 
            this.relationshipDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.targetsColumnHeader});
            this.relationshipDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relationshipDetailListView.FullRowSelect = true;
            this.relationshipDetailListView.GridLines = true;
            this.relationshipDetailListView.Location = new System.Drawing.Point(3, 242);
            this.relationshipDetailListView.Name = "relationshipDetailListView";
            this.relationshipDetailListView.ShowItemToolTips = true;
            this.relationshipDetailListView.Size = new System.Drawing.Size(630, 234);
            this.relationshipDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.relationshipDetailListView.TabIndex = 7;
            this.relationshipDetailListView.UseCompatibleStateImageBehavior = false;
            this.relationshipDetailListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "name";
            this.nameColumnHeader.Width = 201;
            // 
            // targetsColumnHeader
            // 
            this.targetsColumnHeader.Text = "targets";
            this.targetsColumnHeader.Width = 327;
            // 
            // entitiesListViewUserControl1
            // 
            this.entitiesListViewUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesListViewUserControl1.Location = new System.Drawing.Point(3, 3);
            this.entitiesListViewUserControl1.Name = "entitiesListViewUserControl1";
            this.entitiesListViewUserControl1.Size = new System.Drawing.Size(630, 233);
            this.entitiesListViewUserControl1.TabIndex = 6;
            // 
            // RelationshipPage_Summary_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.entitiesAndRelationshipsGroupBox);
            this.Name = "RelationshipPage_Summary_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndRelationshipsGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox entitiesAndRelationshipsGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private EntitiesListView_UserControl entitiesListViewUserControl1;
        /// <summary>
        /// Lower half of the page (row 1); the entities list fills the upper half (row 0).
        /// </summary>
        private System.Windows.Forms.ListView relationshipDetailListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader targetsColumnHeader;

        #endregion
    }
}
