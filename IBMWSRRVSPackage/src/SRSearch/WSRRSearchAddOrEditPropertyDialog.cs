/*
 * Collects a property name and value for the search control's list. Every change to either text
 * box reruns validateProperty, which writes the first error into the red label and enables OK only
 * when there is no error. OK then closes the dialog with DialogResult.OK through the button's own
 * setting. For editing, SetValue must be called before the dialog is shown, so the original pair
 * is remembered and is not reported as its own duplicate.
 */
using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Asks for the name and value of one property row of the search. OK stays disabled while the
	/// name is blank or the pair is already listed in the search control.
	/// </summary>
	public class WSRRSearchAddOrEditPropertyDialog : Form
	{
		private WSRRSearchUserControl _searchUserControl;
		// The pair being edited; null when adding, so any listed pair counts as a duplicate.
		private string _name = null;
		private string _value = null;

		private TableLayoutPanel tableLayoutPanel1;
		private Label propertyNameLabel;
		private TextBox propertyNameTextBox;
		private Label propertyValueLabel;
		private TextBox propertyValueTextBox;
		private Label errorLabel;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WSRRSearchAddOrEditPropertyDialog(WSRRSearchUserControl searchUserControl, bool isAddAction)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_searchUserControl = searchUserControl;

			if (isAddAction)
			{
				this.Text = WSRRProperties.SRSearch_AddProperty;
			}
			else
			{
				this.Text = WSRRProperties.SRSearch_EditProperty;
			}
			propertyNameLabel.Text = WSRRProperties.SRSearch_PropertyNameLabel;
			propertyValueLabel.Text = WSRRProperties.SRSearch_PropertyValueLabel;
			okButton.Text = WSRRProperties.ButtonOK;
			cancelButton.Text = WSRRProperties.ButtonCancel;
		}

		/// <summary>
		/// Fills in the row being edited; keeping it unchanged is not a duplicate.
		/// </summary>
		public void SetValue(string key, string value)
		{
			_name = key;
			_value = value;
			// Setting the text fires TextChanged, so validation already runs here; _name and
			// _value are assigned first so that the check sees the pair being edited.
			propertyNameTextBox.Text = key;
			propertyValueTextBox.Text = value;
		}

		public string GetPropertyName()
		{
			// The name is read trimmed, but the value is read as typed, so the duplicate check and
			// the caller both get a name without surrounding spaces.
			return propertyNameTextBox.Text.Trim();
		}

		public string GetPropertyValue()
		{
			return propertyValueTextBox.Text;
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			validateProperty();
		}

		private void validateProperty()
		{
			string message;
			// Only the first failure is shown: a blank name, then a pair already listed.
			if (!ParseUtils.notBlank(propertyNameTextBox.Text))
			{
				message = WSRRProperties.AddPropertyPropertyNameBlank;
			}
			else if (!(GetPropertyName().Equals(_name) && GetPropertyValue().Equals(_value))
				&& _searchUserControl.IsPropertyExist(GetPropertyName(), GetPropertyValue()))
			{
				// While editing ("color", "red"), changing only the value to "blue" lands here if
				// ("color", "blue") is already listed. Leaving the pair unchanged skips the
				// lookup.
				message = WSRRProperties.ADD_EDIT_DUPLICATED_PROPERTY_NAME;
			}
			else
			{
				message = "";
			}
			errorLabel.Text = message;
			// OK starts disabled in InitializeComponent, so an add dialog stays disabled until a
			// name is typed.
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
			this.propertyNameLabel = new System.Windows.Forms.Label();
			this.propertyNameTextBox = new System.Windows.Forms.TextBox();
			this.propertyValueLabel = new System.Windows.Forms.Label();
			this.propertyValueTextBox = new System.Windows.Forms.TextBox();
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
			this.tableLayoutPanel1.Controls.Add(this.propertyNameLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.propertyNameTextBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.propertyValueLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.propertyValueTextBox, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.errorLabel, 1, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 100);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// propertyNameLabel
			// 
			this.propertyNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.propertyNameLabel.AutoSize = true;
			this.propertyNameLabel.Location = new System.Drawing.Point(8, 13);
			this.propertyNameLabel.Name = "propertyNameLabel";
			this.propertyNameLabel.Size = new System.Drawing.Size(33, 13);
			this.propertyNameLabel.TabIndex = 2;
			this.propertyNameLabel.Text = "name";
			// 
			// propertyNameTextBox
			// 
			this.propertyNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.propertyNameTextBox.Location = new System.Drawing.Point(123, 10);
			this.propertyNameTextBox.Name = "propertyNameTextBox";
			this.propertyNameTextBox.Size = new System.Drawing.Size(263, 20);
			this.propertyNameTextBox.TabIndex = 0;
			this.propertyNameTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// propertyValueLabel
			// 
			this.propertyValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.propertyValueLabel.AutoSize = true;
			this.propertyValueLabel.Location = new System.Drawing.Point(8, 43);
			this.propertyValueLabel.Name = "propertyValueLabel";
			this.propertyValueLabel.Size = new System.Drawing.Size(33, 13);
			this.propertyValueLabel.TabIndex = 3;
			this.propertyValueLabel.Text = "value";
			// 
			// propertyValueTextBox
			// 
			this.propertyValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.propertyValueTextBox.Location = new System.Drawing.Point(123, 40);
			this.propertyValueTextBox.Name = "propertyValueTextBox";
			this.propertyValueTextBox.Size = new System.Drawing.Size(263, 20);
			this.propertyValueTextBox.TabIndex = 1;
			this.propertyValueTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// errorLabel
			// 
			this.errorLabel.AutoSize = true;
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(123, 65);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(0, 13);
			this.errorLabel.TabIndex = 4;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.cancelButton);
			this.flowLayoutPanel1.Controls.Add(this.okButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 100);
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
			// WSRRSearchAddOrEditPropertyDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(394, 135);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WSRRSearchAddOrEditPropertyDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WSRRSearchAddOrEditPropertyDialog";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
