/*
 * Lets the user build a list of user-defined properties as name/value rows, each ListView row
 * holding its PropertyItem in Tag. It rejects names that are blank, not NCNames, already listed,
 * or taken by a predefined property or relationship or a user-defined relationship of any base
 * object in the parent wizard. The first OnActiveEvent gathers those reserved names and, in an
 * AddEditPropertyWizard over exactly one object, preloads that object's properties; later
 * activations leave the list as it is. Add and edit both pass through validateName and addRow, and
 * GetPropertiesItems hands the rows to the summary page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// User control of Property Page - Edit. Lists the user-defined properties as key/value rows
    /// that the user adds, edits and deletes.
    /// </summary>
    public class PropertyPage_Edit_UserControl : UserControl, IWizardPageUserControl
    {
        #region Fields
        private IContainer components = null;
        private GroupBox propertyGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private ListView propertyListView;
        private ColumnHeader keyColumnHeader;
        private ColumnHeader valueColumnHeader;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label valueLabel;
        private TextBox valueTextBox;
        private Label errorLabel;
        private Button addButton;
        private Button editButton;
        private Button deleteButton;
        /// <summary>
        /// Set by SetWizardPage before activation; OnActiveEvent reaches the parent wizard through
        /// it.
        /// </summary>
        private WizardPage _page;
        /// <summary>
        /// Names of the predefined properties and relationships and of the user-defined
        /// relationships of all base objects; a property may not take one of them.
        /// </summary>
        private Hashtable predefinedNamesAndUDRNames = new Hashtable();
        /// <summary>
        /// Makes OnActiveEvent fill the list only once, so going Back and returning keeps the
        /// user's changes.
        /// </summary>
        private bool _isInit;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor of PropertyPage_Edit_UserControl.
        /// </summary>
        public PropertyPage_Edit_UserControl()
        {
            InitializeComponent();
            this.addButton.Text = WSRRProperties.ButtonAdd;
            this.editButton.Text = WSRRProperties.ButtonEdit;
            this.deleteButton.Text = WSRRProperties.ButtonDelete;
            this.propertyGroupBox.Text = WSRRProperties.SRSearch_PropertiesLabel;
            this.keyColumnHeader.Text = WSRRProperties.Key;
            this.valueColumnHeader.Text = WSRRProperties.Value;
            this.nameLabel.Text = WSRRProperties.SRSearch_PropertyNameLabel;
            this.valueLabel.Text = WSRRProperties.SRSearch_PropertyValueLabel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get all property items from the Wizard Page, in display order.
        /// </summary>
        public PropertyItem[] GetPropertiesItems()
        {
            // The list is sorted ascending by name, so the array comes out in name order, not in
            // the order rows were added; adding b then a returns a, b.
            PropertyItem[] items = new PropertyItem[this.propertyListView.Items.Count];
            int index = 0;
            foreach (ListViewItem listViewItem in this.propertyListView.Items)
            {
                items[index++] = (PropertyItem)listViewItem.Tag;
            }
            return items;
        }

        /// <summary>
        /// Check if a property with the name is already in the list.
        /// </summary>
        /// <param name="key">
        /// Name of the property.
        /// </param>
        /// <param name="editKey">
        /// Name of the row being edited, which does not count; empty when adding.
        /// </param>
        public bool IsPropertyExist(string key, string editKey)
        {
            foreach (ListViewItem item in this.propertyListView.Items)
            {
                // Comparison is ordinal and case-sensitive, so Foo and foo count as different
                // names. Skipping the row named editKey lets an edit keep its own name: editing a
                // to a passes, while editing a to b fails if b is listed.
                if (item.Text.Equals(key) && !item.Text.Equals(editKey))
                {
                    return true;
                }
            }
            return false;
        }

        #region Implement IWizardPageUserControl

        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        /// <summary>
        /// The first activation gathers the names no property may take, and in the property
        /// wizard's edit of a single object lists that object's properties.
        /// </summary>
        public bool OnActiveEvent()
        {
            if (!this._isInit)
            {
                // The wizard control's parent must implement IWizardForm; it supplies the base
                // objects the reserved names come from.
                IWizardForm wizard = (IWizardForm)this._page.GetWizard().Parent;
                foreach (BaseObjectItem item in wizard.GetBaseObjectItem())
                {
                    BaseObject baseObject = item.GetBaseObject();
                    // Predefined property names and predefined relationship names are both
                    // reserved; only the keys of each table are used.
                    foreach (Hashtable names in new Hashtable[] {
                        WSObjectHelper.GetPredefinedProperties(baseObject),
                        WSObjectHelper.GetPredefinedRelationships(baseObject) })
                    {
                        foreach (object name in names.Keys)
                        {
                            // Indexer assignment rather than Add, so a name shared by several
                            // objects is stored once instead of throwing on the duplicate key.
                            this.predefinedNamesAndUDRNames[name] = name;
                        }
                    }
                    // An object may have no user-defined relationships; null is skipped.
                    if (baseObject.userDefinedRelationships != null)
                    {
                        foreach (UserDefinedRelationship relationship in baseObject.userDefinedRelationships)
                        {
                            this.predefinedNamesAndUDRNames[relationship.name] = relationship.name;
                        }
                    }
                }
                // Existing properties are preloaded only when one object is edited in the property
                // wizard; with several objects, or in another wizard, the list starts empty.
                if (wizard is AddEditPropertyWizard && wizard.GetBaseObjectItem().Length == 1)
                {
                    BaseObject baseObject = ((BaseObjectItem)wizard.GetBaseObjectItem()[0]).GetBaseObject();
                    if (baseObject.userDefinedProperties != null)
                    {
                        foreach (UserDefinedProperty property in baseObject.userDefinedProperties)
                        {
                            // Preloaded rows do not go through validateName, so they are shown as
                            // stored on the object.
                            addRow(new PropertyItem(property.name, property.value));
                        }
                    }
                }
                // Set only after loading finishes; later activations skip the whole block,
                // including the reserved-name scan.
                this._isInit = true;
            }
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

        #endregion

        #region private methods

        private ListViewItem addRow(PropertyItem property)
        {
            ListViewItem listViewItem = new ListViewItem(property.GetKey());
            listViewItem.SubItems.Add(property.GetValue());
            listViewItem.Tag = property;
            // With ascending sorting the row lands in name order, not at the end.
            this.propertyListView.Items.Add(listViewItem);
            return listViewItem;
        }

        /// <summary>
        /// Checks the name in the order blank, not an NCName, already listed, predefined, and
        /// shows the first failure.
        /// </summary>
        /// <returns>
        /// True if the name can be used.
        /// </returns>
        private bool validateName(string name, string editKey)
        {
            string message;
            // Callers trim the name first, so " a " is checked and stored as "a"; the value is
            // neither trimmed nor checked and may be empty.
            if (!ParseUtils.notBlank(name))
            {
                message = WSRRProperties.AddPropertyPropertyNameBlank;
            }
            else if (!WSObjectHelper.IsNCName(name))
            {
                message = WSRRProperties.ADD_EDIT_NAME_IS_NOT_NCNAME;
            }
            else if (IsPropertyExist(name, editKey))
            {
                message = WSRRProperties.ADD_EDIT_DUPLICATED_PROPERTY_NAME;
            }
            else if (this.predefinedNamesAndUDRNames.Contains(name))
            {
                // The reserved-name check comes last, so a name that is both listed and reserved
                // reports the duplicate message.
                message = WSRRProperties.ADD_EDIT_PREDEFINED_NAME_EXISTS;
            }
            else
            {
                message = "";
            }
            // An empty message clears any earlier error, and its length is the result: empty means
            // valid.
            this.errorLabel.Text = message;
            return message.Length == 0;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            string name = this.nameTextBox.Text.Trim();
            // An empty editKey marks no row as the one being edited, so every listed name counts
            // as a duplicate.
            if (validateName(name, string.Empty))
            {
                addRow(new PropertyItem(name, this.valueTextBox.Text));
                // Fields are cleared only on success, so a rejected name stays in place next to
                // its error for correction.
                this.nameTextBox.Text = "";
                this.valueTextBox.Text = "";
            }
        }

        /// <summary>
        /// Replaces the selected row with the name and value typed.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            // Edit is enabled only with exactly one selected row, so index 0 is that row.
            ListViewItem listViewItem = this.propertyListView.SelectedItems[0];
            string name = this.nameTextBox.Text.Trim();
            if (validateName(name, listViewItem.Text))
            {
                // The row is replaced rather than changed in place so the new name is re-sorted;
                // selecting the new row fires SelectedIndexChanged, which copies it back into the
                // fields.
                this.propertyListView.Items.Remove(listViewItem);
                addRow(new PropertyItem(name, this.valueTextBox.Text)).Selected = true;
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // SelectedItems shrinks with each removal, so index 0 is taken each time.
            int count = this.propertyListView.SelectedItems.Count;
            for (int i = 0; i < count; i++)
            {
                this.propertyListView.Items.Remove(this.propertyListView.SelectedItems[0]);
            }
        }

        /// <summary>
        /// A single selected row is copied into the fields for editing.
        /// </summary>
        private void propertyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one row, delete at least one; with two or more selected the
            // fields keep their last text.
            this.editButton.Enabled = this.propertyListView.SelectedItems.Count == 1;
            this.deleteButton.Enabled = this.propertyListView.SelectedItems.Count > 0;
            if (this.propertyListView.SelectedItems.Count == 1)
            {
                PropertyItem property = (PropertyItem)this.propertyListView.SelectedItems[0].Tag;
                this.nameTextBox.Text = property.GetKey();
                this.valueTextBox.Text = property.GetValue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is never assigned in InitializeComponent, so only the base disposal
                // does work.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initializer.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.propertyListView = new System.Windows.Forms.ListView();
            this.keyColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.valueLabel = new System.Windows.Forms.Label();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.propertyGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGroupBox
            // 
            this.propertyGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.propertyGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGroupBox.Location = new System.Drawing.Point(0, 0);
            this.propertyGroupBox.Name = "propertyGroupBox";
            this.propertyGroupBox.Size = new System.Drawing.Size(642, 498);
            this.propertyGroupBox.TabIndex = 1;
            this.propertyGroupBox.TabStop = false;
            this.propertyGroupBox.Text = "properties";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
            this.tableLayoutPanel1.Controls.Add(this.propertyListView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.deleteButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.addButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.valueLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.valueTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.editButton, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.errorLabel, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(636, 479);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // propertyListView
            // 
            this.propertyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.keyColumnHeader,
            this.valueColumnHeader});
            this.tableLayoutPanel1.SetColumnSpan(this.propertyListView, 2);
            this.propertyListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyListView.FullRowSelect = true;
            this.propertyListView.GridLines = true;
            this.propertyListView.HideSelection = false;
            this.propertyListView.Location = new System.Drawing.Point(3, 3);
            this.propertyListView.Name = "propertyListView";
            this.propertyListView.Size = new System.Drawing.Size(518, 383);
            this.propertyListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.propertyListView.TabIndex = 5;
            this.propertyListView.UseCompatibleStateImageBehavior = false;
            this.propertyListView.View = System.Windows.Forms.View.Details;
            this.propertyListView.SelectedIndexChanged += new System.EventHandler(this.propertyListView_SelectedIndexChanged);
            // 
            // keyColumnHeader
            // 
            this.keyColumnHeader.Text = "key";
            this.keyColumnHeader.Width = 201;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "value";
            this.valueColumnHeader.Width = 292;
            // 
            // nameLabel
            // 
            this.nameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 398);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(33, 13);
            this.nameLabel.TabIndex = 6;
            this.nameLabel.Text = "name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(130, 394);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(391, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // valueLabel
            // 
            this.valueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(3, 428);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(33, 13);
            this.valueLabel.TabIndex = 7;
            this.valueLabel.Text = "value";
            // 
            // valueTextBox
            // 
            this.valueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.valueTextBox.Location = new System.Drawing.Point(130, 424);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(391, 20);
            this.valueTextBox.TabIndex = 1;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(130, 449);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(0, 13);
            this.errorLabel.TabIndex = 8;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(527, 392);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(527, 422);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(527, 3);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // PropertyPage_Edit_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyGroupBox);
            this.Name = "PropertyPage_Edit_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.propertyGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
