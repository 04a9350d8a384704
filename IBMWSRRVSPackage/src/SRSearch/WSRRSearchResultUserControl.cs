/*
 * Shows search results as a four-column details list of name, namespace, version and type, under a
 * label that counts the rows. Each AddRow overload turns one artefact into a row, stores a
 * BaseObjectItem in its Tag and rebuilds the count from the list size. Clear empties the list and
 * sets the count back to zero. When checkboxes are turned on, GetSelectedBaseObjectItem reads the
 * checked rows back out as their stored items, so the Tag is the link between what is shown and
 * what callers get.
 */
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IBM.WSRR.VSPackage.SRSearch
{
	public class WSRRSearchResultUserControl : UserControl
	{
		private System.ComponentModel.IContainer components;

		private TableLayoutPanel tableLayoutPanel1;

		private Label itemsCount;

		private GroupBox retreivedItemsGroupBox;

		private ListView artefactListView;

		private ColumnHeader nameColumn;

		private ColumnHeader namespaceColumn;

		private ColumnHeader versionColumn;

		private ColumnHeader typeColumn;

		public WSRRSearchResultUserControl()
		{
			this.InitializeComponent();
			// These assignments must follow InitializeComponent, which sets placeholder texts such
			// as "retreivedItems" that would otherwise stay on screen.
			this.retreivedItemsGroupBox.Text = WSRRProperties.SRSearch_DialogResult_RetrievedItems;
			this.nameColumn.Text = WSRRProperties.Name;
			this.namespaceColumn.Text = WSRRProperties.NameSpace;
			this.versionColumn.Text = WSRRProperties.Version;
			this.typeColumn.Text = WSRRProperties.Type;
			// Before any row exists the label reads "0 " followed by the localised count text,
			// which is the same form Clear restores.
			this.itemsCount.Text = string.Concat("0 ", WSRRProperties.SRSearch_DialogResult_RetrievedItemsCount);
		}

		public void AddRow(DataGraphType dataGraphType)
		{
			ListViewItem listViewItem = new ListViewItem();
			// Only the first artefact is listed, so at least one is required. The whole array
			// travels along in the Tag as the item's relevant entities.
			listViewItem.Text = dataGraphType.WSRR.artefacts[0].name;
			listViewItem.SubItems.Add(dataGraphType.WSRR.artefacts[0].@namespace);
			listViewItem.SubItems.Add(dataGraphType.WSRR.artefacts[0].version);
			// The type column shows the runtime class name of the artefact object, not a stored
			// field.
			listViewItem.SubItems.Add(dataGraphType.WSRR.artefacts[0].GetType().Name);
			listViewItem.Tag = new BaseObjectItem(dataGraphType.WSRR.artefacts[0], dataGraphType.WSRR.artefacts);
			this.artefactListView.Items.Add(listViewItem);
			// The count is rebuilt from the list size, so three rows show "3 " followed by the
			// label.
			this.itemsCount.Text = string.Concat(new object[] { this.artefactListView.Items.Count, " ", WSRRProperties.SRSearch_DialogResult_RetrievedItemsCount });
		}

		/// <summary>
		/// The caller's item is kept as the Tag unchanged and is returned as is by
		/// GetSelectedBaseObjectItem.
		/// </summary>
		public void AddRow(BaseObjectItem baseObjectItem)
		{
			BaseObject baseObject = baseObjectItem.GetBaseObject();
			ListViewItem listViewItem = new ListViewItem();
			listViewItem.Text = baseObject.name;
			listViewItem.SubItems.Add(baseObject.@namespace);
			listViewItem.SubItems.Add(baseObject.version);
			listViewItem.SubItems.Add(baseObject.GetType().Name);
			listViewItem.Tag = baseObjectItem;
			this.artefactListView.Items.Add(listViewItem);
			this.itemsCount.Text = string.Concat(new object[] { this.artefactListView.Items.Count, " ", WSRRProperties.SRSearch_DialogResult_RetrievedItemsCount });
		}

		public void Clear()
		{
			this.artefactListView.Items.Clear();
			this.itemsCount.Text = "0 " + WSRRProperties.SRSearch_DialogResult_RetrievedItemsCount;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Selection here means checked rows, not highlighted ones. The result follows list order,
		/// which is sorted ascending by name, and is empty when nothing is checked.
		/// </summary>
		public BaseObjectItem[] GetSelectedBaseObjectItem()
		{
			ArrayList checkedItems = new ArrayList();
			foreach (ListViewItem item in this.artefactListView.Items)
			{
				if (!item.Checked)
				{
					continue;
				}
				checkedItems.Add(item.Tag);
			}
			// Both AddRow overloads set each row's Tag to a BaseObjectItem, so the typed copy into
			// a BaseObjectItem array holds.
			return (BaseObjectItem[])checkedItems.ToArray(typeof(BaseObjectItem));
		}

		/// <summary>
		/// The list sorts ascending, so rows appear ordered by their name text rather than in the
		/// order AddRow received them.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.itemsCount = new Label();
			this.retreivedItemsGroupBox = new GroupBox();
			this.artefactListView = new ListView();
			this.nameColumn = new ColumnHeader();
			this.namespaceColumn = new ColumnHeader();
			this.versionColumn = new ColumnHeader();
			this.typeColumn = new ColumnHeader();
			this.tableLayoutPanel1.SuspendLayout();
			this.retreivedItemsGroupBox.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.itemsCount, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.retreivedItemsGroupBox, 0, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 80f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(642, 576);
			this.tableLayoutPanel1.TabIndex = 1;
			this.itemsCount.Anchor = AnchorStyles.Left;
			this.itemsCount.AutoSize = true;
			this.itemsCount.Location = new System.Drawing.Point(3, 25);
			this.itemsCount.Name = "itemsCount";
			this.itemsCount.Size = new System.Drawing.Size(59, 13);
			this.itemsCount.TabIndex = 0;
			this.itemsCount.Text = "itemsCount";
			this.retreivedItemsGroupBox.Controls.Add(this.artefactListView);
			this.retreivedItemsGroupBox.Dock = DockStyle.Fill;
			this.retreivedItemsGroupBox.Location = new System.Drawing.Point(3, 67);
			this.retreivedItemsGroupBox.Name = "retreivedItemsGroupBox";
			this.retreivedItemsGroupBox.Size = new System.Drawing.Size(636, 506);
			this.retreivedItemsGroupBox.TabIndex = 2;
			this.retreivedItemsGroupBox.TabStop = false;
			this.retreivedItemsGroupBox.Text = "retreivedItems";
			this.artefactListView.Columns.AddRange(new ColumnHeader[] { this.nameColumn, this.namespaceColumn, this.versionColumn, this.typeColumn });
			this.artefactListView.Dock = DockStyle.Fill;
			this.artefactListView.FullRowSelect = true;
			this.artefactListView.GridLines = true;
			this.artefactListView.Location = new System.Drawing.Point(3, 16);
			this.artefactListView.Name = "artefactListView";
			this.artefactListView.ShowItemToolTips = true;
			this.artefactListView.Size = new System.Drawing.Size(630, 487);
			this.artefactListView.Sorting = SortOrder.Ascending;
			this.artefactListView.TabIndex = 0;
			this.artefactListView.UseCompatibleStateImageBehavior = false;
			this.artefactListView.View = View.Details;
			this.nameColumn.Text = "name";
			this.nameColumn.Width = 254;
			this.namespaceColumn.Text = "namespace";
			this.namespaceColumn.Width = 188;
			this.versionColumn.Text = "version";
			this.versionColumn.Width = 50;
			this.typeColumn.Text = "type";
			this.typeColumn.Width = 111;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "WSRRSearchResultUserControl";
			base.Size = new System.Drawing.Size(642, 576);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.retreivedItemsGroupBox.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public void ShowCheckBoxes(bool showCheckBoxes)
		{
			// Single highlight is forced on every call because choosing items goes through the
			// checkboxes.
			this.artefactListView.MultiSelect = false;
			this.artefactListView.CheckBoxes = showCheckBoxes;
		}
	}
}
