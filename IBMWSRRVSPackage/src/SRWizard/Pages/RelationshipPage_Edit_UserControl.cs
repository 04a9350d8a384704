using System;
using System.Collections;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.Properties;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using System.ComponentModel;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// User control of Relationship Page - Edit.
    /// </summary>
    public class RelationshipPage_Edit_UserControl : UserControl, IWizardPageUserControl
    {
        #region Fields
        private IContainer components;
        private GroupBox relationshipGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private ListView relationshipListView;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader targetsColumnHeader;
        private Button addButton;
        private Button removeButton;
        /// <summary>
        /// Starts true and turns false once SetBaseObjectsItem gets more than one base object. No
        /// shown code sets it back to true, so it controls whether existing relationship names
        /// count as duplicates.
        /// </summary>
        private bool _isEdit = true;
        /// <summary>
        /// Holds the names of predefined properties, predefined relationships and user-defined
        /// properties across all base objects. When a name appears more than once, the first value
        /// seen is kept.
        /// </summary>
        private Hashtable predefinedNamesAndUDPNames;
        /// <summary>
        /// Maps each user-defined relationship name to the targets of the first base object that
        /// has it.
        /// </summary>
        private Hashtable udrNames;
        private WizardPage _page;
        /// <summary>
        /// Makes OnActiveEvent fill the list only once, so going Back and returning keeps the
        /// user's additions and removals.
        /// </summary>
        private bool _isInit;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor of RelationshipPage_Edit_UserControl.
        /// </summary>
        public RelationshipPage_Edit_UserControl()
        {
            InitializeComponent();
            this.addButton.Text = WSRRProperties.ButtonAdd;
            this.removeButton.Text = WSRRProperties.ButtonDelete;
            this.relationshipGroupBox.Text = WSRRProperties.SRSearch_RelationshipsLabel;
            this.nameColumnHeader.Text = WSRRProperties.SRSearch_RelationshipNameLabel;
            this.targetsColumnHeader.Text = WSRRProperties.SRWizard_SelectTargetEntitiesPageAttribute;
        }

        #endregion

        #region Methods

        #region Implement IWizardPageUserControl

        /// <summary>
        /// Get all relationship items from the Wizard Page.
        /// </summary>
        /// <returns>
        /// An array of RelationshipItem which defines a list of relationships.
        /// </returns>
        public RelationshipItem[] GetRelationshipsItems()
        {
            // Items come out in display order, which is sorted ascending by name. Every row's Tag
            // must be a RelationshipItem or the cast throws.
            RelationshipItem[] items = new RelationshipItem[this.relationshipListView.Items.Count];
            int index = 0;
            foreach (ListViewItem listViewItem in this.relationshipListView.Items)
            {
                items[index++] = (RelationshipItem)listViewItem.Tag;
            }
            return items;
        }

        /// <summary>
        /// Set collection objects to the Wizard Page.
        /// </summary>
        /// <param name="baseObjectsItems">
        /// An array of base objects.
        /// </param>
        public void SetBaseObjectsItem(object[] baseObjectsItems)
        {
            // A single base object leaves _isEdit as it was. Only a multi-object call switches it
            // off.
            if (baseObjectsItems.Length > 1)
            {
                _isEdit = false;
            }
            // Both tables are rebuilt on every call, so names from an earlier call are dropped.
            this.predefinedNamesAndUDPNames = new Hashtable();
            this.udrNames = new Hashtable();
            foreach (BaseObjectItem item in baseObjectsItems)
            {
                BaseObject baseObject = item.GetBaseObject();
                IDictionaryEnumerator iter = WSObjectHelper.GetPredefinedProperties(baseObject).GetEnumerator();
                while (iter.MoveNext())
                {
                    // Hashtable.Add throws on a duplicate key, so names already present are
                    // skipped and the earlier base object wins.
                    if (!this.predefinedNamesAndUDPNames.Contains(iter.Key))
                    {
                        this.predefinedNamesAndUDPNames.Add(iter.Key, iter.Value);
                    }
                }
                iter = WSObjectHelper.GetPredefinedRelationships(baseObject).GetEnumerator();
                while (iter.MoveNext())
                {
                    if (!this.predefinedNamesAndUDPNames.Contains(iter.Key))
                    {
                        this.predefinedNamesAndUDPNames.Add(iter.Key, iter.Value);
                    }
                }
                if (baseObject.userDefinedProperties != null)
                {
                    foreach (UserDefinedProperty property in baseObject.userDefinedProperties)
                    {
                        if (!this.predefinedNamesAndUDPNames.Contains(property.name))
                        {
                            this.predefinedNamesAndUDPNames.Add(property.name, property.value);
                        }
                    }
                }
                if (baseObject.userDefinedRelationships != null)
                {
                    foreach (UserDefinedRelationship relationship in baseObject.userDefinedRelationships)
                    {
                        if (!this.udrNames.Contains(relationship.name))
                        {
                            this.udrNames.Add(relationship.name, relationship.targets);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check if the relationship has been already existed in the Wizard Page.
        /// </summary>
        /// <param name="key">
        /// Name of the relationship.
        /// </param>
        /// <returns>
        /// Return true if the relationship name is existed. Otherwise return false.
        /// </returns>
        public bool IsRelationshipExist(string key)
        {
            ListView.ListViewItemCollection items = this.relationshipListView.Items;
            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem item = items[i];
                // string.Equals here is ordinal and case-sensitive, so "Foo" and "foo" are
                // different relationships.
                if ((item.Text != null) && item.Text.Equals(key))
                {
                    return true;
                }
            }
            // This needs SetWizardPage to have been called, and the wizard's parent must implement
            // IWizardForm, or the cast throws.
            IWizardForm wizard = (IWizardForm)this._page.GetWizard().Parent;
            // Existing relationship names block a new name only for a multi-object edit in
            // AddEditRelationshipWizard. With one object, those relationships are already rows in
            // the list and are caught above.
            if (wizard is AddEditRelationshipWizard && !_isEdit && this.udrNames != null && this.udrNames.Contains(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if the property with name has been already existed in the Wizard Page.
        /// </summary>
        /// <param name="newName">
        /// Name of the property.
        /// </param>
        /// <returns>
        /// Return true if the property name is existed. Otherwise return false.
        /// </returns>
        public bool IsNameAlreadyExist(string newName)
        {
            IWizardForm wizard = (IWizardForm)this._page.GetWizard().Parent;
            if (wizard is AddEditRelationshipWizard)
            {
                // This is false until SetBaseObjectsItem has run, because the table is still null.
                return this.predefinedNamesAndUDPNames != null && this.predefinedNamesAndUDPNames.ContainsKey(newName);
            }
            else
            {
                // The wizard's page at index 2 must host a PropertyPage_Edit_UserControl, or the
                // cast throws.
                PropertyPage_Edit_UserControl ppControl = (PropertyPage_Edit_UserControl)wizard.GetPage(2).GetControl();
                return ppControl.IsPropertyExist(newName, string.Empty);
            }
        }

        /// <summary>
        /// Set Wizard Page which contains this control.
        /// </summary>
        /// <param name="page">
        /// Wizard Page which contains this control.
        /// </param>
        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        #region Wizard Events

        /// <summary>
        /// Event handler for activating the page.
        /// </summary>
        /// <returns>
        /// Return true if the page can be activated. Otherwise return false.
        /// </returns>
        public bool OnActiveEvent()
        {
            // Finish is enabled on every activation, whether or not any relationship has been
            // added.
            this._page.GetWizard().EnableFinish(true);
            if (!this._isInit)
            {
                ListViewItem listViewItem;
                RelationshipItem relationshipItem;
                IWizardForm wizard = (IWizardForm)this._page.GetWizard().Parent;
                // This runs only on the first activation, so the name tables reflect the base
                // objects as they were then.
                SetBaseObjectsItem(wizard.GetBaseObjectItem());
                // Existing relationships are preloaded only when AddEditRelationshipWizard edits
                // exactly one object. In every other case the list starts empty.
                if (wizard is AddEditRelationshipWizard && wizard.GetBaseObjectItem().Length == 1)
                {
                    BaseObjectItem baseObjectItem = (BaseObjectItem)wizard.GetBaseObjectItem()[0];
                    BaseObject baseObject = baseObjectItem.GetBaseObject();
                    if (baseObject.userDefinedRelationships != null)
                    {
                        foreach (UserDefinedRelationship relationship in baseObject.userDefinedRelationships)
                        {
                            relationshipItem = new RelationshipItem(relationship.name, baseObject,
                                WSObjectHelper.GetIdRefs(relationship.targets), baseObjectItem.GetRelevantEntities());
                            listViewItem = new ListViewItem();
                            listViewItem.Text = relationshipItem.GetName();
                            listViewItem.SubItems.Add(relationshipItem.GetTargetsCount().ToString());
                            listViewItem.Tag = relationshipItem;
                            this.relationshipListView.Items.Add(listViewItem);
                        }
                    }
                }
                this._isInit = true;
            }

            return true;
        }

        /// <summary>
        /// Event handler for clicking Back button.
        /// </summary>
        /// <returns>
        /// Return true if the previous page is opening. Otherwise return false.
        /// </returns>
        public bool OnBackEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Next button.
        /// </summary>
        /// <returns>
        /// Return true if the following page is opening. Otherwise return false.
        /// </returns>
        public bool OnNextEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Finish button.
        /// </summary>
        /// <returns>
        /// Return true if the wizard is going to close. Otherwise return false.
        /// </returns>
        public bool OnFinishEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Cancel button.
        /// </summary>
        /// <returns>
        /// Return true if the wizard is going to close. Otherwise return false.
        /// </returns>
        public bool OnCancelEvent()
        {
            return true;
        }
        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// Event handler when remove button is clicked.
        /// </summary>
        /// <param name="sender">
        /// Button which has been clicked.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void removeButton_Click(object sender, EventArgs e)
        {
            // The count is captured first because each removal shrinks SelectedItems. Removing
            // index 0 each time deletes every selected row. With no selection nothing happens.
            int count = this.relationshipListView.SelectedItems.Count;
            for (int i = 0; i < count; i++)
            {
                this.relationshipListView.Items.Remove(this.relationshipListView.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Event handler when Add button is clicked.
        /// </summary>
        /// <param name="sender">
        /// Button which has been clicked.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void addButton_Click(object sender, EventArgs e)
        {
            IWizardForm wizardForm = (IWizardForm)this._page.GetWizard().Parent;
            // The sub-wizard gets the same base objects. The list changes only when it returns OK,
            // so Cancel leaves it untouched.
            AdditionalRelationshipWizard wizard = new AdditionalRelationshipWizard(wizardForm, wizardForm.GetBaseObjectItem());
            DialogResult result = wizard.ShowDialog();
            if (result == DialogResult.OK)
            {
                RelationshipItem relationshipItem = wizard.GetRelationshipItem();
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = relationshipItem.GetName();
                listViewItem.SubItems.Add(relationshipItem.GetTargetsCount().ToString());
                listViewItem.Tag = relationshipItem;
                this.relationshipListView.Items.Add(listViewItem);
            }
            wizard.Dispose();
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the <see cref="T:System.Windows.Forms.UserControl"></see>.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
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
            this.relationshipGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.relationshipListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.targetsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.relationshipGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // relationshipGroupBox
            // 
            this.relationshipGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.relationshipGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relationshipGroupBox.Location = new System.Drawing.Point(0, 0);
            this.relationshipGroupBox.Name = "relationshipGroupBox";
            this.relationshipGroupBox.Size = new System.Drawing.Size(642, 498);
            this.relationshipGroupBox.TabIndex = 1;
            this.relationshipGroupBox.TabStop = false;
            this.relationshipGroupBox.Text = "relationships";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.54717F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.45283F));
            this.tableLayoutPanel1.Controls.Add(this.relationshipListView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.addButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.removeButton, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(636, 479);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // relationshipListView
            // 
            this.relationshipListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.targetsColumnHeader});
            this.relationshipListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relationshipListView.FullRowSelect = true;
            this.relationshipListView.GridLines = true;
            this.relationshipListView.Location = new System.Drawing.Point(3, 3);
            this.relationshipListView.Name = "relationshipListView";
            this.tableLayoutPanel1.SetRowSpan(this.relationshipListView, 3);
            this.relationshipListView.Size = new System.Drawing.Size(519, 473);
            this.relationshipListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.relationshipListView.TabIndex = 5;
            this.relationshipListView.UseCompatibleStateImageBehavior = false;
            this.relationshipListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "name";
            this.nameColumnHeader.Width = 201;
            // 
            // targetsColumnHeader
            // 
            this.targetsColumnHeader.Text = "targets";
            this.targetsColumnHeader.Width = 292;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(528, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(528, 50);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.Text = "remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // RelationshipPage_Edit_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.relationshipGroupBox);
            this.Name = "RelationshipPage1_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.relationshipGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
