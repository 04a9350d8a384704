namespace IBM.WSRR.VSPackage.SRWizard.Framework
{
    /// <summary>
    /// Interface IWizardPageUserControl is the WizardPage in the WIZARD model.
    /// It holds the view of the page. The wizard and the page communicate with
    /// each other using the messages defined in the interface.
    /// </summary>
    public interface IWizardPageUserControl
    {
        /// <summary>
        /// passes the WizardPage to this class.
        /// </summary>
        void SetWizardPage(WizardPage page);

        /// <summary>
        /// sent when the page is invoked for the first time when user runs the wizard.
        /// </summary>
        /// <returns>true if this page valid.</returns>
        bool OnActiveEvent();

        /// <summary>
        /// sent when the user clicks Back button.
        /// </summary>
        /// <returns>true if this page valid.</returns>
        bool OnBackEvent();

        /// <summary>
        /// sent when the user clicks Next button.
        /// </summary>
        /// <returns>true if this page valid.</returns>
        bool OnNextEvent();

        /// <summary>
        /// sent when the user clicks Finish button.
        /// </summary>
        /// <returns>true if this page valid.</returns>
        bool OnFinishEvent();

        /// <summary>
        /// sent when the user clicks Cancel button.
        /// </summary>
        /// <returns>true if this page valid.</returns>
        bool OnCancelEvent();

    }
}
