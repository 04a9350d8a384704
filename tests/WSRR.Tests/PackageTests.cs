using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using IBM.WSRR.VSPackage;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using VisualStudio.Host;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The package as a user meets it: loaded by the Visual Studio stand-in, its saved default
    /// location pointing at a registry stand-in. Modal dialogs that a click opens are handed to
    /// the steps the test gave for their type, or closed.
    /// </summary>
    public abstract class PackageTests : IClassFixture<PackageTests.Registry>, IDisposable
    {
        /// <summary>
        /// The registry stand-in on a free localhost port, and a per-user folder whose saved
        /// default location points at it.
        /// </summary>
        public class Registry : IDisposable
        {
            public readonly string UserFolder = Path.Combine(Path.GetTempPath(), "PackageTests-" + Guid.NewGuid().ToString("N"));
            public readonly int Port;
            private readonly List<Process> servers = new List<Process>();

            public Registry()
            {
                Port = Start();
                string options = Path.Combine(UserFolder, "WSRR", "Options");
                Directory.CreateDirectory(options);
                List<WSRRReference> references = new List<WSRRReference>();
                references.Add(new WSRRReference("test", "http", "localhost", Port, "registry stand-in", false, "", ""));
                ReferencesXML.createXML("test", references).Save(Path.Combine(options, "WSRR.xml"));
            }

            /// <summary>Starts another registry stand-in; gives its port.</summary>
            public int Start()
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                servers.Add(Process.Start(new ProcessStartInfo("mono", "RegistryServer.exe " + port) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory }));
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        new TcpClient("127.0.0.1", port).Close();
                        break;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
                return port;
            }

            public WSRRCoreSDOService Service(int port)
            {
                WSRRCoreSDOService service = new WSRRCoreSDOService();
                service.Url = "http://localhost:" + port + "/WSRRCoreSDO/services/WSRRCoreSDOPort";
                return service;
            }

            /// <summary>Creates the object, with the others that its relationships name, on the stand-in at the port.</summary>
            public string Create(int port, BaseObject root, params BaseObject[] others)
            {
                Hashtable entities = new Hashtable();
                foreach (BaseObject other in others)
                {
                    entities[other.bsrURI] = other;
                }
                create request = new create();
                request.datagraph = WSObjectHelper.ConvertToDataGraph(root, entities);
                return Service(port).create(request).createReturn;
            }

            public void Dispose()
            {
                servers.ForEach(server => server.Kill());
                Directory.Delete(UserFolder, true);
            }
        }

        protected readonly Registry registry;
        protected readonly MainWindow host;
        private readonly List<KeyValuePair<Type, Action<Form>>> steps = new List<KeyValuePair<Type, Action<Form>>>();

        protected PackageTests(Registry registry, string solutionFolder = null, params string[] selectedFiles)
        {
            this.registry = registry;
            host = new MainWindow(solutionFolder, selectedFiles, registry.UserFolder);
            ReadLocationsFromThePackagesStore();
            // As a choice of location does: the registry of an earlier test class is forgotten.
            IBM.WSRR.VSPackage.SRView.ServiceRegistryCacheControl.resetCommandManagers("test", null);
            host.Show();
        }

        /// <summary>
        /// The locations keep the paths of the first store they saw. A method of its own, called once
        /// the package has set its store: Mono may run WSRRLocations' initializer when it compiles
        /// a method that names it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void ReadLocationsFromThePackagesStore()
        {
            WSRRLocations.INSTANCE = (WSRRLocations)Activator.CreateInstance(typeof(WSRRLocations), true);
            WSRRLocations.INSTANCE.load();
        }

        public virtual void Dispose()
        {
            host.Dispose();
        }

        protected ToolStripMenuItem PackageMenu()
        {
            return host.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == WSRRProperties.Menu_ServiceRegistry);
        }

        protected TreeView OpenServiceRegistryWindow()
        {
            PackageMenu().DropDownItems[0].PerformClick();
            ServiceRegistryWindow pane = (ServiceRegistryWindow)host.Package.FindToolWindow(typeof(ServiceRegistryWindow), 0, false);
            Assert.True(((Form)pane.Frame).Visible);
            return pane.GetControl().Controls.OfType<TreeView>().Single();
        }

        /// <summary>The button of the Service Registry window's toolbar with that text.</summary>
        protected static ToolStripItem Button(TreeView tree, string text)
        {
            ToolStrip toolbar = tree.Parent.Controls.OfType<ToolStrip>().First(strip => !(strip is StatusStrip));
            return toolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        /// <summary>A right-click on the node, which fills the tree's menu for it; gives the menu's item with that text.</summary>
        protected static ToolStripItem MenuItem(TreeView tree, TreeNode node, string text)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 1, node.Bounds.Y + 1, 0) });
            return tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        /// <summary>The next modal dialog of type T that a click opens is handed to the step, on its message loop.</summary>
        protected void When<T>(Action<T> step) where T : Form
        {
            steps.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), form => step((T)form)));
        }

        /// <summary>
        /// Runs the click. Each modal dialog it opens goes to the first waiting step for its type,
        /// or is closed when none waits; a failing step closes its dialog and fails the test.
        /// Gives the dialogs' types in the order they opened.
        /// </summary>
        protected List<Type> Click(ToolStripItem item)
        {
            List<Type> opened = new List<Type>();
            List<Form> seen = new List<Form>();
            List<Form> handled = new List<Form>();
            Exception failure = null;
            EventHandler tick = null;
            tick = delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.InvokeRequired && !handled.Contains(f)).ToList())
                {
                    // A dialog is handled a tick after it shows, once its own modal loop runs.
                    if (!seen.Contains(form))
                    {
                        seen.Add(form);
                        continue;
                    }
                    handled.Add(form);
                    opened.Add(form.GetType());
                    int step = steps.FindIndex(s => s.Key.IsInstanceOfType(form));
                    if (step < 0 || failure != null)
                    {
                        form.Close();
                        continue;
                    }
                    Action<Form> action = steps[step].Value;
                    steps.RemoveAt(step);
                    // A timer runs no tick inside its own: the step's own dialogs need another.
                    System.Windows.Forms.Timer nested = new System.Windows.Forms.Timer { Interval = 200 };
                    nested.Tick += tick;
                    nested.Start();
                    try
                    {
                        action(form);
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? e;
                        form.Close();
                    }
                    nested.Dispose();
                }
            };
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += tick;
            timer.Start();
            item.PerformClick();
            timer.Stop();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            return opened;
        }

        /// <summary>Lets the messages run until the condition holds, as a user waits for a window to fill; ten seconds at most.</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        protected static void Press(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }
    }
}
