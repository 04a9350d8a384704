using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.WSRR_Ontology_Port;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Drives the search dialog as the Search button opens it: modal dialogs are filled in and
    /// clicked from the message loop once they show.
    /// </summary>
    public class SearchTests
    {
        private Exception _failure;

        [Fact]
        public void SearchDialogBuildsTheQueryOfTheTickedTypeFromNameAndProperty()
        {
            WSRRSearchDialog dialog = new WSRRSearchDialog(null);
            WhenShown<WSRRSearchDialog>(d =>
            {
                Button search = Find<Button>(d, "searchButton");
                Assert.False(search.Enabled);
                Find<CheckBox>(d, "wsdlSearchCheckBox").Checked = true;
                Assert.True(search.Enabled);
                Find<ComboBox>(d, "nameComboBox").Text = "Foo";
                AddProperty(d, "color", "red", null);
                search.PerformClick();
            });
            Assert.Equal(DialogResult.OK, ShowDialog(dialog));

            WSRRCommand[] commands = dialog.GetCommands();
            Assert.Single(commands);
            Assert.Equal("executeQuery", commands[0].GetOperationName());
            GraphQuery query = (GraphQuery)((DataGraphType)commands[0].GetArguments()[0]).WSRR.artefacts[0];
            Assert.Equal("/WSRR/WSDLDocument[@name='Foo' and @color='red']", query.queryExpression);
        }

        /// <summary>
        /// A registry without classification systems leaves an empty list in the cache, and the
        /// next lookup stores what it gets again.
        /// </summary>
        [Fact]
        public void ClassificationCacheTakesANewValueForAKeyItHolds()
        {
            ClassificationCache cache = new ClassificationCache();
            OntologySystem[] systems = { new OntologySystem() };

            cache.Put("ClassificationSystems", new OntologySystem[0]);
            cache.Put("ClassificationSystems", systems);

            Assert.Same(systems, cache.Get("ClassificationSystems"));
        }

        [Theory]
        [InlineData("", "red", "AddPropertyPropertyNameBlank")]
        [InlineData("color", "red", "ADD_EDIT_DUPLICATED_PROPERTY_NAME")]
        [InlineData("color", "blue", null)]
        public void PropertyDialogRefusesABlankNameOrAListedProperty(string name, string value, string refusal)
        {
            WSRRSearchDialog dialog = new WSRRSearchDialog(null);
            WhenShown<WSRRSearchDialog>(d =>
            {
                AddProperty(d, "color", "red", null);
                AddProperty(d, name, value, refusal);
                d.Close();
            });
            ShowDialog(dialog);
        }

        /// <summary>
        /// Adds a property row through the Add button and its dialog; a refused entry leaves OK
        /// disabled with the refusal shown, and the dialog is cancelled.
        /// </summary>
        private void AddProperty(Form searchDialog, string name, string value, string refusal)
        {
            WhenShown<WSRRSearchAddOrEditPropertyDialog>(p =>
            {
                Find<TextBox>(p, "propertyNameTextBox").Text = name;
                Find<TextBox>(p, "propertyValueTextBox").Text = value;
                Button ok = Find<Button>(p, "okButton");
                Assert.Equal(refusal == null, ok.Enabled);
                Assert.Equal(refusal == null ? "" : WSRRProperties.ResourceManager.GetString(refusal), Find<Label>(p, "errorLabel").Text);
                (ok.Enabled ? ok : Find<Button>(p, "cancelButton")).PerformClick();
            });
            Find<Button>(searchDialog, "propertiesAddButton").PerformClick();
        }

        /// <summary>
        /// Runs the step on the message loop once a form of type T shows. A failing step closes
        /// that form; ShowDialog rethrows the failure.
        /// </summary>
        private void WhenShown<T>(Action<T> step) where T : Form
        {
            EventHandler idle = null;
            idle = delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                Application.Idle -= idle;
                try
                {
                    step(form);
                }
                catch (Exception e)
                {
                    _failure = _failure ?? e;
                    form.Close();
                }
            };
            Application.Idle += idle;
        }

        private DialogResult ShowDialog(Form dialog)
        {
            DialogResult result = dialog.ShowDialog();
            if (_failure != null)
            {
                ExceptionDispatchInfo.Capture(_failure).Throw();
            }
            return result;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
