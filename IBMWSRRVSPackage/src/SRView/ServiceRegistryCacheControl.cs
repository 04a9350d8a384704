/*
 * Shows objects fetched from a service registry as a tree grouped into seven fixed category nodes,
 * and drives registry commands from a toolbar, a context menu and a status strip. Search and
 * retrieve handlers build command arrays and pass them to ExecuteCommands, which runs them through
 * the core command manager and reports progress. The results go to updateNodes and become tree
 * nodes keyed by bsrURI. Child nodes are built lazily: expanding a node fills in its children's
 * children through retrieveChildrenNodes. Refresh and checkbox toggles record which nodes are
 * expanded by name and re-expand them afterwards, and selecting a node pushes its properties to
 * the Visual Studio Properties window.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Collections;
using Microsoft.Win32;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;


using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRSearch;
using IBM.WSRR.VSPackage.SRWizard;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using System.ComponentModel;

namespace IBM.WSRR.VSPackage.SRView
{
	/// <summary>
	/// Tool window content control; _parent must be set through the constructor for GetService to
	/// reach Visual Studio services, and the constructor adds the category roots that every later
	/// handler relies on.
	/// </summary>
	public class ServiceRegistryCacheControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripButton ButtonSearch;
		private System.Windows.Forms.ToolStripButton ButtonGetAllWsdls;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ToolStripButton ButtonGetAllXmls;
		private System.Windows.Forms.ToolStripButton ButtonGetAllXsds;
		private System.Windows.Forms.ToolStripButton ButtonGetAllPolicies;
		private System.Windows.Forms.ToolStripButton ButtonGetAllBinaries;
		private System.Windows.Forms.ToolStripButton ButtonGetAllGenerics;
		private System.Windows.Forms.ToolStripButton ButtonGetAllScas;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton ButtonExpandAll;
		private System.Windows.Forms.ToolStripButton ButtonCollapseAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton ButtonShowRels;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton ButtonRemoveAll;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton ButtonHideRels;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem chooseWSRRMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem searchMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchWSDLsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchXMLsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchXSDsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchPoliciesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchBinariesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchCollectionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchSCAsMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem removeAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editPropertiesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editRelationshipsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createCollectionMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem importDocumentMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editClassificationsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showRelationshipsMenuItem;
		private System.Windows.Forms.ToolStripButton ButtonShowHideChecboxes;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		public ServiceRegistryWindow _parent;

		/// <summary>
		/// Fixed category roots, added once in the constructor and never removed; remove and
		/// refresh operations clear only their descendants.
		/// </summary>
		private System.Windows.Forms.TreeNode nodeWSDL = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodeXSD = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodeXML = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodeBinary = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodeCollection = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodeSCA = new System.Windows.Forms.TreeNode();
		private System.Windows.Forms.TreeNode nodePolicy = new System.Windows.Forms.TreeNode();
		
		/// <summary>
		/// One result dialog reused for every query; updateNodes clears it and adds a row per
		/// routed object before ExecuteQueryCommands shows it.
		/// </summary>
		private WSRRSearchResultDialog dialogQueryResult = new WSRRSearchResultDialog(false);
		private System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();
		
		/// <summary>
		/// Set only when ExecuteCommands catches an exception and never reset, so after a success
		/// it still holds the last failure's message.
		/// </summary>
		private string _errorMessage = "";

		public ServiceRegistryCacheControl(ServiceRegistryWindow parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_parent = parent;

            #region Button and Menu Items Strings Initialization
            ButtonGetAllWsdls.Text = WSRRProperties.SRView_RetrieveWSDLs;
			ButtonGetAllXmls.Text = WSRRProperties.SRView_RetrieveXMLs;
			ButtonGetAllXsds.Text = WSRRProperties.SRView_RetrieveXSDs;
			ButtonGetAllBinaries.Text = WSRRProperties.SRView_RetrieveBinaries;
			ButtonGetAllGenerics.Text = WSRRProperties.SRView_RetrieveGenerics;
			ButtonGetAllScas.Text = WSRRProperties.SRView_RetrieveSCAs;
			ButtonGetAllPolicies.Text = WSRRProperties.SRView_RetrievePolicies;
			ButtonCollapseAll.Text = WSRRProperties.SRView_CollapseAll;
			ButtonExpandAll.Text = WSRRProperties.SRView_ExpandAll;
			ButtonRemoveAll.Text = WSRRProperties.SRView_RemoveAll;
			ButtonShowRels.Text = WSRRProperties.SRView_HideRels;
			ButtonHideRels.Text = WSRRProperties.SRView_ShowRels;
			ButtonSearch.Text = WSRRProperties.SRView_LaunchSearch;
			ButtonShowHideChecboxes.Text = WSRRProperties.SRView_ShowHideCheckboxes;

			chooseWSRRMenuItem.Text = WSRRProperties.SRView_ChooseWSRR;			
			searchMenuItem.Text = WSRRProperties.SRView_LaunchSearch;
			searchWSDLsMenuItem.Text = WSRRProperties.SRView_RetrieveWSDLs;
			searchXMLsMenuItem.Text = WSRRProperties.SRView_RetrieveXMLs;			
			searchXSDsMenuItem.Text = WSRRProperties.SRView_RetrieveXSDs;
			searchBinariesMenuItem.Text = WSRRProperties.SRView_RetrieveBinaries;
			searchCollectionsMenuItem.Text = WSRRProperties.SRView_RetrieveGenerics;
			searchSCAsMenuItem.Text = WSRRProperties.SRView_RetrieveSCAs;
			searchPoliciesMenuItem.Text = WSRRProperties.SRView_RetrievePolicies;
			removeAllMenuItem.Text = WSRRProperties.SRView_RemoveAll;
			showRelationshipsMenuItem.Text = WSRRProperties.SRView_ShowRels;

			editClassificationsMenuItem.Text = WSRRProperties.SRView_EditClassifications;
			editPropertiesMenuItem.Text = WSRRProperties.SRView_EditProperties;
			editRelationshipsMenuItem.Text = WSRRProperties.SRView_EditRelationships;
			importDocumentMenuItem.Text = WSRRProperties.SRView_ImportDocument;
			createCollectionMenuItem.Text = WSRRProperties.SRView_CreateCollections;
            #endregion

            //add nodes to the treeview for various item categories
			nodeWSDL.Text = WSRRProperties.SRView_Category_WSDL;
			nodeWSDL.Name = WSRRProperties.SRView_Category_WSDL;
			// Image 0 is the first image added to _imageList below; relationship nodes use image
			// 1.
			nodeWSDL.ImageIndex = 0;
			treeView1.Nodes.Add(nodeWSDL);

			nodeXSD.Text = WSRRProperties.SRView_Category_XSD;
			nodeXSD.Name = WSRRProperties.SRView_Category_XSD;
			nodeXSD.ImageIndex = 0;
			treeView1.Nodes.Add(nodeXSD);

			nodeXML.Text = WSRRProperties.SRView_Category_XML;
			nodeXML.Name = WSRRProperties.SRView_Category_XML;
			nodeXML.ImageIndex = 0;
			treeView1.Nodes.Add(nodeXML);
			
			nodeBinary.Text = WSRRProperties.SRView_Category_Binary;
			nodeBinary.Name = WSRRProperties.SRView_Category_Binary;
			nodeBinary.ImageIndex = 0;
			treeView1.Nodes.Add(nodeBinary);

			nodeCollection.Text = WSRRProperties.SRView_Category_Concept;
			nodeCollection.Name = WSRRProperties.SRView_Category_Concept;
			nodeCollection.ImageIndex = 0; 
			treeView1.Nodes.Add(nodeCollection);

			nodeSCA.Text = WSRRProperties.SRView_Category_SCA;
			nodeSCA.Name = WSRRProperties.SRView_Category_SCA;
			nodeSCA.ImageIndex = 0;
			treeView1.Nodes.Add(nodeSCA);

			nodePolicy.Text = WSRRProperties.SRView_Category_Policy;
			nodePolicy.Name = WSRRProperties.SRView_Category_Policy;
			nodePolicy.ImageIndex = 0;
			treeView1.Nodes.Add(nodePolicy);

			_imageList.Images.Add(global::IBM.WSRR.VSPackage.VSPackage.ElementsObj);
			_imageList.Images.Add(global::IBM.WSRR.VSPackage.VSPackage.ButtonShowRels);

	    	// Assigned after both images are added, so indexes 0 and 1 both resolve.
	    	treeView1.ImageList = _imageList;

			SetStatusText("");
			// Orders the category roots by their localized text, so their display order depends on
			// the UI language.
			treeView1.TreeViewNodeSorter = new NodeSorter();
			treeView1.Sort();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.ButtonSearch = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllWsdls = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllXmls = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllXsds = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllPolicies = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllBinaries = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllGenerics = new System.Windows.Forms.ToolStripButton();
			this.ButtonGetAllScas = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ButtonCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.ButtonExpandAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ButtonShowRels = new System.Windows.Forms.ToolStripButton();
			this.ButtonHideRels = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ButtonRemoveAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.ButtonShowHideChecboxes = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.chooseWSRRMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchWSDLsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchXMLsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchXSDsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchPoliciesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchBinariesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchCollectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchSCAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.editPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editRelationshipsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editClassificationsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.createCollectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importDocumentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.showRelationshipsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonSearch,
            this.ButtonGetAllWsdls,
            this.ButtonGetAllXmls,
            this.ButtonGetAllXsds,
            this.ButtonGetAllPolicies,
            this.ButtonGetAllBinaries,
            this.ButtonGetAllGenerics,
            this.ButtonGetAllScas,
            this.toolStripSeparator1,
            this.ButtonCollapseAll,
            this.ButtonExpandAll,
            this.toolStripSeparator2,
            this.ButtonShowRels,
            this.ButtonHideRels,
            this.toolStripSeparator3,
            this.ButtonRemoveAll,
            this.toolStripSeparator7,
            this.ButtonShowHideChecboxes});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(557, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// ButtonSearch
			// 
			this.ButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonSearch.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonSearch;
			this.ButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.Size = new System.Drawing.Size(23, 22);
			this.ButtonSearch.Text = "ButtonSearchText";
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// ButtonGetAllWsdls
			// 
			this.ButtonGetAllWsdls.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllWsdls.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllWsdls;
			this.ButtonGetAllWsdls.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllWsdls.Name = "ButtonGetAllWsdls";
			this.ButtonGetAllWsdls.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllWsdls.Text = "ButtonGetAllWsdlsText";
			this.ButtonGetAllWsdls.Click += new System.EventHandler(this.ButtonGetAllWsdls_Click);
			// 
			// ButtonGetAllXmls
			// 
			this.ButtonGetAllXmls.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllXmls.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllXmls;
			this.ButtonGetAllXmls.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllXmls.Name = "ButtonGetAllXmls";
			this.ButtonGetAllXmls.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllXmls.Text = "ButtonGetAllXmlsText";
			this.ButtonGetAllXmls.Click += new System.EventHandler(this.ButtonGetAllXmls_Click);
			// 
			// ButtonGetAllXsds
			// 
			this.ButtonGetAllXsds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllXsds.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllXsds;
			this.ButtonGetAllXsds.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllXsds.Name = "ButtonGetAllXsds";
			this.ButtonGetAllXsds.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllXsds.Text = "ButtonGetAllXsdsText";
			this.ButtonGetAllXsds.Click += new System.EventHandler(this.ButtonGetAllXsds_Click);
			// 
			// ButtonGetAllPolicies
			// 
			this.ButtonGetAllPolicies.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllPolicies.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllPolicies;
			this.ButtonGetAllPolicies.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllPolicies.Name = "ButtonGetAllPolicies";
			this.ButtonGetAllPolicies.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllPolicies.Text = "ButtonGetAllPoliciesText";
			this.ButtonGetAllPolicies.Click += new System.EventHandler(this.ButtonGetAllPolicies_Click);
			// 
			// ButtonGetAllBinaries
			// 
			this.ButtonGetAllBinaries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllBinaries.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllBinaries;
			this.ButtonGetAllBinaries.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllBinaries.Name = "ButtonGetAllBinaries";
			this.ButtonGetAllBinaries.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllBinaries.Text = "ButtonGetAllBinariesText";
			this.ButtonGetAllBinaries.Click += new System.EventHandler(this.ButtonGetAllBinaries_Click);
			// 
			// ButtonGetAllGenerics
			// 
			this.ButtonGetAllGenerics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllGenerics.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllGenerics;
			this.ButtonGetAllGenerics.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllGenerics.Name = "ButtonGetAllGenerics";
			this.ButtonGetAllGenerics.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllGenerics.Text = "ButtonGetAllGenericsText";
			this.ButtonGetAllGenerics.Click += new System.EventHandler(this.ButtonGetAllGenerics_Click);
			// 
			// ButtonGetAllScas
			// 
			this.ButtonGetAllScas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonGetAllScas.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllScas;
			this.ButtonGetAllScas.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonGetAllScas.Name = "ButtonGetAllScas";
			this.ButtonGetAllScas.Size = new System.Drawing.Size(23, 22);
			this.ButtonGetAllScas.Text = "ButtonGetAllScasText";
			this.ButtonGetAllScas.Click += new System.EventHandler(this.ButtonGetAllScas_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// ButtonCollapseAll
			// 
			this.ButtonCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonCollapseAll.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonCollapseAll;
			this.ButtonCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonCollapseAll.Name = "ButtonCollapseAll";
			this.ButtonCollapseAll.Size = new System.Drawing.Size(23, 22);
			this.ButtonCollapseAll.Text = "ButtonCollapseAllText";
			this.ButtonCollapseAll.Click += new System.EventHandler(this.ButtonCollapseAll_Click);
			// 
			// ButtonExpandAll
			// 
			this.ButtonExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonExpandAll.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonExpandAll;
			this.ButtonExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonExpandAll.Name = "ButtonExpandAll";
			this.ButtonExpandAll.Size = new System.Drawing.Size(23, 22);
			this.ButtonExpandAll.Text = "ButtonExpandAllText";
			this.ButtonExpandAll.Click += new System.EventHandler(this.ButtonExpandAll_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// ButtonShowRels
			// 
			this.ButtonShowRels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonShowRels.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonShowRels;
			this.ButtonShowRels.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonShowRels.Name = "ButtonShowRels";
			this.ButtonShowRels.Size = new System.Drawing.Size(23, 22);
			this.ButtonShowRels.Text = "ButtonShowRelsText";
			this.ButtonShowRels.Click += new System.EventHandler(this.ButtonShowRels_Click);
			// 
			// ButtonHideRels
			// 
			this.ButtonHideRels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonHideRels.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonHideRels;
			this.ButtonHideRels.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonHideRels.Name = "ButtonHideRels";
			this.ButtonHideRels.Size = new System.Drawing.Size(23, 22);
			this.ButtonHideRels.Text = "ButtonHideRelsText";
			this.ButtonHideRels.Visible = false;
			this.ButtonHideRels.Click += new System.EventHandler(this.ButtonHideRels_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// ButtonRemoveAll
			// 
			this.ButtonRemoveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonRemoveAll.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonRemoveAll;
			this.ButtonRemoveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonRemoveAll.Name = "ButtonRemoveAll";
			this.ButtonRemoveAll.Size = new System.Drawing.Size(23, 22);
			this.ButtonRemoveAll.Text = "ButtonRemoveAllText";
			this.ButtonRemoveAll.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// ButtonShowHideChecboxes
			// 
			this.ButtonShowHideChecboxes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ButtonShowHideChecboxes.Image = global::IBM.WSRR.VSPackage.VSPackage.Check;
			this.ButtonShowHideChecboxes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ButtonShowHideChecboxes.Name = "ButtonShowHideChecboxes";
			this.ButtonShowHideChecboxes.Size = new System.Drawing.Size(23, 22);
			this.ButtonShowHideChecboxes.Text = "ButtonShowHideChecboxes";
			this.ButtonShowHideChecboxes.Click += new System.EventHandler(this.ButtonShowHideChecboxes_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 453);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(557, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.FullRowSelect = true;
			this.treeView1.Location = new System.Drawing.Point(0, 25);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.Size = new System.Drawing.Size(557, 428);
			this.treeView1.TabIndex = 3;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseWSRRMenuItem,
            this.toolStripSeparator4,
            this.searchMenuItem,
            this.searchWSDLsMenuItem,
            this.searchXMLsMenuItem,
            this.searchXSDsMenuItem,
            this.searchPoliciesMenuItem,
            this.searchBinariesMenuItem,
            this.searchCollectionsMenuItem,
            this.searchSCAsMenuItem,
            this.removeAllMenuItem,
            this.toolStripSeparator5,
            this.editPropertiesMenuItem,
            this.editRelationshipsMenuItem,
            this.editClassificationsMenuItem,
            this.createCollectionMenuItem,
            this.importDocumentMenuItem,
            this.toolStripSeparator6,
            this.showRelationshipsMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowCheckMargin = true;
			this.contextMenuStrip1.Size = new System.Drawing.Size(196, 396);
			// 
			// chooseWSRRMenuItem
			// 
			this.chooseWSRRMenuItem.Name = "chooseWSRRMenuItem";
			this.chooseWSRRMenuItem.Size = new System.Drawing.Size(195, 22);
			this.chooseWSRRMenuItem.Text = "chooseWSRR";
			this.chooseWSRRMenuItem.Click += new System.EventHandler(this.chooseWSRRMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
			// 
			// searchMenuItem
			// 
			this.searchMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonSearch;
			this.searchMenuItem.Name = "searchMenuItem";
			this.searchMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchMenuItem.Text = "search";
			this.searchMenuItem.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// searchWSDLsMenuItem
			// 
			this.searchWSDLsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllWsdls;
			this.searchWSDLsMenuItem.Name = "searchWSDLsMenuItem";
			this.searchWSDLsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchWSDLsMenuItem.Text = "searchWSDLs";
			this.searchWSDLsMenuItem.Click += new System.EventHandler(this.ButtonGetAllWsdls_Click);
			// 
			// searchXMLsMenuItem
			// 
			this.searchXMLsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllXmls;
			this.searchXMLsMenuItem.Name = "searchXMLsMenuItem";
			this.searchXMLsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchXMLsMenuItem.Text = "searchXMLs";
			this.searchXMLsMenuItem.Click += new System.EventHandler(this.ButtonGetAllXmls_Click);
			// 
			// searchXSDsMenuItem
			// 
			this.searchXSDsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllXsds;
			this.searchXSDsMenuItem.Name = "searchXSDsMenuItem";
			this.searchXSDsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchXSDsMenuItem.Text = "searchXSDs";
			this.searchXSDsMenuItem.Click += new System.EventHandler(this.ButtonGetAllXsds_Click);
			// 
			// searchPoliciesMenuItem
			// 
			this.searchPoliciesMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllPolicies;
			this.searchPoliciesMenuItem.Name = "searchPoliciesMenuItem";
			this.searchPoliciesMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchPoliciesMenuItem.Text = "searchPolicies";
			this.searchPoliciesMenuItem.Click += new System.EventHandler(this.ButtonGetAllPolicies_Click);
			// 
			// searchBinariesMenuItem
			// 
			this.searchBinariesMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllBinaries;
			this.searchBinariesMenuItem.Name = "searchBinariesMenuItem";
			this.searchBinariesMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchBinariesMenuItem.Text = "searchBinaries";
			this.searchBinariesMenuItem.Click += new System.EventHandler(this.ButtonGetAllBinaries_Click);
			// 
			// searchCollectionsMenuItem
			// 
			this.searchCollectionsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllGenerics;
			this.searchCollectionsMenuItem.Name = "searchCollectionsMenuItem";
			this.searchCollectionsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchCollectionsMenuItem.Text = "searchCollections";
			this.searchCollectionsMenuItem.Click += new System.EventHandler(this.ButtonGetAllGenerics_Click);
			// 
			// searchSCAsMenuItem
			// 
			this.searchSCAsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonGetAllScas;
			this.searchSCAsMenuItem.Name = "searchSCAsMenuItem";
			this.searchSCAsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.searchSCAsMenuItem.Text = "searchSCAs";
			this.searchSCAsMenuItem.Click += new System.EventHandler(this.ButtonGetAllScas_Click);
			// 
			// removeAllMenuItem
			// 
			this.removeAllMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonRemoveAll;
			this.removeAllMenuItem.Name = "removeAllMenuItem";
			this.removeAllMenuItem.Size = new System.Drawing.Size(195, 22);
			this.removeAllMenuItem.Text = "removeAll";
			this.removeAllMenuItem.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(192, 6);
			// 
			// editPropertiesMenuItem
			// 
			this.editPropertiesMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.EditProperties;
			this.editPropertiesMenuItem.Name = "editPropertiesMenuItem";
			this.editPropertiesMenuItem.Size = new System.Drawing.Size(195, 22);
			this.editPropertiesMenuItem.Text = "editProperties";
			this.editPropertiesMenuItem.Click += new System.EventHandler(this.editPropertiesMenuItem_Click);
			// 
			// editRelationshipsMenuItem
			// 
			this.editRelationshipsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonShowRels;
			this.editRelationshipsMenuItem.Name = "editRelationshipsMenuItem";
			this.editRelationshipsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.editRelationshipsMenuItem.Text = "editRelationships";
			this.editRelationshipsMenuItem.Click += new System.EventHandler(this.editRelationshipsMenuItem_Click);
			// 
			// editClassificationsMenuItem
			// 
			this.editClassificationsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ClassEdit;
			this.editClassificationsMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editClassificationsMenuItem.Name = "editClassificationsMenuItem";
			this.editClassificationsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.editClassificationsMenuItem.Text = "editClassifications";
			this.editClassificationsMenuItem.Click += new System.EventHandler(this.editClassificationsMenuItem_Click);
			// 
			// createCollectionMenuItem
			// 
			this.createCollectionMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.CreateCollections;
			this.createCollectionMenuItem.Name = "createCollectionMenuItem";
			this.createCollectionMenuItem.Size = new System.Drawing.Size(195, 22);
			this.createCollectionMenuItem.Text = "createCollection";
			this.createCollectionMenuItem.Click += new System.EventHandler(this.createCollectionMenuItem_Click);
			// 
			// importDocumentMenuItem
			// 
			this.importDocumentMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ImportDocument;
			this.importDocumentMenuItem.Name = "importDocumentMenuItem";
			this.importDocumentMenuItem.Size = new System.Drawing.Size(195, 22);
			this.importDocumentMenuItem.Text = "importDocument";
			this.importDocumentMenuItem.Click += new System.EventHandler(this.importDocumentMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(192, 6);
			// 
			// showRelationshipsMenuItem
			// 
			this.showRelationshipsMenuItem.Checked = true;
			this.showRelationshipsMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showRelationshipsMenuItem.Image = global::IBM.WSRR.VSPackage.VSPackage.ButtonShowRels;
			this.showRelationshipsMenuItem.Name = "showRelationshipsMenuItem";
			this.showRelationshipsMenuItem.Size = new System.Drawing.Size(195, 22);
			this.showRelationshipsMenuItem.Text = "showRelationships";
			this.showRelationshipsMenuItem.Click += new System.EventHandler(this.showRelationshipsMenuItem_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "toolStripButton1";
			// 
			// ServiceRegistryCacheControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ServiceRegistryCacheControl";
			this.Size = new System.Drawing.Size(557, 475);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Also used by ExecuteCommands to show the running command set's title and to clear it
		/// afterwards.
		/// </summary>
		public void SetStatusText(string statusText)
		{
			toolStripStatusLabel1.Text = statusText;
		}
		
		/// <summary>
		/// Returns the message of the most recent failed command run, or an empty string if none
		/// has failed.
		/// </summary>
		public string GetErrorMessage()
		{
			return _errorMessage;
		}

		private void contextMenuEvent(object sender, EventArgs e)
		{
			if (contextMenuStrip1 == null)
			{
				SetStatusText("fred");
			}
		}

		/// <summary>
		/// Drawing is suspended for the whole dialog and query run, so the tree repaints once with
		/// the final result.
		/// </summary>
		private void ButtonSearch_Click(object sender, EventArgs e)
		{
			treeView1.BeginUpdate();
			
			WSRRSearchDialog dialogQuery = new WSRRSearchDialog(_parent);
			DialogResult result = dialogQuery.ShowDialog();

			// Cleared even when the dialog is cancelled, so stale rows from an earlier query never
			// reappear.
			dialogQueryResult.Clear();

			if (result == DialogResult.OK)
			{
				ExecuteQueryCommands(dialogQuery.GetCommands(), WSRRProperties.SRSearch_DialogResult, new ArrayList());
			}

			treeView1.EndUpdate();
		}
		
		/// <summary>
		/// The expanded state is recorded before the toggle and reapplied after it, so the branches
		/// open before are open again afterwards.
		/// </summary>
		private void ButtonShowHideChecboxes_Click(object sender, EventArgs e)
		{
			ArrayList expandedItems = getExpandedNodesKeys(treeView1.Nodes);

			treeView1.CheckBoxes = !treeView1.CheckBoxes;
			setExpandedNodesKeys(treeView1.Nodes, expandedItems);
		}
		
		/// <summary>
		/// Each get-all handler is also wired to the matching context-menu item; it runs a single
		/// query through executeQueryCommand, so results land in the tree and in the result dialog.
		/// </summary>
		private void ButtonGetAllWsdls_Click(object sender, EventArgs e)
		{
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_WSDL, ""));
		}
		
		private void ButtonGetAllXmls_Click(object sender, EventArgs e)
		{
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_XML, ""));
		}
		
		private void ButtonGetAllXsds_Click(object sender, EventArgs e)
		{
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_XSD, ""));
		}
		
		private void ButtonGetAllPolicies_Click(object sender, EventArgs e)
		{
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_POLICY, ""));
		}
		
		private void ButtonGetAllBinaries_Click(object sender, EventArgs e)
		{
			// The generic-document query feeds the binary category, because updateNodes routes
			// GenericDocument objects to nodeBinary.
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_GENERIC_DOCUMENT, ""));
		}
		
		private void ButtonGetAllGenerics_Click(object sender, EventArgs e)
		{
			// The generic-object query feeds the collection category (GenericObject objects go to
			// nodeCollection).
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_GENERIC_OBJECT, ""));
		}
		
		private void ButtonGetAllScas_Click(object sender, EventArgs e)
		{
			executeQueryCommand(WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_SCA_MODULES, ""));
		}
		/// <summary>
		/// Expands every reachable level while skipping objects already on the current path;
		/// BeginUpdate defers repainting until all lazy child retrieval is done.
		/// </summary>
		private void ButtonExpandAll_Click(object sender, EventArgs e)
		{
			treeView1.BeginUpdate();
			expandAllNonCycles(treeView1.Nodes, null);
			
			treeView1.EndUpdate();
		}
		
		private void ButtonCollapseAll_Click(object sender, EventArgs e)
		{
			treeView1.CollapseAll();
		}
		
		/// <summary>
		/// Hides relationship nodes: retrieveChildrenNodes reads ButtonShowRels.Visible as the
		/// show-relationships flag, and refreshTreeView rebuilds the children under that flag.
		/// </summary>
		private void ButtonShowRels_Click(object sender, EventArgs e)
		{
			ButtonShowRels.Visible = false;
			ButtonHideRels.Visible = true;
			showRelationshipsMenuItem.Checked = false;
			refreshTreeView();
		}
		
		/// <summary>
		/// Restores relationship nodes by making ButtonShowRels visible again before the rebuild.
		/// </summary>
		private void ButtonHideRels_Click(object sender, EventArgs e)
		{
			ButtonShowRels.Visible = true;
			ButtonHideRels.Visible = false;
			showRelationshipsMenuItem.Checked = true;
			refreshTreeView();
		}
		
		/// <summary>
		/// Empties every category but leaves the result dialog and the Properties window as they
		/// are.
		/// </summary>
		private void ButtonRemoveAll_Click(object sender, EventArgs e)
		{
			nodeWSDL.Nodes.Clear();
			nodeXSD.Nodes.Clear();
			nodeXML.Nodes.Clear();
			nodeBinary.Nodes.Clear();
			nodeCollection.Nodes.Clear();
			nodeSCA.Nodes.Clear();
			nodePolicy.Nodes.Clear();
		}

		private void chooseWSRRMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Edits apply to every checked object in checkbox mode, otherwise to the selected object;
		/// on OK the Properties window is refreshed and the outcome is reported.
		/// </summary>
		private void editPropertiesMenuItem_Click(object sender, EventArgs e)
		{
			AddEditPropertyWizard addEditPropertyWizard = new AddEditPropertyWizard(getSelectedBaseObjects());
			DialogResult result = addEditPropertyWizard.ShowDialog();
			
			if (result == DialogResult.OK)
			{
				ArrayList commandResults = new ArrayList();
				bool updateSuccess = ExecuteCommands(addEditPropertyWizard.GetCommands(), WSRRProperties.SR_UPDATE_PROPERTY_ACTION, commandResults);
				
				TrackSelection(treeView1.SelectedNode.Tag);
				
				if (updateSuccess)
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_PROPERTY_SUCCESS, WSRRProperties.SR_UPDATE_PROPERTY_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_PROPERTY_FAILURE + _errorMessage, WSRRProperties.SR_UPDATE_PROPERTY_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Unlike the property and classification edits, relationship changes alter child nodes, so
		/// the tree is rebuilt before the Properties window is refreshed.
		/// </summary>
		private void editRelationshipsMenuItem_Click(object sender, EventArgs e)
		{
			AddEditRelationshipWizard addEditRelationshipWizard = new AddEditRelationshipWizard(getSelectedBaseObjects());
			DialogResult result = addEditRelationshipWizard.ShowDialog();
			
			if (result == DialogResult.OK)
			{
				ArrayList commandResults = new ArrayList();
				bool updateSuccess = ExecuteCommands(addEditRelationshipWizard.GetCommands(), WSRRProperties.SR_UPDATE_RELATIOSHIP_ACTION, commandResults);
				
				refreshTreeView();
				TrackSelection(treeView1.SelectedNode.Tag);
				
				if (updateSuccess)
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_RELATIONSHIP_SUCCESS, WSRRProperties.SR_UPDATE_RELATIOSHIP_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_RELATIONSHIP_FAILURE + _errorMessage, WSRRProperties.SR_UPDATE_RELATIOSHIP_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		private void editClassificationsMenuItem_Click(object sender, EventArgs e)
		{
			AddEditClassificationWizard addEditClassificationWizard = new AddEditClassificationWizard(getSelectedBaseObjects());
			DialogResult result = addEditClassificationWizard.ShowDialog();
			
			if (result == DialogResult.OK)
			{
				ArrayList commandResults = new ArrayList();
				bool updateSuccess = ExecuteCommands(addEditClassificationWizard.GetCommands(), WSRRProperties.SR_UPDATE_CLASSIFICATION_ACTION, commandResults);
				
				TrackSelection(treeView1.SelectedNode.Tag);
				
				if (updateSuccess)
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_CLASSIFICATION_SUCCESS, WSRRProperties.SR_UPDATE_CLASSIFICATION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(this, WSRRProperties.SR_UPDATE_CLASSIFICATION_FAILURE + _errorMessage, WSRRProperties.SR_UPDATE_CLASSIFICATION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

        /// <summary>
        /// Creates a generic object from the chosen objects; when the creation yields exactly one
        /// result, that result's string form is used as the argument of a retrieve query so the new
        /// object appears in the tree.
        /// </summary>
        private void createCollectionMenuItem_Click(object sender, EventArgs e)
        {
            CreateGenericObjectWizard createCollectionWizard = new CreateGenericObjectWizard(getSelectedBaseObjects());
            DialogResult result = createCollectionWizard.ShowDialog();

            if (result == DialogResult.OK)
            {
                ArrayList commandResults = new ArrayList();
                bool updateSuccess = ExecuteCommands(createCollectionWizard.GetCommands(), WSRRProperties.SR_CREATE_COLLECTION_ACTION, commandResults);
				if (commandResults.Count == 1)
                {
					WSRRCommand cmd = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
					cmd.SetOperationName("retrieve");
					cmd.SetArguments(new object[] { commandResults[0].ToString() });
					// Runs before the success message; a failed retrieve shows its own error box
					// from ExecuteRetrieveCommands.
					executeRetrieveCommand(cmd);
                }

                if (updateSuccess)
                {
                    MessageBox.Show(this, WSRRProperties.SR_UPDATE_COLLECTION_SUCCESS, WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, WSRRProperties.SR_UPDATE_COLLECTION_FAILURE + _errorMessage, WSRRProperties.SR_CREATE_COLLECTION_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// The DTE comes through GetService, which asks the parent window first, and its solution
        /// is the import target.
        /// </summary>
        private void importDocumentMenuItem_Click(object sender, System.EventArgs e)
        {
            EnvDTE.DTE envDTE = GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            ImportFromSRWizard importFromSRWizard = new ImportFromSRWizard(envDTE.Solution, getSelectedBaseObjects());
            DialogResult result = importFromSRWizard.ShowDialog();
            
            if (result == DialogResult.OK)
            {
				TrackSelection(treeView1.SelectedNode.Tag);
			}
        }



		/// <summary>
		/// The menu item is not toggled by the click, so Checked still shows the state before it:
		/// checked means relationships are shown, and the matching button handler hides them and
		/// unchecks it.
		/// </summary>
		private void showRelationshipsMenuItem_Click(object sender, EventArgs e)
		{
			if (showRelationshipsMenuItem.Checked)
			{
				ButtonShowRels_Click(sender, e);
			}
			else
			{
				ButtonHideRels_Click(sender, e);
			}
		}
		
		private bool executeRetrieveCommand(WSRRCommand command)
		{
			return ExecuteRetrieveCommands(new WSRRCommand[] { command });
		}
		
		/// <summary>
		/// Runs commands and merges the results into the tree without opening the result dialog;
		/// every result must be a DataGraphType, or ToArray throws.
		/// </summary>
		public bool ExecuteRetrieveCommands(WSRRCommand[] commands)
		{
			ArrayList commandResults = new ArrayList();
			bool success = ExecuteCommands(commands, WSRRProperties.SRSearch_DialogResult, commandResults);

			if (success)
			{
				DataGraphType[] DGTs = (DataGraphType[]) commandResults.ToArray(typeof(DataGraphType));
				updateNodes(DGTs);
			}
			else
			{
				MessageBox.Show(this, WSRRProperties.SR_GET_FAILURE + _errorMessage, WSRRProperties.SR_GETS_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return success;
		}

		private bool executeQueryCommand(WSRRCommand command)
		{
			return ExecuteQueryCommands(new WSRRCommand[] { command }, WSRRProperties.SRSearch_DialogResult, new ArrayList());
		}
		
		/// <summary>
		/// Like ExecuteRetrieveCommands, but on success it also shows the result dialog filled by
		/// updateNodes; on failure it shows an error box carrying _errorMessage.
		/// </summary>
		public bool ExecuteQueryCommands(WSRRCommand[] commands, string title, ArrayList commandResults)
		{
			bool success = ExecuteCommands(commands, title, commandResults);

			if (success)
			{
				DataGraphType[] DGTs = (DataGraphType[]) commandResults.ToArray(typeof(DataGraphType));
				updateNodes(DGTs);
				dialogQueryResult.ShowDialog();
			}
			else
			{
				MessageBox.Show(this, WSRRProperties.SR_GET_FAILURE + _errorMessage, WSRRProperties.SR_GETS_ACTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return success;
		}
		
		/// <summary>
		/// Runs each command in order through the core command manager and collects results into
		/// commandResults; returns false only if an exception escapes, in which case the results
		/// gathered so far stay in the list.
		/// </summary>
		public bool ExecuteCommands(WSRRCommand[] commands, string title, ArrayList commandResults)
		{
			// A list created here is not seen by the caller, so results are only returned when the
			// caller passes its own list.
			if (commandResults == null)
			{
				commandResults = new ArrayList();
			}
				
			bool success = true;
			// A null or empty command array (a wizard finished with nothing to do) returns true
			// without touching the status text, progress bar or monitor.
			if ((commands != null) && (commands.Length > 0))
			{
				// The monitor gets the title and can cancel the loop between commands.
				WSRRCommandMonitor monitor = new WSRRCommandMonitor(null, title, null, true);
				try
				{
					SetStatusText(title);

					WSRRCommandManager commandManager = CommandManagerFactory.GetTypedCommandManager(CommandManagerFactory.WS_CORE_COMMAND_MANAGER);
					commandManager.Init(null);

					// With the default range 0–100 and 3 commands: increment = 33, start = 16,
					// then 49, 82, and 115 is capped to 100. With more than 100 commands the
					// increment is 0 and the bar stays at the start value.
					int increment = toolStripProgressBar1.Maximum/commands.Length;
					toolStripProgressBar1.Value = toolStripProgressBar1.Minimum + increment/2;

					// Steps are one per command plus one taken at once, so the monitor shows
					// movement before the first command finishes.
					monitor.Start(commands.Length + 1);
					monitor.IncreaseProgress();
					
					object commandResult;
					foreach (WSRRCommand command in commands)
					{
						monitor.SetMessage(command.GetDescription());						
						commandResult = commandManager.Execute(command);

						// Array results are flattened so each element becomes its own entry; a
						// null result throws here and lands in the catch, failing the whole run.
						if (commandResult.GetType().IsArray)
						{
							commandResults.AddRange((object[]) commandResult);
						}
						else
						{
							commandResults.Add(commandResult);
						}

						if (toolStripProgressBar1.Value + increment > toolStripProgressBar1.Maximum)
						{
							toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
						}
						else
						{
							toolStripProgressBar1.Value = toolStripProgressBar1.Value + increment;
						}

						monitor.IncreaseProgress();
						
						// Checked only after a command completes; a cancel skips the remaining
						// commands but still returns true with partial results.
						if (monitor.IsCanceled())	{ break;	}
					}
					commandManager.Clean();
					
					monitor.Stop();
					
					toolStripProgressBar1.Value = toolStripProgressBar1.Minimum;
					SetStatusText("");
				}
				catch (Exception e)
				{
					// The reset of the monitor, progress bar and status text matches the normal
					// path, so the UI is not left showing a run in progress.
					success = false;
					monitor.Stop();
					
					toolStripProgressBar1.Value = toolStripProgressBar1.Minimum;
					SetStatusText("");

					_errorMessage = e.Message;
					System.Diagnostics.Trace.WriteLine("Error message: " + e.Message);
				}
			}
			
			return success;
		}
		
		/// <summary>
		/// Keeps the objects under each category and drops only their descendants, then re-expands
		/// by name; setExpandedNodesKeys refetches the children under the current relationship
		/// setting.
		/// </summary>
		private void refreshTreeView()
		{
			ArrayList expandedItems = getExpandedNodesKeys(treeView1.Nodes);

			clearChildrenNodes(nodeWSDL.Nodes);
			clearChildrenNodes(nodeXSD.Nodes);
			clearChildrenNodes(nodeXML.Nodes);
			clearChildrenNodes(nodeBinary.Nodes);
			clearChildrenNodes(nodeCollection.Nodes);
			clearChildrenNodes(nodeSCA.Nodes);
			clearChildrenNodes(nodePolicy.Nodes);
			
			setExpandedNodesKeys(treeView1.Nodes, expandedItems);
		}

		/// <summary>
		/// In checkbox mode returns every checked node's BaseObjectItem in depth-first order, with
		/// duplicates kept if one object is checked in two places; otherwise returns the selected
		/// node's item or an empty array.
		/// </summary>
		private object[] getSelectedBaseObjects()
		{
			if (treeView1.CheckBoxes)
			{
				ArrayList checkedNodes = new ArrayList();
				ArrayList checkedObjects = new ArrayList();
				
				getCheckedNodes(treeView1.Nodes, checkedNodes);

				foreach (TreeNode node in checkedNodes)
				{
					if (	(node.Tag != null) && (node.Tag is BaseObjectItem) )
					{
						checkedObjects.Add(node.Tag);
					}
				}
				
				return (object[]) checkedObjects.ToArray(typeof(object));
			}
			else if ((treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag != null) && (treeView1.SelectedNode.Tag is BaseObjectItem))
			{
				return new object[] {treeView1.SelectedNode.Tag};
			}
			
			return new object[0];
		}

		/// <summary>
		/// Visits the whole tree, collapsed branches included, since checked state does not depend
		/// on expansion.
		/// </summary>
		private void getCheckedNodes(TreeNodeCollection nodes, ArrayList checkedNodes)
		{
			foreach (TreeNode node in nodes )
			{
				if (node.Checked)
				{
					checkedNodes.Add(node);
				}
				
				getCheckedNodes(node.Nodes, checkedNodes);
			}
		}

		/// <summary>
		/// Only a category root pushes its state to its direct children; setting a child's Checked
		/// raises this event again, but the child has a parent, so propagation stops one level
		/// down.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// update child node check states appropriately
			if (e.Node.Parent == null)
			{
				foreach (TreeNode node in e.Node.Nodes)
				{
					node.Checked = e.Node.Checked;
				}
			}
		}

		/// <summary>
		/// Each data graph's first artefact decides its category by runtime type name; a graph
		/// whose first artefact is of any other type is skipped and gets no row in the result
		/// dialog.
		/// </summary>
		private void updateNodes(DataGraphType[] DGT)
		{
			dialogQueryResult.Clear();
			
			treeView1.CollapseAll();
			
			for(int j=0; j < DGT.Length; j++)
			{
				BaseObject bo = DGT[j].WSRR.artefacts[0];

				switch (bo.GetType().Name)
				{
					case "WSDLDocument":
						addOrRefreshNode(nodeWSDL, DGT[j]);
						break;
					case "XMLDocument":
						addOrRefreshNode(nodeXML, DGT[j]);
						break;
					case "XSDDocument":
						addOrRefreshNode(nodeXSD, DGT[j]);
						break;
					case "PolicyDocument":
						addOrRefreshNode(nodePolicy, DGT[j]);
						break;
					case "GenericObject":  // not a document == collection
						addOrRefreshNode(nodeCollection, DGT[j]);
						break;
					case "GenericDocument":  // document not in specific category
						addOrRefreshNode(nodeBinary, DGT[j]);
						break;
					case "SCAModule":
						addOrRefreshNode(nodeSCA, DGT[j]);
						break;
				}				
			}
			
			// Mono collapses no node without children, so a category that was expanded while
			// empty is collapsed here, now that it holds its objects.
			treeView1.CollapseAll();
			treeView1.Sort();
		}
		/// <summary>
		/// Finds an existing child with the same bsrURI by linear scan and reuses it, so a repeated
		/// query updates nodes in place rather than duplicating them.
		/// </summary>
		private void addOrRefreshNode(System.Windows.Forms.TreeNode node, DataGraphType DGT)
		{
			BaseObject bo = DGT.WSRR.artefacts[0];
			BaseObjectItem item = new BaseObjectItem(bo, DGT.WSRR.artefacts);
			
			dialogQueryResult.AddRow(item);
			
			TreeNode theNode = null;
			
			for (int j=0; j <node.Nodes.Count ; j++)
			{
				TreeNode nodeChild = node.Nodes[j];
				
				// Every category child is created through setNodeItem, so its Tag is always a
				// BaseObjectItem.
				BaseObjectItem itemChild = (BaseObjectItem) nodeChild.Tag;
				
				if (bo.bsrURI.Equals(itemChild.GetBaseObject().bsrURI))
				{
					theNode = nodeChild;
					break;
				}
			}
			
			if (theNode == null)
			{
				theNode = new TreeNode();
				node.Nodes.Add(theNode);
			}
				
			// Both new and reused nodes go through setNodeItem, which drops old children so they
			// are fetched again on the next expansion.
			setNodeItem(theNode, item);
		}

		/// <summary>
		/// Binds an item to a node; the node's Name becomes the object's bsrURI, the key used by
		/// the expansion and refresh logic.
		/// </summary>
		private void setNodeItem(System.Windows.Forms.TreeNode boNode, BaseObjectItem baseObjectItem)
		{
			BaseObject bo = baseObjectItem.GetBaseObject();
			
			// For name "Orders", version "1.0" and a WSDLDocument, the text is "Orders 1.0
			// [WSDLDocument]"; NodeSorter orders nodes by this text.
			boNode.Text = bo.name + " " + bo.version + " [" + bo.GetType().Name  + "]";
			
			boNode.Tag = baseObjectItem;
			boNode.Name = bo.bsrURI;
			
			boNode.ToolTipText = WSRRProperties.Version + ": " + bo.version + 
						"   " + WSRRProperties.ToolsOptionsTableDescription + ": " + bo.description;
						
			boNode.Nodes.Clear();
			
			// Nodes created in retrieveChildrenNodes have no parent yet at this point, so only
			// nodes already in the tree inherit the parent's check.
			if (boNode.Parent != null)
			{
				boNode.Checked = boNode.Parent.Checked;
			}
		}

		/// <summary>
		/// Relationship nodes are only ever added under object nodes, so their parent's Tag is the
		/// owning BaseObjectItem whose properties are shown.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node.Tag is RelationshipItem)
			{
				TrackSelection(e.Node.Parent.Tag);
			}
			else
			{
				TrackSelection(e.Node.Tag);
			}
		}

		/// <summary>
		/// A new container is built on each call: a BaseObjectItem contributes its properties, and
		/// null (such as a category root) gives an empty selection that clears the Properties
		/// window.
		/// </summary>
		private void TrackSelection(object obj)
		{
			SelectionContainer selectionContainer = null;

			ArrayList selectedObjects = null;
			
			// If the Properties window has not been loaded, then show it.
		    IVsWindowFrame toolFrame = null;
			if (toolFrame == null)
			{
				IVsUIShell uiShell = GetService(typeof(SVsUIShell)) as IVsUIShell;
				if (uiShell != null)
				{
					Guid propertiesWindowGuid = new Guid("{EEFA5220-E298-11D0-8F78-00A0C9110057}");
					// Flag 0x00080000 forces the creation of the Properties window if it has never
					// been opened, so toolFrame is set.
					uiShell.FindToolWindow(0x00080000u, ref propertiesWindowGuid, out toolFrame);
				}
			}

			if (selectionContainer == null)
			{
				selectionContainer = new SelectionContainer();
			}

			
			selectedObjects = new ArrayList();
			
			if (obj is BaseObjectItem)
			{ 
				SRProperties.WSRRProperties prop = ((BaseObjectItem)obj).GetProperties(); 
				selectedObjects.Add(prop);
			}
			else if(obj != null)
			{
				// Any other non-null tag is reported to the user by type instead of being shown in
				// the Properties window.
				MessageBox.Show("Selected item is actually of type: " + obj.GetType().ToString());
			}

			selectionContainer.SelectedObjects = selectedObjects;
			
			// The Properties frame is only shown when the selection-tracking service is available.
			ITrackSelection trackSel = GetService(typeof(STrackSelection)) as ITrackSelection;
			if(trackSel != null)
			{
				trackSel.OnSelectChange(selectionContainer);
				toolFrame.ShowNoActivate();
			}
		}

		/// <summary>
		/// Marks each item unresolved after dropping its children, so retrieveChildrenNodes treats
		/// it as not yet fetched.
		/// </summary>
		private void clearChildrenNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				node.Nodes.Clear();
				if (node.Tag is AbstractItem)
				{
					((AbstractItem) node.Tag).SetIsResolved(false);
				}
			}
		}
		
		/// <summary>
		/// Selecting the node under the cursor before the menu opens makes getSelectedBaseObjects
		/// see what was right-clicked when checkboxes are off.
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// Point where the mouse is clicked.
				System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);

				// Get the node that the user has clicked.
				System.Windows.Forms.TreeNode node = treeView1.GetNodeAt(point);
				if (node != null)
				{
					// Select the node the user has clicked.
					// The node appears selected until the context menu is displayed.
					treeView1.SelectedNode = node;
				}

				object[] selectedObjects = getSelectedBaseObjects();
				
				// With several objects the edit items switch to Add wording, because the wizards
				// then apply one change to all of them.
				if (selectedObjects.Length > 1)
				{
					editPropertiesMenuItem.Text = WSRRProperties.SRView_AddProperties;
					editRelationshipsMenuItem.Text = WSRRProperties.SRView_AddRelationships;
					editClassificationsMenuItem.Text = WSRRProperties.SRView_AddClassifications;
				}
				else
				{
					editPropertiesMenuItem.Text = WSRRProperties.SRView_EditProperties;
					editRelationshipsMenuItem.Text = WSRRProperties.SRView_EditRelationships;
					editClassificationsMenuItem.Text = WSRRProperties.SRView_EditClassifications;
				}
				
				// With nothing selected, every per-object item and its separator is hidden,
				// leaving only search and server choices.
				if (selectedObjects.Length > 0)
				{
					editRelationshipsMenuItem.Visible = true;
					editPropertiesMenuItem.Visible = true;
					editClassificationsMenuItem.Visible = true;
					createCollectionMenuItem.Visible = true;
					importDocumentMenuItem.Visible = true;
					toolStripSeparator5.Visible = true;
				}
				else
				{
					editRelationshipsMenuItem.Visible = false;
					editPropertiesMenuItem.Visible = false;
					editClassificationsMenuItem.Visible = false;
					createCollectionMenuItem.Visible = false;
					importDocumentMenuItem.Visible = false;
					toolStripSeparator5.Visible = false;
				}

                WSRRLocations locations = WSRRLocations.INSTANCE;
                if (locations != null)
                {
					// The server submenu is rebuilt on every right-click from the current aliases,
					// and only the default alias is shown checked.
					chooseWSRRMenuItem.DropDownItems.Clear();

					string defaultAliasName = locations.DefaultAliasName;

					foreach (string fullAlias in locations.WsrrReferenceAliases)
					{
						ToolStripMenuItem newWSRRSubMenu = new ToolStripMenuItem();
						newWSRRSubMenu.Name = fullAlias;
						newWSRRSubMenu.Text = fullAlias;
						if (fullAlias.Equals(defaultAliasName))
						{
							newWSRRSubMenu.Checked = true;
						}

						newWSRRSubMenu.Click += new EventHandler(resetCommandManagers);

						chooseWSRRMenuItem.DropDownItems.Add(newWSRRSubMenu);
					}
                }
			}
		}


		/// <summary>
		/// Static click handler for the server submenu; it saves the clicked alias as the default
		/// and resets both core and classification command managers so the following commands use
		/// the new default.
		/// </summary>
		public static void resetCommandManagers(object sender, EventArgs e)
		{
	    	WSRRLocations locations = WSRRLocations.INSTANCE;
			// Each submenu item's Name and Text are the alias, and the clicked item's string form
			// is taken as the new default.
			string newDefaultAlias = sender.ToString();

            if (locations != null)
            {
            	locations.DefaultAliasName = newDefaultAlias;
				locations.save();
				
				WSRRCommandManager wsCoreCommandManager = CommandManagerFactory.GetTypedCommandManager(CommandManagerFactory.WS_CORE_COMMAND_MANAGER);
				wsCoreCommandManager.Reset();

				WSRRCommandManager wsClassificationCommandManager = CommandManagerFactory.GetTypedCommandManager(CommandManagerFactory.WS_CLASSIFICATION_COMMAND_MANAGER);
				wsClassificationCommandManager.Reset();
			}
		}
		
		/// <summary>
		/// Filling the children of the node being expanded makes each of them show an expander only
		/// when it really has children.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// when expanding a tree item, retrieve and display the child items.		
			retrieveChildrenNodes(e.Node.Nodes);
		}

		/// <summary>
		/// For each node in the collection, fills its child nodes one level down, and only when it
		/// has none yet, carries an AbstractItem and reports children; already populated nodes keep
		/// what they have.
		/// </summary>
		private void retrieveChildrenNodes(TreeNodeCollection nodes)
		{
			TreeNode parentNode;
			
			System.Collections.ArrayList childAndVirtualItems;
			System.Collections.ArrayList childNodes;
			System.Collections.ArrayList itemNodes;
			
			BaseObjectItem parentBOItem;
			RelationshipItem parentRelItem;

			UserDefinedRelationship[] parentRels;
			bool relFound;

			foreach (TreeNode item in nodes)
			{
				// Category roots have no AbstractItem tag, so this never fetches for them; their
				// children come from updateNodes.
				parentNode = item;
				
				// don't requery for things we already have children nodes for
				if ( (parentNode.Nodes.Count == 0) && (parentNode.Tag is AbstractItem) && ((AbstractItem) parentNode.Tag).HasChildren() )
				{
					childAndVirtualItems = new ArrayList();
					itemNodes = new ArrayList();
					childNodes = new ArrayList();
					
					if ( parentNode.Tag is BaseObjectItem)
					{
						parentBOItem = (BaseObjectItem) parentNode.Tag;
						
						// add all the items that are related to this item by the UserDefinedRelationships on this item's bo
						childAndVirtualItems.AddRange(parentBOItem.GetChildBaseObjectItems());
						
						// add all the items that are related to this item by system relationships (that are on the children BO)
						if (	(parentBOItem.GetBaseObject() is GenericObject) || (ButtonShowRels.Visible)	)
						{
							// Relationship items are always added for generic objects, and for
							// other objects only while ButtonShowRels is visible.
							childAndVirtualItems.AddRange(parentBOItem.GetChildRelationshipItems());
						}
						
					}
					else if (parentNode.Tag is RelationshipItem)
					{
						parentRelItem = (RelationshipItem) parentNode.Tag;
						
						// for rel items, only add the children items that are in the rel collection of UserDefinedRelationships 
						// on the parentBO

						parentRels = parentRelItem.GetBaseObject().userDefinedRelationships;

						if (parentRels != null)
						{
							relFound = false;
							
							// A relationship node gets children only if its name matches a
							// user-defined relationship on its object; the loop stops at the first
							// match.
							for (int j = 0; (!relFound) && (j < parentRels.Length) ; j++ )
							{
								if (parentRels[j].name.Equals(parentRelItem.GetName()))
								{
									childAndVirtualItems.AddRange(parentRelItem.GetChildBaseObjectItems());
									relFound = true;
								}
							}
						}
						
					}
					
					// add nodes for all the child items of this item
					if (childAndVirtualItems.Count > 0)
					{

						// iterate over all the BaseObjectItems and RelationshipItems
						foreach (Object childAndVirtualItem in childAndVirtualItems)
						{
							if (childAndVirtualItem is BaseObjectItem)
							{
								TreeNode childBONode = new TreeNode();
								itemNodes.Add(childBONode);
								setNodeItem(childBONode, (BaseObjectItem) childAndVirtualItem);
							}
							else if (childAndVirtualItem is RelationshipItem)
							{
								RelationshipItem child = (RelationshipItem) childAndVirtualItem;
								
								TreeNode childRelNode = new TreeNode();
								
								// Image 1 is the relationship image added in the constructor.
								childRelNode.ImageIndex = 1;
								childRelNode.StateImageIndex = 1;
								childRelNode.SelectedImageIndex = 1;
								
								childRelNode.Text = child.GetName();
								// The name bsrURI + "#" + relationship name, for example
								// "abc#contains", keeps relationship nodes apart from object nodes
								// in the expanded-name list.
								childRelNode.Name = child.GetBaseObject().bsrURI + "#" + child.GetName();
								childRelNode.Tag = child;
								
								childNodes.Add(childRelNode);
								
							}
						}
					}
					
					// sort the nodes (so they are in alphabetical order), relationship nodes first
					childNodes.Sort(0, childNodes.Count, new NodeSorter());
					// Relationship nodes go in before object nodes, and each group is sorted on
					// its own, so relationships come first.
					parentNode.Nodes.AddRange((TreeNode[]) childNodes.ToArray(typeof(TreeNode)));
					
					itemNodes.Sort(0, itemNodes.Count, new NodeSorter());
					parentNode.Nodes.AddRange((TreeNode[]) itemNodes.ToArray(typeof(TreeNode)));
				}
			}
		}
		
		/// <summary>
		/// Orders nodes by display text with a culture-sensitive string comparison; used for the
		/// whole tree and for grouping new children.
		/// </summary>
		public class NodeSorter : IComparer
		{
			// Compare the texts of the tree nodes.
			public int Compare(object x, object y) 
			{
				TreeNode tx = x as TreeNode;
				TreeNode ty = y as TreeNode;
				
				// A non-node argument compares as equal, leaving it in place.
				if ( (tx == null) || (ty == null) )
				{
					return 0;
				}

				return string.Compare(tx.Text, ty.Text);
			}
		}

		/// <summary>
		/// Collects the Names of expanded nodes, descending only into expanded branches; one object
		/// expanded in two places appears twice.
		/// </summary>
		private ArrayList getExpandedNodesKeys(TreeNodeCollection items)
		{

			ArrayList expandedItems = getExpandedNodesKeys(items, new ArrayList());
			
			return expandedItems;
		}
		
		private ArrayList getExpandedNodesKeys(TreeNodeCollection items, ArrayList expandedItems)
		{		
			if (items != null)
			{
				foreach (TreeNode item in items)
				{
					if (item.IsExpanded)
					{
						expandedItems.Add(item.Name);
						
						getExpandedNodesKeys(item.Nodes, expandedItems);
					}
				}
			}
			
			return expandedItems;
		}
		
		/// <summary>
		/// Expands every node whose Name was recorded, so an object expanded in one place is
		/// re-expanded wherever it appears, unless the same name is already on its path.
		/// </summary>
		private void setExpandedNodesKeys(TreeNodeCollection items, ArrayList expandedItems)
		{		
			if (expandedItems != null)
			{
				foreach (TreeNode item in items)
				{			
					// An object already on the node's path is not expanded again: as in
					// expandAllNonCycles, a relationship cycle would otherwise never end.
					TreeNode ancestor = item.Parent;
					// For a path A > rel > B > rel > A, the inner A finds the outer A by name and
					// stays collapsed.
					while (ancestor != null && ancestor.Name != item.Name)
					{
						ancestor = ancestor.Parent;
					}

					// re-expand the nodes that were expanded before
					if ( expandedItems.Contains(item.Name) && ancestor == null)
					{
						// Children of each child are fetched before Expand, so the expanded node
						// shows correct expanders immediately.
						retrieveChildrenNodes(item.Nodes);
						
						item.Expand();
						setExpandedNodesKeys(item.Nodes, expandedItems);
					}
					
				}
			}
		}
	
		/// <summary>
		/// expandedDocsIn holds the bsrURIs of objects on the path from the last category or
		/// untagged node; each sibling gets its own copy, so an object may expand in several
		/// branches but never under itself.
		/// </summary>
		private void expandAllNonCycles(TreeNodeCollection wsrrTreeItems, ArrayList expandedDocsIn)
		{
			if (wsrrTreeItems != null)
			{
				ArrayList expandedDocs;
				
				bool expandNode;
				
				foreach (TreeNode item in wsrrTreeItems)
				{			
					if (expandedDocsIn == null)
					{
						expandedDocs = new ArrayList();
					}
					else
					{
						// Copying keeps one branch's additions from hiding the same object in its
						// sibling branches.
						expandedDocs = (ArrayList) expandedDocsIn.Clone();
					}

					expandNode = false;

					object itemTag = item.Tag;

					if (itemTag != null)
					{
						if (itemTag is BaseObjectItem)
						{
							string bsrURI = ((BaseObjectItem) itemTag).GetBaseObject().bsrURI;
							
							// no cycles: 
							// stop at bos we've hit before, and also, don't follow any rel nodes in 
							// nodes we've already seen
							if (!expandedDocs.Contains(bsrURI))
							{
								expandedDocs.Add(bsrURI);
								expandNode = true;
							}
						}
						else if (itemTag is RelationshipItem)
						{
							// Relationship nodes always expand and pass the path on unchanged, so
							// the cycle check resumes at the objects beneath them.
							expandNode = true;
						}
						else
						{
							expandNode = true;
							expandedDocs = null;
						}
					}
					else
					{
						// Untagged nodes such as the category roots start a fresh path for their
						// subtree.
						expandNode = true;
						expandedDocs = null;
					}


					if (expandNode)
					{
						// Expand raises BeforeExpand, which fills this node's children's children;
						// the following call does the same again, and the recursion then walks
						// those children.
						item.Expand();
								
						retrieveChildrenNodes(item.Nodes);
						expandAllNonCycles(item.Nodes, expandedDocs);
					}
				}
			}
		}
		
        /// <summary>
        /// Visual Studio services are asked of the parent window first, and the component site is
        /// tried only when the parent yields nothing.
        /// </summary>
        protected override object GetService(Type service)
        {
            object serviceInstance = null;

            if (_parent != null)
            {
            	serviceInstance = _parent.GetVsService(service);
            }
            
            if (serviceInstance == null)
            {
	        	serviceInstance = base.GetService(service);
            }
            
            return serviceInstance;
        }
	}
}
