/*
 * Runs a two-page Windows Forms wizard that adds or edits user-defined relationships on registry
 * objects and turns the result into update commands. The constructor picks the mode from how many
 * objects it is given: more than one means add, otherwise edit. That choice sets the titles of a
 * selection page and a summary page. On finish, PerformFinish reads the relationship items from
 * the selection page and applies them to each object's BaseObject. It merges the targets' relevant
 * entities into that object's entity table and converts each changed object to a data graph. Each
 * graph becomes a WSRRCommand with operation "update", read back through GetCommands once
 * PerformFinish has closed the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRWizard
{
    /// <summary>
    /// Wizard for adding or editing relationships of registry objects.
    /// </summary>
    public class AddEditRelationshipWizard : Form, IWizardForm
    {
        /// <summary>
        /// Held as object[] but every element is cast to BaseObjectItem in PerformFinish, so any
        /// other element type throws InvalidCastException there, outside the catch.
        /// </summary>
        private object[] _baseObjectItem;
        private WizardPage _page1;
        private WizardPage _page2;
        private WizardUserControl wizardUserControl1;
        /// <summary>
        /// Set once in the constructor and only read afterwards; it decides both the page titles
        /// and which update rules PerformFinish applies.
        /// </summary>
        private bool _edit = true; // true = edit, false = add
        /// <summary>
        /// Snapshot of the selection page's items, taken at the start of PerformFinish.
        /// </summary>
        private RelationshipItem[] _relationships;
        /// <summary>
        /// Stays null until PerformFinish reaches the command-building step, so GetCommands returns
        /// null after an add with no items or an InvalidPropertyException thrown before that step.
        /// </summary>
        private WSRRCommand[] _commands;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AddEditRelationshipWizard(object[] baseObjectItem)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _baseObjectItem = baseObjectItem;

            // A single object, and also an empty array, falls through to edit mode; with an empty
            // array PerformFinish loops over nothing and yields an empty command array.
            if (baseObjectItem.Length > 1)
            {
                _edit = false;
                this.Text = WSRRProperties.SRView_AddRelationships;
                _page1 = new WizardPage(wizardUserControl1, new RelationshipPage_Edit_UserControl(), WSRRProperties.SRWizard_AddEditRelationshipSelectionPageAddPageTitle, WSRRProperties.SRWizard_AddEditRelationshipSelectionPageAddPageDescription);
                _page2 = new WizardPage(wizardUserControl1, new RelationshipPage_Summary_UserControl(), WSRRProperties.SRWizard_AddEditRelationshipSummaryPageAddPageTitle, WSRRProperties.SRWizard_AddEditRelationshipSummaryPageAddPageDescription);
            }
            else
            {
                this.Text = WSRRProperties.SRView_EditRelationships;
                _page1 = new WizardPage(wizardUserControl1, new RelationshipPage_Edit_UserControl(), WSRRProperties.SRWizard_AddEditRelationshipSelectionPageEditPageTitle, WSRRProperties.SRWizard_AddEditRelationshipSelectionPageEditPageDescription);
                _page2 = new WizardPage(wizardUserControl1, new RelationshipPage_Summary_UserControl(), WSRRProperties.SRWizard_AddEditRelationshipSummaryPageEditPageTitle, WSRRProperties.SRWizard_AddEditRelationshipSummaryPageEditPageDescription);
            }

            // The order of these calls defines the page indexes used by GetPage.
            wizardUserControl1.Pages.Add(_page1);
            wizardUserControl1.Pages.Add(_page2);


        }
        

        public RelationshipPage_Edit_UserControl GetPage1()
        {
            // The cast holds because both constructor branches build page 1 around a
            // RelationshipPage_Edit_UserControl.
            return (RelationshipPage_Edit_UserControl)_page1.GetControl();
        }

        public void PerformFinish()
        {
            _relationships = this.GetPage1().GetRelationshipsItems();

            try
            {
                ArrayList dataGraphList = new ArrayList();
                // In add mode with no items there is nothing to add, so no object is touched; edit
                // mode always runs, because an empty list there means removing every relationship.
                if (_edit || _relationships.Length > 0)
                {
                    foreach (BaseObjectItem baseObjectItem in _baseObjectItem)
                    {
                        BaseObject baseObject = baseObjectItem.GetBaseObject();

                        // This table is changed in place: target entities are merged into it and
                        // it is then passed to ConvertToDataGraph with the object.
                        Hashtable relevantEntities = baseObjectItem.GetRelevantEntities();

                        bool changed = false;
                        if (_edit)
                        {
                            UserDefinedRelationship[] urs = baseObject.userDefinedRelationships;
                            // Equal counts plus a matching entry for every existing name proves
                            // the sets equal. For example, A→[x,y], B→[z] against page items
                            // A→[x,y], B→[z] leaves changed false and yields no command. A null
                            // list always counts as changed, even when the page is empty.
                            if (urs != null && _relationships.Length == urs.Length)
                            {
                                // The loop stops at the first difference, since one difference is
                                // enough to rebuild the whole set.
                                for (int i = 0; !changed && i < urs.Length; i++)
                                {
                                    UserDefinedRelationship ur = urs[i];

                                    bool found = false;
                                    foreach (RelationshipItem relationshipItem in _relationships)
                                    {
                                        // If two page items share a name, the last one's
                                        // comparison decides the result for this relationship.
                                        if (relationshipItem.GetName().Equals(ur.name))
                                        {
                                            found = true;
                                            string[] targets = relationshipItem.GetTargets();
                                            string[] compareTargets = WSObjectHelper.GetIdRefs(ur.targets);
                                            changed = !ParseUtils.StringArraysMatch(targets, compareTargets);
                                        }
                                    }
                                    // An existing name with no page item means the user removed or
                                    // renamed it.
                                    if (!found)
                                    {
                                        changed = true;
                                    }
                                }
                            }
                            else
                            {
                                changed = true;
                            }

                            if (changed)
                            {
                                // Edit mode rebuilds the whole relationship set. The object's
                                // relationships are dropped here, and every page item is then
                                // added back below, so names the user removed do not
                                // survive.
                                baseObject.userDefinedRelationships = null;
                            }
                        }
                        // Edit mode with nothing changed skips the object entirely, so it gets no
                        // data graph and no command.
                        if (!_edit || changed)
                        {
                            bool modified = false;
                            foreach (RelationshipItem relationshipItem in _relationships)
                            {
                                if (_edit)
                                {
                                    WSObjectHelper.AddRelationship(baseObject, relationshipItem.GetName(), relationshipItem.GetTargets());

                                    Hashtable entities = relationshipItem.GetTargetRelevantEntities();
                                    IDictionaryEnumerator iEnumerator = entities.GetEnumerator();
                                    while (iEnumerator.MoveNext())
                                    {
                                        // Existing keys keep their value; only entities not
                                        // already in the object's table are added.
                                        if (!relevantEntities.Contains(iEnumerator.Key))
                                            relevantEntities.Add(iEnumerator.Key, iEnumerator.Value);
                                    }
                                    modified = true;
                                }
                                else
                                {
                                    // Add mode keeps the object's other relationships. Only those
                                    // named by a page item are replaced, and only when their
                                    // targets differ. A name the object lacks is added in the
                                    // else branch below.
                                    string[] targets = WSObjectHelper.GetRelationshipTargets(baseObject, relationshipItem.GetName());
                                    // For example, with the object holding A→[x], the item A→[x,y]
                                    // replaces A, and an item C→[w] is added, since C has no
                                    // targets yet.
                                    if (targets != null)
                                    {
                                        // Equal targets leave this relationship untouched.
                                        // Modified is still set below, so in add mode every
                                        // object with at least one item gets a command.
                                        if (!ParseUtils.StringArraysMatch(targets, relationshipItem.GetTargets()))
                                        {
                                            WSObjectHelper.DeleteRelationship(baseObject, relationshipItem.GetName());
                                            WSObjectHelper.AddRelationship(baseObject, relationshipItem.GetName(), relationshipItem.GetTargets());

                                            Hashtable entities = relationshipItem.GetTargetRelevantEntities();
                                            IDictionaryEnumerator iEnumerator = entities.GetEnumerator();
                                            while (iEnumerator.MoveNext())
                                            {
                                                if (!relevantEntities.Contains(iEnumerator.Key))
                                                    relevantEntities.Add(iEnumerator.Key, iEnumerator.Value);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        WSObjectHelper.AddRelationship(baseObject, relationshipItem.GetName(), relationshipItem.GetTargets());

                                        Hashtable entities = relationshipItem.GetTargetRelevantEntities();
                                        IDictionaryEnumerator iEnumerator = entities.GetEnumerator();
                                        while (iEnumerator.MoveNext())
                                        {
                                            if (!relevantEntities.Contains(iEnumerator.Key))
                                                relevantEntities.Add(iEnumerator.Key, iEnumerator.Value);
                                        }
                                    }
                                    modified = true;
                                }
                            }
                            // Emits an update even when no relationship items remain. This branch
                            // is reached with an empty list only in edit mode. There the object's
                            // relationships were cleared above, so the command writes back
                            // an object with no user-defined relationships.
                            if (modified || _relationships.Length == 0)
                            {
                                // The graph is built from the object as modified above, before the
                                // item is reset and marked unresolved so its cached data is
                                // reloaded later.
                                dataGraphList.Add(WSObjectHelper.ConvertToDataGraph(baseObject, relevantEntities));
                                baseObjectItem.ResetProperties();
                                baseObjectItem.SetIsResolved(false);
                            }
                        }
                    }
                    // Sized to the number of graphs, not of objects, because edit mode leaves
                    // unchanged objects out.
                    _commands = new WSRRCommand[dataGraphList.Count];
                    if (dataGraphList.Count > 0)
                    {
                        DataGraphType[] dataGraphs = new DataGraphType[dataGraphList.Count];
                        int index = 0;
                        foreach (DataGraphType dataGraphType in dataGraphList)
                        {
                            dataGraphs[index] = dataGraphType;
                            // The command title is the formatted update text with an item name
                            // filled in.
                            string title = string.Format(WSRRProperties.SRCommand_UpdateRelationships, ((BaseObjectItem)_baseObjectItem[index]).GetName());
                            WSRRCommand cmd = new WSRRCommand(title);
                            cmd.SetOperationName("update");
                            cmd.SetArguments(new object[] { dataGraphs[index] });
                            _commands[index] = cmd;
                            index++;
                        }
                    }
                }
            }
            catch (InvalidPropertyException e)
            {
                // The error is shown to the user and traced, but the form still closes below, so
                // the caller gets whatever commands were built before the failure, or none.
                MessageBox.Show(e.Message);
                Trace.WriteLine("Can't update relationships.");
                Trace.WriteLine("Can't update relationships. Error message: " + e.Message);
            }

            // PerformFinish closes the wizard itself, so callers read GetCommands and
            // GetBaseObjectItem after this returns.
            Close();
        }

        public object[] GetBaseObjectItem()
        {
            // Returns the same array passed to the constructor, whose items PerformFinish has
            // changed in place.
            return _baseObjectItem;
        }

        public WSRRCommand[] GetCommands()
        {
            // May be null or empty; a caller must handle both before running the commands.
            return _commands;
        }

        /// <summary>
        /// Page 1 is the selection page and page 2 is the summary page, following the order they
        /// were added in the constructor.
        /// </summary>
        public WizardPage GetPage(int pageIndex)
        {
            return wizardUserControl1.GetPage(pageIndex);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class is
            // called in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditRelationshipWizard));
            this.wizardUserControl1 = new IBM.WSRR.VSPackage.SRWizard.Framework.WizardUserControl();
            this.SuspendLayout();
            // 
            // wizardUserControl1
            // 
            this.wizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardUserControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardUserControl1.Name = "wizardUserControl1";
            this.wizardUserControl1.Size = new System.Drawing.Size(634, 471);
            this.wizardUserControl1.TabIndex = 0;
            // 
            // AddEditRelationshipWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 471);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddEditRelationshipWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddEditRelationshipWizard";
            this.ResumeLayout(false);

        }
        #endregion




    }
}
