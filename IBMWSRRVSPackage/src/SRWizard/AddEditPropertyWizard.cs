/*
 * Two Windows Forms wizards let the user edit user-defined properties or classifications on one or
 * more registry objects. Each constructor picks a mode from the number of items, edit for one and
 * add for several, and builds a two-page wizard with an edit page and a summary page.
 * PerformFinish reads the final list from the edit page, changes each BaseObject through
 * WSObjectHelper, turns the objects it touched into data graphs, and wraps each graph in a
 * WSRRCommand whose operation is "update". The mode is held in _edit for PerformFinish, and
 * callers read the result through GetCommands after the form closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel;
using System.Windows.Forms;

using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRWizard
{
    /// <summary>
    /// Summary description for AddEditPropertyWizard.
    /// </summary>
    public class AddEditPropertyWizard : Form, IWizardForm
    {
        private System.ComponentModel.IContainer components;
        private WizardUserControl wizardUserControl1;
        /// <summary>
        /// This is the caller's array. Every element is cast to BaseObjectItem in PerformFinish and
        /// when naming commands, so an element of any other type throws InvalidCastException.
        /// </summary>
        private Object [] _baseObjectItem;
        /// <summary>
        /// _page1 holds the edit control that PerformFinish reads, and _page2 holds the summary
        /// control.
        /// </summary>
        private WizardPage _page1, _page2;
        /// <summary>
        /// Holds the list that the latest PerformFinish call read from page one.
        /// </summary>
        private PropertyItem [] _properties;
        /// <summary>
        /// Stays null until a PerformFinish call builds it. An add-mode finish with an empty list,
        /// or one cut short by InvalidPropertyException, leaves the previous value in place.
        /// </summary>
        private WSRRCommand [] _commands;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is released only on an explicit Dispose call, when disposing is true.
            // The base form is disposed in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditPropertyWizard));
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
            // AddEditPropertyWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 471);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddEditPropertyWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddEditPropertyWizard";
            this.ResumeLayout(false);

        }
        #endregion
        
        
        /// <summary>
        /// Set once by the constructor and read by PerformFinish to choose between replacing the
        /// whole set and merging into each object.
        /// </summary>
        private bool _edit = true;
        /// <summary>
        /// More than one item means add mode (_edit false), which merges into each object. One
        /// item, or an empty array, means edit mode, which replaces that object's set.
        /// </summary>
        public AddEditPropertyWizard(Object [] baseObjectItem)
        {
            InitializeComponent();

            // The caller's array is kept as is, not copied, and GetBaseObjectItem hands the same
            // array back.
            _baseObjectItem = baseObjectItem;

            // A null array throws here. The two branches use the same two control types and differ
            // only in the window text and page titles.
            if (baseObjectItem.Length > 1)
            {
                _edit = false;
                this.Text = @NLS.WSRRProperties.SRView_AddProperties;
                _page1 = new WizardPage(this.wizardUserControl1, new PropertyPage_Edit_UserControl(),
                            @NLS.WSRRProperties.SRWizard_AddEditPropertySelectionPageAddPageTitle,
                            @NLS.WSRRProperties.SRWizard_AddEditPropertySelectionPageAddPageDescription);
                _page2 = new WizardPage(this.wizardUserControl1, new PropertyPage_Summary_UserControl(),
                            @NLS.WSRRProperties.SRWizard_AddEditPropertySummaryPageAddPageTitle,
                            @NLS.WSRRProperties.SRWizard_AddEditPropertySummaryPageAddPageDescription);
            }
            else
            {
                this.Text = @NLS.WSRRProperties.SRView_EditProperties;
                _page1 = new WizardPage(this.wizardUserControl1, new PropertyPage_Edit_UserControl(),
                    @NLS.WSRRProperties.SRWizard_AddEditPropertySelectionPageEditPageTitle,
                    @NLS.WSRRProperties.SRWizard_AddEditPropertySelectionPageEditPageDescription);
                _page2 = new WizardPage(this.wizardUserControl1, new PropertyPage_Summary_UserControl(),
                    @NLS.WSRRProperties.SRWizard_AddEditPropertySummaryPageEditPageTitle,
                    @NLS.WSRRProperties.SRWizard_AddEditPropertySummaryPageEditPageDescription);
            }

            // Pages are added in this order, so GetPage(0) returns the edit page and GetPage(1)
            // the summary page.
            this.wizardUserControl1.Pages.Add(_page1);
            this.wizardUserControl1.Pages.Add(_page2);
         }

         /// <summary>
         /// Reads the final list from page one and builds one "update" command per object whose
         /// data graph was produced. The form closes even after InvalidPropertyException; in that
         /// case _commands is not rebuilt by this call.
         /// </summary>
         public void PerformFinish()
         {
            // Only InvalidPropertyException is caught. Any other exception leaves the method
            // before Close runs.
            try
            {
                ArrayList dgList = new ArrayList();

                // The cast relies on the constructor having put a PropertyPage_Edit_UserControl on
                // page one. A null result would throw at the Length check below, outside the
                // catch.
                _properties = ((PropertyPage_Edit_UserControl)_page1.GetControl()).GetPropertiesItems();

                // Add mode with an empty list changes nothing and leaves _commands as it was. Edit
                // mode goes on with an empty list so all properties can be cleared.
                if (_edit || (_properties.Length > 0))
                {
                    BaseObject obj;
                    bool diffFlag;
                    UserDefinedProperty [] arrayItems;
                    UserDefinedProperty arrayItem;
                    bool foundFlag;
                    int listIndex;
                    PropertyItem property;
                    bool dgFlag;
                    String propertyValue;

                    // The object returned by GetBaseObject is modified directly by the steps
                    // below. Changes made to earlier objects stay in place if a later one throws.
                    foreach (BaseObjectItem baseObjItem in _baseObjectItem)
                    {
                        obj = baseObjItem.GetBaseObject();
                        
                        diffFlag = false;
                        if (_edit)
                        {
                            //
                            // See if there is any difference between the specified 
                            // properties and those existing. if so, remove the all 
                            // the properties
                            // 
                            arrayItems = obj.userDefinedProperties;
                            // No change only when the counts match and every existing name is
                            // found with an equal value. Order is ignored: existing {a=1,b=2}
                            // against new {b=2,a=1} counts as unchanged.
                            if (arrayItems != null && _properties.Length == arrayItems.Length)
                            {
                                // Example of a change: existing {a=1,b=2} against new {a=1,b=3}.
                                // At idx 0, a is found with an equal value. At idx 1, b is found
                                // with a different value, so diffFlag stops both loops.
                                for (int idx = 0; (! diffFlag) && (idx < arrayItems.Length); idx ++)
                                {
                                    arrayItem = arrayItems [idx];
                                    foundFlag = false;
                                    listIndex = 0;
                                    while (! foundFlag && ! diffFlag && listIndex < _properties.Length)
                                    {
                                        property = _properties [listIndex++];
                                        if (property.GetKey().Equals(arrayItem.name))
                                        {
                                            foundFlag = true;
                                            if (! property.GetValue().Equals(arrayItem.value))
                                            {
                                                diffFlag = true;
                                            }
                                        }
                                    }
                                    // An existing name missing from the new list also marks a
                                    // change. For example, existing {a,b} against new {a,c} fails
                                    // when b is searched for.
                                    if (! foundFlag)
                                    {
                                        diffFlag = true;
                                    }
                                }
                            }
                            else
                            {
                                // A null existing list or a different count always counts as a
                                // change.
                                diffFlag = true;
                            }
                            if (diffFlag)
                            {
                                // The whole set is dropped and rebuilt from the list below, not
                                // patched entry by entry.
                                obj.userDefinedProperties = null;
                            }
                        }

                        // Edit mode with no difference skips the object, so it gets no data graph
                        // and no command.
                        if (!_edit || diffFlag)
                        {
                            dgFlag = false;
                            foreach (PropertyItem propertyItem in _properties)
                            {
                                if (_edit)
                                {
                                    // The set was cleared above, so each listed pair is added back
                                    // in list order.
                                    WSObjectHelper.AddProperty(obj, propertyItem.GetKey(), propertyItem.GetValue());
                                    dgFlag = true;
                                }
                                else
                                {
                                    propertyValue = WSObjectHelper.GetPropertyValue(obj, propertyItem.GetKey());
                                    // In add mode a key with a different value is deleted and
                                    // re-added, an equal value is left alone, and a missing key is
                                    // added. Properties not in the list are kept.
                                    if (propertyValue != null && (! propertyValue.Equals(propertyItem.GetValue())))
                                    {
                                        WSObjectHelper.DeleteProperty(obj, propertyItem.GetKey());
                                        WSObjectHelper.AddProperty(obj, propertyItem.GetKey(), propertyItem.GetValue());
                                    }
                                    else if (propertyValue == null)
                                    {
                                        WSObjectHelper.AddProperty(obj, propertyItem.GetKey(), propertyItem.GetValue());
                                    }
                                    // Set for every item even when nothing changed, so in add mode
                                    // each object with a non-empty list gets a command.
                                    dgFlag = true;
                                }
                            }
                            // The empty-list case lets an edit that clears every property still
                            // produce a data graph.
                            if (dgFlag || _properties.Length == 0)
                            {
                                dgList.Add(WSObjectHelper.ConvertToDataGraph(obj, baseObjItem.GetRelevantEntities()));
                                // Runs only after the object has been converted to a data graph.
                                baseObjItem.ResetProperties();
                            }
                        }
                    }

                    // The array is sized to the graphs just built. An edit with no change
                    // therefore gives an empty array rather than null.
                    _commands = new WSRRCommand[dgList.Count];

                    if (dgList.Count > 0)
                    {
                        DataGraphType [] dgs = new DataGraphType [dgList.Count];
                        int j = 0;
                        foreach (Object dgObject in dgList)
                        {
                            dgs[j] = (DataGraphType) dgObject;
                            // The command name comes from the item at the same position j as the
                            // graph. In add mode every object yields a graph, and edit mode has at
                            // most one object, so the positions line up.
                            String cmdName = String.Format(@NLS.WSRRProperties.SRCommand_UpdateProperties,
                                ((BaseObjectItem)_baseObjectItem[j]).GetName());
                            _commands[j] = new SRConnection.WSRRCommand(cmdName);
                            // Each command calls "update" with a single argument, that object's
                            // data graph.
                            _commands[j] .SetOperationName("update");
                            _commands[j] .SetArguments(new Object [] {dgs[j]});
                            j ++;
                        }
                    }
                }
            }
            catch (InvalidPropertyException e)
            {
                // The user sees the message, the same text is written to the trace output, and the
                // form still closes below.
                MessageBox.Show(e.Message);
                System.Diagnostics.Trace.WriteLine("Can't update properties.");
                System.Diagnostics.Trace.WriteLine("Can't update properties. Error message: " + e.Message);
            }

            // The form closes whether or not commands were built. Callers learn the outcome only
            // through GetCommands.
            this.Close();            
         }

        /// <summary>
        /// Returns the same array that was passed to the constructor.
        /// </summary>
        public Object [] GetBaseObjectItem()
        {
            return _baseObjectItem;
        }

        /// <summary>
        /// Meant to be read after PerformFinish. It returns null if no finish has built commands
        /// yet.
        /// </summary>
        public WSRRCommand [] GetCommands()
        {
            return _commands;
        }

        public WizardPage GetPage(int pageIndex)
        {
            return this.wizardUserControl1.GetPage(pageIndex);
        }
    }

    /// <summary>
    /// Summary description for AddEditClassificationWizard.
    /// </summary>
    public class AddEditClassificationWizard : Form, IWizardForm
    {
        private System.ComponentModel.IContainer components;
        private WizardUserControl wizardUserControl1;
        private Object [] _baseObjectItem;
        private WizardPage _page1, _page2;
        private ClassificationItem [] _classifications;
        private WSRRCommand [] _commands;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditClassificationWizard));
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
            // AddEditClassificationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 471);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddEditClassificationWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddEditClassificationWizard";
            this.Activated += new EventHandler(AddEditClassificationWizard_Activated);
            this.ResumeLayout(false);

        }
        #endregion

        
        private bool _edit = true;
        /// <summary>
        /// Chooses add mode for more than one item and edit mode otherwise, the same rule the
        /// property wizard uses. A null array throws at the Length check.
        /// </summary>
        public AddEditClassificationWizard(Object [] baseObjectItem)
        {
            InitializeComponent();

            _baseObjectItem = baseObjectItem;

            this.Text = @NLS.WSRRProperties.SRView_EditClassifications;

            if (baseObjectItem.Length > 1)
            {
                _edit = false;
                this.Text = @NLS.WSRRProperties.SRView_AddClassifications;
                _page1 = new WizardPage(this.wizardUserControl1, new ClassificationPage_Edit_UserControl(),
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSelectionPageAddPageTitle,
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSelectionPageAddPageDescription);
                _page2 = new WizardPage(this.wizardUserControl1, new ClassificationPage_Summary_UserControl(),
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSummaryPageAddPageTitle,
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSummaryPageAddPageDescription);
            }
            else
            {
                this.Text = @NLS.WSRRProperties.SRView_EditClassifications;
                _page1 = new WizardPage(this.wizardUserControl1, new ClassificationPage_Edit_UserControl(),
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSelectionPageEditPageTitle,
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSelectionPageEditPageDescription);
                _page2 = new WizardPage(this.wizardUserControl1, new ClassificationPage_Summary_UserControl(),
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSummaryPageEditPageTitle,
                               @NLS.WSRRProperties.SRWizard_AddEditClassificationSummaryPageEditPageDescription);
            }

            this.wizardUserControl1.Pages.Add(_page1);
            this.wizardUserControl1.Pages.Add(_page2);
         }

         /// <summary>
         /// Follows the same flow as the property wizard's PerformFinish, using classification URIs
         /// instead of key and value pairs. The commands it builds use the update-classifications
         /// name format.
         /// </summary>
         public void PerformFinish()
         {
            try
            {
                ArrayList dgList = new ArrayList();

                _classifications = ((ClassificationPage_Edit_UserControl)_page1.GetControl()).GetClassificationItems();

                // In add mode, an empty list does nothing and leaves _commands unchanged. Edit
                // mode goes on with an empty list so every classification can be cleared.
                if (_edit || (_classifications.Length > 0))
                {
                    BaseObject obj;
                    bool diffFlag;
                    String [] arrayItems;
                    String arrayItem;
                    bool foundFlag;
                    int listIndex;
                    String classification;
                    bool dgFlag;
                    String classApplied;

                    foreach (BaseObjectItem baseObjItem in _baseObjectItem)
                    {
                        obj = baseObjItem.GetBaseObject();
                        
                        diffFlag = false;
                        if (_edit)
                        {
                            //
                            // See if there is any difference between the specified 
                            // classifications and those existing. if so, remove the all 
                            // the classifications
                            // 
                            arrayItems = obj.classificationURIs;
                            // Classifications are compared by URI only, ignoring order.
                            if (arrayItems != null && _classifications.Length == arrayItems.Length)
                            {
                                // For example, existing {u1,u2} against new {u2,u1} is unchanged.
                                // Existing {u1,u2} against new {u1,u3} is a change, because u2 is
                                // never found.
                                for (int idx = 0; (! diffFlag) && (idx < arrayItems.Length); idx ++)
                                {
                                    arrayItem = arrayItems [idx];
                                    foundFlag = false;
                                    listIndex = 0;
                                    while (! foundFlag && ! diffFlag && listIndex < _classifications.Length)
                                    {
                                        classification = _classifications [listIndex++].GetUri();
                                        if (classification.Equals(arrayItem))
                                        {
                                            foundFlag = true;
                                        }
                                    }
                                    if (! foundFlag)
                                    {
                                        diffFlag = true;
                                    }
                                }
                            }
                            else
                            {
                                // A null existing array or a count mismatch always counts as a
                                // change. For example, existing {u1} against an empty new list is
                                // a change, and the object is left with an empty array.
                                diffFlag = true;
                            }
                            if (diffFlag)
                            {
                                // Cleared to an empty array rather than null before the URIs are
                                // added again.
                                obj.classificationURIs = new String [] {};
                            }
                        }

                        if (!_edit || diffFlag)
                        {
                            dgFlag = false;
                            foreach (ClassificationItem classItem in _classifications)
                            {
                                if (_edit)
                                {
                                    // The array was just emptied, so every listed URI is added
                                    // again in list order.
                                    WSObjectHelper.AddClassification(obj, classItem.GetUri());
                                    dgFlag = true;
                                }
                                else
                                {
                                    // Add mode only adds URIs that are not yet applied; existing
                                    // classifications are never removed here.
                                    classApplied = WSObjectHelper.GetClassificationValue(obj, classItem.GetUri());
                                    // A null result means the URI is not yet applied to the
                                    // object, so only then is it added.
                                    if (classApplied == null)
                                    {
                                        WSObjectHelper.AddClassification(obj, classItem.GetUri());
                                    }
                                    dgFlag = true;
                                }
                            }
                            // The empty-list case lets an edit that clears all classifications
                            // still produce a data graph and a command.
                            if (dgFlag || _classifications.Length == 0)
                            {
                                dgList.Add(WSObjectHelper.ConvertToDataGraph(obj, baseObjItem.GetRelevantEntities()));
                                baseObjItem.ResetProperties();
                            }
                        }
                    }

                    // As in the property wizard, an edit with no change gives an empty array
                    // rather than null.
                    _commands = new WSRRCommand[dgList.Count];

                    if (dgList.Count > 0)
                    {
                        DataGraphType [] dgs = new DataGraphType [dgList.Count];
                        int j = 0;
                        foreach (Object dgObject in dgList)
                        {
                            dgs[j] = (DataGraphType) dgObject;
                            // The name is built from the classification format string and the name
                            // of the item at position j. Positions line up for the same reason as
                            // in the property wizard.
                            String cmdName = String.Format(@NLS.WSRRProperties.SRCommand_UpdateClassifications,
                                ((BaseObjectItem)_baseObjectItem[j]).GetName());
                            _commands[j] = new SRConnection.WSRRCommand(cmdName);
                            _commands[j] .SetOperationName("update");
                            _commands[j] .SetArguments(new Object [] {dgs[j]});
                            j ++;
                        }
                    }
                }
            }
            catch (InvalidPropertyException e)
            {
                // The exception is handled the same way as in the property wizard, with the same
                // trace text, and the form still closes.
                MessageBox.Show(e.Message);
                System.Diagnostics.Trace.WriteLine("Can't update properties.");
                System.Diagnostics.Trace.WriteLine("Can't update properties. Error message: " + e.Message);
            }

            this.Close();            
         }

        public Object [] GetBaseObjectItem()
        {
            return _baseObjectItem;
        }

        /// <summary>
        /// Index 0 is the classification edit page and index 1 the summary page, following the
        /// order in which the constructor added them.
        /// </summary>
        public WizardPage GetPage(int pageIndex)
        {
            return this.wizardUserControl1.GetPage(pageIndex);
        }

        /// <summary>
        /// Returns null until a PerformFinish call builds commands. A finish with no change in edit
        /// mode gives an empty array.
        /// </summary>
        public WSRRCommand [] GetCommands()
        {
            return _commands;
        }

        /// <summary>
        /// Activated fires every time the form gains focus, so this runs on each activation, not
        /// just the first.
        /// </summary>
        private void AddEditClassificationWizard_Activated(object sender, EventArgs e)
        {
            ((ClassificationPage_Edit_UserControl)_page1.GetControl()).SetClassificationView();
        }
    }
}
