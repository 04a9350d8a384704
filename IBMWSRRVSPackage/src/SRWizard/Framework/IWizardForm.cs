using System;

namespace IBM.WSRR.VSPackage.SRWizard.Framework
{
    /// <summary>
    /// Implemented by the form that hosts the wizard control; WizardPage reaches it through the
    /// control's Parent.
    /// </summary>
    public interface IWizardForm
    {
        void PerformFinish();

        object[] GetBaseObjectItem();

        /// <returns>WizardPage at the pageIndex</returns>
        WizardPage GetPage(int pageIndex);

        /// <returns>Array of WSRRCommands for the wizard</returns>
        IBM.WSRR.VSPackage.SRConnection.WSRRCommand[] GetCommands();

    }
}
