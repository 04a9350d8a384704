/*
 * Exercises WSObjectHelper and the tree and property-grid item types on in-memory BaseObject
 * graphs, with no registry connection. Objects get bsrURI values, and user-defined relationships
 * link them by a space-separated list of target URIs. The objects are then handed as an array to
 * BaseObjectItem, which finds relationship targets by looking their URIs up in that array; a URI
 * missing from it, such as "gone", gives no child.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Strings = IBM.WSRR.VSPackage.NLS.WSRRProperties;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.SRProperties;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// The tree items, the object helper and the property grid types.
    /// </summary>
    public class ItemsTests
    {
        [Theory]
        [InlineData("WSDL", "WSDLDocument")]
        [InlineData("XSD", "XSDDocument")]
        [InlineData("XML", "XMLDocument")]
        [InlineData("Policy", "PolicyDocument")]
        [InlineData("Generic", "GenericObject")]
        [InlineData("Binary", "GenericDocument")]
        [InlineData("SCA", "SCAModule")]
        public void QueryCommandSearchesTheTypeOfTheSearchOption(string searchFor, string type)
        {
            // The query is the first artefact of the data graph passed as the command's first
            // argument. Its expression is /WSRR/ plus the mapped type plus the predicate
            // unchanged, so "Binary" gives /WSRR/GenericDocument[@name='a'].
            WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(searchFor, "[@name='a']");

            Assert.Equal("executeQuery", command.GetOperationName());
            GraphQuery query = (GraphQuery)((DataGraphType)command.GetArguments()[0]).WSRR.artefacts[0];
            Assert.Equal("/WSRR/" + type + "[@name='a']", query.queryExpression);
        }

        [Fact]
        public void PropertyIsAddedReadAndDeleted()
        {
            GenericObject obj = new GenericObject();

            WSObjectHelper.AddProperty(obj, "color", "red");
            Assert.Equal("red", WSObjectHelper.GetPropertyValue(obj, "color"));
            // A second add under an existing name throws instead of overwriting, so the value
            // stays "red".
            Assert.Throws<InvalidPropertyException>(() => WSObjectHelper.AddProperty(obj, "color", "blue"));

            WSObjectHelper.DeleteProperty(obj, "color");
            // A deleted property reads back as null, the same as one never added.
            Assert.Null(WSObjectHelper.GetPropertyValue(obj, "color"));
        }

        [Fact]
        public void RelationshipIsAddedReadAndDeleted()
        {
            GenericObject obj = new GenericObject();

            WSObjectHelper.AddRelationship(obj, "contains", new string[] { "a", "b" });
            Assert.Equal(new string[] { "a", "b" }, WSObjectHelper.GetRelationshipTargets(obj, "contains"));
            // The targets are stored as one space-joined string and split back into an array when
            // read.
            Assert.Equal("a b", WSObjectHelper.GetUserDefinedRelationship(obj, "contains").targets);
            // The duplicate check is by name alone; different targets do not make the second add
            // acceptable.
            Assert.Throws<InvalidPropertyException>(() => WSObjectHelper.AddRelationship(obj, "contains", new string[] { "c" }));

            WSObjectHelper.DeleteRelationship(obj, "contains");
            Assert.Null(WSObjectHelper.GetRelationshipTargets(obj, "contains"));
        }

        [Fact]
        public void ClassificationIsAddedAndRead()
        {
            GenericObject obj = new GenericObject();
            // Classifications are looked up by the full URI, fragment included, and an absent one
            // gives null.
            Assert.Null(WSObjectHelper.GetClassificationValue(obj, "http://c#Gold"));

            WSObjectHelper.AddClassification(obj, "http://c#Gold");
            Assert.Equal("http://c#Gold", WSObjectHelper.GetClassificationValue(obj, "http://c#Gold"));
        }

        [Theory]
        [InlineData("owner2", true)]
        [InlineData("_x.y-z", true)]
        [InlineData("", false)]
        [InlineData("2owner", false)]
        [InlineData("a:b", false)]
        [InlineData("a b", false)]
        public void OnlyAnNCNameNamesAPropertyOrRelationship(string name, bool accepted)
        {
            // A name that is empty, starts with a digit, or holds a colon or a space fails here,
            // while letters, digits, '_', '.' and '-' pass when they do not lead with a digit.
            Assert.Equal(accepted, WSObjectHelper.IsNCName(name));
            if (!accepted)
            {
                // Both add methods apply the same name check before storing anything.
                Assert.Throws<InvalidPropertyException>(() => WSObjectHelper.AddProperty(new GenericObject(), name, "v"));
                Assert.Throws<InvalidPropertyException>(() => WSObjectHelper.AddRelationship(new GenericObject(), name, new string[0]));
            }
        }

        [Fact]
        public void ChildrenOfAnObjectAreItsRelationshipAndTheTargetsFoundInItsGraph()
        {
            XSDDocument xsd = new XSDDocument();
            xsd.bsrURI = "x1";
            xsd.name = "a.xsd";
            WSDLDocument wsdl = new WSDLDocument();
            wsdl.bsrURI = "w1";
            wsdl.name = "b.wsdl";
            wsdl.importedXSDs = "x1 gone";
            GenericObject collection = new GenericObject();
            collection.bsrURI = "g1";
            WSObjectHelper.AddRelationship(collection, "contains", new string[] { "w1", "x1" });
            // The array is the graph the item resolves against: the collection itself plus both of
            // its targets.
            BaseObjectItem item = new BaseObjectItem(collection, new BaseObject[] { collection, wsdl, xsd });

            Assert.True(item.HasChildren());
            // HasChildren is true even though there are no direct object children, because the
            // children arrive through the relationship item.
            Assert.Empty(item.GetChildBaseObjectItems());
            RelationshipItem relationship = (RelationshipItem)item.GetChildRelationshipItems().Cast<object>().Single();
            Assert.Equal("contains", relationship.GetName());
            Assert.Same(collection, relationship.GetBaseObject());
            Assert.Equal(2, relationship.GetTargetsCount());
            BaseObjectItem[] targets = relationship.GetChildBaseObjectItems().Cast<BaseObjectItem>().ToArray();
            // The targets come back in the relationship's own order, w1 then x1, not in the
            // array's order.
            Assert.Equal(new BaseObject[] { wsdl, xsd }, targets.Select(t => t.GetBaseObject()));

            // A document's children are the targets of its predefined relationships in the graph.
            Assert.Same(xsd, ((BaseObjectItem)targets[0].GetAllChildrens().Cast<object>().Single()).GetBaseObject());

            // Children are worked out again once marked unresolved.
            WSObjectHelper.DeleteRelationship(collection, "contains");
            // Children are cached, so the relationship deleted above is still listed until the
            // item is marked unresolved.
            Assert.Single(item.GetChildRelationshipItems());
            item.SetIsResolved(false);
            Assert.Empty(item.GetChildRelationshipItems());
        }

        [Fact]
        public void NewRelationshipCarriesItsTargetsIntoTheCreatedGraph()
        {
            XMLDocument xml = new XMLDocument();
            xml.bsrURI = "m1";
            // GetTargets yields the bsrURIs of the wrapped items, here only "m1", which becomes
            // the new relationship's target list.
            RelationshipItem relationship = new RelationshipItem("has", new BaseObjectItem[] { new BaseObjectItem(xml, new BaseObject[] { xml }) });
            GenericObject collection = new GenericObject();
            collection.bsrURI = "_0";
            WSObjectHelper.AddRelationship(collection, relationship.GetName(), relationship.GetTargets());

            // The target items' objects are passed as the related entities, so the graph holds the
            // root first and then each target.
            DataGraphType graph = WSObjectHelper.ConvertToDataGraph(collection, relationship.GetTargetRelevantEntities());

            Assert.Equal(new BaseObject[] { collection, xml }, graph.WSRR.artefacts);
            Assert.Equal("m1", collection.userDefinedRelationships[0].targets);
        }

        [Fact]
        public void PropertyGridShowsEachPropertyAndRelationshipUnderItsCategory()
        {
            XSDDocument a = new XSDDocument();
            a.bsrURI = "x1";
            a.name = "a.xsd";
            XSDDocument b = new XSDDocument();
            b.bsrURI = "x2";
            b.name = "b.xsd";
            GenericObject collection = new GenericObject();
            collection.bsrURI = "g1";
            collection.name = "c";
            WSObjectHelper.AddProperty(collection, "color", "red");
            WSObjectHelper.AddRelationship(collection, "contains", new string[] { "x1", "x2" });

            // Each descriptor carries its own value, which is why GetValue is called with a null
            // component throughout.
            PropertyDescriptorCollection rows = new BaseObjectItem(collection, new BaseObject[] { collection, a, b }).GetProperties().GetProperties();

            PropertyDescriptor color = rows.Find("color", false);
            Assert.Equal(Strings.Properties_Category_UserDefinedProperties, color.Category);
            Assert.Equal("red", color.GetValue(null));
            Assert.True(color.IsReadOnly);
            Assert.Equal("c", rows.Find("name", false).GetValue(null));
            Assert.Equal(Strings.Properties_Category_PredefinedProperties, rows.Find("name", false).Category);
            PropertyDescriptor contains = rows.Find("contains", false);
            Assert.Equal(Strings.Properties_Category_UserDefinedRelationships, contains.Category);
            // A relationship row's value is a nested collection with one row per target, shown as
            // "name (TypeName)" after the URI is resolved in the graph.
            WSRRPropertiesCollection targets = (WSRRPropertiesCollection)contains.GetValue(null);
            Assert.Equal(new string[] { "a.xsd (XSDDocument)", "b.xsd (XSDDocument)" },
                targets.GetProperties().Cast<PropertyDescriptor>().Select(row => (string)row.GetValue(null)));
        }
    }
}
