/*
 * Checks the package as the PackageTests host loads it: its store folder, its three menu entries,
 * its answer to command status queries, the Service Registry tree's categories, and retrieving
 * WSDLs into that tree. RetrieveAllWsdls seeds one WSDL on the registry, opens the window, clicks
 * Retrieve WSDLs and returns that document's node. The last two tests use the node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IBM.WSRR.VSPackage;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The start: the package loaded by the Visual Studio stand-in, its menu, the Service Registry
    /// window, retrieving all WSDLs from the registry stand-in and the Properties window.
    /// </summary>
    public class StartTests : PackageTests
    {
        public StartTests(Registry registry) : base(registry)
        {
        }

        private TreeNode RetrieveAllWsdls()
        {
            WSDLDocument wsdl = new WSDLDocument();
            wsdl.bsrURI = "_1";
            wsdl.name = "Hello.wsdl";
            wsdl.location = "Hello.wsdl";
            wsdl.content = Encoding.UTF8.GetBytes("<definitions xmlns='http://schemas.xmlsoap.org/wsdl/' targetNamespace='urn:hello'/>");
            // The seeded name Hello.wsdl is what the returned node is found by below.
            registry.Create(registry.Port, wsdl);

            TreeView tree = OpenServiceRegistryWindow();
            // Click returns the types of the forms the click showed; the search result dialog must
            // be among them.
            List<Type> dialogs = Click(Button(tree, WSRRProperties.SRView_RetrieveWSDLs));

            Assert.Contains(typeof(WSRRSearchResultDialog), dialogs);
            TreeNode wsdls = tree.Nodes[WSRRProperties.SRView_Category_WSDL];
            // Contains rather than equality, because the node text holds more than the document
            // name.
            return wsdls.Nodes.Cast<TreeNode>().First(node => node.Text.Contains("Hello.wsdl"));
        }

        [Fact]
        public void PackageIsLoadedWithItsMenu()
        {
            // The package's store is a WSRR subfolder of the registry's user folder.
            Assert.Equal(Path.Combine(registry.UserFolder, "WSRR"), WSRRPackage.usersWSRRStore);
            // Texts and order of the three items; the publish tests click items 1 and 2 by index
            // and depend on this order.
            Assert.Equal(
                new[] { WSRRProperties.Menu_LaunchServiceRegistryWindow, WSRRProperties.Menu_PublishAsDocument, WSRRProperties.Menu_PublishAsCollection },
                PackageMenu().DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            Assert.All(PackageMenu().DropDownItems.Cast<ToolStripItem>(), item => Assert.True(item.Enabled));
        }

        [Fact]
        public void CommandStatusIsAnsweredWithoutATextBufferAndOtherGroupsAreUnknown()
        {
            // The package is queried directly as an IOleCommandTarget, with IntPtr.Zero passed for
            // the text argument.
            IOleCommandTarget package = host.Package;
            Guid group = GuidList.guidWSRRPackageCmdSet;
            OLECMD[] commands = { new OLECMD { cmdID = PkgCmdIDList.cmdidWSRRPublishFiles } };

            // A command in the package's own group is reported supported and enabled, while a
            // random group GUID gets OLECMDERR_E_UNKNOWNGROUP instead of S_OK.
            Assert.Equal(VSConstants.S_OK, package.QueryStatus(ref group, 1, commands, IntPtr.Zero));
            Assert.Equal((uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED), commands[0].cmdf);
            Guid other = Guid.NewGuid();
            Assert.Equal(Microsoft.VisualStudio.OLE.Interop.Constants.OLECMDERR_E_UNKNOWNGROUP, package.QueryStatus(ref other, 1, commands, IntPtr.Zero));
        }

        [Fact]
        public void ServiceRegistryWindowShowsTheSevenCategories()
        {
            TreeView tree = OpenServiceRegistryWindow();

            // Both lists are sorted, so only the set of seven category texts is checked, not their
            // order in the tree.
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

            // Setting SelectedNode in code raises the tree's selection events, which must fill the
            // host's property grid with the node's properties and show its form.
            node.TreeView.SelectedNode = node;

            Assert.IsType<IBM.WSRR.VSPackage.SRProperties.WSRRProperties>(host.Services.PropertyGrid.SelectedObject);
            Assert.True(host.Services.PropertyGrid.FindForm().Visible);
        }
    }
}
