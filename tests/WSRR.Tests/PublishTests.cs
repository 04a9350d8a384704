/*
 * Builds a temporary solution folder holding project App with a WSDL and an XSD, passes the folder
 * and both file paths to the PackageTests base, and checks what publishing and importing leave on
 * the registry and on disk. Each test registers handlers for the wizards and prompts with When
 * before the Click that opens them. Stored reads back what publishing created by querying the
 * registry for a type and a name. ImportDocumentItem fills the Service Registry window's XSD
 * category and returns one document's Import Document item. Dispose lets the base clean up first
 * and then deletes the whole temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRDialog;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Publishing the files selected in a solution (App\Orders.wsdl and App\schemas\types.xsd of
    /// the project App) to the registry stand-in, as documents or as a collection, and importing
    /// a document from the Service Registry window into the project.
    /// </summary>
    public class PublishTests : PackageTests
    {
        /// <summary>
        /// Root of the temporary solution, unique per test instance through a GUID and deleted with
        /// everything below it in Dispose.
        /// </summary>
        private readonly string solution;
        /// <summary>
        /// Full paths of the two files Solution writes; the publish tests compare what the registry
        /// stores with their bytes.
        /// </summary>
        private readonly string wsdl;
        private readonly string xsd;

        /// <summary>
        /// Chains to the private constructor so that one folder name, %TEMP%\PublishTests- followed
        /// by 32 hex digits (GUID format N), is used both in the base call and in the fields.
        /// </summary>
        public PublishTests(Registry registry)
            : this(registry, Path.Combine(Path.GetTempPath(), "PublishTests-" + Guid.NewGuid().ToString("N")))
        {
        }

        /// <summary>
        /// Solution(solution) runs inside the base-call argument list, so the folder and files
        /// exist before the base constructor receives them; the WSDL path comes before the XSD
        /// path, matching grid rows 0 and 1 in the publish-as-document test.
        /// </summary>
        private PublishTests(Registry registry, string solution)
            : base(registry, Solution(solution), Path.Combine(solution, "App", "Orders.wsdl"), Path.Combine(solution, "App", "schemas", "types.xsd"))
        {
            this.solution = solution;
            // Recomputed with the same Path.Combine calls as the base arguments, so the fields
            // name exactly the files the base was given.
            wsdl = Path.Combine(solution, "App", "Orders.wsdl");
            xsd = Path.Combine(solution, "App", "schemas", "types.xsd");
        }

        /// <summary>The solution folder with the project App and its two files.</summary>
        private static string Solution(string folder)
        {
            // CreateDirectory also creates App, so one call makes both levels that the files below
            // need.
            Directory.CreateDirectory(Path.Combine(folder, "App", "schemas"));
            File.WriteAllText(Path.Combine(folder, "App", "App.csproj"), "<Project />");
            // Each document has its own targetNamespace, so the two contents differ and a mix-up
            // between them fails the byte comparisons.
            File.WriteAllText(Path.Combine(folder, "App", "Orders.wsdl"), "<definitions xmlns='http://schemas.xmlsoap.org/wsdl/' targetNamespace='urn:orders'/>");
            File.WriteAllText(Path.Combine(folder, "App", "schemas", "types.xsd"), "<schema xmlns='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:types'/>");
            return folder;
        }

        public override void Dispose()
        {
            // The base is disposed first; the recursive delete then also removes any file an
            // import test wrote into the solution.
            base.Dispose();
            Directory.Delete(solution, true);
        }

        /// <summary>The objects of the type with that name on the registry stand-in.</summary>
        private List<BaseObject> Stored(string type, string name)
        {
            GraphQuery query = new GraphQuery();
            // For example, type WSDLDocument and name Orders-published.wsdl give
            // /WSRR/WSDLDocument[@name='Orders-published.wsdl'].
            query.queryExpression = "/WSRR/" + type + "[@name='" + name + "']";
            // The query is wrapped into a data graph and sent through the service client for the
            // registry's port.
            DataGraphType[] hits = registry.Service(registry.Port).executeQuery(WSObjectHelper.ConvertToDataGraph(query));
            // A null result counts as no hits, so Assert.Single in a caller fails on zero elements
            // rather than a null reference; each hit contributes its first artefact.
            return (hits ?? new DataGraphType[0]).Select(hit => hit.WSRR.artefacts[0]).ToList();
        }

        /// <summary>
        /// Retrieves all XSDs into the Service Registry window and selects the one with that name;
        /// gives its menu's Import Document item.
        /// </summary>
        private ToolStripItem ImportDocumentItem(string name)
        {
            TreeView tree = OpenServiceRegistryWindow();
            // Retrieve XSDs fills the XSD category from the registry before a node is looked up
            // there.
            Click(Button(tree, WSRRProperties.SRView_RetrieveXSDs));
            // Node texts start with the document name, so StartsWith is used; Single fails if no
            // node or several nodes match.
            TreeNode node = tree.Nodes[WSRRProperties.SRView_Category_XSD].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith(name));
            tree.SelectedNode = node;
            // The item is returned without being clicked, so a test can register wizard handlers
            // first and click the same item more than once.
            return MenuItem(tree, node, WSRRProperties.SRView_ImportDocument);
        }

        [Fact]
        public void PublishAsDocumentCreatesEachSelectedFileWithItsTypeTheGridsAttributesAndItsContent()
        {
            // Row 0 of the documents grid is the WSDL and row 1 the XSD; the name, description and
            // version typed here are what the assertions read back.
            When<CreateNewDocumentsInSRWizard>(wizard =>
            {
                DataGridView grid = Find<DataGridView>(wizard.GetPage(1).GetControl(), "documentsDataGridView");
                grid.Rows[0].Cells["nameColumn"].Value = "Orders-published.wsdl";
                grid.Rows[0].Cells["descriptionColumn"].Value = "orders service";
                grid.Rows[1].Cells["nameColumn"].Value = "types-published.xsd";
                grid.Rows[1].Cells["versionColumn"].Value = "2.0";
                Press(wizard, "finishButton");
            });

            // The second package menu item, Publish as Document, following the menu order asserted
            // in PackageIsLoadedWithItsMenu.
            Click(PackageMenu().DropDownItems[1]);

            // Assert.Single checks that exactly one WSDL was created under the new name and
            // returns it for the cast.
            WSDLDocument orders = (WSDLDocument)Assert.Single(Stored("WSDLDocument", "Orders-published.wsdl"));
            Assert.Equal("orders service", orders.description);
            // location keeps the original file name relative to the project, not the published
            // name.
            Assert.Equal("Orders.wsdl", orders.location);
            // The stored content must equal the file's bytes exactly.
            Assert.Equal(File.ReadAllBytes(wsdl), orders.content);
            XSDDocument types = (XSDDocument)Assert.Single(Stored("XSDDocument", "types-published.xsd"));
            Assert.Equal("2.0", types.version);
            // The XSD's location keeps its subfolder, written with a forward slash.
            Assert.Equal("schemas/types.xsd", types.location);
            Assert.Equal(File.ReadAllBytes(xsd), types.content);
        }

        [Fact]
        public void PublishAsCollectionCreatesTheCollectionRelatedToTheNewDocuments()
        {
            // The documents wizard is finished unchanged, so the documents keep the file names
            // that the relationship targets are matched against below.
            When<CreateNewDocumentsInSRWizard>(wizard => Press(wizard, "finishButton"));
            // The collection is named, the wizard is moved on to page 3, where Add is pressed, and
            // then it is finished.
            When<CreateGenericObjectWizard>(wizard =>
            {
                Find<TextBox>(wizard.GetPage(1).GetControl(), "nameTextBox").Text = "PublishTests bundle";
                Press(wizard, "nextButton");
                Press(wizard, "nextButton");
                Press(wizard.GetPage(3).GetControl(), "addButton");
                Press(wizard, "finishButton");
            });
            // The relationship is named contains, the name read back from the collection below,
            // and every artefact row on page 3 is ticked so that both new documents become
            // targets.
            When<AdditionalRelationshipWizard>(wizard =>
            {
                Find<TextBox>(wizard.GetPage(1).GetControl(), "relationshipTextBox").Text = "contains";
                Press(wizard, "nextButton");
                Press(wizard, "nextButton");
                foreach (ListViewItem row in Find<ListView>(wizard.GetPage(3).GetControl(), "artefactListView").Items)
                {
                    row.Checked = true;
                }
                Press(wizard, "finishButton");
            });

            // The third package menu item, Publish as Collection; all three handlers were
            // registered before this click.
            Click(PackageMenu().DropDownItems[2]);

            // The collection is found by the name typed into its wizard.
            BaseObject bundle = Assert.Single(Stored("GenericObject", "PublishTests bundle"));
            // The collection's graph is retrieved; its first artefact is treated as the
            // collection, and the targets are resolved within the same graph.
            BaseObject[] graph = registry.Service(registry.Port).retrieve(bundle.bsrURI).WSRR.artefacts;
            string[] targets = WSObjectHelper.GetRelationshipTargets(graph[0], "contains");
            Assert.NotNull(targets);
            // Each target bsrURI becomes 'name TypeName' and the texts are sorted, so target order
            // does not matter; graph.Single fails if a target is missing from the graph.
            Assert.Equal(
                new[] { "Orders.wsdl WSDLDocument", "types.xsd XSDDocument" },
                targets.Select(id => graph.Single(o => o.bsrURI == id)).Select(o => o.name + " " + o.GetType().Name).OrderBy(text => text));
        }

        [Fact]
        public void ImportDocumentWritesItIntoTheChosenFolderAndNoToTheOverwritePromptKeepsTheLocalCopy()
        {
            // Seeded directly on the registry with a known bsrURI and content, so the imported
            // file can be compared byte for byte.
            XSDDocument shared = new XSDDocument();
            shared.bsrURI = "_1";
            shared.name = "shared.xsd";
            shared.location = "shared.xsd";
            shared.content = Encoding.UTF8.GetBytes("<schema xmlns='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:shared'/>");
            registry.Create(registry.Port, shared);
            ToolStripItem import = ImportDocumentItem("shared.xsd");
            // Handler for the second import: it sets only the folder and finishes.
            Action<ImportFromSRWizard> intoSchemas = wizard =>
            {
                Find<TextBox>(wizard.GetPage(1).GetControl(), "folderTextBox").Text = @"App\schemas";
                Press(wizard, "finishButton");
            };
            string imported = Path.Combine(solution, "App", "schemas", "shared.xsd");

            When<ImportFromSRWizard>(wizard =>
            {
                Control page = wizard.GetPage(1).GetControl();
                // A file name containing a path separator must keep Finish disabled; the plain
                // name shared.xsd is typed before finishing.
                Find<TextBox>(page, "filenameTextBox").Text = "a/b.xsd";
                Find<TextBox>(page, "folderTextBox").Text = @"App\schemas";
                Assert.False(Find<Button>(wizard, "finishButton").Enabled);
                Find<TextBox>(page, "filenameTextBox").Text = "shared.xsd";
                Press(wizard, "finishButton");
            });
            // The first import writes the registry content to App\schemas\shared.xsd.
            Click(import);
            Assert.Equal(shared.content, File.ReadAllBytes(imported));

            // Local text replaces the imported file, so the second import finds an existing file.
            File.WriteAllText(imported, "local copy");
            When(intoSchemas);
            When<WSRRMessageBoxOverwrite>(prompt => Press(prompt, "noButton"));
            // Click returns the types of the forms it showed; requiring the prompt among them
            // proves that the unchanged file below comes from the No answer and not from a skipped
            // prompt.
            Assert.Contains(typeof(WSRRMessageBoxOverwrite), Click(import));
            Assert.Equal("local copy", File.ReadAllText(imported));
        }

        [Fact]
        public void ImportWithDependentsRecreatesTheFolderStructureAndNoToAllKeepsEveryLocalCopy()
        {
            XSDDocument main = new XSDDocument();
            main.bsrURI = "_1";
            main.name = "main.xsd";
            // The location climbs out of a/b again with '..', so it resolves to c/main.xsd and
            // both files are expected under App\schemas\c.
            main.location = "a/b/../../c/main.xsd";
            // importedXSDs holds _2, the dependent's bsrURI, so an import that includes dependents
            // also writes dependent.xsd.
            main.importedXSDs = "_2";
            main.content = Encoding.UTF8.GetBytes("<schema xmlns='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:main'/>");
            XSDDocument dependent = new XSDDocument();
            dependent.bsrURI = "_2";
            dependent.name = "dependent.xsd";
            dependent.location = "c/dependent.xsd";
            dependent.content = Encoding.UTF8.GetBytes("<schema xmlns='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:dependent'/>");
            registry.Create(registry.Port, main, dependent);
            ToolStripItem import = ImportDocumentItem("main.xsd");
            // Ticking dependents and folder structure places both files under the location's
            // folder c below App\schemas.
            Action<ImportFromSRWizard> withTheStructure = wizard =>
            {
                Control page = wizard.GetPage(1).GetControl();
                Find<TextBox>(page, "folderTextBox").Text = @"App\schemas";
                Find<CheckBox>(page, "dependentCheckBox").Checked = true;
                Find<CheckBox>(page, "folderStructureCheckBox").Checked = true;
                Press(wizard, "finishButton");
            };
            string folder = Path.Combine(solution, "App", "schemas", "c");

            When(withTheStructure);
            Click(import);
            Assert.Equal(main.content, File.ReadAllBytes(Path.Combine(folder, "main.xsd")));
            Assert.Equal(dependent.content, File.ReadAllBytes(Path.Combine(folder, "dependent.xsd")));
            // The '..' segments are resolved and not dropped, so no a\b\c folder appears.
            Assert.False(Directory.Exists(Path.Combine(solution, "App", "schemas", "a", "b", "c")));

            // Both files get local text, so the second import meets two existing files.
            File.WriteAllText(Path.Combine(folder, "main.xsd"), "local main");
            File.WriteAllText(Path.Combine(folder, "dependent.xsd"), "local dependent");
            When(withTheStructure);
            When<WSRRMessageBoxOverwrite>(prompt => Press(prompt, "noAllButton"));
            // Assert.Single with a value checks that the prompt appeared exactly once across both
            // files, because No to All answers for the dependent as well.
            Assert.Single(Click(import), typeof(WSRRMessageBoxOverwrite));
            Assert.Equal("local main", File.ReadAllText(Path.Combine(folder, "main.xsd")));
            Assert.Equal("local dependent", File.ReadAllText(Path.Combine(folder, "dependent.xsd")));
        }
    }
}
