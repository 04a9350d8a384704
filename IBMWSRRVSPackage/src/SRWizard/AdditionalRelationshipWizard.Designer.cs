namespace IBM.WSRR.VSPackage.SRWizard
{
    partial class AdditionalRelationshipWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalRelationshipWizard));
            this.wizardUserControl1 = new IBM.WSRR.VSPackage.SRWizard.Framework.WizardUserControl();
            this.SuspendLayout();
            // 
            // wizardUserControl1
            // 
            this.wizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardUserControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardUserControl1.Name = "wizardUserControl1";
            this.wizardUserControl1.Size = new System.Drawing.Size(660, 537);
            this.wizardUserControl1.TabIndex = 0;
            // 
            // AdditionalRelationshipWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 537);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdditionalRelationshipWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdditionalRelationshipWizard";
            this.Activated += new System.EventHandler(this.AdditionalRelationshipWizard_Activated);
            this.ResumeLayout(false);

        }

        #endregion

        private IBM.WSRR.VSPackage.SRWizard.Framework.WizardUserControl wizardUserControl1;
    }
}
