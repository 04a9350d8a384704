using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRException;

namespace IBM.WSRR.VSPackage.SRWizard {
    /// <summary>
    ///     <see cref="CreateGenericObjectWizard"/> contains all pages to create a generic object.
    /// </summary>
    public class CreateGenericObjectWizard : Form, IWizardForm{

        #region Fields
        /// <summary>
        /// These are the caller's base objects, returned unchanged through GetBaseObjectItem so
        /// that the pages can read them.
        /// </summary>
        private object[] _baseObjectItem;

        private WizardPage _page1, _page2, _page3;

        /// <summary>
        /// This stays null until PerformFinish runs. It then holds one create command on success,
        /// or an empty array after an InvalidPropertyException.
        /// </summary>
        private WSRRCommand[] _command;

        private IContainer components;

        private WizardUserControl wizardUserControl1;
        #endregion

        #region Constructors and Destructors 
        /// <summary>
        /// Constructor with parameter.
        /// </summary>
        /// <param name="baseObjectItem">
        /// Base object which the generic object is created baed on .
        /// </param>
        public CreateGenericObjectWizard(object[] baseObjectItem) {
            InitializeComponent();
            _baseObjectItem = baseObjectItem;
            this.Text = WSRRProperties.SRView_CreateCollections;
            // Pages are added in this order. Other pages look each other up by index through
            // GetPage, so reordering changes what those lookups return.
            _page1 = new WizardPage(wizardUserControl1, new CollectionPage_Edit_UserControl(),
                WSRRProperties.SRWizard_PublishCustomEntityWizardTitle, WSRRProperties.SRWizard_EnterCutomEntityInfoPagePageDescription);
            _page2 = new WizardPage(wizardUserControl1, new PropertyPage_Edit_UserControl(),
                WSRRProperties.SRWizard_AddEditPropertySelectionPageAddPageTitle, WSRRProperties.SRWizard_AddEditPropertySelectionPageAddPageDescription);
            _page3 = new WizardPage(wizardUserControl1, new RelationshipPage_Edit_UserControl(), 
                WSRRProperties.SRWizard_AddEditRelationshipSelectionPageAddPageTitle, WSRRProperties.SRWizard_AddEditRelationshipSelectionPageAddPageDescription);
            wizardUserControl1.Pages.Add(_page1);
            wizardUserControl1.Pages.Add(_page2);
            wizardUserControl1.Pages.Add(_page3);
            this.Text = WSRRProperties.SRView_CreateCollections;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get current name of collection object.
        /// </summary>
        /// <returns>
        /// A string indicates the name of collection object.
        /// </returns>
        public String GetCollectionName() {
            CollectionPage_Edit_UserControl control = ((CollectionPage_Edit_UserControl)(_page1.GetControl()));
            return control.GetEntityName();
        }

        /// <summary>
        /// Create the generic object, which based on base object.
        /// </summary>
        /// <returns>
        /// A create generic objewct.
        /// </returns>
        public GenericObject createGenericObject() {
            CollectionPage_Edit_UserControl control = ((CollectionPage_Edit_UserControl)(_page1.GetControl()));
            GenericObject generic = new GenericObject();
            // The same bsrURI is the key the new object is stored under in entityObjects. A
            // related entity with that key is skipped.
            generic.bsrURI = "_0";
            generic.name = control.GetEntityName();
            generic.@namespace = control.GetEntityNamespace();
            generic.version = control.GetEntityVersion();
            generic.description = control.GetEntityDescription();
            return generic;
        }

        /// <summary>
        /// Peform the creation of collection object.
        /// </summary>
        public void PerformFinish() {
            BaseObject generic = createGenericObject();
            Hashtable entityObjects = new Hashtable();
            entityObjects.Add(generic.bsrURI, generic);
            try {
                if (generic is GenericObject) {
                    // If building the object throws InvalidPropertyException, no create command is
                    // made, even when some properties or relationships were already added.
                    PropertyItem[] propertyItems = ((PropertyPage_Edit_UserControl)(_page2.GetControl())).GetPropertiesItems();
                    foreach (PropertyItem item in propertyItems) {
                        WSObjectHelper.AddProperty(generic, item.GetKey(), item.GetValue());
                    }
                    RelationshipItem[] relationshipItems = ((RelationshipPage_Edit_UserControl)(_page3.GetControl())).GetRelationshipsItems();
                    foreach (RelationshipItem item in relationshipItems) {
                        WSObjectHelper.AddRelationship(generic, item.GetName(), item.GetTargets());
                        // Target entities from all relationships are merged into one table. For a
                        // repeated key, the first entity seen is kept.
                        IDictionaryEnumerator iter = item.GetTargetRelevantEntities().GetEnumerator();
                        while (iter.MoveNext()) {
                            if (!entityObjects.Contains(iter.Key)) {
                                entityObjects.Add(iter.Key, iter.Value);
                            }
                        }
                    }
                    // The whole object and its related entities go into a single create command.
                    DataGraphType graph=WSObjectHelper.ConvertToDataGraph(generic, entityObjects);
                    _command = new WSRRCommand[1];
                    string label = String.Format(WSRRProperties.SRCommand_CreateGenericObject, GetCollectionName());
                    WSRRCommand command = new WSRRCommand(label);
                    command.SetOperationName("create");
                    command.SetArguments(new Object[]{graph});
                    _command[0] = command;
                }
            }
            catch (InvalidPropertyException ex) {
                MessageBox.Show(ex.Message);
                System.Diagnostics.Trace.WriteLine("Can't create collection.");
                System.Diagnostics.Trace.WriteLine("Can't create collection. Error message: " + ex.Message);
                _command = new WSRRCommand[0];
            }
            
            // Close runs on success and on failure alike. The caller must read GetCommands
            // afterwards to tell the two apart.
            Close();
        }

        /// <summary>
        /// Get array of base objects.
        /// </summary>
        /// <returns>
        /// Array of base objects.
        /// </returns>
        public object[] GetBaseObjectItem() {
            return _baseObjectItem;
        }

        /// <summary>
        /// Get array of executed commands.
        /// </summary>
        /// <returns>
        /// Array of executed commands.
        /// </returns>
        public WSRRCommand[] GetCommands() {
            return _command;
        }

        /// <summary>
        /// Get the reference of one Wizard Page.
        /// </summary>
        /// <param name="pageIndex">
        /// An integer indicates the index of page.
        /// </param>
        /// <returns>
        /// One page with specified page index.
        /// </returns>
        public WizardPage GetPage(int pageIndex) {
            return this.wizardUserControl1.GetPage(pageIndex);
        }

        /// <summary>
        /// Called when the form becomes top form.
        /// </summary>
        /// <param name="sender">
        /// Object which called this method.
        /// </param>
        /// <param name="e">
        /// Argument of this event.
        /// </param>
        private void CreateGenericObjectWizard_Activated(object sender, EventArgs e) {
            CollectionPage_Edit_UserControl control = (CollectionPage_Edit_UserControl)(_page1.GetControl());
            // Activated fires every time the form regains focus, not only when it is first shown,
            // so OnFocusEvent runs repeatedly.
            control.OnFocusEvent();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
              ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateGenericObjectWizard));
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

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 471);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "CreateGenericObjectWizard";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CreateGenericObjectWizard";
            this.Activated += new EventHandler(CreateGenericObjectWizard_Activated);
            this.ResumeLayout(false);

        }
		#endregion

    }
}
