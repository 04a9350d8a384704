// Stand-in for the Visual Studio SDK's Microsoft.VisualStudio.Shell (the managed package framework):
// only the types and members the package calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

[assembly: InternalsVisibleTo("VisualStudio.Host")]

namespace Microsoft.VisualStudio.Shell
{
    public enum VsDockStyle { none, MDI, Float, Linked, Tabbed, AlwaysFloat }

    public enum ToolWindowOrientation { none, Top, Left, Right, Bottom }

    /// <summary>
    /// Stands in for the managed package framework's Package: Visual Studio sites it (SetSite, as
    /// IVsPackage.SetSite), which calls Initialize; services come from the site.
    /// </summary>
    public abstract class Package : IServiceProvider
    {
        private IServiceProvider site;
        private readonly Hashtable toolWindows = new Hashtable();

        /// <summary>Folder where the package keeps its per-user data; Visual Studio sets it.</summary>
        public string UserLocalDataPath { get; set; }

        public void SetSite(IServiceProvider serviceProvider)
        {
            site = serviceProvider;
            Initialize();
        }

        protected virtual void Initialize() { }

        protected object GetService(Type serviceType)
        {
            return site == null ? null : site.GetService(serviceType);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Returns the pane of that type and id; with create set, makes it the first time, sites it
        /// with the package's site and gives it a frame that shows its Window.
        /// </summary>
        public ToolWindowPane FindToolWindow(Type toolWindowType, int id, bool create)
        {
            string key = toolWindowType.FullName + "#" + id;
            ToolWindowPane pane = (ToolWindowPane)toolWindows[key];
            if (pane == null && create)
            {
                pane = (ToolWindowPane)Activator.CreateInstance(toolWindowType);
                pane.Site(site);
                pane.Frame = new WindowFrame(pane.Caption, (Control)pane.Window);
                toolWindows[key] = pane;
            }
            return pane;
        }
    }

    /// <summary>
    /// Stands in for a Visual Studio window frame (IVsWindowFrame): a window that shows one
    /// control. Closing it hides it, as closing a tool window does.
    /// </summary>
    public sealed class WindowFrame : Form, IVsWindowFrame
    {
        private bool activate = true;

        public WindowFrame(string caption, Control content)
        {
            Text = caption;
            ClientSize = new System.Drawing.Size(640, 420);
            StartPosition = FormStartPosition.Manual;
            // Docked below Visual Studio's main window, the first window opened.
            if (Application.OpenForms.Count > 0)
            {
                Form main = Application.OpenForms[0];
                Owner = main;
                Location = new System.Drawing.Point(main.Left, main.Bottom);
            }
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
        }

        public int Show()
        {
            activate = true;
            base.Show();
            Activate();
            return VSConstants.S_OK;
        }

        public int ShowNoActivate()
        {
            activate = false;
            base.Show();
            return VSConstants.S_OK;
        }

        protected override bool ShowWithoutActivation
        {
            get { return !activate; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Stands in for the managed package framework's ToolWindowPane.
    /// </summary>
    public class ToolWindowPane : IServiceProvider
    {
        private IServiceProvider provider;

        public ToolWindowPane(IServiceProvider provider)
        {
            this.provider = provider;
        }

        public string Caption { get; set; }
        public int BitmapResourceID { get; set; }
        public int BitmapIndex { get; set; }
        public object Content { get; set; }
        public object Frame { get; set; }

        public virtual IWin32Window Window
        {
            get { return Content as IWin32Window; }
        }

        internal void Site(IServiceProvider serviceProvider)
        {
            provider = serviceProvider;
        }

        protected virtual object GetService(Type serviceType)
        {
            return provider == null ? null : provider.GetService(serviceType);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }
    }

    /// <summary>
    /// Stands in for the managed package framework's DialogPage, a page of Tools > Options. The
    /// options dialog reads Window, activates the page, applies it on OK and closes it.
    /// </summary>
    public class DialogPage : Component
    {
        public class PageApplyEventArgs : EventArgs { }

        protected virtual IWin32Window Window
        {
            get { return null; }
        }

        protected virtual void OnActivate(CancelEventArgs e) { }

        protected virtual void OnClosed(EventArgs e) { }

        protected virtual void OnApply(PageApplyEventArgs e) { }

        // What the options dialog calls.
        internal IWin32Window PageWindow
        {
            get { return Window; }
        }

        internal void Activate()
        {
            OnActivate(new CancelEventArgs());
        }

        internal void Apply()
        {
            OnApply(new PageApplyEventArgs());
        }

        internal void Close()
        {
            OnClosed(EventArgs.Empty);
        }
    }

    public class OleMenuCommand : MenuCommand
    {
        public OleMenuCommand(EventHandler invokeHandler, CommandID id) : base(invokeHandler, id) { }
    }

    /// <summary>
    /// Stands in for the managed package framework's OleMenuCommandService: commands are added
    /// under their CommandID, and GlobalInvoke runs the one registered under an id.
    /// </summary>
    public class OleMenuCommandService : MenuCommandService
    {
        public OleMenuCommandService(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    /// <summary>
    /// Stands in for the managed package framework's SelectionContainer: the objects handed to
    /// ITrackSelection.OnSelectChange, which the Properties window shows.
    /// </summary>
    public class SelectionContainer
    {
        public ICollection SelectedObjects { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class RegistrationAttribute : Attribute { }

    public sealed class PackageRegistrationAttribute : RegistrationAttribute
    {
        public bool UseManagedResourcesOnly { get; set; }
    }

    public sealed class InstalledProductRegistrationAttribute : RegistrationAttribute
    {
        public InstalledProductRegistrationAttribute(bool useInterface, string productName, string productDetails, string productId) { }
        public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId) { }
        public int IconResourceID { get; set; }
    }

    public sealed class ProvideMenuResourceAttribute : RegistrationAttribute
    {
        public ProvideMenuResourceAttribute(short resourceID, int version) { ResourceID = resourceID.ToString(); }
        public ProvideMenuResourceAttribute(string resourceID, int version) { ResourceID = resourceID; }
        public string ResourceID { get; private set; }
    }

    public sealed class ProvideOptionPageAttribute : RegistrationAttribute
    {
        public ProvideOptionPageAttribute(Type pageType, string categoryName, string pageName, short categoryResourceID, short pageNameResourceID, bool supportsAutomation)
        {
            PageType = pageType;
            CategoryName = categoryName;
            PageName = pageName;
        }
        public Type PageType { get; private set; }
        public string CategoryName { get; private set; }
        public string PageName { get; private set; }
    }

    public sealed class ProvideProfileAttribute : RegistrationAttribute
    {
        public ProvideProfileAttribute(Type objectType, string categoryName, string objectName, short categoryResourceID, short objectNameResourceID, bool isToolsOptionPage) { }
    }

    public sealed class ProvideToolWindowAttribute : RegistrationAttribute
    {
        public ProvideToolWindowAttribute(Type toolType) { ToolType = toolType; }
        public Type ToolType { get; private set; }
        public VsDockStyle Style { get; set; }
        public ToolWindowOrientation Orientation { get; set; }
    }

    public sealed class ProvideAutoLoadAttribute : RegistrationAttribute
    {
        public ProvideAutoLoadAttribute(string cmdUiContextGuid) { }
    }

    public sealed class ProvideLoadKeyAttribute : RegistrationAttribute
    {
        public ProvideLoadKeyAttribute(string minimumEdition, string productVersion, string productName, string companyName, short resourceId) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultRegistryRootAttribute : Attribute
    {
        public DefaultRegistryRootAttribute(string root) { }
    }
}
