// Stand-in for the Visual Studio SDK's interop types (Microsoft.VisualStudio.Shell.Interop,
// Microsoft.VisualStudio.OLE.Interop, Microsoft.VisualStudio): only the members the package calls.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio
{
    public static class VSConstants
    {
        public const int S_OK = 0;
    }

    public static class ErrorHandler
    {
        public static int ThrowOnFailure(int hr)
        {
            if (hr < 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
            return hr;
        }
    }
}

namespace Microsoft.VisualStudio.OLE.Interop
{
    /// <summary>
    /// Only SUPPORTED and ENABLED are declared here; the SDK's OLECMDF also has LATCHED, NINCHED,
    /// INVISIBLE and DEFHIDEONCTXTMENU.
    /// </summary>
    [Flags]
    public enum OLECMDF
    {
        OLECMDF_SUPPORTED = 1,
        OLECMDF_ENABLED = 2
    }

    public static class Constants
    {
        public const int OLECMDERR_E_UNKNOWNGROUP = unchecked((int)0x80040104);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OLECMD
    {
        public uint cmdID;
        public uint cmdf;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OLECMDTEXT
    {
        public uint cmdtextf;
        public uint cwActual;
        public uint cwBuf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public char[] rgwz;
    }

    public interface IOleCommandTarget
    {
        int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText);
    }
}

namespace Microsoft.VisualStudio.Shell.Interop
{
    public interface IVsWindowFrame
    {
        int Show();
        int ShowNoActivate();
    }

    public interface IVsUIShell
    {
        int FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame);
    }

    public interface SVsUIShell { }

    public interface ITrackSelection
    {
        int OnSelectChange(object pSC);
    }

    public interface STrackSelection { }

    public interface IVsInstalledProduct
    {
        int IdBmpSplash(out uint pIdBmp);
        int IdIcoLogoForAboutbox(out uint pIdIco);
        int OfficialName(out string pbstrName);
        int ProductDetails(out string pbstrProductDetails);
        int ProductID(out string pbstrPID);
    }
}
