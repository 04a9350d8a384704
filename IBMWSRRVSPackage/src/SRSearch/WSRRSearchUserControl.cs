/*
 * A WinForms panel that collects search criteria and turns them into query commands. The criteria
 * are namespace, name and version text, property key/value rows, relationship names,
 * classification URIs and a set of document-type checkboxes. GetCommands first saves the combo
 * texts into process-wide static history lists, then builds one predicate through
 * getFullExpression and its per-section helpers (formatProperty, escapeText, transform). It passes
 * that predicate to WSObjectHelper.BuildExecuteQueryCommand once for each ticked document type.
 * Modal dialogs receive this control and edit the list views, and the checkbox handlers toggle the
 * host dialog's search button.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRSearch
{
	/// <summary>
	/// Summary description for WSRRSearchUserControl.
	/// </summary>
	public class WSRRSearchUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owns toolTip1, which InitializeComponent creates with this container, so disposing the
		/// container in Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These lists are static, so entered namespaces, names and versions are shared by every
		/// instance of this control for the life of the process. They are copied into the combo
		/// boxes only in the constructor.
		/// </summary>
		private static ArrayList _namespaces = new ArrayList();
		private static ArrayList _names = new ArrayList();
		private static ArrayList _versions = new ArrayList();

        /// <summary>
        /// Row icons for classificationListView. The constructor fills it, and Dispose disposes it
        /// explicitly because it is never added to components.
        /// </summary>
        private System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();

        /// <summary>
        /// Returns the same instance the control disposes in Dispose, so a caller that keeps it
        /// must not use it after the control is gone.
        /// </summary>
        public System.Windows.Forms.ImageList ImageList
        {
            get { return _imageList; }
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox nameSpaceComboBox;
        private System.Windows.Forms.Label nameSpaceLabel;
        private System.Windows.Forms.ComboBox nameComboBox;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.CheckBox caseSensitiveCheckBox;
        private System.Windows.Forms.GroupBox scopeGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label classificationsLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton classificationsOrRadioButton;
        private System.Windows.Forms.RadioButton classificationsAndRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label relationshipsLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton relationshipsOrRadioButton;
        private System.Windows.Forms.RadioButton relationshipsAndRadioButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button propertiesAddButton;
        private System.Windows.Forms.Button propertiesEditButton;
        private System.Windows.Forms.Button propertiesRemoveButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button relationshipsAddButton;
        private System.Windows.Forms.Button relationshipsEditButton;
        private System.Windows.Forms.Button relationshipsRemoveButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button classificationsChooseButton;
        private System.Windows.Forms.CheckBox classificationsExactCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label propertiesLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton propertiesOrRadioButton;
        private System.Windows.Forms.RadioButton propertiesAndRadioButton;
        private System.Windows.Forms.Button showXPATHButton;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.GroupBox searchForGroupBox;
		private System.Windows.Forms.CheckBox scaSearchCheckBox;
		private System.Windows.Forms.CheckBox binarySearchCheckBox;
		private System.Windows.Forms.CheckBox collectionsSearchCheckBox;
		private System.Windows.Forms.CheckBox policySearchCheckBox;
		private System.Windows.Forms.CheckBox xsdSearchCheckBox;
		private System.Windows.Forms.CheckBox xmlSearchCheckBox;
		private System.Windows.Forms.CheckBox wsdlSearchCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ListView propertiesListView;
        private System.Windows.Forms.ColumnHeader propertiesKey;
        private System.Windows.Forms.ColumnHeader propertiesValue;
        private System.Windows.Forms.ListView relationshipsListView;
        private System.Windows.Forms.ColumnHeader relationshipsName;
        private System.Windows.Forms.ListView classificationListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Null until the first click on the choose button. It is then kept and reused for the life
        /// of this control.
        /// </summary>
        private WSRRSearchAddOrEditClassificationDialog classificationDialog = null;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only on the explicit disposal path, not when called
			// from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				_imageList.Dispose();
			}
			// The base class runs in both cases so the window handle and child controls are torn
			// down.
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nameSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.nameSpaceLabel = new System.Windows.Forms.Label();
            this.nameComboBox = new System.Windows.Forms.ComboBox();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.caseSensitiveCheckBox = new System.Windows.Forms.CheckBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.searchForGroupBox = new System.Windows.Forms.GroupBox();
            this.scaSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.binarySearchCheckBox = new System.Windows.Forms.CheckBox();
            this.collectionsSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.policySearchCheckBox = new System.Windows.Forms.CheckBox();
            this.xsdSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.xmlSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.wsdlSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.scopeGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.classificationsLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.classificationsOrRadioButton = new System.Windows.Forms.RadioButton();
            this.classificationsAndRadioButton = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.relationshipsLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.relationshipsOrRadioButton = new System.Windows.Forms.RadioButton();
            this.relationshipsAndRadioButton = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.propertiesAddButton = new System.Windows.Forms.Button();
            this.propertiesEditButton = new System.Windows.Forms.Button();
            this.propertiesRemoveButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.relationshipsAddButton = new System.Windows.Forms.Button();
            this.relationshipsEditButton = new System.Windows.Forms.Button();
            this.relationshipsRemoveButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.classificationsChooseButton = new System.Windows.Forms.Button();
            this.classificationsExactCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.propertiesLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.propertiesOrRadioButton = new System.Windows.Forms.RadioButton();
            this.propertiesAndRadioButton = new System.Windows.Forms.RadioButton();
            this.propertiesListView = new System.Windows.Forms.ListView();
            this.propertiesKey = new System.Windows.Forms.ColumnHeader();
            this.propertiesValue = new System.Windows.Forms.ColumnHeader();
            this.relationshipsListView = new System.Windows.Forms.ListView();
            this.relationshipsName = new System.Windows.Forms.ColumnHeader();
            this.classificationListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.showXPATHButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.searchForGroupBox.SuspendLayout();
            this.scopeGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.97905F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.93827F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.97905F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.56229F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.97905F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.56229F));
            this.tableLayoutPanel1.Controls.Add(this.nameSpaceComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameSpaceLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameComboBox, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.versionComboBox, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.versionLabel, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.caseSensitiveCheckBox, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.nameLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(739, 513);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // nameSpaceComboBox
            // 
            this.nameSpaceComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameSpaceComboBox.FormattingEnabled = true;
            this.nameSpaceComboBox.Location = new System.Drawing.Point(95, 8);
            this.nameSpaceComboBox.Name = "nameSpaceComboBox";
            this.nameSpaceComboBox.Size = new System.Drawing.Size(146, 21);
            this.nameSpaceComboBox.TabIndex = 0;
            // 
            // nameSpaceLabel
            // 
            this.nameSpaceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nameSpaceLabel.AutoSize = true;
            this.nameSpaceLabel.Location = new System.Drawing.Point(8, 13);
            this.nameSpaceLabel.Name = "nameSpaceLabel";
            this.nameSpaceLabel.Size = new System.Drawing.Size(64, 13);
            this.nameSpaceLabel.TabIndex = 1;
            this.nameSpaceLabel.Text = "nameSpace";
            // 
            // nameComboBox
            // 
            this.nameComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameComboBox.FormattingEnabled = true;
            this.nameComboBox.Location = new System.Drawing.Point(334, 8);
            this.nameComboBox.Name = "nameComboBox";
            this.nameComboBox.Size = new System.Drawing.Size(151, 21);
            this.nameComboBox.TabIndex = 3;
            // 
            // versionComboBox
            // 
            this.versionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionComboBox.FormattingEnabled = true;
            this.versionComboBox.Location = new System.Drawing.Point(578, 8);
            this.versionComboBox.Name = "versionComboBox";
            this.versionComboBox.Size = new System.Drawing.Size(153, 21);
            this.versionComboBox.TabIndex = 4;
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(491, 13);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(41, 13);
            this.versionLabel.TabIndex = 5;
            this.versionLabel.Text = "version";
            // 
            // caseSensitiveCheckBox
            // 
            this.caseSensitiveCheckBox.AutoSize = true;
            this.caseSensitiveCheckBox.Location = new System.Drawing.Point(578, 38);
            this.caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
            this.caseSensitiveCheckBox.Size = new System.Drawing.Size(92, 17);
            this.caseSensitiveCheckBox.TabIndex = 6;
            this.caseSensitiveCheckBox.Text = "caseSensitive";
            this.caseSensitiveCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameLabel
            // 
            this.nameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(247, 13);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(33, 13);
            this.nameLabel.TabIndex = 2;
            this.nameLabel.Text = "name";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel6, 6);
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel6.Controls.Add(this.searchForGroupBox, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.scopeGroupBox, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.showXPATHButton, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(5, 65);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(729, 443);
            this.tableLayoutPanel6.TabIndex = 10;
            // 
            // searchForGroupBox
            // 
            this.searchForGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.searchForGroupBox.Controls.Add(this.scaSearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.binarySearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.collectionsSearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.policySearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.xsdSearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.xmlSearchCheckBox);
            this.searchForGroupBox.Controls.Add(this.wsdlSearchCheckBox);
            this.searchForGroupBox.Location = new System.Drawing.Point(3, 84);
            this.searchForGroupBox.Name = "searchForGroupBox";
            this.searchForGroupBox.Size = new System.Drawing.Size(137, 185);
            this.searchForGroupBox.TabIndex = 7;
            this.searchForGroupBox.TabStop = false;
            this.searchForGroupBox.Text = "searchFor";
            // 
            // scaSearchCheckBox
            // 
            this.scaSearchCheckBox.AutoSize = true;
            this.scaSearchCheckBox.Location = new System.Drawing.Point(16, 158);
            this.scaSearchCheckBox.Name = "scaSearchCheckBox";
            this.scaSearchCheckBox.Size = new System.Drawing.Size(68, 17);
            this.scaSearchCheckBox.TabIndex = 6;
            this.scaSearchCheckBox.Text = "scaDocs";
            this.scaSearchCheckBox.UseVisualStyleBackColor = true;
            this.scaSearchCheckBox.CheckedChanged += new System.EventHandler(this.scaSearchCheckBox_CheckedChanged);
            // 
            // binarySearchCheckBox
            // 
            this.binarySearchCheckBox.AutoSize = true;
            this.binarySearchCheckBox.Location = new System.Drawing.Point(16, 135);
            this.binarySearchCheckBox.Name = "binarySearchCheckBox";
            this.binarySearchCheckBox.Size = new System.Drawing.Size(79, 17);
            this.binarySearchCheckBox.TabIndex = 5;
            this.binarySearchCheckBox.Text = "binaryDocs";
            this.binarySearchCheckBox.UseVisualStyleBackColor = true;
            this.binarySearchCheckBox.CheckedChanged += new System.EventHandler(this.binarySearchCheckBox_CheckedChanged);
            // 
            // collectionsSearchCheckBox
            // 
            this.collectionsSearchCheckBox.AutoSize = true;
            this.collectionsSearchCheckBox.Location = new System.Drawing.Point(15, 112);
            this.collectionsSearchCheckBox.Name = "collectionsSearchCheckBox";
            this.collectionsSearchCheckBox.Size = new System.Drawing.Size(76, 17);
            this.collectionsSearchCheckBox.TabIndex = 4;
            this.collectionsSearchCheckBox.Text = "collections";
            this.collectionsSearchCheckBox.UseVisualStyleBackColor = true;
            this.collectionsSearchCheckBox.CheckedChanged += new System.EventHandler(this.collectionsSearchCheckBox_CheckedChanged);
            // 
            // policySearchCheckBox
            // 
            this.policySearchCheckBox.AutoSize = true;
            this.policySearchCheckBox.Location = new System.Drawing.Point(15, 89);
            this.policySearchCheckBox.Name = "policySearchCheckBox";
            this.policySearchCheckBox.Size = new System.Drawing.Size(78, 17);
            this.policySearchCheckBox.TabIndex = 3;
            this.policySearchCheckBox.Text = "policyDocs";
            this.policySearchCheckBox.UseVisualStyleBackColor = true;
            this.policySearchCheckBox.CheckedChanged += new System.EventHandler(this.policySearchCheckBox_CheckedChanged);
            // 
            // xsdSearchCheckBox
            // 
            this.xsdSearchCheckBox.AutoSize = true;
            this.xsdSearchCheckBox.Location = new System.Drawing.Point(15, 69);
            this.xsdSearchCheckBox.Name = "xsdSearchCheckBox";
            this.xsdSearchCheckBox.Size = new System.Drawing.Size(67, 17);
            this.xsdSearchCheckBox.TabIndex = 2;
            this.xsdSearchCheckBox.Text = "xsdDocs";
            this.xsdSearchCheckBox.UseVisualStyleBackColor = true;
            this.xsdSearchCheckBox.CheckedChanged += new System.EventHandler(this.xsdSearchCheckBox_CheckedChanged);
            // 
            // xmlSearchCheckBox
            // 
            this.xmlSearchCheckBox.AutoSize = true;
            this.xmlSearchCheckBox.Location = new System.Drawing.Point(16, 46);
            this.xmlSearchCheckBox.Name = "xmlSearchCheckBox";
            this.xmlSearchCheckBox.Size = new System.Drawing.Size(66, 17);
            this.xmlSearchCheckBox.TabIndex = 1;
            this.xmlSearchCheckBox.Text = "xmlDocs";
            this.xmlSearchCheckBox.UseVisualStyleBackColor = true;
            this.xmlSearchCheckBox.CheckedChanged += new System.EventHandler(this.xmlSearchCheckBox_CheckedChanged);
            // 
            // wsdlSearchCheckBox
            // 
            this.wsdlSearchCheckBox.AutoSize = true;
            this.wsdlSearchCheckBox.Location = new System.Drawing.Point(16, 23);
            this.wsdlSearchCheckBox.Name = "wsdlSearchCheckBox";
            this.wsdlSearchCheckBox.Size = new System.Drawing.Size(72, 17);
            this.wsdlSearchCheckBox.TabIndex = 0;
            this.wsdlSearchCheckBox.Text = "wsdlDocs";
            this.wsdlSearchCheckBox.UseVisualStyleBackColor = true;
            this.wsdlSearchCheckBox.CheckedChanged += new System.EventHandler(this.wsdlSearchCheckBox_CheckedChanged);
            // 
            // scopeGroupBox
            // 
            this.scopeGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.scopeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scopeGroupBox.Location = new System.Drawing.Point(148, 3);
            this.scopeGroupBox.Name = "scopeGroupBox";
            this.tableLayoutPanel6.SetRowSpan(this.scopeGroupBox, 2);
            this.scopeGroupBox.Size = new System.Drawing.Size(578, 437);
            this.scopeGroupBox.TabIndex = 8;
            this.scopeGroupBox.TabStop = false;
            this.scopeGroupBox.Text = "scope";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.propertiesListView, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.relationshipsListView, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.classificationListView, 1, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(572, 418);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.classificationsLabel, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 277);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(108, 138);
            this.tableLayoutPanel5.TabIndex = 11;
            // 
            // classificationsLabel
            // 
            this.classificationsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classificationsLabel.AutoSize = true;
            this.classificationsLabel.Location = new System.Drawing.Point(3, 0);
            this.classificationsLabel.Name = "classificationsLabel";
            this.classificationsLabel.Size = new System.Drawing.Size(102, 37);
            this.classificationsLabel.TabIndex = 4;
            this.classificationsLabel.Text = "classifications";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.classificationsOrRadioButton);
            this.groupBox3.Controls.Add(this.classificationsAndRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(3, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(102, 95);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // classificationsOrRadioButton
            // 
            this.classificationsOrRadioButton.AutoSize = true;
            this.classificationsOrRadioButton.Location = new System.Drawing.Point(6, 40);
            this.classificationsOrRadioButton.Name = "classificationsOrRadioButton";
            this.classificationsOrRadioButton.Size = new System.Drawing.Size(34, 17);
            this.classificationsOrRadioButton.TabIndex = 1;
            this.classificationsOrRadioButton.Text = "or";
            this.classificationsOrRadioButton.UseVisualStyleBackColor = true;
            // 
            // classificationsAndRadioButton
            // 
            this.classificationsAndRadioButton.AutoSize = true;
            this.classificationsAndRadioButton.Checked = true;
            this.classificationsAndRadioButton.Location = new System.Drawing.Point(6, 17);
            this.classificationsAndRadioButton.Name = "classificationsAndRadioButton";
            this.classificationsAndRadioButton.Size = new System.Drawing.Size(43, 17);
            this.classificationsAndRadioButton.TabIndex = 0;
            this.classificationsAndRadioButton.TabStop = true;
            this.classificationsAndRadioButton.Text = "and";
            this.classificationsAndRadioButton.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.relationshipsLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 140);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(108, 131);
            this.tableLayoutPanel4.TabIndex = 10;
            // 
            // relationshipsLabel
            // 
            this.relationshipsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.relationshipsLabel.AutoSize = true;
            this.relationshipsLabel.Location = new System.Drawing.Point(3, 0);
            this.relationshipsLabel.Name = "relationshipsLabel";
            this.relationshipsLabel.Size = new System.Drawing.Size(102, 35);
            this.relationshipsLabel.TabIndex = 4;
            this.relationshipsLabel.Text = " relationships";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.relationshipsOrRadioButton);
            this.groupBox2.Controls.Add(this.relationshipsAndRadioButton);
            this.groupBox2.Location = new System.Drawing.Point(3, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(102, 90);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // relationshipsOrRadioButton
            // 
            this.relationshipsOrRadioButton.AutoSize = true;
            this.relationshipsOrRadioButton.Location = new System.Drawing.Point(6, 40);
            this.relationshipsOrRadioButton.Name = "relationshipsOrRadioButton";
            this.relationshipsOrRadioButton.Size = new System.Drawing.Size(34, 17);
            this.relationshipsOrRadioButton.TabIndex = 1;
            this.relationshipsOrRadioButton.Text = "or";
            this.relationshipsOrRadioButton.UseVisualStyleBackColor = true;
            // 
            // relationshipsAndRadioButton
            // 
            this.relationshipsAndRadioButton.AutoSize = true;
            this.relationshipsAndRadioButton.Checked = true;
            this.relationshipsAndRadioButton.Location = new System.Drawing.Point(6, 17);
            this.relationshipsAndRadioButton.Name = "relationshipsAndRadioButton";
            this.relationshipsAndRadioButton.Size = new System.Drawing.Size(43, 17);
            this.relationshipsAndRadioButton.TabIndex = 0;
            this.relationshipsAndRadioButton.TabStop = true;
            this.relationshipsAndRadioButton.Text = "and";
            this.relationshipsAndRadioButton.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.propertiesAddButton);
            this.flowLayoutPanel1.Controls.Add(this.propertiesEditButton);
            this.flowLayoutPanel1.Controls.Add(this.propertiesRemoveButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(488, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(81, 131);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // propertiesAddButton
            // 
            this.propertiesAddButton.Location = new System.Drawing.Point(3, 3);
            this.propertiesAddButton.Name = "propertiesAddButton";
            this.propertiesAddButton.Size = new System.Drawing.Size(57, 23);
            this.propertiesAddButton.TabIndex = 0;
            this.propertiesAddButton.Text = "add...";
            this.propertiesAddButton.UseVisualStyleBackColor = true;
            this.propertiesAddButton.Click += new System.EventHandler(this.propertiesAddButton_Click);
            // 
            // propertiesEditButton
            // 
            this.propertiesEditButton.Enabled = false;
            this.propertiesEditButton.Location = new System.Drawing.Point(3, 32);
            this.propertiesEditButton.Name = "propertiesEditButton";
            this.propertiesEditButton.Size = new System.Drawing.Size(57, 23);
            this.propertiesEditButton.TabIndex = 1;
            this.propertiesEditButton.Text = "edit...";
            this.propertiesEditButton.UseVisualStyleBackColor = true;
            this.propertiesEditButton.Click += new System.EventHandler(this.propertiesEditButton_Click);
            // 
            // propertiesRemoveButton
            // 
            this.propertiesRemoveButton.Enabled = false;
            this.propertiesRemoveButton.Location = new System.Drawing.Point(3, 61);
            this.propertiesRemoveButton.Name = "propertiesRemoveButton";
            this.propertiesRemoveButton.Size = new System.Drawing.Size(57, 21);
            this.propertiesRemoveButton.TabIndex = 2;
            this.propertiesRemoveButton.Text = "remove";
            this.propertiesRemoveButton.UseVisualStyleBackColor = true;
            this.propertiesRemoveButton.Click += new System.EventHandler(this.propertiesRemoveButton_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.relationshipsAddButton);
            this.flowLayoutPanel2.Controls.Add(this.relationshipsEditButton);
            this.flowLayoutPanel2.Controls.Add(this.relationshipsRemoveButton);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(488, 140);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(81, 131);
            this.flowLayoutPanel2.TabIndex = 4;
            // 
            // relationshipsAddButton
            // 
            this.relationshipsAddButton.Location = new System.Drawing.Point(3, 3);
            this.relationshipsAddButton.Name = "relationshipsAddButton";
            this.relationshipsAddButton.Size = new System.Drawing.Size(57, 23);
            this.relationshipsAddButton.TabIndex = 3;
            this.relationshipsAddButton.Text = "add...";
            this.relationshipsAddButton.UseVisualStyleBackColor = true;
            this.relationshipsAddButton.Click += new System.EventHandler(this.relationshipsAddButton_Click);
            // 
            // relationshipsEditButton
            // 
            this.relationshipsEditButton.Enabled = false;
            this.relationshipsEditButton.Location = new System.Drawing.Point(3, 32);
            this.relationshipsEditButton.Name = "relationshipsEditButton";
            this.relationshipsEditButton.Size = new System.Drawing.Size(57, 23);
            this.relationshipsEditButton.TabIndex = 4;
            this.relationshipsEditButton.Text = "edit...";
            this.relationshipsEditButton.UseVisualStyleBackColor = true;
            this.relationshipsEditButton.Click += new System.EventHandler(this.relationshipsEditButton_Click);
            // 
            // relationshipsRemoveButton
            // 
            this.relationshipsRemoveButton.Enabled = false;
            this.relationshipsRemoveButton.Location = new System.Drawing.Point(3, 61);
            this.relationshipsRemoveButton.Name = "relationshipsRemoveButton";
            this.relationshipsRemoveButton.Size = new System.Drawing.Size(57, 21);
            this.relationshipsRemoveButton.TabIndex = 5;
            this.relationshipsRemoveButton.Text = "remove";
            this.relationshipsRemoveButton.UseVisualStyleBackColor = true;
            this.relationshipsRemoveButton.Click += new System.EventHandler(this.relationshipsRemoveButton_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.classificationsChooseButton);
            this.flowLayoutPanel3.Controls.Add(this.classificationsExactCheckBox);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(488, 277);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(81, 138);
            this.flowLayoutPanel3.TabIndex = 5;
            // 
            // classificationsChooseButton
            // 
            this.classificationsChooseButton.Location = new System.Drawing.Point(3, 3);
            this.classificationsChooseButton.Name = "classificationsChooseButton";
            this.classificationsChooseButton.Size = new System.Drawing.Size(57, 23);
            this.classificationsChooseButton.TabIndex = 3;
            this.classificationsChooseButton.Text = "choose";
            this.classificationsChooseButton.UseVisualStyleBackColor = true;
            this.classificationsChooseButton.Click += new System.EventHandler(this.classificationsChooseButton_Click);
            // 
            // classificationsExactCheckBox
            // 
            this.classificationsExactCheckBox.AutoSize = true;
            this.classificationsExactCheckBox.Enabled = false;
            this.classificationsExactCheckBox.Location = new System.Drawing.Point(3, 32);
            this.classificationsExactCheckBox.Name = "classificationsExactCheckBox";
            this.classificationsExactCheckBox.Size = new System.Drawing.Size(52, 17);
            this.classificationsExactCheckBox.TabIndex = 4;
            this.classificationsExactCheckBox.Text = "exact";
            this.classificationsExactCheckBox.UseVisualStyleBackColor = true;
            this.classificationsExactCheckBox.CheckedChanged += new System.EventHandler(this.classificationsExactCheckBox_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.propertiesLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(108, 131);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // propertiesLabel
            // 
            this.propertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesLabel.AutoSize = true;
            this.propertiesLabel.Location = new System.Drawing.Point(3, 0);
            this.propertiesLabel.Name = "propertiesLabel";
            this.propertiesLabel.Size = new System.Drawing.Size(102, 35);
            this.propertiesLabel.TabIndex = 4;
            this.propertiesLabel.Text = "properties";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.propertiesOrRadioButton);
            this.groupBox1.Controls.Add(this.propertiesAndRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(3, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(102, 90);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // propertiesOrRadioButton
            // 
            this.propertiesOrRadioButton.AutoSize = true;
            this.propertiesOrRadioButton.Location = new System.Drawing.Point(6, 40);
            this.propertiesOrRadioButton.Name = "propertiesOrRadioButton";
            this.propertiesOrRadioButton.Size = new System.Drawing.Size(34, 17);
            this.propertiesOrRadioButton.TabIndex = 1;
            this.propertiesOrRadioButton.Text = "or";
            this.propertiesOrRadioButton.UseVisualStyleBackColor = true;
            // 
            // propertiesAndRadioButton
            // 
            this.propertiesAndRadioButton.AutoSize = true;
            this.propertiesAndRadioButton.Checked = true;
            this.propertiesAndRadioButton.Location = new System.Drawing.Point(6, 17);
            this.propertiesAndRadioButton.Name = "propertiesAndRadioButton";
            this.propertiesAndRadioButton.Size = new System.Drawing.Size(43, 17);
            this.propertiesAndRadioButton.TabIndex = 0;
            this.propertiesAndRadioButton.TabStop = true;
            this.propertiesAndRadioButton.Text = "and";
            this.propertiesAndRadioButton.UseVisualStyleBackColor = true;
            // 
            // propertiesListView
            // 
            this.propertiesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.propertiesKey,
            this.propertiesValue});
            this.propertiesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesListView.FullRowSelect = true;
            this.propertiesListView.GridLines = true;
            this.propertiesListView.Location = new System.Drawing.Point(117, 3);
            this.propertiesListView.Name = "propertiesListView";
            this.propertiesListView.ShowItemToolTips = true;
            this.propertiesListView.Size = new System.Drawing.Size(365, 131);
            this.propertiesListView.TabIndex = 13;
            this.propertiesListView.UseCompatibleStateImageBehavior = false;
            this.propertiesListView.View = System.Windows.Forms.View.Details;
            this.propertiesListView.DoubleClick += new System.EventHandler(this.propertiesListView_DoubleClick);
            this.propertiesListView.SelectedIndexChanged += new System.EventHandler(this.propertiesListView_SelectionChanged);
            // 
            // propertiesKey
            // 
            this.propertiesKey.Text = "key";
            this.propertiesKey.Width = 86;
            // 
            // propertiesValue
            // 
            this.propertiesValue.Text = "name";
            this.propertiesValue.Width = 220;
            // 
            // relationshipsListView
            // 
            this.relationshipsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.relationshipsName});
            this.relationshipsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relationshipsListView.FullRowSelect = true;
            this.relationshipsListView.GridLines = true;
            this.relationshipsListView.Location = new System.Drawing.Point(117, 140);
            this.relationshipsListView.Name = "relationshipsListView";
            this.relationshipsListView.ShowItemToolTips = true;
            this.relationshipsListView.Size = new System.Drawing.Size(365, 131);
            this.relationshipsListView.TabIndex = 14;
            this.relationshipsListView.UseCompatibleStateImageBehavior = false;
            this.relationshipsListView.View = System.Windows.Forms.View.Details;
            this.relationshipsListView.DoubleClick += new System.EventHandler(this.relationshipsListView_DoubleClick);
            this.relationshipsListView.SelectedIndexChanged += new System.EventHandler(this.relationshipsListView_SelectionChanged);
            // 
            // relationshipsName
            // 
            this.relationshipsName.Text = "name";
            this.relationshipsName.Width = 310;
            // 
            // classificationListView
            // 
            this.classificationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.classificationListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationListView.FullRowSelect = true;
            this.classificationListView.GridLines = true;
            this.classificationListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.classificationListView.Location = new System.Drawing.Point(117, 277);
            this.classificationListView.Name = "classificationListView";
            this.classificationListView.ShowItemToolTips = true;
            this.classificationListView.Size = new System.Drawing.Size(365, 138);
            this.classificationListView.TabIndex = 15;
            this.classificationListView.UseCompatibleStateImageBehavior = false;
            this.classificationListView.View = System.Windows.Forms.View.Details;
            this.classificationListView.DoubleClick += new System.EventHandler(this.classificationListView_DoubleClick);
            this.classificationListView.SelectedIndexChanged += new System.EventHandler(this.classificationListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 310;
            // 
            // showXPATHButton
            // 
            this.showXPATHButton.AutoSize = true;
            this.showXPATHButton.Location = new System.Drawing.Point(3, 357);
            this.showXPATHButton.Name = "showXPATHButton";
            this.showXPATHButton.Size = new System.Drawing.Size(117, 23);
            this.showXPATHButton.TabIndex = 9;
            this.showXPATHButton.Text = "showXPATH";
            this.showXPATHButton.UseVisualStyleBackColor = true;
            this.showXPATHButton.Click += new System.EventHandler(this.showXPATHButton_Click);
            // 
            // WSRRSearchUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WSRRSearchUserControl";
            this.Size = new System.Drawing.Size(739, 513);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.searchForGroupBox.ResumeLayout(false);
            this.searchForGroupBox.PerformLayout();
            this.scopeGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		
        /// <summary>
        /// InitializeComponent must run first because it creates every control the following lines
        /// touch. The designer placeholder texts are then replaced by localized strings from
        /// WSRRProperties.
        /// </summary>
        public WSRRSearchUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			nameSpaceLabel.Text = WSRRProperties.NameSpace;
			versionLabel.Text = WSRRProperties.Version;
			caseSensitiveCheckBox.Text = WSRRProperties.SRSearch_CaseSensitiveCheckBox;
			scopeGroupBox.Text = WSRRProperties.SRSearch_ScopeGroupBox;
			classificationsLabel.Text = WSRRProperties.SRSearch_ClassificationsLabel;
			classificationsOrRadioButton.Text = WSRRProperties.SRSearch_Or;
			classificationsAndRadioButton.Text = WSRRProperties.SRSearch_And;
			relationshipsLabel.Text = WSRRProperties.SRSearch_RelationshipsLabel;
			relationshipsOrRadioButton.Text = WSRRProperties.SRSearch_Or;
			relationshipsAndRadioButton.Text = WSRRProperties.SRSearch_And;
			propertiesAddButton.Text = WSRRProperties.ButtonAdd;
			propertiesEditButton.Text = WSRRProperties.ButtonEdit;
			propertiesRemoveButton.Text = WSRRProperties.ButtonDelete;
			relationshipsAddButton.Text = WSRRProperties.ButtonAdd;
			relationshipsEditButton.Text = WSRRProperties.ButtonEdit;
			relationshipsRemoveButton.Text = WSRRProperties.ButtonDelete;
			classificationsChooseButton.Text = WSRRProperties.SRSearch_ClassificationsChooseButton;
			classificationsExactCheckBox.Text = WSRRProperties.SRSearch_ClassificationsExactCheckBox;
			propertiesLabel.Text = WSRRProperties.SRSearch_PropertiesLabel;
			propertiesOrRadioButton.Text = WSRRProperties.SRSearch_Or;
			propertiesAndRadioButton.Text = WSRRProperties.SRSearch_And;
			showXPATHButton.Text = WSRRProperties.SRSearch_ShowXPATHButton;
			nameLabel.Text = WSRRProperties.Name;
			searchForGroupBox.Text = WSRRProperties.SRSearch_SearchForGroupBox;
			scaSearchCheckBox.Text = WSRRProperties.SRSearch_ScaSearchCheckBox;
			binarySearchCheckBox.Text = WSRRProperties.SRSearch_BinarySearchCheckBox;
			collectionsSearchCheckBox.Text = WSRRProperties.SRSearch_CollectionsSearchCheckBox;
			policySearchCheckBox.Text = WSRRProperties.SRSearch_PolicySearchCheck;
			xsdSearchCheckBox.Text = WSRRProperties.SRSearch_XsdSearchCheckBox;
			xmlSearchCheckBox.Text = WSRRProperties.SRSearch_XmlSearchCheckBox;
			wsdlSearchCheckBox.Text = WSRRProperties.SRSearch_WsdlSearchCheckBox;

            // Column headers are localized too. This replaces the designer text "name" that
            // propertiesValue carried with the Value string.
            relationshipsName.Text = WSRRProperties.Name;
            propertiesKey.Text = WSRRProperties.Key;
            propertiesValue.Text = WSRRProperties.Value;
			   			
			// Loads the remembered entries. Values stored later by storeComboBoxNames appear only
			// in controls created after that.
			nameSpaceComboBox.Items.AddRange((object[])_namespaces.ToArray(typeof(object)));
			nameComboBox.Items.AddRange((object[])_names.ToArray(typeof(object)));
			versionComboBox.Items.AddRange((object[])_versions.ToArray(typeof(object)));

            // The insertion order sets the image indexes (0 then 1) that
            // ClassificationItem.GetImageIndex is expected to return.
            _imageList.Images.Add( VSPackage.ClassExact);
            _imageList.Images.Add( VSPackage.ClassChildren);
            // Rows added later set ImageIndex into this list, so it must be attached before any
            // classification row is shown.
            classificationListView.SmallImageList = _imageList;
		}

        /// <summary>
        /// Compares the key and the second column exactly (ordinal, case-sensitive). Each row must
        /// have at least two subitems, which addOrEditProperty always creates.
        /// </summary>
        public bool IsPropertyExist(string key, string value)
        {
            System.Windows.Forms.ListView.ListViewItemCollection propertiesCollection = propertiesListView.Items;

            // Linear scan that stops at the first match. An empty list returns false.
            for (int ii = 0; ii < propertiesCollection.Count; ii++)
            {
                System.Windows.Forms.ListViewItem item = propertiesCollection[ii];
                if (item.Text != null && item.Text.Equals(key) && item.SubItems[1].Text.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches the relationship name exactly and case-sensitively against each row's text.
        /// </summary>
        public bool IsRelationshipExist(string value)
        {
            System.Windows.Forms.ListView.ListViewItemCollection relationshipsCollection = relationshipsListView.Items;

            for (int ii = 0; ii < relationshipsCollection.Count; ii++)
            {
                System.Windows.Forms.ListViewItem item = relationshipsCollection[ii];
                // Returns false for an empty list. Duplicate rows still return true on the first
                // one found.
                if (item.Text != null && item.Text.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Builds one query command per ticked document type, all sharing the same predicate, in a
		/// fixed order: WSDL, XML, XSD, policy, collections, binary, SCA. Returns an empty array
		/// when nothing is ticked. It also records the current combo texts as a side effect.
		/// </summary>
		public WSRRCommand[] GetCommands()
		{
			// Commands are appended in the fixed order of the checks below, so the array order
			// matches the dialog's checkbox order, not the order they were ticked.
			ArrayList list = new ArrayList();

			// The current entries are saved before the commands are built, so simply showing the
			// query expressions also adds them to the history.
			storeComboBoxNames();
			
			bool searchWsdl = wsdlSearchCheckBox.Checked;
			bool searchXml = xmlSearchCheckBox.Checked;
			bool searchXsd = xsdSearchCheckBox.Checked;
			bool searchPolicy = policySearchCheckBox.Checked;
			bool searchCollections = collectionsSearchCheckBox.Checked;
			bool searchBinary = binarySearchCheckBox.Checked;
			bool searchSca = scaSearchCheckBox.Checked;
			// Built once and shared by every command. With no criteria it is an empty string and
			// is passed on unchanged.
			string fullExpression = getFullExpression();
			if (searchWsdl)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_WSDL, fullExpression);
				list.Add(command);
			}
			
			if (searchXml)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_XML, fullExpression);
				list.Add(command);
			}
			
			if (searchXsd)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_XSD, fullExpression);
				list.Add(command);
			}
			
			if (searchPolicy)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_POLICY, fullExpression);
				list.Add(command);
			}
			if (searchCollections)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_GENERIC_OBJECT, fullExpression);
				list.Add(command);
			}
			if (searchBinary)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_GENERIC_DOCUMENT, fullExpression);
				list.Add(command);
			}
			if (searchSca)
			{
				WSRRCommand command = WSObjectHelper.BuildExecuteQueryCommand(Constants.SEARCH_FOR_SCA_MODULES, fullExpression);
				list.Add(command);
			}
			// The result holds between zero and seven commands, one per ticked type.
			return (WSRRCommand[]) list.ToArray(typeof(WSRRCommand));
		}

        #region Event Handling
        
        /// <summary>
        /// Double-clicking a row behaves like the edit button.
        /// </summary>
        private void propertiesListView_DoubleClick(object sender, EventArgs e)
		{
			addOrEditProperty(false);
		}
		
		/// <summary>
		/// Keeps Edit and Remove usable only while a row is selected, matching their disabled state
		/// set in the designer.
		/// </summary>
		private void propertiesListView_SelectionChanged(object sender, EventArgs e)
		{
			if (propertiesListView.SelectedItems.Count > 0)
			{
				propertiesEditButton.Enabled = true;
				propertiesRemoveButton.Enabled = true;
			}
			else
			{
				propertiesEditButton.Enabled = false;
				propertiesRemoveButton.Enabled = false;
			}
		}

		private void propertiesAddButton_Click(object sender, EventArgs e)
		{
			addOrEditProperty(true);
		}

		private void propertiesEditButton_Click(object sender, EventArgs e)
		{
			addOrEditProperty(false);
		}

		private void propertiesRemoveButton_Click(object sender, EventArgs e)
		{
			// The count is taken once before the loop because removing an item shrinks
			// SelectedItems. Index 0 is removed each time because the remaining selected items
			// move to the front.
			int count = propertiesListView.SelectedItems.Count;
			for (int jj = 0; jj < count; jj++)
			{
				propertiesListView.Items.Remove(propertiesListView.SelectedItems[0]);
			}
		}

		/// <summary>
		/// Opens the property dialog for a new entry or for the first selected row. The edit branch
		/// reads SelectedItems again after the modal dialog closes and writes to col[0], so it
		/// expects a row to still be selected at that point.
		/// </summary>
		private void addOrEditProperty(bool isAddAction)
		{
			// The dialog receives this control as its first argument. It is created before the
			// selection is checked, so an edit with nothing selected still opens an empty dialog.
			WSRRSearchAddOrEditPropertyDialog dialog = new WSRRSearchAddOrEditPropertyDialog(this, isAddAction);
			if (!isAddAction)
			{
                System.Windows.Forms.ListView.SelectedListViewItemCollection col = propertiesListView.SelectedItems;
				if (col.Count > 0)
				{
					// Pre-fills the dialog from the first selected row's key and its second
					// column.
					dialog.SetValue(col[0].Text, col[0].SubItems[1].Text);
				}
			}
			// Modal, so the list view cannot change while the dialog is open unless the dialog
			// itself changes it through the control it was given.
			DialogResult dialogResult = dialog.ShowDialog() ;
			if (dialogResult == DialogResult.OK)
			{
				if (!isAddAction)
				{
                    System.Windows.Forms.ListView.SelectedListViewItemCollection col = propertiesListView.SelectedItems;
					// The row is updated in place, so its position in the list, and thus in the
					// generated expression, stays the same.
					col[0].Text = dialog.GetPropertyName();
					col[0].SubItems[1].Text = dialog.GetPropertyValue();
				}
				else
				{
					// Creates the two-column layout (key as Text, value as the second subitem)
					// that getPropertyExpression and IsPropertyExist index into.
					System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
					item.Text = dialog.GetPropertyName();
					item.SubItems.Add(dialog.GetPropertyValue());
					propertiesListView.Items.Add(item);
				}
			}
		}




		/// <summary>
		/// Double-clicking a relationship row opens the same dialog as the edit button.
		/// </summary>
		private void relationshipsListView_DoubleClick(object sender, EventArgs e)
		{
			addOrEditRelationship(false);
		}
        
        /// <summary>
        /// Same enable rule as the properties list: Edit and Remove need at least one selected row.
        /// </summary>
        private void relationshipsListView_SelectionChanged(object sender, EventArgs e)
		{
			if (relationshipsListView.SelectedItems.Count > 0)
			{
				relationshipsEditButton.Enabled = true;
				relationshipsRemoveButton.Enabled = true;
			}
			else
			{
				relationshipsEditButton.Enabled = false;
				relationshipsRemoveButton.Enabled = false;
			}
		}

		private void relationshipsAddButton_Click(object sender, EventArgs e)
		{
			addOrEditRelationship(true);
		}

		private void relationshipsEditButton_Click(object sender, EventArgs e)
		{
			addOrEditRelationship(false);
		}

		private void relationshipsRemoveButton_Click(object sender, EventArgs e)
		{
			// The count is taken once because each removal shrinks SelectedItems, so index 0
			// always refers to the next remaining selected item.
			int count = relationshipsListView.SelectedItems.Count;
			for (int jj = 0; jj < count; jj++)
			{
				relationshipsListView.Items.Remove(relationshipsListView.SelectedItems[0]);
			}
		}

		private void addOrEditRelationship(bool isAddAction)
		{
			// As with properties, the dialog gets this control and is built before any selection
			// check.
			WSRRSearchAddOrEditRelationshipDialog dialog = new WSRRSearchAddOrEditRelationshipDialog(this, isAddAction);
			if (!isAddAction)
			{
                System.Windows.Forms.ListView.SelectedListViewItemCollection col = relationshipsListView.SelectedItems;
				if (col.Count > 0)
				{
					// Only the row text is passed, since relationship rows have a single column.
					dialog.SetValue(col[0].Text);
				}
			}
			DialogResult dialogResult = dialog.ShowDialog() ;
			if (dialogResult == DialogResult.OK)
			{
				if (!isAddAction)
				{
                    System.Windows.Forms.ListView.SelectedListViewItemCollection col = relationshipsListView.SelectedItems;
					// Renames the first selected row in place, keeping its position in the
					// expression.
					col[0].Text =dialog.GetRelationshipValue();
				}
				else
				{
					// Items.Add with a string makes a row whose Text is the value and which has no
					// extra subitems, which is all getRelationshipExpression reads.
					relationshipsListView.Items.Add(dialog.GetRelationshipValue());
				}
			}
		}


		/// <summary>
		/// GetCommands also records the combo texts in the static history, so previewing has the
		/// same side effect as searching.
		/// </summary>
		private void showXPATHButton_Click(object sender, EventArgs e)
		{
			WSRRCommand[] commands = GetCommands();
			if (commands.Length > 0)
			{
				StringBuilder builder = new StringBuilder();
				// A different resource string is used as the heading for a single expression than
				// for several.
				if (commands.Length > 1)
				{
					builder.Append(NLS.WSRRProperties.ResourceManager.GetString("SRView_ShowXPATHsMany"));
				}
				else
				{
					builder.Append(NLS.WSRRProperties.ResourceManager.GetString("SRView_ShowXPATHsOne"));
				}
				for (int jj = 0; jj < commands.Length; jj++)
				{
					WSRRCommand command = commands[jj];
					// This relies on the command built by BuildExecuteQueryCommand having a
					// DataGraphType as its first argument, with a GraphQuery as its first
					// artefact. Otherwise the casts throw.
					GraphQuery gq = (GraphQuery) ((DataGraphType) command.GetArguments()[0]).WSRR.artefacts[0];
					// Each expression goes on its own line behind a dash, in the same order as the
					// commands.
					builder.Append("\n-");
					builder.Append(gq.queryExpression);
				}
				// The preview is shown as an information box owned by this control. No command is
				// run.
				MessageBox.Show(this, 
					builder.ToString(), 
					NLS.WSRRProperties.ResourceManager.GetString("SRView_ShowXPATHsSelect"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			else
			{
				// The group box caption is substituted into the localized warning so the message
				// names the section the user must tick.
				MessageBox.Show(this, 
					string.Format(
						System.Globalization.CultureInfo.CurrentCulture,
						NLS.WSRRProperties.ResourceManager.GetString("SRView_ShowXPATHsNone"),
						NLS.WSRRProperties.ResourceManager.GetString("SRSearch_SearchForGroupBox")), 
					NLS.WSRRProperties.ResourceManager.GetString("SRView_ShowXPATHsSelect"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region Private Methods
		
		/// <summary>
		/// Joins the non-empty parts in a fixed order with " and ": basic fields, property rows,
		/// relationships, then classifications. The result is wrapped in square brackets so it can
		/// follow a search type as a predicate. If every part is empty it returns an empty string,
		/// with no brackets.
		/// </summary>
		private string getFullExpression()
		{
			// Example: namespace "ns", one property row k=v, "and" mode, nothing else. The basic
			// part is @namespace='ns' and the property part is @k='v', giving [@namespace='ns' and
			// @k='v'].
			string fullExpression = "";
			string basicExpression = getBasicPropertyExpression();
			string propertyExpression = getPropertyExpression();
			string relationshipExpression = getRelationshipExpression();
			string classificationExpression = getClassificationExpression();

			if (basicExpression.Length > 0)
			{
				fullExpression += basicExpression;
			}
			if (propertyExpression.Length > 0)
			{
				// A separator is added only when an earlier part produced text, so no leading or
				// doubled " and " appears. For example, namespace plus one relationship gives
				// [@namespace='x' and r(.) ].
				if (basicExpression.Length > 0)
				{
					fullExpression += " and ";
				}
				fullExpression += propertyExpression;
			}
			if (relationshipExpression.Length > 0)
			{
				// A joiner is needed if any earlier part produced text, not just the one directly
				// before.
				if (basicExpression.Length > 0 || propertyExpression.Length > 0)
				{
					fullExpression += " and ";
				}
				fullExpression += relationshipExpression;
			}
			if (classificationExpression.Length > 0)
			{
				if (basicExpression.Length > 0 || propertyExpression.Length > 0 || relationshipExpression.Length > 0)
				{
					fullExpression += " and ";
				}
				fullExpression += classificationExpression;
			}
			if (fullExpression.Length > 0)
			{
				// The brackets are added only here, so none of the helper results carry them.
				fullExpression = "[" + fullExpression + "]";
			}
			return fullExpression;
		}

		private string getBasicPropertyExpression()
		{
			StringBuilder builder = new StringBuilder();
			bool hasNamespace = false;
			bool hasName = false;
			if (nameSpaceComboBox.Text.Length > 0)
			{
				builder.Append(formatProperty("namespace", nameSpaceComboBox.Text));
				hasNamespace = true;
			}
			if (nameComboBox.Text.Length > 0)
			{
				if (hasNamespace)
				{
					builder.Append(" and ");
				}
				builder.Append(formatProperty("name", nameComboBox.Text));
				hasName = true;
			}
			if (versionComboBox.Text.Length > 0)
			{
				// The version is joined if either earlier field was written, which avoids a
				// leading " and " when only the version is set.
				if (hasName || hasNamespace)
				{
					builder.Append(" and ");
				}
				builder.Append(formatProperty("version", versionComboBox.Text));
			}
			return builder.ToString();
		}

		private string getPropertyExpression()
		{
			StringBuilder builder = new StringBuilder();
            System.Windows.Forms.ListView.ListViewItemCollection coll = propertiesListView.Items;
			// Parentheses are added only in "or" mode, so an "or" list keeps its grouping when it
			// is joined to other parts with " and ". With no rows nothing is emitted, not even
			// "()".
			if (propertiesOrRadioButton.Checked && coll.Count > 0)
			{
				builder.Append("(");
			}
			for (int jj = 0; jj < coll.Count; jj++)
			{
				System.Windows.Forms.ListViewItem item = coll[jj];
				// SubItems[0] holds the same text as item.Text, the key. Index 1 exists for rows
				// made by addOrEditProperty.
				builder.Append(formatProperty(item.SubItems[0].Text, item.SubItems[1].Text));
                // The separator goes between items only, never after the last one.
                if (jj < coll.Count - 1)
                {
                    if (propertiesAndRadioButton.Checked)
                    {
                        builder.Append(" and ");
                    }else{
                        builder.Append(" or ");
                    }
                }
				
			}
			if (propertiesOrRadioButton.Checked  && coll.Count > 0)
			{
				builder.Append(")");
			}
			return builder.ToString();
		}

		private string getRelationshipExpression()
		{
			StringBuilder builder = new StringBuilder();
            System.Windows.Forms.ListView.ListViewItemCollection coll = relationshipsListView.Items;
			// The same rule as for properties: parentheses only in "or" mode with at least one
			// row.
			if (relationshipsOrRadioButton.Checked && coll.Count > 0)
			{
				builder.Append("(");
			}
			for (int jj = 0; jj < coll.Count; jj++)
			{
				System.Windows.Forms.ListViewItem item = coll[jj];
				// Names are escaped, so a quote in a name cannot close a literal elsewhere in the
				// predicate.
				builder.Append(escapeText(item.Text));
				// Each relationship name is written as a step followed by "(.)", and a trailing
				// space is always appended. For example, two names in "or" mode give (a(.)  or
				// b(.) ).
				builder.Append("(.) ");
				if (jj < coll.Count - 1)
				{
					if (relationshipsAndRadioButton.Checked)
					{
						builder.Append(" and ");
					}
					else
					{
						builder.Append(" or ");
					}
				}
			}
			if (relationshipsOrRadioButton.Checked  && coll.Count > 0)
			{
				builder.Append(")");
			}
			
			return builder.ToString();
		}

		/// <summary>
		/// Inexact URIs go into classifiedByAllOf or classifiedByAnyOf, and exact ones into
		/// exactlyClassifiedByAllOf or exactlyClassifiedByAnyOf. The "and"/"or" radio buttons pick
		/// All versus Any, and also the joiner between the two calls. The whole expression is
		/// parenthesised only when both kinds are present.
		/// </summary>
		private string getClassificationExpression()
		{
			// Example in "and" mode with inexact URI u1 and exact URI u2 (and the or button
			// enabled): (classifiedByAllOf('u1') and exactlyClassifiedByAllOf('u2')). With only u1
			// the result is classifiedByAllOf('u1') with no parentheses.
			StringBuilder builder = new StringBuilder("");
			string compoundOperator;
			if (classificationsAndRadioButton.Checked)
			{
				compoundOperator = "All";
			}
			else
			{
				compoundOperator = "Any";
			}

			// The list is scanned twice, once for each value of the exact flag. Each item appears
			// in exactly one of the two arrays.
			string[] inexact = getClassifications(false);
			string[] exact = getClassifications(true);
			bool parensForMixedQuery = false;
			// The test reads the or button's Enabled state, not its Checked state, so in "and"
			// mode a mixed query is parenthesised too.
			if (classificationsOrRadioButton.Enabled && exact.Length > 0 && inexact.Length > 0)
			{
				parensForMixedQuery = true;
			}

			if (parensForMixedQuery)
			{
				builder.Append("(");
			}
			if (inexact.Length > 0)
			{
				string classificationsArray = transform(inexact);
				// The URIs are quoted by transform without escaping.
				builder.Append("classifiedBy").Append(compoundOperator).Append("Of(").Append(classificationsArray).Append(")");
			}
			if (exact.Length > 0)
			{
				string classificationsArray = transform(exact);
				if (inexact.Length > 0)
				{
					// The joiner between the two calls follows the same radio buttons as the
					// All/Any choice.
					if (classificationsAndRadioButton.Checked)
					{
						builder.Append(" and ");
					}
					else
					{
						builder.Append(" or ");
					}
				}
				builder.Append("exactlyClassifiedBy").Append(compoundOperator).Append("Of(").Append(classificationsArray).Append(")");
			}

			if (parensForMixedQuery)
			{
				builder.Append(")");
			}
			return builder.ToString();
		}

		/// <summary>
		/// Returns the URIs of list items whose exact flag equals exactMatch, in list order. Every
		/// item's Tag must be a ClassificationItem, or the cast throws.
		/// </summary>
		public string[] getClassifications(bool exactMatch)
		{
			// List order is kept, so URIs appear in the expression in the order shown in the list
			// view.
			ArrayList list = new ArrayList();
			if (list != null)
			{
				for (int jj = 0; jj < classificationListView.Items.Count; jj++)
				{
					// The Tag is set from the dialog's items in classificationsChooseButton_Click.
					ClassificationItem item =(ClassificationItem)classificationListView.Items[jj].Tag;
					if (item.GetIsExact() == exactMatch)
					{
						list.Add(item.GetUri());
					}
				}
			}
			return (string[]) list.ToArray(typeof(string));
		}

		/// <summary>
		/// Produces a comma-separated list of single-quoted items, for example {"a","b"} gives
		/// 'a','b'. An empty array gives an empty string. Items are not escaped here.
		/// </summary>
		public static string transform(string[] classes)
		{
			// No trailing comma, because the separator goes before every item except the first.
			StringBuilder builder = new StringBuilder();
			for (int jj = 0; jj < classes.Length; jj++)
			{
				if (jj > 0)
				{
					builder.Append(",");
				}
				builder.Append("'" + classes[jj] +  "'");
			}
			return builder.ToString();
		}

		private string formatProperty(string name, string value)
		{
			string property = "";
			// A value containing ".*", or any value while the case checkbox is ticked, becomes a
			// matches(...) call. Anything else becomes a plain equality test. For example,
			// name=Foo gives @name='Foo', and name=Foo.* gives matches(@name,'Foo.*').
			if (value.IndexOf(".*") >= 0 || caseSensitiveCheckBox.Checked)
			{
				// Only the value is escaped. The attribute name is inserted as given, which for
				// property rows is the user-entered key.
				property = "matches(@" + name + ",'" + escapeText(value) + "'";
				// The 'i' flag is appended only when caseSensitiveCheckBox is checked.
				if (caseSensitiveCheckBox.Checked)
				{
					property += ",'i'";
				}
				property += ")";
			}
			else
			{
				// With the checkbox unticked and no ".*" in the value, a plain equality test is
				// used.
				property = "@" + name + "='" + escapeText(value) + "'";
			}
			return property;
		}

		private string escapeText(string text)
		{
			// In C# source "\\\\" is two backslash characters, so each pair of backslashes becomes
			// four. Each single quote then gets two backslashes in front of it. For example, a'b
			// becomes a\\'b, so the quote cannot end the quoted literal it is placed in.
			string escaped = text.Replace("\\\\", "\\\\\\\\");
			// Backslashes are doubled first, so the backslashes added for quotes in this step are
			// not doubled again.
			return escaped.Replace("'", "\\\\'");
		}
		
		/// <summary>
		/// Appends each non-empty combo text to its static history list unless an identical string
		/// is already there. The comparison is case-sensitive, so "Foo" and "foo" are both kept.
		/// </summary>
		private void storeComboBoxNames()
		{
			// Reads Text, so whatever the user typed is stored. Empty fields are ignored.
			string text = nameSpaceComboBox.Text;
			if (text.Length > 0)
			{
				// The static lists grow with each distinct entry and are never pruned in this
				// code.
				if (!_namespaces.Contains(text))
				{
					_namespaces.Add(text);
				}
			}
			text = nameComboBox.Text;
			if (text.Length > 0)
			{
				if (!_names.Contains(text))
				{
					_names.Add(text);
				}
			}
			text = versionComboBox.Text;
			if (text.Length > 0)
			{
				if (!_versions.Contains(text))
				{
					_versions.Add(text);
				}
			}
		}

		#endregion

        #region Classification methods

        /// <summary>
        /// The dialog is created once and reused, so its root nodes are loaded only on first use.
        /// The current items are passed in each time so the dialog opens with the existing choices.
        /// </summary>
        private void classificationsChooseButton_Click(object sender, System.EventArgs e)
        {
            // FindForm returns the form that hosts this control. The dialog's root nodes are set
            // only once, so a later move to another form is not seen.
            if ( classificationDialog == null )
            {
                classificationDialog = new WSRRSearchAddOrEditClassificationDialog(this);
                classificationDialog.SetRootNodes(FindForm());
            }
            
            // Takes a snapshot of the current rows from their Tags so the dialog can start from
            // the existing choices.
            ClassificationItem[] classificationItems = new ClassificationItem[classificationListView.Items.Count];
           for ( int i = 0; i < classificationListView.Items.Count; i++ )
            {
                classificationItems[i] =(ClassificationItem)classificationListView.Items[i].Tag;
            }

            classificationDialog.SetClassificationItems(classificationItems);

            // On any result other than OK the list view is left as it was.
            DialogResult result = classificationDialog.OpenDialog();
            if ( result == DialogResult.OK )
            {
                // Update the list view with the new selections
                classificationListView.Items.Clear();
                // The whole list is rebuilt from the dialog's items. Each row's text comes from
                // ToString, and its icon index points into _imageList.
                classificationItems = classificationDialog.GetClassificationItems();
                for (int i = 0; i < classificationItems.Length; i++)
                {
                    System.Windows.Forms.ListViewItem lvi = classificationListView.Items.Add(classificationItems[i].ToString());
                    lvi.Tag = classificationItems[i];
                    lvi.ImageIndex = classificationItems[i].GetImageIndex();
                }
            }

            // Clearing the selection disables the exact checkbox through the SelectedIndexChanged
            // handler.
            classificationListView.SelectedItems.Clear();
        }


        /// <summary>
        /// Keeps the exact checkbox in step with the first selected row. Only that row is read when
        /// several are selected.
        /// </summary>
        private void classificationListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (classificationListView.SelectedItems.Count != 0)
            {
                //Get the selected classification and set the exact match setting
                ClassificationItem item = (ClassificationItem)classificationListView.SelectedItems[0].Tag;

                // The box is enabled before Checked is set, so the CheckedChanged handler runs
                // with a selection present.
                classificationsExactCheckBox.Enabled = true;
                // Setting Checked here raises CheckedChanged. That handler writes the same value
                // back to the selected item, so the item is left unchanged.
                if (item.GetIsExact())
                    classificationsExactCheckBox.Checked = true;
                else
                    classificationsExactCheckBox.Checked = false;
            }
            else
            {
                // Nothing is selected so disable the exact check box.
                classificationsExactCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// Fires both for user clicks and for code that sets Checked, and does nothing when no row
        /// is selected.
        /// </summary>
        private void classificationsExactCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (classificationListView.SelectedItems.Count != 0)
            {
                //Get the selected classification and set the exact match setting
                ClassificationItem item = (ClassificationItem)classificationListView.SelectedItems[0].Tag;
                item.SetIsExact(classificationsExactCheckBox.Checked);
                // The icon is refreshed because the image index depends on the exact flag.
                classificationListView.SelectedItems[0].ImageIndex = item.GetImageIndex();
                classificationListView.Refresh();

                // Focus goes back to the list so the selected row stays highlighted after the
                // checkbox is clicked.
                classificationListView.Focus();
            }
        }

        /// <summary>
        /// A shortcut that flips the exact flag of the first selected row without using the
        /// checkbox.
        /// </summary>
        private void classificationListView_DoubleClick(object sender, System.EventArgs e)
        {
            if (classificationListView.SelectedItems.Count != 0)
            {
                //Get the selected classification and toggle the exact match setting
                ClassificationItem item = (ClassificationItem)classificationListView.SelectedItems[0].Tag;

                // Flipping this flag moves the URI between the classifiedBy and
                // exactlyClassifiedBy calls in the next expression.
                item.SetIsExact(!item.GetIsExact());
                classificationListView.SelectedItems[0].ImageIndex = item.GetImageIndex();
                // Keeps the checkbox in step with the toggled flag. The CheckedChanged handler
                // that this raises writes the same value again.
                classificationsExactCheckBox.Checked = item.GetIsExact();
                classificationListView.Refresh();

            }
        }

        #endregion

		#region Search for events

		/// <summary>
		/// All seven document-type checkboxes route to the same check, so each one re-evaluates the
		/// full set.
		/// </summary>
		private void wsdlSearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void xmlSearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void xsdSearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void policySearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void collectionsSearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void binarySearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		private void scaSearchCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			activateSearchButton();
		}

		/// <summary>
		/// Enables the host dialog's search button only while at least one document type is ticked.
		/// It does nothing when the control is hosted in any other form.
		/// </summary>
		private void activateSearchButton()
		{
			// ParentForm is the containing form, and the type test is false when it is null, so a
			// control not yet placed on a form changes nothing.
			if (ParentForm is WSRRSearchDialog)
			{
				// One ticked type is enough. This is the same condition under which GetCommands
				// returns a non-empty array.
				if (wsdlSearchCheckBox.Checked ||
					xmlSearchCheckBox.Checked ||
					xsdSearchCheckBox.Checked ||
					policySearchCheckBox.Checked ||
					collectionsSearchCheckBox.Checked ||
					binarySearchCheckBox.Checked ||
					scaSearchCheckBox.Checked)
				{
					((WSRRSearchDialog) ParentForm).EnableSearchButton(true);
				}
				else
				{
					((WSRRSearchDialog) ParentForm).EnableSearchButton(false);
				}
			}
		}

		#endregion
	}
}
