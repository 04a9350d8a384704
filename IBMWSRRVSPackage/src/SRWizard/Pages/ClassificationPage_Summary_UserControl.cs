namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    using System.Windows.Forms;
    using System.Xml.XPath;
    using EnvDTE;

    using IBM.WSRR.VSPackage.SRData;
    using IBM.WSRR.VSPackage.WSRRCoreSDO;
    using IBM.WSRR.VSPackage.SRWizard.Framework;
    using IBM.WSRR.VSPackage.NLS;

    public partial class ClassificationPage_Summary_UserControl : UserControl, IWizardPageUserControl
    {
        private WizardPage _page;

        #region "Standard Methods"

        public ClassificationPage_Summary_UserControl()
        {
            InitializeComponent();

            this.systemColumnHeader.Text = WSRRProperties.System;
            this.nameColumnHeader.Text = WSRRProperties.Name;
            this.uriColumnHeader.Text = WSRRProperties.URI;
            this.entitiesAndClassificationGroupBox.Text =
                WSRRProperties.SRWizard_AddEditClassificationSummaryPageAttribute;
        }

        public void SetWizardPage(WizardPage page)
        {
            _page = page;
        }

        #endregion



        #region IWizardPageUserControl Members

        /// <summary>
        /// Called to when the wizard reaches this page moving either forwards or backwards. 
        /// </summary>
        /// <returns>False to remain on the current page</returns>
        public bool OnActiveEvent()
        {
            AddEditClassificationWizard parentWizard =
                (AddEditClassificationWizard)_page.GetWizard().Parent;
            classificationDetailListView.Items.Clear();

            // Get the selected classifications
            ClassificationPage_Edit_UserControl classifications =
                (ClassificationPage_Edit_UserControl)_page.GetWizard().GetPage(1).GetControl();
            ClassificationItem[] items = classifications.GetClassificationItems();

            foreach (ClassificationItem item in items)
            {
                ListViewItem classificationItemList = new ListViewItem();
                classificationItemList.Text = item.GetSystemName();
                classificationItemList.SubItems.Add(item.GetName());
                classificationItemList.SubItems.Add(item.GetUri());
                this.classificationDetailListView.Items.Add(classificationItemList);
            }

            if (!this.entitiesListViewUserControl1.IsFilled())
            {
                this.entitiesListViewUserControl1.SetBaseObject(
                    parentWizard.GetBaseObjectItem());
            }

            _page.GetWizard().EnableFinish(true);

            return true;
        }

        /// <summary>
        /// Called to when the wizard reaches this page moving either backwards. 
        /// </summary>
        /// <returns>False to remain on the current page</returns>
        public bool OnBackEvent()
        {
            return true;
        }

        /// <summary>
        /// Called to when the wizard reaches this page moving either forwards. 
        /// </summary>
        /// <returns>False to remain on the current page</returns>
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


    }
}
