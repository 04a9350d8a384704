/*
 * Opens wizards and the overwrite prompt as modal forms on their own and drives them from the
 * Shown event through Run. Run closes a form that the steps leave open, disposes it, and rethrows
 * any failure after ShowDialog returns. The wizard tests read back the single command a finished
 * wizard produces. The page tests check the error text shown for a refused property name. Find and
 * Click search the whole control tree below a root by name, so they reach buttons on the wizard
 * and controls on a page alike.
 */
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRDialog;
using IBM.WSRR.VSPackage.SRWizard;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Xunit;

namespace WSRR.Tests
{
    /// <summary>
    /// Drives the wizards as the menu opens them: modal, with the buttons clicked from the
    /// message loop once the form shows.
    /// </summary>
    public class WizardTests
    {
        [Fact]
        public void CollectionWizardMovesThroughItsPagesCountedFromOne()
        {
            // The wizard is given an empty selection.
            CreateGenericObjectWizard wizard = new CreateGenericObjectWizard(new object[0]);
            DialogResult result = Run(wizard, w =>
            {
                Assert.True(IsShown(w, 1));
                // Next stays disabled on page 1 until a name is typed; Back is disabled because
                // there is no earlier page.
                Assert.False(Find<Button>(w, "nextButton").Enabled);
                Assert.False(Find<Button>(w, "backButton").Enabled);

                Find<TextBox>(w.GetPage(1).GetControl(), "nameTextBox").Text = "bundle";
                Click(w, "nextButton");
                Assert.True(IsShown(w, 2));
                Click(w, "nextButton");
                Assert.True(IsShown(w, 3));
                // Page 3 is the last page, so Next is disabled there.
                Assert.False(Find<Button>(w, "nextButton").Enabled);
                Click(w, "backButton");
                Assert.True(IsShown(w, 2));
                // Going back detaches page 3's panel, so IsShown is false for it.
                Assert.False(IsShown(w, 3));
                Click(w, "nextButton");
                Click(w, "finishButton");
            });

            Assert.Equal(DialogResult.OK, result);
            // Finish yields one create command; the first artefact of its data graph carries the
            // typed name.
            WSRRCommand command = Assert.Single(wizard.GetCommands());
            Assert.Equal("create", command.GetOperationName());
            Assert.Equal("bundle", ((DataGraphType)command.GetArguments()[0]).WSRR.artefacts[0].name);
        }

        [Fact]
        public void PropertyWizardFinishUpdatesTheObjectWithTheNewProperty()
        {
            GenericObject obj = new GenericObject();
            obj.bsrURI = "b1";
            obj.name = "thing";
            // The object is handed to the wizard wrapped as a BaseObjectItem with an empty
            // Hashtable.
            AddEditPropertyWizard wizard = new AddEditPropertyWizard(new object[] { new BaseObjectItem(obj, new Hashtable()) });
            DialogResult result = Run(wizard, w =>
            {
                Control page = w.GetPage(1).GetControl();
                Find<TextBox>(page, "nameTextBox").Text = "color";
                Find<TextBox>(page, "valueTextBox").Text = "red";
                // Add puts the name and value into the page's list before the wizard moves on.
                Click(page, "addButton");
                Click(w, "nextButton");
                Click(w, "finishButton");
            });

            Assert.Equal(DialogResult.OK, result);
            WSRRCommand command = Assert.Single(wizard.GetCommands());
            Assert.Equal("update", command.GetOperationName());
            // The update is sent for the same bsrURI and carries exactly the one new property.
            BaseObject updated = ((DataGraphType)command.GetArguments()[0]).WSRR.artefacts[0];
            Assert.Equal("b1", updated.bsrURI);
            UserDefinedProperty property = Assert.Single(updated.userDefinedProperties);
            Assert.Equal("color", property.name);
            Assert.Equal("red", property.value);
        }

        [Theory]
        [InlineData("  ", "AddPropertyPropertyNameBlank")]
        [InlineData("1color", "ADD_EDIT_NAME_IS_NOT_NCNAME")]
        [InlineData("size", "ADD_EDIT_DUPLICATED_PROPERTY_NAME")]
        [InlineData("name", "ADD_EDIT_PREDEFINED_NAME_EXISTS")]
        public void PropertyPageRefusesTheName(string name, string message)
        {
            GenericObject obj = new GenericObject();
            // The object starts with one property, size, so the page's list holds a single item
            // and the duplicate case has a name to collide with.
            obj.userDefinedProperties = new UserDefinedProperty[] { new UserDefinedProperty() };
            obj.userDefinedProperties[0].name = "size";
            obj.userDefinedProperties[0].value = "1";
            AddEditPropertyWizard wizard = new AddEditPropertyWizard(new object[] { new BaseObjectItem(obj, new Hashtable()) });
            Run(wizard, w =>
            {
                Control page = w.GetPage(1).GetControl();
                // The cases are whitespace only, a name that starts with a digit (not an NCName),
                // the existing size, and name, which the refusal key marks as predefined.
                Find<TextBox>(page, "nameTextBox").Text = name;
                Click(page, "addButton");
                // The label must show the localized resource text for the expected key.
                Assert.Equal(WSRRProperties.ResourceManager.GetString(message), Find<Label>(page, "errorLabel").Text);
                // A refused name is not added, so the list still holds only size.
                Assert.Single(((IBM.WSRR.VSPackage.SRWizard.Pages.PropertyPage_Edit_UserControl)page).GetPropertiesItems());
                Click(w, "cancelButton");
            });
        }

        [Theory]
        [InlineData("yesButton", 0)]
        [InlineData("yesAllButton", 1)]
        [InlineData("noButton", 2)]
        [InlineData("noAllButton", 3)]
        public void OverwritePromptTellsWhichButtonWasPressed(string button, int pressed)
        {
            WSRRMessageBoxOverwrite prompt = new WSRRMessageBoxOverwrite("title", "message");
            Run(prompt, p => Click(p, button));
            // The buttons map, in order, to the values 0 to 3 that GetButtonPressed returns.
            Assert.Equal(pressed, prompt.GetButtonPressed());
        }

        private static DialogResult Run<T>(T form, Action<T> steps) where T : Form
        {
            // Set inside the Shown handler, which runs within ShowDialog's modal loop, and
            // rethrown only after that loop ends.
            Exception failure = null;
            form.Shown += delegate
            {
                try
                {
                    steps(form);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                // Closing ends ShowDialog when the steps leave the form open, for example after a
                // failing assertion; a form that Finish or Cancel already closed is left alone.
                if (form.Visible)
                {
                    form.Close();
                }
            };
            DialogResult result = form.ShowDialog();
            // ShowDialog does not dispose the form, so Run does; the tests still call GetCommands
            // and GetButtonPressed on the form afterwards.
            form.Dispose();
            if (failure != null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace, so the test
                // reports the failing assertion inside the steps.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            return result;
        }

        /// <summary>
        /// A page is on show while the wizard hosts its panel.
        /// </summary>
        private static bool IsShown(IWizardForm wizard, int page)
        {
            return wizard.GetPage(page).Parent != null;
        }

        private static T Find<T>(object root, string name) where T : Control
        {
            // Takes the first match if a name occurs more than once, and throws
            // IndexOutOfRangeException if it occurs nowhere.
            return (T)((Control)root).Controls.Find(name, true)[0];
        }

        private static void Click(object root, string name)
        {
            // PerformClick does nothing on a disabled button, so clicking a disabled Next leaves
            // the page unchanged.
            Find<Button>(root, name).PerformClick();
        }
    }
}
