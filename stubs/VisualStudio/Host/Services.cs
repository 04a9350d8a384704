// Stands in for Visual Studio's global service provider, the one a package is sited with:
// IMenuCommandService (an OleMenuCommandService), EnvDTE.DTE, SVsUIShell (IVsUIShell, whose
// FindToolWindow gives the Properties window) and STrackSelection (ITrackSelection, whose
// OnSelectChange puts the selection in the Properties window's PropertyGrid).
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualStudio.Host
{
    public class Services : IServiceProvider, IVsUIShell, ITrackSelection
    {
        /// <summary>Persistence slot of Visual Studio's Properties window.</summary>
        public static readonly Guid PropertiesWindow = new Guid("EEFA5220-E298-11D0-8F78-00A0C9110057");

        private const uint FTW_fForceCreate = 0x00080000;
        private const int E_FAIL = unchecked((int)0x80004005);

        private readonly OleMenuCommandService commandService;
        private readonly Dte dte;
        private readonly PropertyGrid propertyGrid = new PropertyGrid();
        private WindowFrame propertiesFrame;

        public Services(Dte dte)
        {
            this.dte = dte;
            commandService = new OleMenuCommandService(this);
        }

        public OleMenuCommandService CommandService
        {
            get { return commandService; }
        }

        /// <summary>What the Properties window shows.</summary>
        public PropertyGrid PropertyGrid
        {
            get { return propertyGrid; }
        }

        public object GetService(Type serviceType)
        {
            // Only these service types are served, and any other gives null, whereas Visual
            // Studio's own provider offers many more.
            if (serviceType == typeof(IMenuCommandService))
            {
                return commandService;
            }
            if (serviceType == typeof(EnvDTE.DTE))
            {
                return dte;
            }
            if (serviceType == typeof(SVsUIShell) || serviceType == typeof(STrackSelection))
            {
                return this;
            }
            return null;
        }

        public int FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame)
        {
            ppWindowFrame = null;
            // Only the Properties window's slot is known here, and any other slot fails with
            // E_FAIL. Visual Studio's shell also finds tool windows that packages register.
            if (rguidPersistenceSlot != PropertiesWindow)
            {
                return E_FAIL;
            }
            if (propertiesFrame == null && (grfFTW & FTW_fForceCreate) != 0)
            {
                propertiesFrame = new WindowFrame("Properties", propertyGrid);
                propertiesFrame.ClientSize = new System.Drawing.Size(320, 420);
                propertiesFrame.Left += 660;
            }
            ppWindowFrame = propertiesFrame;
            return VSConstants.S_OK;
        }

        public int OnSelectChange(object pSC)
        {
            ICollection selected = ((SelectionContainer)pSC).SelectedObjects;
            object[] objects = new object[selected == null ? 0 : selected.Count];
            if (selected != null)
            {
                selected.CopyTo(objects, 0);
            }
            propertyGrid.SelectedObjects = objects;
            return VSConstants.S_OK;
        }
    }
}
