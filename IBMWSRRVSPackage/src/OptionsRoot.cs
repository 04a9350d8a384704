using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using IBM.WSRR.VSPackage.ToolsOptionsPages;

namespace IBM.WSRR.VSPackage
{

    /// <summary>
    /// This DialogPage subclass is used to encapsulate WSRR package-wide options, such
    /// as the location references to WSRR istances.
    /// </summary>
    [System.Runtime.InteropServices.Guid(OptionsRoot.GuidOptionsRoot)]
    public class OptionsRoot : DialogPage
    {

        /// <summary>
        /// Guid for the optionRoot.
        /// </summary>
        public const string GuidOptionsRoot = "130DFABC-A251-48f6-A8D3-38F8E8AF8014";

        // Custom control that handles what is displayed in the Options Dialog page.
        private OptionsRootControl wsrrComposite;


        // DialogPage Method called when dialog is activated, in our case, everytime options is called and everytime
        // selecteButton is selected.
        protected override System.Windows.Forms.IWin32Window Window
        {
            get
            {

                // A new control is built on every read of Window, replacing the earlier reference,
                // so OnActivate fills whichever control was created last.
                wsrrComposite = new OptionsRootControl();
                wsrrComposite.Location = new System.Drawing.Point(0, 0);

                return wsrrComposite;
            }
        }

        private bool loadedState;

        protected override void OnActivate(CancelEventArgs e)
        {
            // Relies on Window having been read first. The flag stops rows being added twice to
            // the same control, and OnClosed and OnApply clear it so the next activation reloads
            // from the file.
            if (!loadedState)
            {

                // load our global variables from the serialized file
                IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations.INSTANCE.load();

                // custom populate the WSRR Location table with WSRR Location References.
                System.Collections.Generic.List<string> nameList = IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations.INSTANCE.WsrrReferenceAliases;
                IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations pwsrrLocations = IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations.INSTANCE;
                foreach (string name in nameList)
                {

                    wsrrComposite.addReferenceRow(name,pwsrrLocations.getProtocolHostPortForAliasName(name),
                        pwsrrLocations.getDescriptionForAliasName(name));

                }

                // indicate we don't need to be reloaded next time.
                loadedState = true;

            }
        }


        protected override void OnClosed(EventArgs e)
        {
            loadedState = false;  // we need to reload the DialogState next time.
        }


        protected override void  OnApply(DialogPage.PageApplyEventArgs e)
        {
            // Save runs before the browser reset so the reset works from the locations just
            // written.
            IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations.INSTANCE.save();

            // force the common Repository Browser to reevaluate the references in the Options dialog
            loadedState = false;  // indicate we need to be reloaded next time we get called.


            //
            // Force the Common shared UI piece (Repository Browser) to redo the relationship structure.
            // Leave the Project areas in place.
            //
            IBM.WSRR.VSPackage.SRView.ServiceRegistryCacheControl.resetCommandManagers(  
                IBM.WSRR.VSPackage.WSRRLocationReferences.WSRRLocations.INSTANCE.DefaultAliasName, null);
        }

        private string defaultAlias = string.Empty;

        public string DefaultAlias
        {
            get { return defaultAlias; }
            set { defaultAlias = value; }
        }
    }
}
