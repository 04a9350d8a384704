using System.Linq;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Browsing the Service Registry window's tree against the registry stand-in.
    /// </summary>
    public class BrowseTests : IClassFixture<PackageTests.Registry>
    {
        private readonly PackageTests.Registry registry;

        public BrowseTests(PackageTests.Registry registry)
        {
            this.registry = registry;
        }

        /// <summary>
        /// A WSDL document retrieved from the registry has children in the tree: the XSD it imports.
        /// </summary>
        [Fact]
        public void RetrievedWsdlShowsItsImportedXsd()
        {
            WSDLDocument wsdl = new WSDLDocument();
            wsdl.bsrURI = "_1";
            wsdl.name = "Orders.wsdl";
            wsdl.importedXSDs = "_2";
            XSDDocument xsd = new XSDDocument();
            xsd.bsrURI = "_2";
            xsd.name = "Types.xsd";
            DataGraphType graph = registry.Service(registry.Port).retrieve(registry.Create(registry.Port, wsdl, xsd));

            BaseObjectItem item = new BaseObjectItem(graph.WSRR.artefacts[0], graph.WSRR.artefacts);

            Assert.True(item.HasChildren());
            Assert.Equal(new[] { "Types.xsd" }, item.GetChildBaseObjectItems().Cast<BaseObjectItem>().Select(child => child.GetName()));
        }
    }
}
