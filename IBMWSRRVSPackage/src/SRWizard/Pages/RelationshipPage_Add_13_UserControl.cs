/*
 * Shows the candidate target entities of a relationship in a checkbox search-result list, and the
 * user's checked rows are read back as base object items. The hosting wizard page is handed in
 * first and is needed before the list is filled or the page is shown. Filling takes the given data
 * graphs, then, when the relationship wizard sits under a generic-object creation wizard, that
 * wizard's base object items whose URI is not already listed. Activating the page enables Finish,
 * and every navigation event returns true without checks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    public class RelationshipPage_Add_13_UserControl : UserControl, IWizardPageUserControl
    {
        WizardPage _page;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        private GroupBox targetEntitiesGroupBox;
        private WSRRSearchResultUserControl wsrrSearchResultUserControl1;

        public RelationshipPage_Add_13_UserControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Checkboxes let the user mark rows, and those checked rows are what
            // GetSelectedBaseObjectItem returns.
            wsrrSearchResultUserControl1.ShowCheckBoxes(true);
            targetEntitiesGroupBox.Text = WSRRProperties.SRWizard_SelectTargetEntitiesPageAttribute;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.targetEntitiesGroupBox = new System.Windows.Forms.GroupBox();
            this.wsrrSearchResultUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRSearchResultUserControl();
            this.targetEntitiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // targetEntitiesGroupBox
            // 
            this.targetEntitiesGroupBox.Controls.Add(this.wsrrSearchResultUserControl1);
            this.targetEntitiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.targetEntitiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.targetEntitiesGroupBox.Name = "targetEntitiesGroupBox";
            this.targetEntitiesGroupBox.Size = new System.Drawing.Size(642, 498);
            this.targetEntitiesGroupBox.TabIndex = 0;
            this.targetEntitiesGroupBox.TabStop = false;
            this.targetEntitiesGroupBox.Text = "targetEntities";
            // 
            // wsrrSearchResultUserControl1
            // 
            this.wsrrSearchResultUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wsrrSearchResultUserControl1.Location = new System.Drawing.Point(3, 16);
            this.wsrrSearchResultUserControl1.Name = "wsrrSearchResultUserControl1";
            this.wsrrSearchResultUserControl1.Size = new System.Drawing.Size(636, 479);
            this.wsrrSearchResultUserControl1.TabIndex = 1;
            // 
            // RelationshipPage13_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.targetEntitiesGroupBox);
            this.Name = "RelationshipPage13_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.targetEntitiesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// SetWizardPage must have been called first, because _page is dereferenced below.
        /// </summary>
        public void SetTargetEntities(ArrayList targetEntities)
        {
            // Keeps the URI of each row added from targetEntities, so that base object items with
            // the same URI are not listed twice.
            ArrayList targetEntityURIs = new ArrayList();
            // Clearing first makes a repeated call replace the rows rather than add to them.
            wsrrSearchResultUserControl1.Clear();
            foreach (DataGraphType target in targetEntities)
            {
                // Only the first artefact of each data graph supplies the URI used for the
                // duplicate check.
                targetEntityURIs.Add(target.WSRR.artefacts[0].bsrURI);
                wsrrSearchResultUserControl1.AddRow(target);
            }


            // The wizard's Parent must be an AdditionalRelationshipWizard, or this cast throws
            // InvalidCastException.
            AdditionalRelationshipWizard wizard = (AdditionalRelationshipWizard)_page.GetWizard().Parent;
            if (wizard.GetParentWizard() is CreateGenericObjectWizard)
            {
                foreach (BaseObjectItem item in wizard.GetBaseObjectItem())
                {
                    // If the targets gave URIs A and B, base object items with URIs B and C add
                    // only C.
                    if (!targetEntityURIs.Contains(item.GetBaseObject().bsrURI))
                    {
                        wsrrSearchResultUserControl1.AddRow(item);
                    }
                }
            }
        }

        public BaseObjectItem[] GetSelectedBaseObjectItem()
        {
            return wsrrSearchResultUserControl1.GetSelectedBaseObjectItem();
        }

        /// <summary>
        /// Stores the page, which later gives access to the wizard in SetTargetEntities and
        /// OnActiveEvent.
        /// </summary>
        public void SetWizardPage(WizardPage page)
        {
            _page = page;
        }

        public bool OnActiveEvent()
        {
            // Finish is enabled each time this page becomes active, with no check that any row is
            // checked.
            _page.GetWizard().EnableFinish(true);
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
    }
}
