using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IBM.WSRR.VSPackage;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using VisualStudio.Host;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The start: the package loaded by the Visual Studio stand-in, its menu, the Service Registry
    /// window, retrieving all WSDLs from the registry stand-in and the Properties window.
    /// </summary>
    public class StartTests : IClassFixture<StartTests.Registry>, IDisposable
    {
        /// <summary>
        /// The registry stand-in on a free localhost port, and a per-user folder whose saved
        /// default location points at it.
        /// </summary>
        public class Registry : IDisposable
        {
            public readonly string UserFolder = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            public readonly int Port;
            private readonly Process server;

            public Registry()
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                string options = Path.Combine(UserFolder, "WSRR", "Options");
                Directory.CreateDirectory(options);
                List<WSRRReference> references = new List<WSRRReference>();
                references.Add(new WSRRReference("test", "http", "localhost", Port, "registry stand-in", false, "", ""));
                ReferencesXML.createXML("test", references).Save(Path.Combine(options, "WSRR.xml"));

                server = Process.Start(new ProcessStartInfo("mono", "RegistryServer.exe " + Port) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        new TcpClient("127.0.0.1", Port).Close();
                        break;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }

            public void Dispose()
            {
                server.Kill();
                Directory.Delete(UserFolder, true);
            }
        }

        private readonly Registry registry;
        private readonly MainWindow host;

        public StartTests(Registry registry)
        {
            this.registry = registry;
            host = new MainWindow(null, new string[0], registry.UserFolder);
            ReadLocationsFromThePackagesStore();
            host.Show();
        }

        /// <summary>
        /// The locations keep the paths of the first store they saw. A method of its own, called once
        /// the package has set its store: Mono may run WSRRLocations' initializer when it compiles
        /// a method that names it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadLocationsFromThePackagesStore()
        {
            WSRRLocations.INSTANCE = (WSRRLocations)Activator.CreateInstance(typeof(WSRRLocations), true);
        }

        public void Dispose()
        {
            host.Dispose();
        }

        private ToolStripMenuItem PackageMenu()
        {
            return host.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == WSRRProperties.Menu_ServiceRegistry);
        }

        private TreeView OpenServiceRegistryWindow()
        {
            PackageMenu().DropDownItems[0].PerformClick();
            ServiceRegistryWindow pane = (ServiceRegistryWindow)host.Package.FindToolWindow(typeof(ServiceRegistryWindow), 0, false);
            Assert.True(((Form)pane.Frame).Visible);
            return pane.GetControl().Controls.OfType<TreeView>().Single();
        }

        /// <summary>Runs the click, closing each dialog it opens; gives the dialogs' types.</summary>
        private static List<Type> ClickClosingDialogs(ToolStripItem item)
        {
            List<Type> opened = new List<Type>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                {
                    opened.Add(form.GetType());
                    form.Close();
                }
            };
            timer.Start();
            item.PerformClick();
            timer.Stop();
            return opened;
        }

        private TreeNode RetrieveAllWsdls()
        {
            WSDLDocument wsdl = new WSDLDocument();
            wsdl.bsrURI = "_1";
            wsdl.name = "Hello.wsdl";
            wsdl.location = "Hello.wsdl";
            wsdl.content = Encoding.UTF8.GetBytes("<definitions xmlns='http://schemas.xmlsoap.org/wsdl/' targetNamespace='urn:hello'/>");
            WSRRCoreSDOService service = new WSRRCoreSDOService();
            service.Url = "http://localhost:" + registry.Port + "/WSRRCoreSDO/services/WSRRCoreSDOPort";
            create request = new create();
            request.datagraph = WSObjectHelper.ConvertToDataGraph(wsdl);
            service.create(request);

            WSRRLocations.INSTANCE.load();
            TreeView tree = OpenServiceRegistryWindow();
            ToolStrip toolbar = tree.Parent.Controls.OfType<ToolStrip>().First(strip => !(strip is StatusStrip));
            List<Type> dialogs = ClickClosingDialogs(toolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == WSRRProperties.SRView_RetrieveWSDLs));

            Assert.Contains(typeof(WSRRSearchResultDialog), dialogs);
            TreeNode wsdls = tree.Nodes[WSRRProperties.SRView_Category_WSDL];
            return wsdls.Nodes.Cast<TreeNode>().First(node => node.Text.Contains("Hello.wsdl"));
        }

        [Fact]
        public void PackageIsLoadedWithItsMenu()
        {
            Assert.Equal(Path.Combine(registry.UserFolder, "WSRR"), WSRRPackage.usersWSRRStore);
            Assert.Equal(
                new[] { WSRRProperties.Menu_LaunchServiceRegistryWindow, WSRRProperties.Menu_PublishAsDocument, WSRRProperties.Menu_PublishAsCollection },
                PackageMenu().DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
        }

        [Fact]
        public void ServiceRegistryWindowShowsTheSevenCategories()
        {
            TreeView tree = OpenServiceRegistryWindow();

            Assert.Equal(
                new[] { WSRRProperties.SRView_Category_WSDL, WSRRProperties.SRView_Category_XSD, WSRRProperties.SRView_Category_XML,
                    WSRRProperties.SRView_Category_Binary, WSRRProperties.SRView_Category_Concept, WSRRProperties.SRView_Category_SCA,
                    WSRRProperties.SRView_Category_Policy }.OrderBy(text => text),
                tree.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));
        }

        [Fact]
        public void RetrieveAllWsdlsFillsTheTree()
        {
            TreeNode node = RetrieveAllWsdls();

            Assert.IsType<IBM.WSRR.VSPackage.SRData.BaseObjectItem>(node.Tag);
        }

        [Fact]
        public void SelectingANodeShowsItsProperties()
        {
            TreeNode node = RetrieveAllWsdls();

            node.TreeView.SelectedNode = node;

            Assert.IsType<IBM.WSRR.VSPackage.SRProperties.WSRRProperties>(host.Services.PropertyGrid.SelectedObject);
            Assert.True(host.Services.PropertyGrid.FindForm().Visible);
        }
    }
}
