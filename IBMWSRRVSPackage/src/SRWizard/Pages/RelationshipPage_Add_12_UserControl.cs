using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.Properties;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.WSRRLocationReferences;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
    /// <summary>
    /// User control of Relationship Page.
    /// </summary>
    public class RelationshipPage_Add_12_UserControl : UserControl, IWizardPageUserControl
    {
        #region Fields
        private WizardPage _page;
        private System.ComponentModel.IContainer components;
        private WSRRSearchUserControl wsrrSearchUserControl1;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor of RelationshipPage_Add_12_UserControl.
        /// </summary>
        public RelationshipPage_Add_12_UserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get a list of commands specified in the Wizard Page.
        /// </summary>
        /// <returns>
        /// An array of WSRRCommand which defines a list of commands.
        /// </returns>
        public WSRRCommand[] GetCommands()
        {
            return this.wsrrSearchUserControl1.GetCommands();
        }

        #region Implement IWizardPageUserControl

        /// <summary>
        /// Set Wizard Page which contains this control.
        /// </summary>
        /// <param name="page">
        /// Wizard Page which contains this control.
        /// </param>
        public void SetWizardPage(WizardPage page)
        {
            this._page = page;
        }

        #region Wizard Events

        /// <summary>
        /// Event handler for activating the page.
        /// </summary>
        /// <returns>
        /// Return true if the page can be activated. Otherwise return false.
        /// </returns>
        public bool OnActiveEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Back button.
        /// </summary>
        /// <returns>
        /// Return true if the previous page is opening. Otherwise return false.
        /// </returns>
        public bool OnBackEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Next button.
        /// </summary>
        /// <returns>
        /// Return true if the following page is opening. Otherwise return false.
        /// </returns>
        public bool OnNextEvent()
        {
            // Queries run synchronously on Next. Their results, which may be empty or partial
            // after a failure, replace the targets on the next page. Next is allowed even if the
            // queries failed.
            ArrayList list = executeCommands(GetCommands());
            // The wizard's page at index 3 must host a RelationshipPage_Add_13_UserControl, or the
            // cast throws.
            RelationshipPage_Add_13_UserControl control = (RelationshipPage_Add_13_UserControl)this._page.GetWizard().GetPage(3).GetControl();
            control.SetTargetEntities(list);
            return true;
        }

        /// <summary>
        /// Event handler for clicking Finish button.
        /// </summary>
        /// <returns>
        /// Return true if the wizard is going to close. Otherwise return false.
        /// </returns>
        public bool OnFinishEvent()
        {
            return true;
        }

        /// <summary>
        /// Event handler for clicking Cancel button.
        /// </summary>
        /// <returns>
        /// Return true if the wizard is going to close. Otherwise return false.
        /// </returns>
        public bool OnCancelEvent()
        {
            return true;
        }
        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Execute commands and get result.
        /// </summary>
        /// <param name="commands">
        /// Array of commands.
        /// </param>
        /// <returns>
        /// Result of commands.
        /// </returns>
        private ArrayList executeCommands(WSRRCommand[] commands)
        {
            ArrayList resultList = new ArrayList();
            // With no commands there is no progress dialog and no connection, and an empty list is
            // returned.
            if (commands.Length > 0)
            {
                WSRRCommandMonitor monitor = new WSRRCommandMonitor(this.FindForm(),
                  WSRRProperties.SRCommand_QueryObject, WSRRProperties.SRCommand_QueryObject, false);
                try
                {
                    WSRRCommandManager commandManager = CommandManagerFactory.GetTypedCommandManager(
                           CommandManagerFactory.WS_CORE_COMMAND_MANAGER);
                    commandManager.Init(null);
                    //Initial the progress dialog box.
                    monitor.Start(commands.Length + 1);
                    monitor.IncreaseProgress(); //Done-Init

                    object commandResult;
                    foreach (WSRRCommand command in commands)
                    {
                        commandResult = commandManager.Execute(command);
                        // Array results are flattened into the list, and any other result is added
                        // as one element. A null result makes GetType throw, which ends up in the
                        // catch.
                        if (commandResult.GetType().IsArray)
                        {
                            resultList.AddRange((ICollection)commandResult);
                        }
                        else
                        {
                            resultList.Add(commandResult);
                        }
                        monitor.IncreaseProgress(); //After each execution
                    }
                    commandManager.Clean();
                    monitor.Stop(); //Done-Command executions
                }
                catch (Exception ex)
                {
                    // The dialog is stopped on the failure path too, so it closes either way.
                    // Results gathered before the failing command stay in the returned list.
                    monitor.Stop();
                    // The location is used only in the trace message.
                    string location = WSRRLocations.INSTANCE.getProtocolHostPortForAliasName(WSRRLocations.INSTANCE.DefaultAliasName);
                    MessageBox.Show(ex.Message);
                    Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Can't connect to retrieve from {0}.", location));
                    Trace.WriteLine("Error message: " + ex.Message);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the <see cref="T:System.Windows.Forms.UserControl"></see>.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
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
            this.wsrrSearchUserControl1 = new IBM.WSRR.VSPackage.SRSearch.WSRRSearchUserControl();
            this.SuspendLayout();
            // 
            // wsrrSearchUserControl1
            // 
            this.wsrrSearchUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wsrrSearchUserControl1.Location = new System.Drawing.Point(0, 0);
            this.wsrrSearchUserControl1.Name = "wsrrSearchUserControl1";
            this.wsrrSearchUserControl1.Size = new System.Drawing.Size(642, 498);
            this.wsrrSearchUserControl1.TabIndex = 0;
            // 
            // RelationshipPage_Add_12_UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wsrrSearchUserControl1);
            this.Name = "RelationshipPage12_UserControl";
            this.Size = new System.Drawing.Size(642, 498);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
