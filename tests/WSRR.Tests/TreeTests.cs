/*
 * Seeds two registry documents that refer to each other in a cycle and opens the Service Registry
 * window in the constructor, before any test runs. Orders.wsdl uses catalog.xml, and catalog.xml
 * is partOf Orders.wsdl. Tests press toolbar buttons through Click and then read the tree back.
 * Orders finds the WSDL node by the start of its text. Expanded turns the tree's expanded state
 * into slash-separated paths that can be compared before and after an action. Two tests also seed
 * objects of their own, one of them on a second registry started for that test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The Service Registry window's toolbar and right-click menu, over Orders.wsdl --uses-->
    /// catalog.xml --partOf--> Orders.wsdl on the registry stand-in.
    /// </summary>
    public class TreeTests : PackageTests
    {
        /// <summary>
        /// Opened once per test instance; each test fills it itself, through Retrieve WSDLs or a
        /// search.
        /// </summary>
        private readonly TreeView tree;

        public TreeTests(Registry registry) : base(registry)
        {
            WSDLDocument orders = new WSDLDocument();
            orders.bsrURI = "_1";
            orders.name = "Orders.wsdl";
            // Relationship targets are bsrURIs: _2 is catalog.xml and _1 is Orders.wsdl, which
            // closes the cycle.
            WSObjectHelper.AddRelationship(orders, "uses", new[] { "_2" });
            XMLDocument catalog = new XMLDocument();
            catalog.bsrURI = "_2";
            catalog.name = "catalog.xml";
            WSObjectHelper.AddRelationship(catalog, "partOf", new[] { "_1" });
            registry.Create(registry.Port, orders, catalog);
            tree = OpenServiceRegistryWindow();
        }

        private TreeNode Orders()
        {
            // Node texts carry a type suffix after the name, such as 'catalog.xml  [XMLDocument]',
            // hence StartsWith; First takes the earliest match.
            return tree.Nodes[WSRRProperties.SRView_Category_WSDL].Nodes.Cast<TreeNode>().First(node => node.Text.StartsWith("Orders.wsdl"));
        }

        /// <summary>Each expanded node as the texts on its path.</summary>
        private static List<string> Expanded(TreeNodeCollection nodes, string path = "")
        {
            List<string> expanded = new List<string>();
            // Only expanded nodes are listed and recursed into, so a collapsed node hides its
            // whole subtree. For example, an expanded category C holding an expanded node N gives
            // /C and then /C/N.
            foreach (TreeNode node in nodes.Cast<TreeNode>().Where(n => n.IsExpanded))
            {
                expanded.Add(path + "/" + node.Text);
                expanded.AddRange(Expanded(node.Nodes, path + "/" + node.Text));
            }
            return expanded;
        }

        [Fact]
        public void ExpandAllStopsAtTheCycleAndShowingCheckBoxesKeepsThatState()
        {
            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));

            Click(Button(tree, WSRRProperties.SRView_ExpandAll));

            // The path prefix is built from the Orders node's actual text, so the suffix after the
            // name need not be spelled out.
            string orders = "/" + WSRRProperties.SRView_Category_WSDL + "/" + Orders().Text;
            List<string> expanded = Expanded(tree.Nodes);
            // The partOf node under catalog.xml is expanded, but the Orders.wsdl below it is not,
            // so Expand All stops where the path would come back to an object already on it.
            Assert.Contains(orders + "/uses/catalog.xml  [XMLDocument]/partOf", expanded);
            Assert.DoesNotContain(orders + "/uses/catalog.xml  [XMLDocument]/partOf/" + Orders().Text, expanded);

            Click(Button(tree, WSRRProperties.SRView_ShowHideCheckboxes));

            Assert.True(tree.CheckBoxes);
            // Turning check boxes on must leave the same expanded paths in the same order.
            Assert.Equal(expanded, Expanded(tree.Nodes));
        }

        [Fact]
        public void ObjectsRetrievedIntoACategoryEmptiedWhileExpandedCanBeExpanded()
        {
            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));
            // The category is expanded when Remove All empties it, which is the state under test.
            tree.Nodes[WSRRProperties.SRView_Category_WSDL].Expand();

            Click(Button(tree, WSRRProperties.SRView_RemoveAll));
            Assert.All(tree.Nodes.Cast<TreeNode>(), category => Assert.Empty(category.Nodes));

            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));
            tree.Nodes[WSRRProperties.SRView_Category_WSDL].Expand();

            // After another retrieval, the Orders node must have child nodes, which shows that it
            // can still be expanded.
            Assert.NotEmpty(Orders().Nodes);
        }

        [Fact]
        public void HideRelationshipsDropsTheRelationshipNodesAndShowBringsThemBack()
        {
            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));
            Click(Button(tree, WSRRProperties.SRView_ExpandAll));
            // After Expand All, Orders has exactly one child: the node for its uses relationship.
            Assert.Equal(new[] { "uses" }, Orders().Nodes.Cast<TreeNode>().Select(node => node.Text));

            Click(Button(tree, WSRRProperties.SRView_HideRels));
            Assert.Empty(Orders().Nodes.Cast<TreeNode>().Where(node => node.Text == "uses"));

            Click(Button(tree, WSRRProperties.SRView_ShowRels));
            Assert.Equal(new[] { "uses" }, Orders().Nodes.Cast<TreeNode>().Select(node => node.Text));
        }

        /// <summary>
        /// The search dialog's classification tree: systems and their root classes, a subclass
        /// loaded when its class opens, and the class picked finds the objects classified by it.
        /// </summary>
        [Fact]
        public void SearchByAClassPickedFromTheOntologyTreeFindsTheObjectsItClassifies()
        {
            // The document is classified by an ontology class URI; the search below must find it
            // through that class.
            WSDLDocument banked = new WSDLDocument();
            banked.bsrURI = "_1";
            banked.name = "Banked.wsdl";
            WSObjectHelper.AddClassification(banked, "http://example.org/ontology/BusinessDomain#Banking");
            registry.Create(registry.Port, banked);
            // The search handler registers the classification handler just before it presses the
            // button that opens that dialog, so the nested dialog is handled while the search
            // dialog waits.
            When<WSRRSearchDialog>(search =>
            {
                Find<CheckBox>(search, "wsdlSearchCheckBox").Checked = true;
                When<WSRRSearchAddOrEditClassificationDialog>(dialog =>
                {
                    TreeView ontology = Find<TreeView>(dialog, "classificationTreeView");
                    Assert.Equal(new[] { "Business Domain", "Environment" }, ontology.Nodes.Cast<TreeNode>().Select(node => node.Text));
                    // Finance is found under the first system, and Banking under Finance after
                    // that system is expanded; the class is selected, added and confirmed.
                    TreeNode finance = ontology.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Finance");
                    ontology.Nodes[0].Expand();
                    ontology.SelectedNode = finance.Nodes.Cast<TreeNode>().Single(node => node.Text == "Banking");
                    Press(dialog, "addButton");
                    Press(dialog, "okButton");
                });
                Press(search, "classificationsChooseButton");
                Press(search, "searchButton");
            });

            Click(Button(tree, WSRRProperties.SRView_LaunchSearch));

            // Only the classified document is listed in the WSDL category after the search.
            Assert.Equal(new[] { "Banked.wsdl  [WSDLDocument]" }, tree.Nodes[WSRRProperties.SRView_Category_WSDL].Nodes.Cast<TreeNode>().Select(node => node.Text));
        }

        [Fact]
        public void ChoosingAnotherRegistrySendsTheNextRetrieveThereAndSavesIt()
        {
            // A second registry on its own port holds a different document under the same bsrURI
            // _1, so the tree's content shows which registry answered.
            int second = registry.Start();
            WSDLDocument other = new WSDLDocument();
            other.bsrURI = "_1";
            other.name = "Second.wsdl";
            registry.Create(second, other);
            // Registers the new registry under the alias second, next to the existing alias test.
            WSRRLocations.INSTANCE.addWsrrReference("second", "http", "localhost", second, "", false, "", "");

            ToolStripMenuItem choose = (ToolStripMenuItem)MenuItem(tree, tree.Nodes[0], WSRRProperties.SRView_ChooseWSRR);
            // The Choose WSRR submenu lists the aliases in this order, so index 1 picks second.
            Assert.Equal(new[] { "test", "second" }, choose.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            choose.DropDownItems[1].PerformClick();
            Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));

            Assert.Equal(new[] { "Second.wsdl  [WSDLDocument]" }, tree.Nodes[WSRRProperties.SRView_Category_WSDL].Nodes.Cast<TreeNode>().Select(node => node.Text));
            // Reloading the locations from the package's store shows that the choice was saved as
            // the default alias.
            ReadLocationsFromThePackagesStore();
            Assert.Equal("second", WSRRLocations.INSTANCE.DefaultAliasName);
        }
    }
}
