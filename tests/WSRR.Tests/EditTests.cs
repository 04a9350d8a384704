/*
 * Checks that finishing the add-property wizard over two objects, with no property entered, gives
 * commands that ServiceRegistryCacheControl.ExecuteCommands runs as "update" with a true result
 * and an empty results list.
 */
using System.Collections;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRView;
using IBM.WSRR.VSPackage.SRWizard;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Editing the checked objects from the Service Registry window's context menu.
    /// </summary>
    public class EditTests
    {
        [Fact]
        public void AddPropertiesFinishedWithNoPropertySendsNothingAndSucceeds()
        {
            GenericObject first = new GenericObject();
            first.bsrURI = "b1";
            GenericObject second = new GenericObject();
            second.bsrURI = "b2";
            // The wizard takes its selection as an object array of BaseObjectItems, each wrapping
            // an object with an empty Hashtable.
            AddEditPropertyWizard wizard = new AddEditPropertyWizard(new object[] {
                new BaseObjectItem(first, new Hashtable()), new BaseObjectItem(second, new Hashtable()) });
            wizard.PerformFinish();

            ServiceRegistryCacheControl control = new ServiceRegistryCacheControl(null);
            ArrayList results = new ArrayList();

            // ExecuteCommands fills the results list it is handed, so an empty list after a true
            // return is the check that nothing came back.
            Assert.True(control.ExecuteCommands(wizard.GetCommands(), "update", results));
            Assert.Empty(results);
        }
    }
}
