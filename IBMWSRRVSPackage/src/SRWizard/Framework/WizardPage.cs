/*
 * Links a wizard page's content control to the WizardUserControl that hosts it, with a title and
 * description that can be changed later.
 */
using System;
using System.Windows.Forms;

namespace IBM.WSRR.VSPackage.SRWizard.Framework
{
    /// <summary>
    /// Class WizardPage is the panel of the WizardForm. The view of the page is
    /// provided by the IWizardPageUserControl that the constructor receives.
    /// </summary>
    public class WizardPage : Panel
    {
        private IWizardPageUserControl _control;
        private WizardUserControl _wizard;
        private String _title;
        private String _description;

        public WizardPage(WizardUserControl wizard, IWizardPageUserControl control, String title, String description)
        {
            this._control = control;
            this._wizard = wizard;
            this._description = description;
            this._title = title;
            // Hands the page back to the control so it can reach its wizard and form; this runs
            // before the constructor returns.
            control.SetWizardPage(this);
        }

        public Control GetControl()
        {
            // Throws InvalidCastException if the supplied control is not a Windows Forms Control.
            return (Control)_control;
        }

        public IWizardPageUserControl GetIWizardPageUserControl()
        {
            return _control;
        }

        public String GetTitle()
        {
            return _title;
        }

        public void SetTitle(String title)
        {
            _title = title;
        }

        public String GetDescription()
        {
            return _description;
        }

        public void SetDescription(String description)
        {
            _description = description;
        }

        public WizardUserControl GetWizard()
        {
            return this._wizard;
        }
        public IWizardForm GetWizardForm()
        {
            // With no parent this returns null, and a parent that does not implement IWizardForm
            // throws InvalidCastException.
            return (IWizardForm)_wizard.Parent;
        }

    }
}
