/*
 * Prompts for one relationship name and keeps OK in step with the text typed. The constructor sets
 * captions for add or edit mode, and SetValue can preload the current name. Every text change
 * reruns validateName, which shows the first failure in the red label and enables OK only when
 * there is none. When the dialog returns OK, the caller reads the trimmed name through
 * GetRelationshipValue.
 */
using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Asks for the name of one relationship row of the search. OK stays disabled while the name is
	/// blank or already listed in the search control.
	/// </summary>
	public class WSRRSearchAddOrEditRelationshipDialog : Form
	{
		/// <summary>
		/// Queried on every keystroke for names already listed; the dialog only reads it.
		/// </summary>
		private WSRRSearchUserControl _searchUserControl;
		// The name being edited; null when adding, so any listed name counts as a duplicate.
		private string _value = null;

		private TableLayoutPanel tableLayoutPanel1;
		private Label relationshipNameLabel;
		private TextBox relationshipTextBox;
		private Label errorLabel;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WSRRSearchAddOrEditRelationshipDialog(WSRRSearchUserControl searchUserControl, bool isAddAction)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_searchUserControl = searchUserControl;

			if (isAddAction)
			{
				this.Text = WSRRProperties.SRSearch_AddRelationship;
			}
			else
			{
				this.Text = WSRRProperties.SRSearch_EditRelationship;
			}
			relationshipNameLabel.Text = WSRRProperties.SRSearch_RelationshipNameLabel;
			okButton.Text = WSRRProperties.ButtonOK;
			cancelButton.Text = WSRRProperties.ButtonCancel;
		}

		/// <summary>
		/// Fills in the name being edited; keeping it unchanged is not a duplicate.
		/// </summary>
		public void SetValue(string value)
		{
			// Set before the text: assigning Text raises TextChanged, whose validation compares
			// against _value, so in the other order an unchanged name would be flagged as a
			// duplicate and OK would stay disabled.
			_value = value;
			relationshipTextBox.Text = value;
		}

		public string GetRelationshipValue()
		{
			return relationshipTextBox.Text.Trim();
		}

		private void relationshipTextBox_TextChanged(object sender, EventArgs e)
		{
			validateName();
		}

		private void validateName()
		{
			string message;
			// Only the first failure is shown: a blank name, then a name already listed.
			if (!ParseUtils.notBlank(relationshipTextBox.Text))
			{
				message = WSRRProperties.AddRelationshipNameBlank;
			}
			else if (!GetRelationshipValue().Equals(_value)
				&& _searchUserControl.IsRelationshipExist(GetRelationshipValue()))
			{
				// Reached only when the trimmed text differs from _value; e.g. when editing "a",
				// retyping " a " trims to "a", equals _value and passes without a lookup.
				message = WSRRProperties.ADD_EDIT_DUPLICATED_RELATIONSHIP_NAME;
			}
			else
			{
				message = "";
			}
			errorLabel.Text = message;
			// An empty message is the only passing state, so OK always mirrors the label.
			okButton.Enabled = message.Length == 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.relationshipNameLabel = new System.Windows.Forms.Label();
			this.relationshipTextBox = new System.Windows.Forms.TextBox();
			this.errorLabel = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel1.Controls.Add(this.relationshipNameLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.relationshipTextBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.errorLabel, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 70);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// relationshipNameLabel
			// 
			this.relationshipNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.relationshipNameLabel.AutoSize = true;
			this.relationshipNameLabel.Location = new System.Drawing.Point(8, 13);
			this.relationshipNameLabel.Name = "relationshipNameLabel";
			this.relationshipNameLabel.Size = new System.Drawing.Size(88, 13);
			this.relationshipNameLabel.TabIndex = 1;
			this.relationshipNameLabel.Text = "relationshipName";
			// 
			// relationshipTextBox
			// 
			this.relationshipTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.relationshipTextBox.Location = new System.Drawing.Point(123, 10);
			this.relationshipTextBox.Name = "relationshipTextBox";
			this.relationshipTextBox.Size = new System.Drawing.Size(263, 20);
			this.relationshipTextBox.TabIndex = 0;
			this.relationshipTextBox.TextChanged += new System.EventHandler(this.relationshipTextBox_TextChanged);
			// 
			// errorLabel
			// 
			this.errorLabel.AutoSize = true;
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(123, 35);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(0, 13);
			this.errorLabel.TabIndex = 2;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.cancelButton);
			this.flowLayoutPanel1.Controls.Add(this.okButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 70);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(394, 35);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(316, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(235, 3);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "ok";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// WSRRSearchAddOrEditRelationshipDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(394, 105);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WSRRSearchAddOrEditRelationshipDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WSRRSearchAddOrEditRelationshipDialog";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
