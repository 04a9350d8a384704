using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.Win32;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using System.IO;

namespace IBM.WSRR.VSPackage
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do it: it derives from the Package class that provides the implementation of the 
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell.
    /// </summary>
    // This attribute tells the PkgDef creation utility (CreatePkgDef.exe) that this class is a package.
    [PackageRegistration(UseManagedResourcesOnly = true)]
    // This attribute is used to register the information needed to show this package in the Help/About dialog of Visual Studio.
    [InstalledProductRegistration(true,
        "#110", //title of window to be displayed in
        "#112", //description of package
        "1.0", //Version of package
        IconResourceID = 400
    )]

    // This attribute is needed to let the shell know that this package exposes some menus.
    [ProvideMenuResource(6161, 1)]
    //this attribute need to display the options user interface
    [ProvideOptionPageAttribute(typeof(OptionsRoot), "WSRROptions", "Locations", 6101, 6100, true)]
    //this attribute need to create the registry entry
    [ProvideProfileAttribute(typeof(OptionsRoot), "WSRROptions", "Locations", 6101, 6100, true)]
    //this attribute is need to create the toolwindow
    [ProvideToolWindow(typeof(ServiceRegistryWindow), Style = Microsoft.VisualStudio.Shell.VsDockStyle.MDI, Orientation = ToolWindowOrientation.Bottom)]
    // This attribute is used to identify automatically loaded package. Must have {ADFC4E64-0397-11D1-9F4E-00A0C911004F} value
    [ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}")]
    [ProvideLoadKey("Standard", "6.1", "IBM Visual Studio Package for WebSphere Service Registry and Repository", "IBM ", 101)]
    // In order be loaded inside Visual Studio in a machine that has not the VS SDK installed, 
    // the package must be registered as VSPackage in the used VS hive.
    [DefaultRegistryRoot(@"Software\\Microsoft\\VisualStudio\\8.0")]
    [Guid(GuidList.guidWSRRPackagePkgString)]
    public sealed class WSRRPackage : Package, IVsInstalledProduct, IOleCommandTarget
    {

        /// <summary>
        /// Default constructor of the package.
        /// Inside this method you can place any initialization code that does not require 
        /// any Visual Studio service because at this point the package object is created but 
        /// not sited yet inside Visual Studio environment. The place to do all the other 
        /// initialization is the Initialize method.
        /// </summary>
        public WSRRPackage()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));
        }
        #region Package Members

        #region Open WSRR tool window
        /// <summary>
        /// This function is the callback used to execute a command when the a menu item is clicked.
        /// See the Initialize method to see how the menu item is associated to this function using
        /// the OleMenuCommandService service and the MenuCommand class.
        /// </summary>
        private void ShowWSRRWindow(object sender, EventArgs e)
        {            
            // The returned window is not needed here; showing it is enough.
            ShowWSRRWindow();   
        }

        // Service Registry Window
        private ServiceRegistryWindow ShowWSRRWindow()
        {
            // Get the window with ID 0
            ToolWindowPane window = this.FindToolWindow(typeof(ServiceRegistryWindow), 0, true);
            // FindToolWindow is called with create set to true, so a null here means the window
            // could not be created. This is raised as a COM error so the shell reports it.
            if ((null == window) || (null == window.Frame))
            {
                throw new COMException(WSRRProperties.CanNotCreateWSRRWindow);
            }
            IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
            ErrorHandler.ThrowOnFailure(windowFrame.Show());
            
            return (ServiceRegistryWindow)window;
        }
        #endregion

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            base.Initialize();
            // Per-user storage folder, held in a static field. It is set only after siting, so it
            // is null before Initialize runs.
            usersWSRRStore = Path.Combine(this.UserLocalDataPath, "WSRR");
            // Add our command handlers for menu (commands must exist in the .vsct file)
            OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // The command IDs must match the IDs used in QueryStatus below.
            if (null != mcs)
            {
                //Launch WSRR
                CommandID launchWSRRCmdId = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRWindowTool);
                OleMenuCommand launchWSRRMenuItem = new OleMenuCommand(new EventHandler(ShowWSRRWindow), launchWSRRCmdId);
                mcs.AddCommand(launchWSRRMenuItem);

                //Add File as content or Add File as Document
                CommandID publishFileCmdId = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRPublishFiles);
                OleMenuCommand publishFileMenuItem = new OleMenuCommand(new EventHandler(PublishFileCallback), publishFileCmdId);
                mcs.AddCommand(publishFileMenuItem);

                //Add File as Base object or  add file as a collection
                CommandID publishCollectionCmdId = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRPublishCollection);
                OleMenuCommand publishCollectionMenuItem = new OleMenuCommand(new EventHandler(PublishCollectionCallback), publishCollectionCmdId);
                mcs.AddCommand(publishCollectionMenuItem);
            }
        }
        #endregion

        private void PublishFileCallback(object sender, EventArgs e)
        {
            EnvDTE.DTE dte = GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            // The true flag selects the document flow; PublishCollectionCallback passes false for
            // the collection flow.
            SRWizard.CreateNewDocumentsInSRWizard sr = new SRWizard.CreateNewDocumentsInSRWizard(dte, true);

            DialogResult userChoice = sr.ShowDialog();
            if (userChoice == DialogResult.OK)
            {
                ServiceRegistryWindow window = ShowWSRRWindow();
                if (window != null)
                {              
                    ArrayList list = new ArrayList();
                    // On success, list is filled with identifiers of the created documents. Each
                    // one is then retrieved so the results appear in the window.
                    bool succeeded = window.GetControl().ExecuteCommands(sr.GetCommands(), WSRRProperties.DocumentCreate, list);
                    if (succeeded == true)
                    {
                        WSRRCommand[] commandList = new WSRRCommand[list.Count];
                        for (int i = 0; i < list.Count; i++)
                        {
                            // retrieve
                            WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
                            command.SetOperationName("retrieve");
                            command.SetArguments(new Object[] { list[i] });
                            commandList[i] = command;
                        }
                        window.GetControl().ExecuteQueryCommands(commandList, WSRRProperties.SRSearch_DialogResult, new ArrayList());
                    }
                    else
                    {
                        MessageBox.Show(window.GetControl(), WSRRProperties.SR_PUTS_FAILURE + window.GetControl().GetErrorMessage(), WSRRProperties.SR_PUTS_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }


        private void PublishCollectionCallback(object sender, EventArgs e)
        {
            EnvDTE.DTE dte = GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            SRWizard.CreateNewDocumentsInSRWizard sr = new SRWizard.CreateNewDocumentsInSRWizard(dte, false);

            DialogResult userChoice = sr.ShowDialog();
            if (userChoice == DialogResult.OK)
            {
                SRWizard.CreateGenericObjectWizard createCollection = new SRWizard.CreateGenericObjectWizard(sr.GetBaseObjectItem());
                userChoice = createCollection.ShowDialog();
                if (userChoice == DialogResult.OK)
                {
                    // Unlike PublishFileCallback, this does not check window for null. ShowWSRRWindow
                    // either returns a window or throws.
                    ServiceRegistryWindow window = ShowWSRRWindow();
                    ArrayList results = new ArrayList();
                    bool succeeded = window.GetControl().ExecuteCommands(createCollection.GetCommands(), WSRRProperties.SR_CREATE_COLLECTION_ACTION, results);
                    if (succeeded == true)
                    {
                        // A single result means a new collection was made; only that collection is
                        // retrieved and shown. Any other count still reports success.
                        if (results.Count == 1) // new collection created
                        {
                            WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
                            command.SetOperationName("retrieve");
                            command.SetArguments(new Object[] { results[0].ToString() });
                            window.GetControl().ExecuteRetrieveCommands(new WSRRCommand[] { command });
                        }
                        MessageBox.Show(window.GetControl(), WSRRProperties.SR_UPDATE_COLLECTION_SUCCESS, WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(window.GetControl(), WSRRProperties.SR_UPDATE_COLLECTION_FAILURE + window.GetControl().GetErrorMessage(), WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #region IVsInstalledProduct Members

        /// <summary>
        /// Resource IDs 900 and 400 must exist in the package resources; 400 matches IconResourceID
        /// in the registration attribute.
        /// </summary>
        public int IdBmpSplash(out uint pIdBmp)
        {
            pIdBmp = 900;
            return VSConstants.S_OK;
        }

        public int IdIcoLogoForAboutbox(out uint pIdIco)
        {
            pIdIco = 400;
            return VSConstants.S_OK;
        }

        public int OfficialName(out string pbstrName)
        {
            pbstrName = IBM.WSRR.VSPackage.NLS.WSRRProperties.PackageName;
            return VSConstants.S_OK;
        }

        public int ProductDetails(out string pbstrProductDetails)
        {
            pbstrProductDetails = IBM.WSRR.VSPackage.NLS.WSRRProperties.PackageDescription;
            return VSConstants.S_OK;
        }

        public int ProductID(out string pbstrPID)
        {
            pbstrPID = IBM.WSRR.VSPackage.NLS.WSRRProperties.PackageVersion;
            return VSConstants.S_OK;
        }

        #endregion


        #region IOleCommandTarget Members

        /// <summary>
        /// The commands of this group are supported and enabled, and get their menu text. Queries
        /// for several commands at once in this group receive the generic menu text. Any other
        /// group is unknown here.
        /// </summary>
        int IOleCommandTarget.QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            if (pguidCmdGroup == GuidList.guidWSRRPackageCmdSet)
            {                
                for (int i = 0; i < cCmds; i++)
                {
                    prgCmds[i].cmdf = (uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED);
                }
                if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRWindowTool)
                {
                    SetText(pCmdText, WSRRProperties.Menu_LaunchServiceRegistryWindow);                    
                    return VSConstants.S_OK;
                }                
                else if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRPublishFiles)
                {
                    SetText(pCmdText, WSRRProperties.Menu_PublishAsDocument); 
                    return VSConstants.S_OK;
                }
                else if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRPublishCollection)
                {
                    SetText(pCmdText, WSRRProperties.Menu_PublishAsCollection);                   
                    return VSConstants.S_OK;                    
                }
                else
                {                    
                    SetText(pCmdText, WSRRProperties.Menu_ServiceRegistry);    
                    return VSConstants.S_OK;                    
                }
            }
            return (int)Microsoft.VisualStudio.OLE.Interop.Constants.OLECMDERR_E_UNKNOWNGROUP;
        }

        /// <summary>
        /// Writes text straight into the caller's OLECMDTEXT buffer; a zero pointer means the
        /// shell asked for status without a text buffer, so there is nothing to fill. Text is cut to cwBuf-1 chars to leave room for the terminating
        /// null. For a cwBuf of 10 and a 20-char name, 9 chars are copied, a null goes at byte
        /// offset 18, and cwActual becomes 10.
        /// </summary>
        private void SetText(IntPtr pCmdTextInt, String text)
        {
            if (pCmdTextInt == IntPtr.Zero)
            {
                return;
            }
            OLECMDTEXT pCmdText = (OLECMDTEXT)Marshal.PtrToStructure(pCmdTextInt, typeof(OLECMDTEXT));
            char[] name = text.ToCharArray();
            IntPtr pText = Marshal.OffsetOf(typeof(OLECMDTEXT), "rgwz");
            IntPtr pCount = Marshal.OffsetOf(typeof(OLECMDTEXT), "cwActual");
            int chars = Math.Min((Int32)pCmdText.cwBuf - 1, name.Length);
            Marshal.Copy(name, 0, (IntPtr)((long)pCmdTextInt + (long)pText), chars);
            Marshal.WriteInt16((IntPtr)((long)pCmdTextInt + (long)pText + (chars * 2)), 0); 
            Marshal.WriteInt32((IntPtr)((long)pCmdTextInt + (long)pCount), chars + 1);  
        }

        #endregion

        public static String usersWSRRStore;
    }
}
