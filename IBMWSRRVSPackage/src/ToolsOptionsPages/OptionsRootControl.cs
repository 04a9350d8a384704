using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using IBM.WSRR.VSPackage.ToolsOptionsPages.Locations.Edit;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.ToolsOptionsPages
{

    /// <summary>
    /// Class for WSRR Options main page
    /// </summary>
    public partial class OptionsRootControl : UserControl
    {
        private static String CLASS_NAME = "IBM.WSRR.VSPackage.ToolsOptionsPages.OptionsRootControl";

        /// <summary>
        /// These indexes match the order OnCreateControl adds columns: default 0, alias 1, address
        /// 2, description 3. Changing the column order means changing these too.
        /// </summary>
        public const int COL_ALIAS_ALIASNAME = 1;
        public const int COL_ALIAS_URI = 2;
        public const int COL_ALIAS_DESCRIPTION = 3;
        private int COL_ALIAS_DEFAULT = 0;
        /// <summary>
        /// The row array length must equal the number of columns added in OnCreateControl,
        /// otherwise Rows.Add fails or leaves cells empty.
        /// </summary>
        private int COL_ALIAS_COL_COUNT = 4;

        /// <summary>
        /// Constructor, performs initialization of the control
        /// </summary>
        public OptionsRootControl()
        {
            String method_name = "OptionsRootControl";
            WSRRTrace.entry(CLASS_NAME, method_name);

            InitializeComponent();

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Handle button add click event
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">Event arguments</param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            String method_name = "buttonAdd_Click";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            // The dialog is modal and gets this control so it can call addReferenceRow when a new
            // location is saved.
            editWSRRLocationForm form = new editWSRRLocationForm();
            form.setOptionsRootControl(this);
            form.ShowDialog(this);

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Invoked when the [Control] is created
        /// </summary>
        protected override void OnCreateControl()
        {
            String method_name = "OnCreateControl";
            WSRRTrace.entry(CLASS_NAME, method_name);

            base.OnCreateControl();

            // Set up the columns in the table
            DataTable dataTable = new DataTable();
            // The table is built here rather than in the constructor, so addReferenceRow cannot be
            // used until the control has been created, because DataSource is still null before
            // then.
            DataColumn defaultCol = new DataColumn(WSRRProperties.ToolsOptionsTableDefault, typeof(String));
            dataTable.Columns.Add(defaultCol);
            DataColumn aliasCol = new DataColumn(WSRRProperties.ToolsOptionsTableAliasName, typeof(String));
            dataTable.Columns.Add(aliasCol);
            DataColumn locationCol = new DataColumn(WSRRProperties.ToolsOptionsTableWSRRLocation, typeof(String));
            dataTable.Columns.Add(locationCol);
            DataColumn descCol = new DataColumn(WSRRProperties.ToolsOptionsTableDescription, typeof(String));
            dataTable.Columns.Add(descCol);

            buttonAdd.Text = WSRRProperties.ButtonAdd;
            buttonEdit.Text = WSRRProperties.ButtonEdit;
            buttonDelete.Text = WSRRProperties.ButtonDelete;

            aliasTable.DataSource = dataTable;

            // OnCreateControl attaches this handler, so if the control were created twice the
            // handler would be attached twice.
            aliasTable.DoubleClick += new System.EventHandler(row_DoubleClick);

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Add a WSRR reference to make up a table row
        /// </summary>
        /// <param name="aliasName">The aliasName</param>
        /// <param name="uri">The location of the environment</param>
        /// <param name="description">The description of the environment</param>
        public void addReferenceRow(String aliasName, String uri, String description)
        {
            String method_name = "addReferenceRow";
            WSRRTrace.entry(CLASS_NAME, method_name, aliasName, uri, description);

            String defaultName = WSRRLocations.INSTANCE.DefaultAliasName;

            // Set up a row to add to the table
            Object[] row = new Object[COL_ALIAS_COL_COUNT];
            // A row is marked as default only when its alias exactly matches DefaultAliasName. If
            // aliasName is null, Equals throws.
            if (aliasName.Equals(defaultName))
            {
                row[COL_ALIAS_DEFAULT] = WSRRProperties.Yes;
            }
            else
            {
                // An empty string, not null, marks a row that is not the default. The double-click
                // and delete handlers both test for "".
                row[COL_ALIAS_DEFAULT] = "";
            }
            row[COL_ALIAS_ALIASNAME] = aliasName;
            row[COL_ALIAS_URI] = uri;
            row[COL_ALIAS_DESCRIPTION] = description;

            // Add row to table
            ((DataTable)aliasTable.DataSource).Rows.Add(row);

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Edit an environment when a row is double-clicked
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">Event arguments</param>
        private void row_DoubleClick(object sender, EventArgs e)
        {
            String method_name = "row_DoubleClick";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            // Find out how many rows are selected
            int count = aliasTable.SelectedRows.Count;
            if (count > 0)
            {
                DataGridViewRow row = aliasTable.SelectedRows[0];
                // Double-clicking a row that is not the default makes it the only default and
                // saves that choice. Double-clicking the current default opens the edit form
                // instead.
                if (row.Cells[COL_ALIAS_DEFAULT].Value.Equals(""))
                {
                    // Set default environment
                    for (int i = 0; i < aliasTable.Rows.Count; i++)
                    {
                        // All rows are cleared first so that exactly one row holds the default
                        // marker afterwards.
                        aliasTable.Rows[i].Cells[COL_ALIAS_DEFAULT].Value = "";
                    }
                    row.Cells[COL_ALIAS_DEFAULT].Value = WSRRProperties.Yes;
                    WSRRLocations.INSTANCE.DefaultAliasName = row.Cells[COL_ALIAS_ALIASNAME].Value.ToString();
                }
                else
                {
                    // Edit row values
                    this.buttonEdit_Click(sender, e);
                }
            }

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Button Edit clicked
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">Event arguments</param>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            String method_name = "buttonEdit_Click";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            // Find out how many rows are selected
            if (aliasTable.SelectedRows.Count > 0)
            {
                // The edit form works on the live cell collection, so changes in the form go
                // straight into the grid row.
                DataGridViewCellCollection cells = aliasTable.SelectedRows[0].Cells;

                // Unlike the add path, this form gets no OptionsRootControl reference, only the
                // row cells.
                editWSRRLocationForm form = new editWSRRLocationForm();
                form.setSelectedRow(cells);
                form.ShowDialog(this);
            }

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Button Delete clicked
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">Event arguments</param>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            String method_name = "buttonDelete_Click";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            // Find out how many rows are selected
            int count = aliasTable.SelectedRows.Count;
            // The selection is copied before rows are removed, because removing rows changes
            // SelectedRows during the loop.
            DataGridViewRow[] rows = new DataGridViewRow[count];
            aliasTable.SelectedRows.CopyTo(rows, 0);

            // Delete selected rows
            for (int i = 0; i < rows.Length; i++)
            {
                // The default row is skipped without any message, so the default location cannot
                // be deleted. Every other selected row is removed from both WSRRLocations and the
                // table behind the grid.
                if (rows[i].Cells[COL_ALIAS_DEFAULT].Value.Equals(""))
                {
                    WSRRLocations.INSTANCE.removeWsrrReference((String)rows[i].Cells[COL_ALIAS_ALIASNAME].Value);
                    ((DataTable)aliasTable.DataSource).Rows.Remove(((DataRowView)rows[i].DataBoundItem).Row);
                }
            }

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        private void aliasTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            String method_name = "aliasTable_CellContentClick";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            WSRRTrace.exit(CLASS_NAME, method_name);
        }
    }
}
