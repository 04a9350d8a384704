using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.WSRR_Ontology_Port;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// User control of Classification Page - Edit. The classification tree and the chosen
    /// classifications are those of the hosted WSRRClassificationUserControl.
    /// </summary>
    public class ClassificationPage_Edit_UserControl : UserControl, IWizardPageUserControl
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private WSRRClassificationUserControl wsrrClassificationUserControl1;
        private WizardPage _page;
        /// <summary>
        /// The tree is loaded on the first call of SetClassificationView only.
        /// </summary>
        private bool _isViewSet;
        /// <summary>
        /// Makes OnActiveEvent fill the list only once, so going Back and returning keeps the
        /// user's changes.
        /// </summary>
        private bool _isInit;
        #endregion

        public ClassificationPage_Edit_UserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get the classifications chosen in the Wizard Page.
        /// </summary>
        public ClassificationItem[] GetClassificationItems()
        {
            return this.wsrrClassificationUserControl1.GetClassificationItems();
        }

        /// <summary>
        /// Loads the classification systems into the tree, once the page's form is on show.
        /// </summary>
        public void SetClassificationView()
        {
            if (!_isViewSet)
            {
                _isViewSet = true;
                this.wsrrClassificationUserControl1.SetRootNodes(this.FindForm());
            }
        }

        #region Implement IWizardPageUserControl

        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        /// <summary>
        /// In the classification wizard's edit of a single object, the first activation lists the
        /// object's classifications, named as the registry's classification systems name them.
        /// </summary>
        public bool OnActiveEvent()
        {
            if (!_isInit)
            {
                _isInit = true;
                IWizardForm wizard = (IWizardForm)this._page.GetWizard().Parent;
                if (wizard is AddEditClassificationWizard && wizard.GetBaseObjectItem().Length == 1)
                {
                    BaseObject baseObject = ((BaseObjectItem)wizard.GetBaseObjectItem()[0]).GetBaseObject();
                    if (baseObject.classificationURIs != null)
                    {
                        WSRRCommandManager manager = CommandManagerFactory.GetTypedCommandManager(
                            CommandManagerFactory.WS_CLASSIFICATION_COMMAND_MANAGER);
                        try
                        {
                            manager.Init(null);
                            ArrayList items = new ArrayList();
                            foreach (string uri in baseObject.classificationURIs)
                            {
                                WSRRCommand classCommand = new WSRRCommand(WSRRProperties.SRCommand_QueryClassification);
                                classCommand.SetOperationName("getClass");
                                classCommand.SetArguments(new object[] { uri, CultureInfo.CurrentCulture.Name });
                                OntologyClass clazz = (OntologyClass)manager.Execute(classCommand);

                                WSRRCommand systemCommand = new WSRRCommand(WSRRProperties.SRCommand_QueryClassification);
                                systemCommand.SetOperationName("getSystemForClass");
                                systemCommand.SetArguments(new object[] { uri, CultureInfo.CurrentCulture.Name });
                                OntologySystem system = (OntologySystem)manager.Execute(systemCommand);

                                items.Add(new ClassificationItem(clazz.name, system.name, uri, true));
                            }
                            manager.Clean();
                            this.wsrrClassificationUserControl1.SetClassificationItems(
                                (ClassificationItem[])items.ToArray(typeof(ClassificationItem)));
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            Trace.WriteLine("Error message: " + e.Message);
                        }
                    }
                }
            }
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

        #endregion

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
            this.wsrrClassificationUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRClassificationUserControl();
            this.SuspendLayout();
            // 
            // wsrrClassificationUserControl1
            // 
            this.wsrrClassificationUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wsrrClassificationUserControl1.Location = new System.Drawing.Point(0, 0);
            this.wsrrClassificationUserControl1.Name = "wsrrClassificationUserControl1";
            this.wsrrClassificationUserControl1.Size = new System.Drawing.Size(642, 498);
            this.wsrrClassificationUserControl1.TabIndex = 0;
            // 
            // ClassificationPage_Edit_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wsrrClassificationUserControl1);
            this.Name = "ClassificationPage_Edit_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.ResumeLayout(false);

        }
    }
}
