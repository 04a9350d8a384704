using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using System.Diagnostics.CodeAnalysis;

namespace IBM.WSRR.VSPackage
{
    /// <summary>
    /// This class implements the tool window exposed by this package and hosts a user control.
    ///
    /// In Visual Studio tool windows are composed of a frame (implemented by the shell) and a pane, 
    /// usually implemented by the package implementer.
    ///
    /// This class derives from the ToolWindowPane class provided from the MPF in order to use its 
    /// implementation of the IVsWindowPane interface.
    /// </summary>
    [Guid("3c2c31e9-91da-41c8-9dbe-aa35586a46d7")]
    public class MyToolWindow : ToolWindowPane
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyToolWindow"/> class.
        /// </summary>
        public MyToolWindow() :
            base(null)
        {
            // The caption comes from the resource lookup, so it follows the culture set on Res.
            this.Caption = Res.ToolWindowTitle;
            // The bitmap is looked up by resource ID 301, and the index picks an image within that
            // strip. Both must match the package's resources or the icon will not show.
            this.BitmapResourceID = 301;
            this.BitmapIndex = 1;

            // Each pane makes its own MyControl, so no state is shared between panes.
            this.Content = new MyControl();
        }
    }
}
