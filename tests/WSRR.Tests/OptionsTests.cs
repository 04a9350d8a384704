/*
 * Drives the Locations options page and the add/edit location form through their WinForms
 * controls, then checks what is written to WSRR.xml and what a new session reads back. Each test
 * points WSRRPackage.usersWSRRStore at its own temp folder and replaces the WSRRLocations
 * singleton through its non-public constructor. The page is opened, applied and closed by invoking
 * its non-public handlers by reflection in the order the host uses. A reload is imitated by
 * calling NewSession before opening another page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IBM.WSRR.VSPackage;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.ToolsOptionsPages;
using IBM.WSRR.VSPackage.ToolsOptionsPages.Locations.Edit;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Tools > Options > Locations: the page lists the locations of WSRR.xml, and the location
    /// form adds or edits one. Every test starts from an empty per-user folder and a fresh
    /// WSRRLocations, and gives the package's folder back when done.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// The folder name is unique per instance, and xUnit builds a new instance for each test,
        /// so every test writes to a folder of its own.
        /// </summary>
        private readonly string store = Path.Combine(Path.GetTempPath(), "wsrr-options-" + Guid.NewGuid().ToString("N"));

        // The package's own store, given back afterwards to the tests that load the package.
        private readonly string packageStore = WSRRPackage.usersWSRRStore;

        public OptionsTests()
        {
            // Set before NewSession is compiled: Mono may run WSRRLocations' initializer then.
            WSRRPackage.usersWSRRStore = store;
            NewSession();
        }

        public void Dispose()
        {
            // When the package had no store, neither the store nor the singleton is put back.
            if (packageStore != null)
            {
                WSRRPackage.usersWSRRStore = packageStore;
                // A new singleton is created so that later tests do not see the locations this
                // test added.
                WSRRLocations.INSTANCE = (WSRRLocations)Activator.CreateInstance(typeof(WSRRLocations), true);
            }
            if (Directory.Exists(store))
            {
                // Deletion is recursive, taking Options/WSRR.xml with it, and is skipped when the
                // test never wrote the folder.
                Directory.Delete(store, true);
            }
        }

        /// <summary>What a new start of the package sees: its store, nothing read yet.</summary>
        private void NewSession()
        {
            WSRRPackage.usersWSRRStore = store;
            // WSRRLocations has no public constructor, so it is created through Activator with
            // non-public access.
            WSRRLocations.INSTANCE = (WSRRLocations)Activator.CreateInstance(typeof(WSRRLocations), true);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search looks through all descendants and takes the first match; it fails with an
            // index error when no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Tools > Options as the host opens it: the page's Window in a dialog, activated.</summary>
        private static Form Open(OptionsRoot page)
        {
            Form dialog = new Form();
            // Window is non-public, so the page's control is read by reflection and filled into a
            // plain form.
            Control control = (Control)typeof(OptionsRoot).GetProperty("Window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page, null);
            control.Dock = DockStyle.Fill;
            dialog.Controls.Add(control);
            dialog.Show();
            // OnActivate runs only after the dialog is shown, and the tests read the grid's rows
            // only after this call.
            Call(page, "OnActivate", new CancelEventArgs());
            return dialog;
        }

        /// <summary>OK of the Options dialog, then its closing.</summary>
        private static void ApplyAndClose(OptionsRoot page, Form dialog)
        {
            // The calls follow the host's order: apply first, then the closed notification, and
            // only then is the form disposed.
            Call(page, "OnApply", new Microsoft.VisualStudio.Shell.DialogPage.PageApplyEventArgs());
            Call(page, "OnClosed", EventArgs.Empty);
            dialog.Dispose();
        }

        private static List<string[]> Rows(Form dialog)
        {
            // Each row becomes its cell strings in column order: default marker, alias, URI and
            // description, as indexed by the COL_ constants.
            return Find<DataGridView>(dialog, "aliasTable").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToList();
        }

        private static editWSRRLocationForm Fill(editWSRRLocationForm form, string alias, string host, string port)
        {
            form.Show();
            // A null alias leaves the field as it is, which is how an edit keeps the alias of the
            // row it was given.
            if (alias != null)
            {
                Find<TextBox>(form, "aliasNameTextBox").Text = alias;
            }
            Find<TextBox>(form, "descriptionTextBox").Text = "Test server";
            Find<ComboBox>(form, "protocolComboBox").Text = "https";
            Find<TextBox>(form, "hostTextBox").Text = host;
            Find<TextBox>(form, "portTextBox").Text = port;
            Find<ComboBox>(form, "secureComboBox").SelectedIndex = 1;
            Find<TextBox>(form, "userIdTextBox").Text = "tester";
            // The non-ASCII password checks that it comes back intact after reload and is not
            // written to the file as typed.
            Find<TextBox>(form, "passwordTextBox").Text = "sécretpw";
            return form;
        }

        [Fact]
        public void PageListsTheDefaultLocation()
        {
            Form dialog = Open(new OptionsRoot());

            string[] row = Assert.Single(Rows(dialog));
            Assert.Equal(new[] { WSRRProperties.Yes, WSRRProperties.AliasDefaultName, "http://localhost:9080/", WSRRProperties.AliasDefaultDescription }, row);
            dialog.Dispose();
        }

        [Fact]
        public void AddedLocationIsSavedAndListedAfterReload()
        {
            OptionsRoot page = new OptionsRoot();
            Form dialog = Open(page);
            using (editWSRRLocationForm form = new editWSRRLocationForm())
            {
                // The form is handed the page's control, so OK adds its row to this grid.
                form.setOptionsRootControl(Find<OptionsRootControl>(dialog, "OptionsRootControl"));
                Find<Button>(Fill(form, "Test", "localhost", "9443"), "okButton").PerformClick();
            }
            // The grid now holds the default row plus the new one.
            Assert.Equal(2, Rows(dialog).Count);
            ApplyAndClose(page, dialog);

            // The locations are written under the store, at Options/WSRR.xml.
            string xml = File.ReadAllText(Path.Combine(store, "Options", "WSRR.xml"));
            Assert.Contains("aliasName=\"Test\"", xml);
            Assert.DoesNotContain("sécretpw", xml);

            NewSession();
            dialog = Open(new OptionsRoot());
            // The new location is not the default, so its first cell is empty, and its URI is
            // assembled from protocol, host and port.
            Assert.Contains(new[] { "", "Test", "https://localhost:9443/", "Test server" }, Rows(dialog));
            // The password is only recovered through WSRRLocations after reload, not from the file
            // text.
            Assert.Equal(new[] { "tester", "sécretpw" }, WSRRLocations.INSTANCE.getUserIdAndPassword("Test"));
            dialog.Dispose();
        }

        [Fact]
        public void EditedLocationIsSavedAndListedAfterReload()
        {
            OptionsRoot page = new OptionsRoot();
            Form dialog = Open(page);
            using (editWSRRLocationForm form = new editWSRRLocationForm())
            {
                // The form is filled from row 0, the default location, so OK changes that row
                // rather than adding one.
                form.setSelectedRow(Find<DataGridView>(dialog, "aliasTable").Rows[0].Cells);
                Assert.Equal(WSRRProperties.AliasDefaultName, Find<TextBox>(form, "aliasNameTextBox").Text);
                Find<Button>(Fill(form, null, "localhost", "9444"), "okButton").PerformClick();
            }
            // The edit replaces row 0 in place; after reload there is still a single row, now with
            // the new port and description.
            Assert.Equal("https://localhost:9444/", Rows(dialog)[0][OptionsRootControl.COL_ALIAS_URI]);
            ApplyAndClose(page, dialog);

            NewSession();
            dialog = Open(new OptionsRoot());
            Assert.Equal(new[] { WSRRProperties.Yes, WSRRProperties.AliasDefaultName, "https://localhost:9444/", "Test server" }, Assert.Single(Rows(dialog)));
            dialog.Dispose();
        }

        [Fact]
        public void DeletedMiddleLocationLeavesTheListAndStaysGoneAfterReload()
        {
            // Adding the locations straight to the singleton and saving them sets up the stored
            // file before the page ever opens.
            foreach (string alias in new[] { "A", "B", "C" })
            {
                WSRRLocations.INSTANCE.addWsrrReference(alias, "http", "localhost", 9080, alias, false, "", "");
            }
            WSRRLocations.INSTANCE.DefaultAliasName = "A";
            WSRRLocations.INSTANCE.save();
            OptionsRoot page = new OptionsRoot();
            Form dialog = Open(page);
            DataGridView grid = Find<DataGridView>(dialog, "aliasTable");
            // Clearing first means the delete acts on B alone and not on a row that was selected
            // before.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(row => "B".Equals(row.Cells[OptionsRootControl.COL_ALIAS_ALIASNAME].Value)).Selected = true;

            Find<Button>(dialog, "buttonDelete").PerformClick();

            string[] left = { "A", "C" };
            // The names are sorted because the test checks which rows remain, not their order.
            Assert.Equal(left, Rows(dialog).Select(row => row[OptionsRootControl.COL_ALIAS_ALIASNAME]).OrderBy(alias => alias));
            ApplyAndClose(page, dialog);
            NewSession();
            dialog = Open(new OptionsRoot());
            Assert.Equal(left, Rows(dialog).Select(row => row[OptionsRootControl.COL_ALIAS_ALIASNAME]).OrderBy(alias => alias));
            dialog.Dispose();
        }

        [Theory]
        [InlineData("Test", "localhost", "9443", true)]
        [InlineData(" ", "localhost", "9443", false)]
        [InlineData("Taken", "localhost", "9443", false)]
        [InlineData("Test", "", "9443", false)]
        [InlineData("Test", "localhost", "0", false)]
        [InlineData("Test", "localhost", "port", false)]
        public void NewLocationNeedsAFreeAliasAHostAndAPort(string alias, string host, string port, bool accepted)
        {
            // An existing "Taken" alias makes the same alias unavailable to a new location.
            WSRRLocations.INSTANCE.addWsrrReference("Taken", "http", "localhost", 9080, "", false, "", "");
            using (editWSRRLocationForm form = Fill(new editWSRRLocationForm(), alias, host, port))
            {
                // The form shows validation only through OK's enabled state: a blank alias, a
                // taken alias, an empty host, port 0 or a non-numeric port each disable it.
                Assert.Equal(accepted, Find<Button>(form, "okButton").Enabled);
            }
        }

        /// <summary>
        /// The placeholders are filled in order: {0} the default alias, {1} the version, {2} the
        /// whole host element or nothing, and {3} the port.
        /// </summary>
        private const string Xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><WsrrReferences defaultAlias=\"{0}\">"
            + "<WsrrReference aliasName=\"A\" secure=\"False\" wsrrVersion=\"{1}\"><description>d</description><protocol>http</protocol>{2}"
            + "<port>{3}</port><security><userId></userId><password></password></security></WsrrReference></WsrrReferences>";

        /// <summary>
        /// Only the first case is read: version 6.1, a host, a nonzero port and a default that
        /// names a stored alias. Changing any one of these gives a null default and an empty list.
        /// </summary>
        [Theory]
        [InlineData("A", "6.1", "<host>localhost</host>", "9080", "A", 1)]
        [InlineData("A", "5.0", "<host>localhost</host>", "9080", null, 0)]
        [InlineData("A", "6.1", "", "9080", null, 0)]
        [InlineData("A", "6.1", "<host>localhost</host>", "0", null, 0)]
        [InlineData("B", "6.1", "<host>localhost</host>", "9080", null, 0)]
        public void StoredLocationIsReadOnlyWhenCompleteAndItsDefaultIsKnown(string defaultAlias, string version, string host, string port, string expectedDefault, int expectedCount)
        {
            List<WSRRReference> references = new List<WSRRReference>();

            // parseXML returns the default alias and fills the list passed by ref.
            string read = ReferencesXML.parseXML(string.Format(Xml, defaultAlias, version, host, port), ref references);

            Assert.Equal(expectedDefault, read);
            Assert.Equal(expectedCount, references.Count);
        }
    }
}
