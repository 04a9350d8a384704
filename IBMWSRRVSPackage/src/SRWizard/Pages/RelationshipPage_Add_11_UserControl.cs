/*
 * Collects a name for a new relationship and decides whether the wizard may move on. Each text
 * change reruns validateName, which writes the first failing check's message in red under the box
 * and enables Next only when that message is empty. The existing-name and predefined-name checks
 * are delegated to the relationship edit page found in the parent wizard. SetWizardPage must
 * therefore be called before the text changes or the page activates, and the page must sit in an
 * AdditionalRelationshipWizard.
 */
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
	public class RelationshipPage_Add_11_UserControl : UserControl, IWizardPageUserControl
	{
		private IContainer components;

		private GroupBox relationshipGroupBox;

		private TableLayoutPanel tableLayoutPanel1;

		private Label relationshipNameLabel;

		private TextBox relationshipTextBox;

		private Label errorLabel;

		private WizardPage _page;

		public RelationshipPage_Add_11_UserControl()
		{
			this.InitializeComponent();
			this.relationshipGroupBox.Text = WSRRProperties.SRWizard_EnterRelationshipNamePageAttribute;
			this.relationshipNameLabel.Text = WSRRProperties.SRSearch_RelationshipNameLabel;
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
		/// Surrounding whitespace is removed from the returned name.
		/// </summary>
		public string GetRelationshipName()
		{
			// validateName checks the text as typed, without trimming, while callers get the
			// trimmed form.
			return this.relationshipTextBox.Text.Trim();
		}

		private void InitializeComponent()
		{
			this.relationshipGroupBox = new GroupBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.relationshipNameLabel = new Label();
			this.relationshipTextBox = new TextBox();
			this.errorLabel = new Label();
			this.relationshipGroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.relationshipGroupBox.Controls.Add(this.tableLayoutPanel1);
			this.relationshipGroupBox.Dock = DockStyle.Fill;
			this.relationshipGroupBox.Location = new System.Drawing.Point(0, 0);
			this.relationshipGroupBox.Name = "relationshipGroupBox";
			this.relationshipGroupBox.Size = new System.Drawing.Size(642, 498);
			this.relationshipGroupBox.TabIndex = 0;
			this.relationshipGroupBox.TabStop = false;
			this.relationshipGroupBox.Text = "relationship";
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.65409f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80.34591f));
			this.tableLayoutPanel1.Controls.Add(this.relationshipNameLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.relationshipTextBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.errorLabel, 1, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 66.66666f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(636, 479);
			this.tableLayoutPanel1.TabIndex = 0;
			this.relationshipNameLabel.Anchor = AnchorStyles.Left;
			this.relationshipNameLabel.AutoSize = true;
			this.relationshipNameLabel.Location = new System.Drawing.Point(3, 73);
			this.relationshipNameLabel.Name = "relationshipNameLabel";
			this.relationshipNameLabel.Size = new System.Drawing.Size(88, 13);
			this.relationshipNameLabel.TabIndex = 1;
			this.relationshipNameLabel.Text = "relationshipName";
			this.relationshipTextBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.relationshipTextBox.Location = new System.Drawing.Point(128, 69);
			this.relationshipTextBox.Name = "relationshipTextBox";
			this.relationshipTextBox.Size = new System.Drawing.Size(505, 20);
			this.relationshipTextBox.TabIndex = 0;
			this.relationshipTextBox.TextChanged += new EventHandler(this.textBox1_TextChanged);
			this.errorLabel.AutoSize = true;
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(128, 159);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(0, 13);
			this.errorLabel.TabIndex = 2;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.relationshipGroupBox);
			base.Name = "RelationshipPage11_UserControl";
			base.Size = new System.Drawing.Size(642, 498);
			this.relationshipGroupBox.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
		}

		public void OnFocusEvent()
		{
			// This runs when the page gets focus, so the user can type the name at once.
			this.relationshipTextBox.Focus();
		}

		public bool OnActiveEvent()
		{
			// Next stays disabled until validateName accepts a name; a name entered before going
			// Back is checked again here, as it gets no text change.
			this._page.GetWizard().EnableNext(false);
			if (this.relationshipTextBox.Text.Length > 0)
			{
				this.validateName();
			}
			return true;
		}

		public bool OnBackEvent()
		{
			return true;
		}

		/// <summary>
		/// Every navigation handler returns true without checks, so the only gate on moving on is
		/// the Next button state that validateName sets.
		/// </summary>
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

		public void SetWizardPage(WizardPage page)
		{
			this._page = page;
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			this.validateName();
		}

		private void validateName()
		{
			string message;
			RelationshipPage_Edit_UserControl relationshipPageEditUserControl = null;
			// Which page of the parent wizard holds the edit control depends on the parent: page 1
			// under AddEditRelationshipWizard, page 3 under any other parent.
			AdditionalRelationshipWizard wizardForm = (AdditionalRelationshipWizard)this._page.GetWizardForm();
			if (wizardForm.GetParentWizard() as AddEditRelationshipWizard == null)
			{
				// These casts throw if the chosen page does not hold a
				// RelationshipPage_Edit_UserControl.
				relationshipPageEditUserControl = (RelationshipPage_Edit_UserControl)wizardForm.GetParentWizard().GetPage(3).GetControl();
			}
			else
			{
				relationshipPageEditUserControl = (RelationshipPage_Edit_UserControl)wizardForm.GetParentWizard().GetPage(1).GetControl();
			}
			// The checks run in order (blank, not an NCName, existing relationship, predefined
			// name), and only the first failure is shown.
			if (!ParseUtils.notBlank(this.relationshipTextBox.Text))
			{
				message = WSRRProperties.AddPropertyPropertyNameBlank;
			}
			else if (!WSObjectHelper.IsNCName(this.relationshipTextBox.Text))
			{
				message = WSRRProperties.ADD_EDIT_NAME_IS_NOT_NCNAME;
			}
			else if (relationshipPageEditUserControl.IsRelationshipExist(this.relationshipTextBox.Text))
			{
				message = WSRRProperties.ADD_EDIT_UDR_NAME_EXISTS;
			}
			else if (relationshipPageEditUserControl.IsNameAlreadyExist(this.relationshipTextBox.Text))
			{
				message = WSRRProperties.ADD_EDIT_PREDEFINED_REL_NAME_EXISTS;
			}
			else
			{
				message = "";
			}
			// Assigning the empty message also clears an error left over from earlier text.
			this.errorLabel.Text = message;
			// An empty message means the name passed every check.
			if (message.Length == 0)
			{
				this._page.GetWizard().EnableNext(true);
				return;
			}
			// Each run ends by setting the Next button, so its state always matches the latest
			// text.
			this._page.GetWizard().EnableNext(false);
		}
	}
}
