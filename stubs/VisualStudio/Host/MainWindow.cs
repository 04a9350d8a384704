// Stands in for Visual Studio's main window with WSRRPackage loaded: it creates the package,
// sites it (which initializes it), builds the package's menu from its command table with the
// labels and enabled state the package gives through IOleCommandTarget.QueryStatus, routes a click to the
// MenuCommand registered under that id, opens the ProvideOptionPage page from Tools > Options
// and shows IVsInstalledProduct in Help > About. It checks no load key: it has none.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using IBM.WSRR.VSPackage;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualStudio.Host
{
    public class MainWindow : Form
    {
        private const uint OLECMDTEXTF_NAME = 1;
        private const int TextBufferLength = 256;

        private readonly WSRRPackage package = new WSRRPackage();
        private readonly Services services;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly Hashtable optionPages = new Hashtable();

        public MainWindow(string solutionFolder, string[] selectedFiles, string userLocalDataPath)
        {
            Text = "Visual Studio";
            StartPosition = FormStartPosition.Manual;
            // Low enough on the screen that dialogs centred on it stay on it.
            Location = new System.Drawing.Point(0, 300);
            ClientSize = new System.Drawing.Size(980, 60);
            MainMenuStrip = menu;
            Controls.Add(menu);

            services = new Services(new Dte(solutionFolder, selectedFiles));
            package.UserLocalDataPath = userLocalDataPath;
            package.SetSite(services);

            string packageFile = new Uri(typeof(WSRRPackage).Assembly.CodeBase).LocalPath;
            LoadCommandTable(Path.Combine(Path.GetDirectoryName(packageFile), "WSRRPackage.vsct"));

            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            foreach (ProvideOptionPageAttribute page in typeof(WSRRPackage).GetCustomAttributes(typeof(ProvideOptionPageAttribute), true))
            {
                ProvideOptionPageAttribute optionPage = page;
                tools.DropDownItems.Add(new ToolStripMenuItem("Options...", null, delegate { ShowOptions(optionPage); }));
            }
            menu.Items.Add(tools);
            menu.Items.Add(new ToolStripMenuItem("Help", null, new ToolStripMenuItem("About", null, delegate { ShowAbout(); })));
        }

        public WSRRPackage Package
        {
            get { return package; }
        }

        public Services Services
        {
            get { return services; }
        }

        /// <summary>
        /// Menus whose parent is one of Visual Studio's own go on the menu bar; groups put their
        /// buttons in their parent menu.
        /// </summary>
        private void LoadCommandTable(string vsctFile)
        {
            XmlDocument vsct = new XmlDocument();
            vsct.Load(vsctFile);
            XmlNamespaceManager ns = new XmlNamespaceManager(vsct.NameTable);
            ns.AddNamespace("v", "http://schemas.microsoft.com/VisualStudio/2005-10-18/CommandTable");

            Hashtable guids = new Hashtable();
            Hashtable ids = new Hashtable();
            foreach (XmlElement guidSymbol in vsct.SelectNodes("//v:Symbols/v:GuidSymbol", ns))
            {
                guids[guidSymbol.GetAttribute("name")] = new Guid(guidSymbol.GetAttribute("value"));
                foreach (XmlElement idSymbol in guidSymbol.SelectNodes("v:IDSymbol", ns))
                {
                    ids[guidSymbol.GetAttribute("name") + ":" + idSymbol.GetAttribute("name")] = Convert.ToUInt32(idSymbol.GetAttribute("value"), 16);
                }
            }

            Hashtable menus = new Hashtable();
            foreach (XmlElement element in vsct.SelectNodes("//v:Menus/v:Menu | //v:Groups/v:Group | //v:Buttons/v:Button", ns))
            {
                string key = element.GetAttribute("guid") + ":" + element.GetAttribute("id");
                XmlElement parent = (XmlElement)element.SelectSingleNode("v:Parent", ns);
                string parentKey = parent.GetAttribute("guid") + ":" + parent.GetAttribute("id");
                ToolStripItemCollection parentItems = guids.ContainsKey(parent.GetAttribute("guid"))
                    ? (ToolStripItemCollection)menus[parentKey] : menu.Items;
                if (element.LocalName == "Group")
                {
                    menus[key] = parentItems;
                    continue;
                }

                Guid group = (Guid)guids[element.GetAttribute("guid")];
                uint id = (uint)ids[key];
                uint flags;
                // Text and enabled state are asked for once, when the menu is built, unlike Visual
                // Studio, which calls QueryStatus again whenever it shows a command, so later
                // changes in the package's state do not appear here.
                string label = QueryText(group, id, out flags);
                if (label == null)
                {
                    label = element.SelectSingleNode("v:Strings/v:ButtonText", ns).InnerText;
                }
                ToolStripMenuItem item = new ToolStripMenuItem(label);
                if (element.LocalName == "Menu")
                {
                    menus[key] = item.DropDownItems;
                }
                else
                {
                    CommandID command = new CommandID(group, (int)id);
                    // Only the enabled flag is read; visibility flags are ignored, so every button
                    // shows, whereas Visual Studio can hide one.
                    item.Enabled = (flags & (uint)OLECMDF.OLECMDF_ENABLED) != 0;
                    item.Click += delegate { services.CommandService.GlobalInvoke(command); };
                }
                // Items go in the order the file lists them; the Priority values that order
                // commands in Visual Studio are not read.
                parentItems.Add(item);
            }
        }

        /// <summary>Asks the package for a command's text, in an OLECMDTEXT buffer of unmanaged memory, and its flags.</summary>
        private string QueryText(Guid group, uint id, out uint flags)
        {
            int textOffset = Marshal.OffsetOf(typeof(OLECMDTEXT), "rgwz").ToInt32();
            int actualOffset = Marshal.OffsetOf(typeof(OLECMDTEXT), "cwActual").ToInt32();
            IntPtr buffer = Marshal.AllocHGlobal(textOffset + TextBufferLength * 2);
            try
            {
                OLECMDTEXT text = new OLECMDTEXT();
                text.cmdtextf = OLECMDTEXTF_NAME;
                text.cwBuf = TextBufferLength;
                text.rgwz = new char[1];
                Marshal.StructureToPtr(text, buffer, false);
                OLECMD[] commands = new OLECMD[] { new OLECMD() };
                commands[0].cmdID = id;
                ErrorHandler.ThrowOnFailure(((IOleCommandTarget)package).QueryStatus(ref group, 1, commands, buffer));
                flags = commands[0].cmdf;
                int actual = Marshal.ReadInt32(buffer, actualOffset);
                return actual == 0 ? null : Marshal.PtrToStringUni(new IntPtr(buffer.ToInt64() + textOffset), actual - 1);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Tools > Options: the page's Window, activated when shown; OK applies it, and closing the dialog
        /// closes the page. The page object lives as long as the package.
        /// </summary>
        private void ShowOptions(ProvideOptionPageAttribute attribute)
        {
            DialogPage page = (DialogPage)optionPages[attribute.PageType];
            if (page == null)
            {
                // The page is made directly rather than through the package, so, unlike a page
                // Visual Studio obtains through Package.GetDialogPage, it has no site.
                page = (DialogPage)Activator.CreateInstance(attribute.PageType);
                optionPages[attribute.PageType] = page;
            }

            using (Form dialog = new Form())
            {
                dialog.Text = "Options - " + attribute.CategoryName + " - " + attribute.PageName;
                Control pageControl = (Control)page.PageWindow;
                // The page is activated once it is shown, its window created.
                dialog.Shown += delegate { page.Activate(); };

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                buttons.Height = ok.Height + 12;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);

                pageControl.Dock = DockStyle.Fill;
                dialog.ClientSize = new System.Drawing.Size(pageControl.Width, pageControl.Height + buttons.Height);
                dialog.Controls.Add(pageControl);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    page.Apply();
                }
                page.Close();
            }
        }

        private void ShowAbout()
        {
            IVsInstalledProduct product = package;
            string name, details, id;
            product.OfficialName(out name);
            product.ProductDetails(out details);
            product.ProductID(out id);
            // Only the three strings are shown; the logo that Visual Studio's About box takes from
            // the product is not.
            MessageBox.Show(this, name + Environment.NewLine + details + Environment.NewLine + id, "About");
        }
    }
}
