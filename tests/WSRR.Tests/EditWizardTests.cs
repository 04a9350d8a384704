using System.Linq;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The edit wizards as the Service Registry window's right-click menu opens them on a
    /// retrieved WSDL document, finished against the registry stand-in.
    /// </summary>
    public class EditWizardTests : PackageTests
    {
        private readonly TreeView tree;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test opens the window again and gets
        /// a tree of its own.
        /// </summary>
        public EditWizardTests(Registry registry) : base(registry)
        {
            tree = OpenServiceRegistryWindow();
        }

        /// <summary>
        /// Retrieves the WSDL documents and right-clicks the one with that bsrURI; gives the
        /// context menu's item with that text.
        /// </summary>
        private ToolStripItem MenuItemOn(string bsrURI, string text)
        {
            // Retrieving first makes the documents the test has just created show up. The WSDL
            // category is looked up with its caption as the node key and expanded so that its
            // child nodes can be searched.
            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));
            TreeNode category = tree.Nodes[WSRRProperties.SRView_Category_WSDL];
            category.Expand();
            // Single throws unless exactly one child's tagged object has this bsrURI, so a missing
            // or duplicated document fails the test here.
            TreeNode node = category.Nodes.Cast<TreeNode>().Single(n => ((BaseObjectItem)n.Tag).GetBaseObject().bsrURI == bsrURI);
            ToolStripItem item = MenuItem(tree, node, text);
            // The right-click must also select the node, so that the menu item acts on this
            // document.
            Assert.Same(node, tree.SelectedNode);
            return item;
        }

        /// <summary>The object as the registry stand-in now holds it.</summary>
        private BaseObject ReadBack(string bsrURI)
        {
            // retrieve can return more than one artefact in its graph, hence the filter on the
            // same bsrURI.
            return registry.Service(registry.Port).retrieve(bsrURI).WSRR.artefacts.Single(obj => obj.bsrURI == bsrURI);
        }

        [Fact]
        public void EditClassificationsAddsTheClassPickedFromTheOntologyTree()
        {
            // This is the class URI the test expects, while the ontology tree shows only display
            // names.
            const string banking = "http://example.org/ontology/BusinessDomain#Banking";
            WSDLDocument wsdl = new WSDLDocument();
            // Every object in these tests gets the bsrURI "_1" before it is created; afterwards
            // the tests use the id that Create returns.
            wsdl.bsrURI = "_1";
            wsdl.name = "Classified.wsdl";
            string id = registry.Create(registry.Port, wsdl);
            // The handler sets this so the commands can be checked after the click. If the wizard
            // never opens, it stays null and GetCommands throws.
            AddEditClassificationWizard wizard = null;
            When<AddEditClassificationWizard>(w =>
            {
                wizard = w;
                // The ontology tree is on page 1, and controls are reached by their names.
                Control page = w.GetPage(1).GetControl();
                TreeView ontology = Find<TreeView>(page, "classificationTreeView");
                // The wizard loads the tree once the window manager activates it.
                WaitFor(() => ontology.Nodes.Count > 0);
                TreeNode domain = ontology.Nodes.Cast<TreeNode>().Single(node => node.Text == "Business Domain");
                domain.Expand();
                TreeNode finance = domain.Nodes.Cast<TreeNode>().Single(node => node.Text == "Finance");
                finance.Expand();
                ontology.SelectedNode = finance.Nodes.Cast<TreeNode>().Single(node => node.Text == "Banking");
                // Press clicks buttons by name: add the selected class, then Next, then Finish.
                Press(page, "addButton");
                Press(w, "nextButton");
                Press(w, "finishButton");
            });

            // The handler runs only when this click opens the wizard, and the wizard must have
            // finished before the assertions below read its commands.
            Click(MenuItemOn(id, WSRRProperties.SRView_EditClassifications));

            // Finishing must produce exactly one command. Its first argument is the data graph
            // sent as the update.
            WSRRCommand update = Assert.Single(wizard.GetCommands());
            Assert.Equal("update", update.GetOperationName());
            Assert.Equal(new[] { banking }, ((DataGraphType)update.GetArguments()[0]).WSRR.artefacts[0].classificationURIs);
            Assert.Equal(new[] { banking }, ReadBack(id).classificationURIs);
        }

        [Fact]
        public void EditRelationshipsAddsARelationshipToTheTargetsFoundBySearch()
        {
            // Two XML documents share a namespace that the wizard's search filters on. Their ids
            // from Create are kept for the final comparison.
            string[] targets = new[] { "a.xml", "b.xml" }.Select(name =>
            {
                XMLDocument target = new XMLDocument();
                target.bsrURI = "_1";
                target.name = name;
                target.@namespace = "http://example.org/edit/targets";
                return registry.Create(registry.Port, target);
            }).ToArray();
            WSDLDocument wsdl = new WSDLDocument();
            wsdl.bsrURI = "_1";
            wsdl.name = "Related.wsdl";
            string id = registry.Create(registry.Port, wsdl);
            AddEditRelationshipWizard wizard = null;
            When<AddEditRelationshipWizard>(w =>
            {
                wizard = w;
                // The Add button on the relationship wizard's first page opens a second wizard, so
                // its handler must be registered before that press at the end.
                When<AdditionalRelationshipWizard>(add =>
                {
                    // Page 1 names the relationship, page 2 sets the search (namespace and the XML
                    // document checkbox), and page 3 lists what was found.
                    Find<TextBox>(add.GetPage(1).GetControl(), "relationshipTextBox").Text = "dependsOn";
                    Press(add, "nextButton");
                    Control search = add.GetPage(2).GetControl();
                    Find<ComboBox>(search, "nameSpaceComboBox").Text = "http://example.org/edit/targets";
                    Find<CheckBox>(search, "xmlSearchCheckBox").Checked = true;
                    Press(add, "nextButton");
                    ListView found = Find<ListView>(add.GetPage(3).GetControl(), "artefactListView");
                    // The found documents are expected in name order.
                    Assert.Equal(new[] { "a.xml", "b.xml" }, found.Items.Cast<ListViewItem>().Select(item => item.Text));
                    foreach (ListViewItem item in found.Items)
                    {
                        // Checking every item makes both documents targets of the one
                        // relationship.
                        item.Checked = true;
                    }
                    Press(add, "finishButton");
                });
                Press(w.GetPage(1).GetControl(), "addButton");
                Press(w, "nextButton");
                Press(w, "finishButton");
            });

            Click(MenuItemOn(id, WSRRProperties.SRView_EditRelationships));

            WSRRCommand update = Assert.Single(wizard.GetCommands());
            Assert.Equal("update", update.GetOperationName());
            Assert.Equal("dependsOn", Assert.Single(((DataGraphType)update.GetArguments()[0]).WSRR.artefacts[0].userDefinedRelationships).name);
            UserDefinedRelationship relationship = Assert.Single(ReadBack(id).userDefinedRelationships);
            Assert.Equal("dependsOn", relationship.name);
            // GetIdRefs must give the targets as the ids Create returned. Both sides are sorted so
            // that the order of the targets doesn't matter.
            Assert.Equal(targets.OrderBy(target => target), WSObjectHelper.GetIdRefs(relationship.targets).OrderBy(target => target));
        }
    }
}
