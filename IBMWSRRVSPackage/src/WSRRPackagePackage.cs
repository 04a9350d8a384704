namespace IBM.WSRR.VSPackage
{
    using System;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Collections;
    using System.IO;

    using EnvDTE;

    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.OLE.Interop;
    
    using IBM.WSRR.VSPackage.SRConnection;
    using IBM.WSRR.VSPackage.SRWizard;
    using IBM.WSRR.VSPackage.NLS;


    // **************************************************************
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// </summary>
    ///
    /// <remarks>
    /// The minimum requirement for a class to be considered a valid package for
    /// Visual Studio is to implement the IVsPackage interface and register itself with
    /// the shell. This package uses the helper classes defined inside the Managed
    /// Package Framework (MPF) to do it: it derives from the Package class
    /// that provides the implementation of the IVsPackage interface and uses the
    /// registration attributes defined in the framework to register itself and
    /// its components with the shell.
    /// </remarks>
    ///
    [InstalledProductRegistrationAttribute("#110", "#112", "1.3.0.0")]
    [ProvideMenuResourceAttribute("Menus.ctmenu", 1)]
    [ProvideToolWindowAttribute(typeof(ServiceRegistryWindow))]
    [PackageRegistrationAttribute(UseManagedResourcesOnly = true)]
    [Guid("e9065d8b-0853-41b7-8b11-1da915f2dbd6")]

    [ProvideOptionPage(typeof(OptionsRoot), "WSRROptions", "Locations", 6101,
                     6100,
                     true)]

    [ProvideProfile(typeof(OptionsRoot), "WSRROptions", "Locations", 6101,
                     6100,
                     true)]

    public sealed class WSRRPackagePackage : Package, IOleCommandTarget
    {
        /// <summary>Class name for tracing.</summary>
        private static string CLASS_NAME = typeof(WSRRPackagePackage).FullName;

        /// <summary>Path name of the root for WSRR workspace store.</summary>
        public static string usersWSRRStore = null;

        #region Package Members

    /// <summary>
    /// Default constructor of the package.
    /// Inside this method you can place any initialization code that does not require
    /// any Visual Studio service because at this point the package object is created but
    /// not sited yet inside Visual Studio environment. The place to do all the other
    /// initialization is the Initialize method.
    /// </summary>
    public WSRRPackagePackage()
    {
      const string method = "ShowToolWindow";
      WSRRTrace.entry(CLASS_NAME, method);
      WSRRTrace.exit(CLASS_NAME, method);
    }

    /// <summary>
    /// Event handler for the Tool Window menu option.
    /// </summary>
    private void ShowToolWindow(object sender, EventArgs e)
    {
      const string method = nameof(ShowToolWindow);
      object[] parms = { sender, e };
      WSRRTrace.entry(CLASS_NAME, method, parms);
        // Get the instance number 0 of this tool window. This window is single instance so this instance
        // is actually the only one.
        // The last flag is set to true so that if the tool window does not exist it will be created.
        ToolWindowPane window = this.FindToolWindow(typeof(MyToolWindow), 0, true);
        if ((null == window) || (null == window.Frame))
        {
            throw new NotSupportedException(Res.CanNotCreateWindow);
        }
        IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
        Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.Show());
      WSRRTrace.exit(CLASS_NAME, method);
    }

    /// <summary>
    /// Event handler for the Service Registry Window menu option.
    /// </summary>
    private void ShowWSRRWindow(object sender, EventArgs e)
    {
      const string method = nameof(ShowWSRRWindow);
      object[] parms = { sender, e };
      WSRRTrace.entry(CLASS_NAME, method, parms);
      this.ShowWSRRWindow();
      WSRRTrace.exit(CLASS_NAME, method);
    }

        /// <summary>
        /// Finds the Service Registry Window
        /// </summary>
        private ServiceRegistryWindow ShowWSRRWindow()
        {
          const string method = nameof(ShowWSRRWindow);
          WSRRTrace.entry(CLASS_NAME, method);
            // Get the instance number 0 of this tool window. This window is single instance so this instance
            // is actually the only one.
            // The last flag is set to true so that if the tool window does not exist it will be created.
            ToolWindowPane window = this.FindToolWindow(typeof(ServiceRegistryWindow), 0, true);
            if ((null == window) || (null == window.Frame))
            {
                throw new COMException(WSRRProperties.CanNotCreateWSRRWindow);
            }
            IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
            Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.Show());
          WSRRTrace.exit(CLASS_NAME, method, window);
            // The cast holds because the pane was looked up by the ServiceRegistryWindow type.
            return (ServiceRegistryWindow)window;
        }

    /////////////////////////////////////////////////////////////////////////
    // Overriden Package Implementation
    #region Package Members

    /// <summary>
    /// Initialization of the package; this method is called right after the package is sited, so this is the place
    /// where you can put all the initialization code that rely on services provided by VisualStudio.
    /// </summary>
    protected override void Initialize()
    {
      const string method = nameof(Initialize);
      WSRRTrace.entry(CLASS_NAME, method);
      // UserLocalDataPath and GetService need the package to be sited, so they come after
      // base.Initialize.
      base.Initialize();
            // Path for workspace store
            usersWSRRStore = Path.Combine(UserLocalDataPath, "WSRR");

      // Add our command handlers for menu (commands must exist in the .vsct file)
      OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
      // With no menu command service, no commands are added and the menu items do nothing.
      if (null != mcs)
      {
        // Create the command for the tool window
        CommandID wsrrWindowCommandID = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRWindowTool);
        MenuCommand wsrrWindowMenuItem = new MenuCommand(ShowWSRRWindow, wsrrWindowCommandID);
        mcs.AddCommand(wsrrWindowMenuItem);


        CommandID publishFileCommandID = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRPublishFiles);
        OleMenuCommand publishFileMenuItem = new OleMenuCommand(new EventHandler(PublishFileCallback), publishFileCommandID);
        mcs.AddCommand(publishFileMenuItem);

        CommandID publishCollectionCommandID = new CommandID(GuidList.guidWSRRPackageCmdSet, (int)PkgCmdIDList.cmdidWSRRPublishCollection);
        OleMenuCommand publishCollectionMenuItem = new OleMenuCommand(new EventHandler(PublishCollectionCallback), publishCollectionCommandID);
        mcs.AddCommand(publishCollectionMenuItem);
      }
      WSRRTrace.exit(CLASS_NAME, method);
    }
    #endregion


    /// <summary>
    /// Callback for the Publish As Document menu option
    /// </summary>
    private void PublishFileCallback(object sender, EventArgs e)
    {
      const string method = nameof(PublishFileCallback);
      object[] parms = { sender, e };
      WSRRTrace.entry(CLASS_NAME, method, parms);
            DTE dte = GetService(typeof(DTE)) as DTE;
            CreateNewDocumentsInSRWizard wizard = new CreateNewDocumentsInSRWizard(dte, true);
            DialogResult dialogResult = wizard.ShowDialog();
            // Cancelling the wizard leaves the registry untouched and shows nothing.
            if (dialogResult == DialogResult.OK)
            {
                ServiceRegistryWindow registryWindow = this.ShowWSRRWindow();
                if (registryWindow != null)
                {
                    // Retrieve the published documents only if the publish is successful
                    ArrayList references = new ArrayList();
                    bool success = registryWindow.GetControl().ExecuteCommands(wizard.GetCommands(), WSRRProperties.DocumentCreate, references);
                    if (success)
                    {
                        // One retrieve query per reference; if no references come back, an empty
                        // query array is passed.
                        WSRRCommand[] queryCommands = new WSRRCommand[references.Count];
                        for (int i = 0; i < references.Count; i++)
                        {
                            WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
                            command.SetOperationName("retrieve");
                            command.SetArguments(new object[] { references[i] });
                            queryCommands[i] = command;
                        }
                        registryWindow.GetControl().ExecuteQueryCommands(queryCommands, WSRRProperties.SRSearch_DialogResult, new ArrayList());
                    }
                    else
                    {
                        // The control's error message is appended to the failure text so the cause
                        // is shown to the user.
                        MessageBox.Show(registryWindow.GetControl(), WSRRProperties.SR_PUTS_FAILURE + registryWindow.GetControl().GetErrorMessage(), WSRRProperties.SR_PUTS_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

      WSRRTrace.exit(CLASS_NAME, method);
    }

    /// <summary>
    /// Callback for the Publish As Collection menu option
    /// </summary>
    private void PublishCollectionCallback(object sender, EventArgs e)
    {
      const string method = nameof(PublishCollectionCallback);
      object[] parms = { sender, e };
      WSRRTrace.entry(CLASS_NAME, method, parms);
      DTE dte = GetService(typeof(DTE)) as DTE;
            // The false flag selects the collection flow; the document flow above passes true.
            CreateNewDocumentsInSRWizard wizard = new CreateNewDocumentsInSRWizard(dte, false);
            DialogResult dialogResult = wizard.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // The second wizard builds the collection from the base object chosen in the
                // first, so it runs only after the first is confirmed.
                CreateGenericObjectWizard createWizard = new CreateGenericObjectWizard(wizard.GetBaseObjectItem());
                dialogResult = createWizard.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    ServiceRegistryWindow registryWindow = this.ShowWSRRWindow();
                    ArrayList references = new ArrayList();
                    bool success = registryWindow.GetControl().ExecuteCommands(createWizard.GetCommands(), WSRRProperties.SR_CREATE_COLLECTION_ACTION, references);
                    if (success)
                    {
                        // The new collection is fetched for display only when exactly one
                        // reference comes back, but the success message is shown in every
                        // successful case.
                        if(references.Count == 1) // Only single collection
                        {
                          WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
                          command.SetOperationName("retrieve");
                          // The reference is passed as its string form here, while the document
                          // flow passes the reference object itself.
                          command.SetArguments(new object[] { references[0].ToString() });
                          registryWindow.GetControl().ExecuteRetrieveCommands(new WSRRCommand[] { command });
                       }
                        MessageBox.Show(registryWindow.GetControl(), WSRRProperties.SR_UPDATE_COLLECTION_SUCCESS, WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(registryWindow.GetControl(), WSRRProperties.SR_UPDATE_COLLECTION_FAILURE + registryWindow.GetControl().GetErrorMessage(), WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

      WSRRTrace.exit(CLASS_NAME, method);
    }


    int IOleCommandTarget.QueryStatus(ref System.Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
    {
      // Text is set only when exactly one command is queried; any other count or command id in
      // this group gets the Service Registry menu label. The group's commands are supported and
      // enabled.
      if (pguidCmdGroup == GuidList.guidWSRRPackageCmdSet) {
        for (int i = 0; i < cCmds; i++) {
          prgCmds[i].cmdf = (uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED);
        }
        // These ids must match the ones registered in Initialize and the command table.
        if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRWindowTool) {
          SetText(pCmdText, IBM.WSRR.VSPackage.NLS.WSRRProperties.Menu_LaunchServiceRegistryWindow);
          return VSConstants.S_OK;
        } else if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRPublishFiles) {
           SetText(pCmdText, IBM.WSRR.VSPackage.NLS.WSRRProperties.Menu_PublishAsDocument);
           return VSConstants.S_OK;
        } else if (cCmds == 1 && prgCmds[0].cmdID == PkgCmdIDList.cmdidWSRRPublishCollection) {
           SetText(pCmdText, IBM.WSRR.VSPackage.NLS.WSRRProperties.Menu_PublishAsCollection);
           return VSConstants.S_OK;
        } else {
          SetText(pCmdText, IBM.WSRR.VSPackage.NLS.WSRRProperties.Menu_ServiceRegistry);
          return VSConstants.S_OK;
        }
      }
      // Commands outside this package's group are not this package's to answer.
      return (int)Microsoft.VisualStudio.OLE.Interop.Constants.OLECMDERR_E_UNKNOWNGROUP;
    }

    private void SetText(IntPtr pCmdTextInt, string text) {
      // A zero pointer means the shell asked for status without a text buffer, so there is nothing
      // to fill.
      if (pCmdTextInt == IntPtr.Zero) {
        return;
      }
      // Only cwBuf is read from this copy; all writes below go through the original pointer.
      OLECMDTEXT pCmdText = (OLECMDTEXT)Marshal.PtrToStructure(pCmdTextInt, typeof(OLECMDTEXT));
      char[] menuText = text.ToCharArray();
      IntPtr rgwz = Marshal.OffsetOf(typeof(OLECMDTEXT), "rgwz");
      IntPtr cwActual = Marshal.OffsetOf(typeof(OLECMDTEXT), "cwActual");

      // One slot of cwBuf is kept for the terminating null, so a 14-character label in a
      // 10-character buffer is cut to 9 characters plus the terminator.
      int len = Math.Min((int)pCmdText.cwBuf - 1, menuText.Length);

      // The text goes straight into the caller's unmanaged OLECMDTEXT because rgwz is an inline
      // array that the copy read by PtrToStructure cannot write back to.
      Marshal.Copy(menuText, 0, (IntPtr)((long) pCmdTextInt + (long)rgwz), len);
      // Each UTF-16 character is 2 bytes, so the terminator sits len * 2 bytes past the start of
      // rgwz.
      Marshal.WriteInt16((IntPtr)((long)pCmdTextInt + (long)rgwz + len * 2), (Int16)0);
      // cwActual counts the terminator as well, so it is always len + 1.
      Marshal.WriteInt32((IntPtr)((long)pCmdTextInt + (long)cwActual), len + 1);
    }
    #endregion
}

    /// <summary>
    /// Writes timestamped trace lines through System.Diagnostics.Trace, filtered by the
    /// WSRRTraceLevelSwitch switch from the application configuration.
    /// </summary>
    static class WSRRTrace
    {
      static System.Diagnostics.TraceSwitch traceSwitch = new System.Diagnostics.TraceSwitch("WSRRTraceLevelSwitch", "WSRR trace");

      /// <summary>
      /// Placeholders are timestamp, class, method and detail; "&gt;" marks entry, "&lt;" return,
      /// "I" information and "E" errors.
      /// </summary>
      static string TEXT_ENTRY  = "{0}: > {1} {2} ENTRY {3}";
      static string TEXT_EXIT   = "{0}: < {1} {2} RETURN {3}";
      static string TEXT_TRACE  = "{0}: I {1} {2} : {3}";
      static string TEXT_ERROR  = "{0}: E {1} {2} ERROR: {3}";
      static string TEXT_THROWING = "{0}: E {1} {2} THROW: {3}";
      static string TEXT_FFDC   = "{0}: E {1} {2} CAUGHT: {3}, {4}";

      /// <summary>
      /// Sortable millisecond format; with the invariant culture the timestamp keeps the same shape
      /// on every locale.
      /// </summary>
      static String TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";
      static CultureInfo local    { get { return CultureInfo.CurrentCulture; } }
      static CultureInfo invariant= CultureInfo.InvariantCulture;

      /// <summary>Enter is called at the start of a method</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="parameters">the parameters this method was called with</param>
      public static void entry(string className, string methodName, params object[] parameters)
      {
        // Entry and exit lines appear only at Verbose level, so the parameter string is built only
        // when it will be written.
        if ( traceSwitch.TraceVerbose )
        {
          string parms = "";
          if (parameters != null)
          {
            foreach(object p in parameters)
            {
              // Each parameter is followed by ", ", so the list ends with a trailing separator.
              parms += makeString(p) + ", ";
            }
          }
          // Timestamps are in UTC, not local time.
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_ENTRY, now, className, methodName, parms ) );
        }
      }

      /// <summary>Return is called at the end of a method</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="ret">the object the method is returning, if any</param>
      public static void exit(string className, string methodName, object ret = null)
      {
        if ( traceSwitch.TraceVerbose )
        {
          if (ret != null)
          {
            ret = makeString(ret);
          }
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          // A null return value formats as empty text.
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_EXIT, now, className, methodName, ret) );
        }
      }

      /// <summary>A general log point</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="message">the message to put into the log</param>
      public static void logp(string className, string methodName, string message)
      {
        // General log points need at least the Info level.
        if ( traceSwitch.TraceInfo )
        {
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_TRACE, now, className, methodName, message ) );
        }
      }

      /// <summary>An error log point</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="message">the message to put into the log</param>
      public static void error(string className, string methodName, string message)
      {
        // Error, throwing and captured-exception lines are written from the Error level upward.
        if ( traceSwitch.TraceError )
        {
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_ERROR, now, className, methodName, message ) );
        }
      }

      /// <summary>An exception is being thrown</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="ex">the exception to put into the log message</param>
      public static void throwing(string className, string methodName, System.Exception ex)
      {
        if ( traceSwitch.TraceError )
        {
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_THROWING, now, className, methodName, ex.Message) );
        }
      }

      /// <summary>An exception has been caught</summary>
      /// <param name="className">name of the calling class</param>
      /// <param name="methodName">name of the calling method</param>
      /// <param name="ex">the exception to put into the log message</param>
      public static void captureException(string className, string methodName, System.Exception ex)
      {
        if ( traceSwitch.TraceError )
        {
          String now = DateTime.UtcNow.ToString(TIME_FORMAT, invariant);
          // The stack trace goes on the same trace line after the message.
          System.Diagnostics.Trace.WriteLine( String.Format( local, TEXT_FFDC, now, className, methodName, ex.Message, ex.StackTrace) );
        }
      }

      /// <summary>
      /// Returns null for null input; arrays become their elements joined by commas in brackets,
      /// for example [a,b,c], and anything else uses ToString.
      /// </summary>
      private static String makeString(object obj)
      {
        string val = null;
        if (obj != null)
          {
            if (obj is System.Array)
            {
              System.Array ar = (System.Array)obj;
              // Elements are joined without spaces; a null element adds nothing between its
              // commas.
              val = "["+String.Join(",", System.Linq.Enumerable.Cast<object>(ar))+"]";
            }
            else
            {
              val = obj.ToString();
            }
          }
        return val;
      }
    }
}
