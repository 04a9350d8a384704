using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using IBM.WSRR.VSPackage.SRView;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage
{
    /// <summary>
    ///     This class implements a tool window.
    /// </summary>
    [Guid(GuidList.guidWSRRPackageWindowString)]
    public class ServiceRegistryWindow : ToolWindowPane
    {

        #region Fields

        /// <summary>
        /// Instance of ServiceRegistryCacheControl.
        /// </summary>
        private ServiceRegistryCacheControl control;

        #endregion

        #region Constructors and Destructors


        /// <summary>
        /// Default constructor of the service registry tool window.
        /// </summary>
        public ServiceRegistryWindow() : base(null)
        {
            this.Caption = WSRRProperties.WSRRWindowTitle;
            // The bitmap strip is loaded from the package resources by this id, and BitmapIndex
            // selects its first image.
            this.BitmapResourceID = 900;
            this.BitmapIndex = 0;
            // The control is created once and is given this pane, so it can reach Visual Studio
            // services through GetVsService. Window returns the same instance for the pane's
            // lifetime.
            this.control = new ServiceRegistryCacheControl(this);
        }

        #endregion


        #region Properties

        /// <summary>
        /// IWin32Window reference, implemented by ServiceRegistryCacheControl.
        /// </summary>
        public override IWin32Window Window
        {
            get
            {
                return control;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get ServiceRegistryCacheControl which control this window.
        /// </summary>
        /// <returns>
        /// Instance of ServiceRegistryCacheControl.
        /// </returns>
        public ServiceRegistryCacheControl GetControl()
        {
            return control;
        }

        /// <summary>
        /// Obtains a specified service from Visual Studio.
        /// </summary>
        /// <param name="service">The type of service to retrieve.</param>
        /// <returns>
        /// An instance of the service, or null if the service cannot be found.
        /// </returns>
        internal object GetVsService(Type service)
        {
            // This exposes the pane's protected GetService to the rest of the package. It returns
            // null when the service is not available.
            return GetService(service);
        }
        #endregion
    }
}
