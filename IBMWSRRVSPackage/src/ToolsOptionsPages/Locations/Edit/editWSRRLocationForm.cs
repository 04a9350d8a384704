/*
 * Collects a WSRR location's alias, description, protocol, host, port, secure flag, user id and
 * password, and stores it in the WSRRLocations singleton. The caller chooses the mode before
 * showing the dialog: setOptionsRootControl to add a location, or setSelectedRow to edit one,
 * which fills the fields and locks the alias. field_TextChanged recomputes whether OK is enabled
 * whenever the alias, protocol, host or port changes. okButton_Click then writes the location and
 * shows it in the Options table, either as a new row or by updating the edited row's cells.
 */
using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.ToolsOptionsPages.Locations.Edit
{

    /// <summary>
    /// Dialog to add a WSRR location, or to edit the one in a row of the Options table. OK stays
    /// disabled while the alias, protocol or host is blank, the port is not a positive number, or
    /// a new alias is already defined.
    /// </summary>
    public class editWSRRLocationForm : Form
    {
        /// <summary>
        /// Passed with each method name to the WSRRTrace entry and exit calls.
        /// </summary>
        private static String CLASS_NAME = "IBM.WSRR.VSPackage.ToolsOptionsPages.Locations.Edit.editWSRRLocationForm";

        /// <summary>
        /// Indexes of the secure combo items, as populateFieldsForAliasName selects them.
        /// </summary>
        private const int SECURE_FALSE_INDEX = 0;
        private const int SECURE_TRUE_INDEX = 1;

        // Set when adding: the new location is listed through its addReferenceRow.
        private OptionsRootControl optionsRootControl;
        // Set when editing: the cells of the row being edited, updated in place on OK.
        private DataGridViewCellCollection selectedRow;

        private TableLayoutPanel tableLayoutPanel1;
        private Label aliasNameLabel;
        private TextBox aliasNameTextBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label serverLabel;
        private ComboBox protocolComboBox;
        private TextBox hostTextBox;
        private Label portLabel;
        private TextBox portTextBox;
        private Label secureLabel;
        private ComboBox secureComboBox;
        private Label userIdLabel;
        private TextBox userIdTextBox;
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor, the form adds a new location until setSelectedRow is called
        /// </summary>
        public editWSRRLocationForm()
        {
            String method_name = "editWSRRLocationForm";
            WSRRTrace.entry(CLASS_NAME, method_name);

            InitializeComponent();

            // The title starts as the add title; setSelectedRow replaces it with the edit title.
            this.Text = WSRRProperties.ToolsOptionsAddNewAlias;
            aliasNameLabel.Text = WSRRProperties.ToolsOptionsTableAliasName;
            descriptionLabel.Text = WSRRProperties.ToolsOptionsTableDescription;
            serverLabel.Text = WSRRProperties.ToolsOptionsWSRRServer;
            portLabel.Text = WSRRProperties.ToolsOptionsWSRRPort;
            secureLabel.Text = WSRRProperties.ToolsOptionsWSRRSecureCombo;
            userIdLabel.Text = WSRRProperties.ToolsOptionsWSRRUserId;
            passwordLabel.Text = WSRRProperties.ToolsOptionsWSRRPassword;
            okButton.Text = WSRRProperties.ButtonOK;
            cancelButton.Text = WSRRProperties.ButtonCancel;

            // The order of the items matters. "No" at index 0 and "Yes" at index 1 must match
            // SECURE_FALSE_INDEX and SECURE_TRUE_INDEX, since okButton_Click derives the secure
            // flag from SelectedIndex.
            secureComboBox.Items.Add(WSRRProperties.No);
            secureComboBox.Items.Add(WSRRProperties.Yes);
            secureComboBox.SelectedIndex = SECURE_FALSE_INDEX;
            // Protocol defaults to the first designer item, "http".
            protocolComboBox.SelectedIndex = 0;

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Set the control whose table lists the location added on OK
        /// </summary>
        /// <param name="control">The Options page control</param>
        public void setOptionsRootControl(OptionsRootControl control)
        {
            String method_name = "setOptionsRootControl";
            WSRRTrace.entry(CLASS_NAME, method_name, control);

            // Only add mode needs this. okButton_Click calls addReferenceRow on it when no row is
            // selected.
            optionsRootControl = control;

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Edit the location of a table row; its alias name stays as it is
        /// </summary>
        /// <param name="cells">The cells of the selected row</param>
        public void setSelectedRow(DataGridViewCellCollection cells)
        {
            String method_name = "setSelectedRow";
            WSRRTrace.entry(CLASS_NAME, method_name, cells);

            // A non-null selectedRow switches field_TextChanged and okButton_Click to edit mode.
            selectedRow = cells;
            this.Text = WSRRProperties.ToolsOptionsEditAlias;

            String aliasName = (String)cells[OptionsRootControl.COL_ALIAS_ALIASNAME].Value;
            aliasNameTextBox.Text = aliasName;
            // The alias is the key that okButton_Click removes and re-adds, and the row's alias
            // cell is never rewritten. It must therefore keep the value read from the row.
            aliasNameTextBox.ReadOnly = true;

            // The protocol is not among the fields populateFieldsForAliasName fills: it is read
            // from the protocol://host:port/ address shown in the row.
            String uri = (String)cells[OptionsRootControl.COL_ALIAS_URI].Value;
            protocolComboBox.Text = uri.Substring(0, uri.IndexOf("://"));

            // Any text this sets in the host or port boxes raises TextChanged, so OK is
            // re-evaluated against the stored values.
            WSRRLocations.INSTANCE.populateFieldsForAliasName(aliasName, descriptionTextBox, hostTextBox, portTextBox,
                secureComboBox, SECURE_FALSE_INDEX, SECURE_TRUE_INDEX, userIdTextBox, passwordTextBox);

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        private void field_TextChanged(object sender, EventArgs e)
        {
            int port;
            // Protocol and host count only if not blank. The trimmed port must parse as a positive
            // Int32: " 8080 " passes, while "0", "-1", "abc" and values above Int32.MaxValue fail.
            // Description, user id and password are not checked.
            bool valid = ParseUtils.notBlank(aliasNameTextBox.Text)
                && ParseUtils.notBlank(protocolComboBox.Text)
                && ParseUtils.notBlank(hostTextBox.Text)
                && Int32.TryParse(portTextBox.Text.Trim(), out port) && port > 0;
            // Lookups by alias return only the first match, so a new alias must not be defined yet.
            if (valid && selectedRow == null)
            {
                // Only add mode checks this. In edit mode the alias is already defined by the row
                // being edited. The lookup uses the trimmed alias, the same form okButton_Click
                // stores.
                valid = !WSRRLocations.INSTANCE.getAliasNames().Contains(aliasNameTextBox.Text.Trim());
            }
            okButton.Enabled = valid;
        }

        /// <summary>
        /// Save the location in WSRRLocations and show it in the Options table
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">Event arguments</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            String method_name = "okButton_Click";
            WSRRTrace.entry(CLASS_NAME, method_name, sender, e);

            // The alias, protocol, host and port are trimmed; the description, user id and
            // password are stored as typed.
            String aliasName = aliasNameTextBox.Text.Trim();
            String description = descriptionTextBox.Text;
            bool secure = secureComboBox.SelectedIndex == SECURE_TRUE_INDEX;

            // WSRRLocations has no update: an edited location replaces the one of its alias.
            if (selectedRow != null)
            {
                // Removing first leaves the alias defined only once after the add below.
                WSRRLocations.INSTANCE.removeWsrrReference(aliasName);
            }
            // Int32.Parse relies on OK being enabled only after field_TextChanged's TryParse
            // accepted this same trimmed text.
            WSRRLocations.INSTANCE.addWsrrReference(aliasName, protocolComboBox.Text.Trim(), hostTextBox.Text.Trim(),
                Int32.Parse(portTextBox.Text.Trim()), description, secure, userIdTextBox.Text, passwordTextBox.Text);
            String uri = WSRRLocations.INSTANCE.getProtocolHostPortForAliasName(aliasName);

            if (selectedRow != null)
            {
                // Only the URI and description cells change; the alias cell stays as the key of
                // the row.
                selectedRow[OptionsRootControl.COL_ALIAS_URI].Value = uri;
                selectedRow[OptionsRootControl.COL_ALIAS_DESCRIPTION].Value = description;
            }
            else
            {
                // In add mode optionsRootControl must have been set, or this call throws
                // NullReferenceException.
                optionsRootControl.addReferenceRow(aliasName, uri, description);
            }

            WSRRTrace.exit(CLASS_NAME, method_name);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a call with disposing true releases the designer container; base.Dispose always
            // runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.aliasNameLabel = new System.Windows.Forms.Label();
            this.aliasNameTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.protocolComboBox = new System.Windows.Forms.ComboBox();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.secureLabel = new System.Windows.Forms.Label();
            this.secureComboBox = new System.Windows.Forms.ComboBox();
            this.userIdLabel = new System.Windows.Forms.Label();
            this.userIdTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.Controls.Add(this.aliasNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.aliasNameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.serverLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.protocolComboBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.hostTextBox, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.portLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.portTextBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.secureLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.secureComboBox, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.userIdLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.userIdTextBox, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.passwordLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.passwordTextBox, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 220);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // aliasNameLabel
            // 
            this.aliasNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.aliasNameLabel.AutoSize = true;
            this.aliasNameLabel.Name = "aliasNameLabel";
            this.aliasNameLabel.TabIndex = 10;
            this.aliasNameLabel.Text = "alias";
            // 
            // aliasNameTextBox
            // 
            this.aliasNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.aliasNameTextBox, 2);
            this.aliasNameTextBox.Name = "aliasNameTextBox";
            this.aliasNameTextBox.TabIndex = 0;
            this.aliasNameTextBox.TextChanged += new System.EventHandler(this.field_TextChanged);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 11;
            this.descriptionLabel.Text = "description";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.descriptionTextBox, 2);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.TabIndex = 1;
            // 
            // serverLabel
            // 
            this.serverLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.serverLabel.AutoSize = true;
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.TabIndex = 12;
            this.serverLabel.Text = "server";
            // 
            // protocolComboBox
            // 
            this.protocolComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.protocolComboBox.Items.AddRange(new object[] { "http", "https" });
            this.protocolComboBox.Name = "protocolComboBox";
            this.protocolComboBox.TabIndex = 2;
            this.protocolComboBox.TextChanged += new System.EventHandler(this.field_TextChanged);
            // 
            // hostTextBox
            // 
            this.hostTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.TabIndex = 3;
            this.hostTextBox.TextChanged += new System.EventHandler(this.field_TextChanged);
            // 
            // portLabel
            // 
            this.portLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.portLabel.AutoSize = true;
            this.portLabel.Name = "portLabel";
            this.portLabel.TabIndex = 13;
            this.portLabel.Text = "port";
            // 
            // portTextBox
            // 
            this.portTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.TabIndex = 4;
            this.portTextBox.TextChanged += new System.EventHandler(this.field_TextChanged);
            // 
            // secureLabel
            // 
            this.secureLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.secureLabel.AutoSize = true;
            this.secureLabel.Name = "secureLabel";
            this.secureLabel.TabIndex = 14;
            this.secureLabel.Text = "secure";
            // 
            // secureComboBox
            // 
            this.secureComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.secureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.secureComboBox.Name = "secureComboBox";
            this.secureComboBox.TabIndex = 5;
            // 
            // userIdLabel
            // 
            this.userIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.userIdLabel.AutoSize = true;
            this.userIdLabel.Name = "userIdLabel";
            this.userIdLabel.TabIndex = 15;
            this.userIdLabel.Text = "user id";
            // 
            // userIdTextBox
            // 
            this.userIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.userIdTextBox, 2);
            this.userIdTextBox.Name = "userIdTextBox";
            this.userIdTextBox.TabIndex = 6;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.TabIndex = 16;
            this.passwordLabel.Text = "password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.passwordTextBox, 2);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.TabIndex = 7;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cancelButton);
            this.flowLayoutPanel1.Controls.Add(this.okButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 220);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(394, 35);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // editWSRRLocationForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 255);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "editWSRRLocationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "editWSRRLocationForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
