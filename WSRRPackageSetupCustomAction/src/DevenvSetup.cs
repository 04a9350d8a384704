/*
 * Registers an installer step that, after the base install or uninstall, runs the devenv
 * executable of each Visual Studio version found under the 8.0 and 9.0 registry setup keys with
 * the /setup switch. Install and Uninstall both call the base class first and then the same
 * private launcher. The launcher reads the EnvironmentPath value for each version in turn and
 * starts the process only when that value is non-empty. Any exception during the lookup or launch
 * is swallowed, so it does not fail the installer.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Data;
using Microsoft.Win32;
namespace WSRRPackageSetupCustomAction
{
    /// <summary>
    /// RunInstaller(true) marks this class for discovery by installer tooling, so Install and
    /// Uninstall run as part of setup.
    /// </summary>
    [RunInstaller(true)]
    public class DevenvSetup : Installer
    {
#pragma warning disable 414
        /// <summary>
        /// Holds only the designer container that InitializeComponent creates; Dispose releases it
        /// when disposing is true.
        /// </summary>
        IContainer components;
#pragma warning restore 414

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        public DevenvSetup()
        {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            devenvSetupSwitch();
        }

        public override void Uninstall(IDictionary stateSaver)
        {
            base.Uninstall(stateSaver);
            devenvSetupSwitch();
        }

        /// <summary>
        /// One startInfo serves both versions; only FileName changes between them, so the arguments
        /// and window settings carry over.
        /// </summary>
        private void devenvSetupSwitch()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.Arguments = " /setup";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = true;
            try
            {
                using (Microsoft.Win32.RegistryKey key =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\8.0\Setup\VS"))
                {
                    if (key != null)
                    {
                        // A missing value gives an empty path, so this version is skipped and the
                        // 9.0 lookup still runs.
                        string path = Convert.ToString(key.GetValue("EnvironmentPath"));
                        if (!String.IsNullOrEmpty(path))
                        {
                            startInfo.FileName = path;
                            // Process.Start returns without waiting, so Install or Uninstall
                            // finishes while setup may still be running; only the handle is
                            // released here.
                            using (Process.Start(startInfo))
                            {
                            }
                        }
                    }
                }

                // Runs whether or not the 8.0 key existed, so a machine with both versions gets
                // two setup processes, one per version.
                using (Microsoft.Win32.RegistryKey key =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\9.0\Setup\VS"))
                {
                    if (key != null)
                    {
                        string path = Convert.ToString(key.GetValue("EnvironmentPath"));
                        if (!String.IsNullOrEmpty(path))
                        {
                            startInfo.FileName = path;
                            using (Process.Start(startInfo))
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
