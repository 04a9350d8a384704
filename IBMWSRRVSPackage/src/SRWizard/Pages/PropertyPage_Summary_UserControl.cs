/*
 * Shows what the property wizard will apply: the objects from the parent wizard and the name/value
 * pairs taken from the edit page. Each activation rebuilds the property list from the control on
 * wizard page 1, which must be a PropertyPage_Edit_UserControl, so edits made after going Back
 * appear here. The object list is filled only on the first activation. SetWizardPage must run
 * before OnActiveEvent, which also enables Finish.
 */
namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    using System.Windows.Forms;

    using IBM.WSRR.VSPackage.SRData;
    using IBM.WSRR.VSPackage.SRWizard.Framework;
    using IBM.WSRR.VSPackage.NLS;

    /// <summary>
    /// Summary page of the property wizard: the objects and the properties they will get.
    /// </summary>
    public class PropertyPage_Summary_UserControl : UserControl, IWizardPageUserControl
    {
        private WizardPage _page;

        #region "Standard Methods"

        public PropertyPage_Summary_UserControl()
        {
            InitializeComponent();

            this.keyColumnHeader.Text = WSRRProperties.Key;
            this.valueColumnHeader.Text = WSRRProperties.Value;
            this.entitiesAndPropertiesGroupBox.Text =
                WSRRProperties.SRWizard_AddEditPropertySummaryPageAttribute;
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
            // The wizard control's parent must implement IWizardForm to supply the base objects.
            IWizardForm parentWizard = (IWizardForm)_page.GetWizard().Parent;
            // Clearing first keeps rows from doubling when the page is reached again.
            propertyDetailListView.Items.Clear();

            // Get the properties of the edit page
            PropertyPage_Edit_UserControl properties =
                (PropertyPage_Edit_UserControl)_page.GetWizard().GetPage(1).GetControl();

            // Rows hold only the text of each PropertyItem, with no Tag; this list sorts them by
            // name, as the edit page does.
            foreach (PropertyItem item in properties.GetPropertiesItems())
            {
                ListViewItem propertyItemList = new ListViewItem();
                propertyItemList.Text = item.GetKey();
                propertyItemList.SubItems.Add(item.GetValue());
                this.propertyDetailListView.Items.Add(propertyItemList);
            }

            // The entities control keeps its rows across visits, so it is filled only the first
            // time.
            if (!this.entitiesListViewUserControl1.IsFilled())
            {
                this.entitiesListViewUserControl1.SetBaseObject(
                    parentWizard.GetBaseObjectItem());
            }

            // Finish is offered whenever the summary shows, without any further check.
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
            this.entitiesAndPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.propertyDetailListView = new System.Windows.Forms.ListView();
            this.keyColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.entitiesListViewUserControl1 = new IBM.WSRR.VSPackage.SRWizard.Pages.EntitiesListView_UserControl();
            this.entitiesAndPropertiesGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // entitiesAndPropertiesGroupBox
            // 
            this.entitiesAndPropertiesGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.entitiesAndPropertiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesAndPropertiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.entitiesAndPropertiesGroupBox.Name = "entitiesAndPropertiesGroupBox";
            this.entitiesAndPropertiesGroupBox.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndPropertiesGroupBox.TabIndex = 1;
            this.entitiesAndPropertiesGroupBox.TabStop = false;
            this.entitiesAndPropertiesGroupBox.Text = "entitiesAndProperties";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.propertyDetailListView, 0, 1);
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
            // propertyDetailListView
            // 
            this.propertyDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.keyColumnHeader,
            this.valueColumnHeader});
            this.propertyDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyDetailListView.FullRowSelect = true;
            this.propertyDetailListView.GridLines = true;
            this.propertyDetailListView.Location = new System.Drawing.Point(3, 242);
            this.propertyDetailListView.Name = "propertyDetailListView";
            this.propertyDetailListView.ShowItemToolTips = true;
            this.propertyDetailListView.Size = new System.Drawing.Size(630, 234);
            this.propertyDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.propertyDetailListView.TabIndex = 7;
            this.propertyDetailListView.UseCompatibleStateImageBehavior = false;
            this.propertyDetailListView.View = System.Windows.Forms.View.Details;
            // 
            // keyColumnHeader
            // 
            this.keyColumnHeader.Text = "key";
            this.keyColumnHeader.Width = 201;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "value";
            this.valueColumnHeader.Width = 327;
            // 
            // entitiesListViewUserControl1
            // 
            this.entitiesListViewUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitiesListViewUserControl1.Location = new System.Drawing.Point(3, 3);
            this.entitiesListViewUserControl1.Name = "entitiesListViewUserControl1";
            this.entitiesListViewUserControl1.Size = new System.Drawing.Size(630, 233);
            this.entitiesListViewUserControl1.TabIndex = 6;
            // 
            // PropertyPage_Summary_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.entitiesAndPropertiesGroupBox);
            this.Name = "PropertyPage_Summary_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.entitiesAndPropertiesGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox entitiesAndPropertiesGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Lists the parent wizard's base objects; OnActiveEvent fills it once.
        /// </summary>
        private EntitiesListView_UserControl entitiesListViewUserControl1;
        private System.Windows.Forms.ListView propertyDetailListView;
        private System.Windows.Forms.ColumnHeader keyColumnHeader;
        private System.Windows.Forms.ColumnHeader valueColumnHeader;

        #endregion
    }
}
