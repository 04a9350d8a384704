using System;
using System.ComponentModel;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard.Framework;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// User control of Collection Page - Edit: name, namespace, version and description of the
    /// new collection. The name is required.
    /// </summary>
    public class CollectionPage_Edit_UserControl : UserControl, IWizardPageUserControl
    {
        private IContainer components = null;
        private GroupBox collectionGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label namespaceLabel;
        private TextBox namespaceTextBox;
        private Label versionLabel;
        private TextBox versionTextBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label errorLabel;
        private WizardPage _page;

        public CollectionPage_Edit_UserControl()
        {
            InitializeComponent();
            // Designer texts are placeholders replaced here with localized ones. This must come
            // after InitializeComponent, which creates the controls.
            this.collectionGroupBox.Text = WSRRProperties.SRWizard_EnterCutomEntityInfoPageAttribute;
            this.nameLabel.Text = WSRRProperties.Name;
            this.namespaceLabel.Text = WSRRProperties.NameSpace;
            this.versionLabel.Text = WSRRProperties.Version;
            this.descriptionLabel.Text = WSRRProperties.Description;
        }

        /// <summary>
        /// Surrounding whitespace is removed from the returned values.
        /// </summary>
        public string GetEntityName()
        {
            return this.nameTextBox.Text.Trim();
        }

        public string GetEntityNamespace()
        {
            return this.namespaceTextBox.Text.Trim();
        }

        public string GetEntityVersion()
        {
            return this.versionTextBox.Text.Trim();
        }

        public string GetEntityDescription()
        {
            return this.descriptionTextBox.Text.Trim();
        }

        public void OnFocusEvent()
        {
            this.nameTextBox.Focus();
        }

        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        public bool OnActiveEvent()
        {
            // Sets Next and the error text for whatever name the box holds on arrival, so
            // returning to the page does not leave Next in a stale state.
            validateName();
            return true;
        }

        public bool OnBackEvent()
        {
            return true;
        }

        public bool OnNextEvent()
        {
            // Always allows leaving. A blank name is kept out by disabling Next, not here.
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

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            validateName();
        }

        /// <summary>
        /// Next stays disabled while the name is blank.
        /// </summary>
        private void validateName()
        {
            // The untrimmed text is tested here, while GetEntityName returns it trimmed.
            if (ParseUtils.notBlank(this.nameTextBox.Text))
            {
                this.errorLabel.Text = "";
                // _page must be set through SetWizardPage before the name changes or the page is
                // activated. It is read here with no null check.
                this._page.GetWizard().EnableNext(true);
            }
            else
            {
                this.errorLabel.Text = WSRRProperties.SRWizard_EnterCutomEntityInfoPageErrorNoname;
                this._page.GetWizard().EnableNext(false);
            }
        }

        protected override void Dispose(bool disposing)
        {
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
            this.collectionGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.namespaceLabel = new System.Windows.Forms.Label();
            this.namespaceTextBox = new System.Windows.Forms.TextBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.collectionGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // collectionGroupBox
            // 
            this.collectionGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.collectionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collectionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.collectionGroupBox.Name = "collectionGroupBox";
            this.collectionGroupBox.Size = new System.Drawing.Size(642, 498);
            this.collectionGroupBox.TabIndex = 0;
            this.collectionGroupBox.TabStop = false;
            this.collectionGroupBox.Text = "collection";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.65409F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80.34591F));
            this.tableLayoutPanel1.Controls.Add(this.nameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.namespaceLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.namespaceTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.versionLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.versionTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.errorLabel, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(636, 479);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 5;
            this.nameLabel.Text = "name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // namespaceLabel
            // 
            this.namespaceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.namespaceLabel.AutoSize = true;
            this.namespaceLabel.Name = "namespaceLabel";
            this.namespaceLabel.TabIndex = 6;
            this.namespaceLabel.Text = "namespace";
            // 
            // namespaceTextBox
            // 
            this.namespaceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.namespaceTextBox.Name = "namespaceTextBox";
            this.namespaceTextBox.TabIndex = 1;
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.versionLabel.AutoSize = true;
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.TabIndex = 7;
            this.versionLabel.Text = "version";
            // 
            // versionTextBox
            // 
            this.versionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.TabIndex = 2;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 8;
            this.descriptionLabel.Text = "description";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.TabIndex = 3;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.TabIndex = 4;
            // 
            // CollectionPage_Edit_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.collectionGroupBox);
            this.Name = "CollectionPage_Edit_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.collectionGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
