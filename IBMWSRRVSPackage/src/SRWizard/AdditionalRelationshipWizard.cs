/*
 * Hosts a three-page wizard for adding a relationship, with a name page, a search page and a
 * target selection page, all inside one wizard control. Once the pages are filled in, the caller
 * reads the result through GetRelationshipItem. It combines the name from the first page with the
 * items chosen on the third. The form sends no commands and does nothing on finish. It keeps the
 * parent wizard and the base object items it was given and returns them through its getters.
 */
using System;
using System.Windows.Forms;

using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.SRData;

namespace IBM.WSRR.VSPackage.SRWizard
{
    public partial class AdditionalRelationshipWizard : Form,IWizardForm
    {
        private WizardPage _page11,_page12,_page13;
        private IWizardForm _parentWizard;
        private object[] _baseObjectItem;

        /// <summary>
        /// baseObjectItem is stored as given and returned unchanged by GetBaseObjectItem.
        /// </summary>
        public AdditionalRelationshipWizard(IWizardForm parentWizard, object[] baseObjectItem)
        {
            InitializeComponent();

            _parentWizard = parentWizard;
            _baseObjectItem = baseObjectItem;

            this.Text = NLS.WSRRProperties.SRSearch_AddRelationship;

            // Pages are added in this order, so GetPage(1) is the name page and GetPage(3) is the
            // target selection page.
            _page11 = new WizardPage(wizardUserControl1, new RelationshipPage_Add_11_UserControl(), NLS.WSRRProperties.SRSearch_AddRelationship, NLS.WSRRProperties.SRWizard_EnterRelationshipNamePageDescription);
            _page12 = new WizardPage(wizardUserControl1, new RelationshipPage_Add_12_UserControl(), NLS.WSRRProperties.SRWizard_SearchEntityPageTitle, NLS.WSRRProperties.SRWizard_SearchEntityPageDescription);
            _page13 = new WizardPage(wizardUserControl1, new RelationshipPage_Add_13_UserControl(), NLS.WSRRProperties.SRWizard_SelectTargetEntitiesPageTitle, NLS.WSRRProperties.SRWizard_SelectTargetEntitiesPageDescription);
            
            wizardUserControl1.Pages.Add(_page11);
            wizardUserControl1.Pages.Add(_page12);
            wizardUserControl1.Pages.Add(_page13);
        }

        public IWizardForm GetParentWizard()
        {
            return _parentWizard;
        }

        /// <summary>
        /// Casts each page's control back to its concrete type, so a page built with a different
        /// control would make the cast throw. The result reflects the pages' current state, so it
        /// is meaningful only after the user has made a selection.
        /// </summary>
        public RelationshipItem GetRelationshipItem()
        {
            string relationshipName = ((RelationshipPage_Add_11_UserControl)_page11.GetControl()).GetRelationshipName();
            BaseObjectItem[] baseObjectItems = ((RelationshipPage_Add_13_UserControl)_page13.GetControl()).GetSelectedBaseObjectItem();

            return new RelationshipItem(relationshipName, baseObjectItems);
        }

        public void PerformFinish()
        {
            //do nothing
        }

        public object[] GetBaseObjectItem() { return _baseObjectItem; }
        /// <summary>
        /// Returns null rather than an empty array, so callers need a null check.
        /// </summary>
        public SRConnection.WSRRCommand[] GetCommands() { return null; }

        public WizardPage GetPage(int pageIndex)
        {
            return wizardUserControl1.GetPage(pageIndex);
        }

        /// <summary>
        /// Runs on every activation, not only the first, so the name page is told it has focus each
        /// time the form comes to the front.
        /// </summary>
        private void AdditionalRelationshipWizard_Activated(object sender, EventArgs e)
        {            
            ((RelationshipPage_Add_11_UserControl)_page11.GetControl()).OnFocusEvent();
        }
    }
}
