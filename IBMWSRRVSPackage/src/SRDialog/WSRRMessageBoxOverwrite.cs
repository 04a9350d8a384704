/*
 * Builds a fixed four-button question dialog with its texts taken from WSRRProperties. Each
 * button's Click goes to one handler, which records the button's place in _buttons and closes the
 * form. The caller shows the form and then reads GetButtonPressed. The flow panel lays the buttons
 * out right to left and adds them in reverse, so they read yes, yes to all, no, no to all from
 * left to right.
 */
using System;
using System.Windows.Forms;

using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRDialog
{
    /// <summary>
    /// Asks whether a file that already exists is overwritten, offering yes, yes to all, no and
    /// no to all. GetButtonPressed tells which button closed the dialog.
    /// </summary>
    public class WSRRMessageBoxOverwrite : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        private Label messageLabel;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button yesButton;
        private Button yesAllButton;
        private Button noButton;
        private Button noAllButton;

        /// <summary>
        /// The buttons in the order of the numbers GetButtonPressed returns.
        /// </summary>
        private Button[] _buttons;

        /// <summary>
        /// Stays -1 when the dialog is closed without a button.
        /// </summary>
        private int _buttonPressed = -1;

        public WSRRMessageBoxOverwrite(string title, string message)
        {
            InitializeComponent();

            this.Text = title;
            this.messageLabel.Text = message;
            this.yesButton.Text = WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmYes;
            this.yesAllButton.Text = WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmYesAll;
            this.noButton.Text = WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmNo;
            this.noAllButton.Text = WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmNoAll;
            // Filled only after InitializeComponent, because until then the button fields are
            // null.
            _buttons = new Button[] { yesButton, yesAllButton, noButton, noAllButton };
        }

        /// <returns>0 yes, 1 yes to all, 2 no, 3 no to all, -1 if no button was pressed</returns>
        public int GetButtonPressed()
        {
            return _buttonPressed;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Click is wired only for these four buttons, so sender is always one of them; IndexOf
            // matches it by reference, and the no button gives 2.
            _buttonPressed = Array.IndexOf(_buttons, sender);
            // The buttons set no DialogResult, so when the form is shown with ShowDialog, closing
            // it returns Cancel for every button; the choice has to be read from GetButtonPressed.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.yesButton = new System.Windows.Forms.Button();
            this.yesAllButton = new System.Windows.Forms.Button();
            this.noButton = new System.Windows.Forms.Button();
            this.noAllButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.messageLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(434, 131);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            this.pictureBox1.Location = new System.Drawing.Point(9, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(53, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(378, 95);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.noAllButton);
            this.flowLayoutPanel1.Controls.Add(this.noButton);
            this.flowLayoutPanel1.Controls.Add(this.yesAllButton);
            this.flowLayoutPanel1.Controls.Add(this.yesButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 98);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(428, 30);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // yesButton
            // 
            this.yesButton.AutoSize = true;
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new System.Drawing.Size(75, 23);
            this.yesButton.TabIndex = 0;
            this.yesButton.UseVisualStyleBackColor = true;
            this.yesButton.Click += new System.EventHandler(this.button_Click);
            // 
            // yesAllButton
            // 
            this.yesAllButton.AutoSize = true;
            this.yesAllButton.Name = "yesAllButton";
            this.yesAllButton.Size = new System.Drawing.Size(75, 23);
            this.yesAllButton.TabIndex = 1;
            this.yesAllButton.UseVisualStyleBackColor = true;
            this.yesAllButton.Click += new System.EventHandler(this.button_Click);
            // 
            // noButton
            // 
            this.noButton.AutoSize = true;
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(75, 23);
            this.noButton.TabIndex = 2;
            this.noButton.UseVisualStyleBackColor = true;
            this.noButton.Click += new System.EventHandler(this.button_Click);
            // 
            // noAllButton
            // 
            this.noAllButton.AutoSize = true;
            this.noAllButton.Name = "noAllButton";
            this.noAllButton.Size = new System.Drawing.Size(75, 23);
            this.noAllButton.TabIndex = 3;
            this.noAllButton.UseVisualStyleBackColor = true;
            this.noAllButton.Click += new System.EventHandler(this.button_Click);
            // 
            // WSRRMessageBoxOverwrite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 131);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WSRRMessageBoxOverwrite";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
