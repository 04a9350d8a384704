using EnvDTE;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.WSRR_Ontology_Port;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace IBM.WSRR.VSPackage.SRSearch
{
    /// <summary>
    /// Left pane is a tree of systems and their classes, loaded lazily from the registry; right
    /// pane is the selected list of ClassificationItems, each stored in its ListViewItem's Tag.
    /// </summary>
    public class WSRRClassificationUserControl : System.Windows.Forms.UserControl
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private TableLayoutPanel tableLayoutPanel2;

        private FlowLayoutPanel flowLayoutPanel1;

        private TableLayoutPanel tableLayoutPanel3;
        private Label classificationLabel;

        private GroupBox classificationSelectionGroupBox;
        private TableLayoutPanel tableLayoutPanel4;
        private TreeView classificationTreeView;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button addButton;
        private Button removeButton;
        private Button refreshButton;
        private ListView classificationListView;
        private ColumnHeader columnHeader1;
        private ListView classificationDetailListView;
        private ColumnHeader systemColumnHeader;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader uriColumnHeader;
        /// <summary>
        /// Cast to WSRROntologyCachedCommandManager in SetRootNodes and refreshButton_Click, so the
        /// factory must return that type for this key.
        /// </summary>
        private WSRRCommandManager manager = CommandManagerFactory
            .GetTypedCommandManager(CommandManagerFactory.WS_CLASSIFICATION_COMMAND_MANAGER);
        // imagelist returned to parent so that it can set it for the other controlss
        private ImageList _imageList = new ImageList();

        /// <summary>
        /// Parent forms reuse this list for their own controls, so its image order is shared: index
        /// 0 and 1 as added in SetRootNodes.
        /// </summary>
        public ImageList ImageList { get { return _imageList; } }

        public WSRRClassificationUserControl()
        {
            this.InitializeComponent();
            this.classificationLabel.Text = WSRRProperties.SRSearch_Open_Classification_Tree;
            this.refreshButton.Text = WSRRProperties.Refresh;
            this.classificationSelectionGroupBox.Text = WSRRProperties.SRSearch_Select_Classification;
            this.systemColumnHeader.Text = WSRRProperties.System;
            this.nameColumnHeader.Text = WSRRProperties.Name;
            this.uriColumnHeader.Text = WSRRProperties.URI;
        }
        // Gets all the SRData.ClassificationItems that are in the right hand pane list
        public ClassificationItem[] GetClassificationItems()
        {
            // The array matches the list's current order; an empty list gives an empty array, not
            // null.
            ClassificationItem[] items = new ClassificationItem[this.classificationListView.Items.Count];
            for (int i = 0; i < this.classificationListView.Items.Count; i++)
            {
                items[i] = (ClassificationItem)this.classificationListView.Items[i].Tag;
            }
            return items;
        }
        // resets the right hand pane list with
        // the given list of SRData.ClassificationItems
        public void SetClassificationItems(ClassificationItem[] items)
        {
            this.classificationListView.Items.Clear();
            this.classificationDetailListView.Items.Clear();
            // A null items array throws here, after both lists have already been cleared.
            for (int i = 0; i < items.Length; i++)
            {
                ListViewItem item = this.classificationListView.Items.Add(items[i].ToString());
                // A clone is stored so that toggling the exact flag in this control does not
                // change the caller's array.
                item.Tag = items[i].Clone();
                item.ImageIndex = items[i].GetImageIndex();
            }
            // end for
        }
        // ** all nodes shown in this tree
        // _classification systems_
        // if it has child nodes,
            // then its children will be child classes
        public void SetRootNodes(Control parent)
        {
            // Images are appended on every call, so each refresh grows the list by two; the
            // indexes from GetImageIndex stay valid only because the first two images never move.
            if (parent is WSRRSearchDialog)
            {
                // Classification entity has exact match
                this._imageList.Images.Add(VSPackage.ClassExact);
                // Classification entity has children are exact match
                this._imageList.Images.Add(VSPackage.ClassChildren);
            }
            else
            {
                // Both slots get the same image with magenta as the transparent color, so exact
                // and child items look alike outside the search dialog.
                this._imageList.Images.Add(VSPackage.EditClassifications, Color.Magenta);
                this._imageList.Images.Add(VSPackage.EditClassifications, Color.Magenta);
            }
            this.classificationListView.SmallImageList = this._imageList;


            WSRRCommandMonitor monitor = new WSRRCommandMonitor(
                parent, WSRRProperties.SRCommand_QueryClassification,
                WSRRProperties.SRCommand_QueryClassification, false);
            // get from manager obj rather than searching here
            bool alreadyCached = ((WSRROntologyCachedCommandManager)this.manager).IsClassificationSystemsCached();

            // if we dont have them alreadyCached,
                // create new loading bar
            try
            {
                // Example: first load with 3 systems runs Start(10), one step, then Start(3) with
                // one step per system.
                if (!alreadyCached)
                {
                    // start progress bar, progress 10
                    monitor.Start(10);
                }
                // initialise wsrr queryclassification manager for use
                this.manager.Init(null);

                // create a command to get all systems
                WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryClassification);
                // add getSystems
                command.SetOperationName("getSystems");
                // add current language to querys
                command.SetArguments(new object[] { System.Globalization.CultureInfo.CurrentCulture.Name });

                // Execute getSystems command and cast to Classification result
                OntologySystem[] systems = (OntologySystem[])this.manager.Execute(command);
                // add progress bar status
                if (!alreadyCached)
                {
                    monitor.IncreaseProgress();
                    // stop monitor updates
                    monitor.Stop();
                    // set maximum progress value to number of systems found
                    monitor.Start(systems.Length);
                }
                // For every system found,
                for (int i = 0; i < systems.Length; i++)
                {
                    // this is a systems actual object
                    OntologySystem system = systems[i];
                    // which stores its name
                    string systemName = system.name;
                    // this says the node to be added to the tree is a treenode
                    TreeNode systemNode = new TreeNode();
                    // and the treenodes label is the name of the classification system
                    systemNode.Text = systemName;
                    // and the treenodes data is the system itself
                    systemNode.Tag = system;
                    // add it to the treeview, classificationtreeview
                    this.classificationTreeView.Nodes.Add(systemNode);

                    // load list of root calsses for this system
                    WSRRCommand classesCommand = new WSRRCommand(WSRRProperties.SRCommand_QueryClassification);
                    // Root classes come with the system so every system node has children and
                    // shows an expand mark before the user opens it.
                    classesCommand.SetOperationName("getRootClassesForSystem");
                    classesCommand.SetArguments(new object[] { system.uri, System.Globalization.CultureInfo.CurrentCulture.Name });
                    OntologyClass[] classes = (OntologyClass[])this.manager.Execute(classesCommand);
                    // A null result leaves the system node with no children; it can then never be
                    // expanded or used to add classes.
                    if (classes != null)
                    {
                        for (int j = 0; j < classes.Length; j++)
                        {
                            OntologyClass clazz = classes[j];
                            // get class uri
                            string classUri = clazz.uri;

                            string name = clazz.name;
                            // truncate white space
                            if (name != null)
                            {
                                name = name.Trim();
                            }
                            // this says the node to be added to the tree is a treenode
                            TreeNode classNode = new TreeNode();
                            // A blank or whitespace-only name falls back to the class uri so the
                            // node never shows empty text.
                            if (name != null && name.Length > 0)
                            {
                                classNode.Text = name;
                            }
                            else
                            {
                                classNode.Text = classUri;
                            }
                            // and the treenodes data is the class
                            classNode.Tag = clazz;
                            systemNode.Nodes.Add(classNode);
                        }// end for each class in returned systems classses
                    }// end if there is returned child calsses
                    // increment views progress bar status
                    if (!alreadyCached)
                    {
                        monitor.IncreaseProgress();
                    }
                    // move onto next system

                }// end for each systems in returned systems
                // stop monitor
                if (!alreadyCached)
                {
                    monitor.Stop();
                }
                // clean up cmd
                this.manager.Clean();
            }
            catch (Exception e)
            {
                // The cached path never started the monitor, so it must not be stopped here
                // either.
                if (!alreadyCached)
                {
                    monitor.Stop();
                }
                MessageBox.Show(e.Message);
                Trace.WriteLine("Error message: " + e.Message);
            }

        }

        /// <summary>
        /// Before a node opens, loads the children of each of its children, one level ahead, so the
        /// children being shown get their own expand marks.
        /// </summary>
        private void classificationTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // initialise the command manager
            this.manager.Init(null);
            // gtting all the nodes need to expand
            ArrayList nodeArrayList = new ArrayList();
            // for every node in the tree
            for (int n = 0; n < e.Node.Nodes.Count; n++)
            {
                // Only the direct children are checked; deeper levels are loaded when their own
                // parent is opened.
                TreeNode node = e.Node.Nodes[n];
                // if it has no child nodes,
                    // and has no name,
                // its children have not been loaded yet
                if (node.Nodes.Count == 0 && node.Name.Length == 0)
                {
                    nodeArrayList.Add(node);
                }
            }
            // if found to expand,
            if (nodeArrayList.Count > 0)
            {
                WSRRCommandMonitor monitor = new WSRRCommandMonitor(this.FindForm(),
                    WSRRProperties.SRCommand_QueryClassification,
                    WSRRProperties.SRCommand_QueryClassification, false);
                try
                {
                    // start classification monitor
                    monitor.Start(nodeArrayList.Count);
                    // run for all child nodes
                    for (int j = 0; j < nodeArrayList.Count; j++)
                    {
                        TreeNode node = (TreeNode)nodeArrayList[j];
                        // mark node as loaded
                        node.Name = node.Tag.ToString();
                        // get nodes data, the class
                        OntologyClass clazz = (OntologyClass)node.Tag;
                        // Create command to query returend classifcation class for child classes
                        WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryClassification);
                        // command type getImmediateSubclassesForClass
                        command.SetOperationName("getImmediateSubclassesForClass");
                        // arguments are the classes objects uri
                        command.SetArguments(new object[] { clazz.uri, System.Globalization.CultureInfo.CurrentCulture.Name });
                        // Issue command, getImmediateSubclassesForClass
                        OntologyClass[] classes = (OntologyClass[])this.manager.Execute(command);
                        // getImmediateSubclassesForClass returns null classes if
                            // no child classes found
                        if (classes != null && classes.Length > 0)
                        {
                            for (int k = 0; k < classes.Length; k++)
                            {
                                OntologyClass child = classes[k];
                                // get the child classes uri
                                string classUri = child.uri;

                                string name = child.name;
                                //truncate whitespace
                                if (name != null)
                                {
                                    name = name.Trim();
                                }

                                // create new node for it!
                                TreeNode childNode = new TreeNode();
                                if (name != null && name.Length > 0)
                                {
                                    childNode.Text = name;
                                }
                                else
                                {
                                    childNode.Text = classUri;
                                }
                                // store the childs object data on the new node
                                childNode.Tag = child;
                                // add the new node as child of the nodes change data
                                node.Nodes.Add(childNode);
                            }//end for child classes

                        }
                        // progress loading bar
                        monitor.IncreaseProgress();
                    }//end for expanded classification node's
                    // remove loading bar
                    monitor.Stop();
                }
                catch (Exception exception)
                {
                    monitor.Stop();
                    MessageBox.Show(exception.Message);
                    Trace.WriteLine("Error message: " + exception.Message);
                }
            }// end found expand class expansion
            // clean cmd
            this.manager.Clean();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // get nodes data
            TreeNode node = this.classificationTreeView.SelectedNode;
            // System nodes hold an OntologySystem and are skipped here.
            if (node.Tag is OntologyClass)
            {
                OntologyClass clazz = (OntologyClass)node.Tag;
                TreeNode parentNode = node.Parent;
                // retreive first parent of selected node, aka its system 
                bool found = false;
                // Walks up to the root node, which always holds the system; a root class's parent
                // is already the root.
                while (!found)
                {
                    if (parentNode.Parent == null)
                    {
                        found = true;
                        break;
                    }
                    parentNode = parentNode.Parent;
                }
                OntologySystem system = (OntologySystem)parentNode.Tag;
                // create a new clas item for the actually name, uri etc
                // Create them
                ClassificationItem classificationItem = new ClassificationItem(clazz.name,
                    system.name, clazz.uri, node.Nodes.Count == 0);
                // add it to the listview
                ListViewItem item = this.classificationListView.Items.Add(classificationItem.ToString());
                // set listviews data as the class item
                item.Tag = classificationItem;
                // set listviews corresponding icon
                item.ImageIndex = classificationItem.GetImageIndex();
                // disable add button
                this.addButton.Enabled = false;
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int count = this.classificationListView.SelectedItems.Count;

            // SelectedItems shrinks with each removal, so index 0 is taken each time and the count
            // is read once beforehand.
            for (int i = 0; i < count; i++)
            {
                this.classificationListView.Items.Remove(this.classificationListView.SelectedItems[0]);
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // clear cached listview entities
            ((WSRROntologyCachedCommandManager)this.manager).ClearCache();
            // remove all existing entity
            this.classificationTreeView.Nodes.Clear();
            this.classificationListView.Items.Clear();
            this.addButton.Enabled = false;
            this.removeButton.Enabled = false;

            // Rebuilds using the host form, so the same dialog-based image choice is made again.
            this.SetRootNodes(this.FindForm());
        }

        private void classificationTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // if its not a class, but a system
            if (e.Node.Tag is OntologySystem)
            {
                // dont allow adding it
                this.addButton.Enabled = false;
                return;
            }
            // get the nodes data, the class
            OntologyClass clazz = (OntologyClass)e.Node.Tag;
            // run for seelcted nodes classes
            for (int i = 0; i < this.classificationListView.Items.Count; i++)
            {
                ClassificationItem item = (ClassificationItem)this.classificationListView.Items[i].Tag;
                // if this returned class is already equal to the classficatino item on the list view
                // dont add it and set add button to unenabled
                if (item.GetUri().Equals(clazz.uri))
                {
                    this.addButton.Enabled = false;
                    return;
                }
            }
            this.addButton.Enabled = true;
        }

        private void classificationListView_DoubleClick(object sender, EventArgs e)
        {
            // Toggling exact or child match is only allowed in the add or edit classification
            // dialog.
            if (this.FindForm() is WSRRSearchAddOrEditClassificationDialog)
            {
                // two extra images provided for users to test if class is an exact or grandchild match
                ClassificationItem item = (ClassificationItem)this.classificationListView.SelectedItems[0].Tag;
                if (item != null)
                {
                    // reverse the exact match flag
                    item.SetIsExact(!item.GetIsExact());
                    // The icon index follows the flag, so it is reset after each toggle.
                    this.classificationListView.SelectedItems[0].ImageIndex = item.GetImageIndex();
                    this.classificationListView.Refresh();
                }
            }
        }

        private void classificationListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so the detail pane only ever shows the current selection; it gets one
            // row per selected item.
            this.classificationDetailListView.Items.Clear();
            // data in list view, is a System, a class, name and uri
            // for possible selection
            // if any selected items,
            if (this.classificationListView.SelectedItems.Count != 0)
            {
                // for each selected item,
                foreach (ListViewItem item in this.classificationListView.SelectedItems)
                {
                    // get its data
                    ClassificationItem classificationItem = (ClassificationItem)item.Tag;
                    // create a new list view item
                    ListViewItem newItem = this.classificationDetailListView.Items.Add(classificationItem.GetSystemName());
                    // add the subitems name
                    newItem.SubItems.Add(classificationItem.GetName());
                    newItem.SubItems.Add(classificationItem.GetUri());
                }
                // and set removal as true
                this.removeButton.Enabled = true;
                return;
            }
            this.removeButton.Enabled = false;
        }

        private void classificationTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only leaves add on double click, and only while Add is enabled (not for a class
            // already listed); a double click on a parent node expands or collapses it instead.
            if (e.Node.Nodes.Count == 0 && this.addButton.Enabled)
            {
                this.addButton_Click(sender, e);
            }
        }

        // These sections are for vis studio ui design
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                this._imageList.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.classificationLabel = new System.Windows.Forms.Label();
            this.classificationSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.classificationTreeView = new System.Windows.Forms.TreeView();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.classificationListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.classificationDetailListView = new System.Windows.Forms.ListView();
            this.systemColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.uriColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel3.SuspendLayout();
            this.classificationSelectionGroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 83.63636F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.36364F));
            this.tableLayoutPanel3.Controls.Add(this.classificationLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.classificationSelectionGroupBox, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.14458F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.85542F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(605, 417);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // classificationLabel
            // 
            this.classificationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.classificationLabel.AutoSize = true;
            this.classificationLabel.Location = new System.Drawing.Point(3, 16);
            this.classificationLabel.Name = "classificationLabel";
            this.classificationLabel.Size = new System.Drawing.Size(93, 13);
            this.classificationLabel.TabIndex = 2;
            this.classificationLabel.Text = "classificationLabel";
            // 
            // classificationSelectionGroupBox
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.classificationSelectionGroupBox, 2);
            this.classificationSelectionGroupBox.Controls.Add(this.tableLayoutPanel4);
            this.classificationSelectionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationSelectionGroupBox.Location = new System.Drawing.Point(3, 49);
            this.classificationSelectionGroupBox.Name = "classificationSelectionGroupBox";
            this.classificationSelectionGroupBox.Size = new System.Drawing.Size(599, 365);
            this.classificationSelectionGroupBox.TabIndex = 3;
            this.classificationSelectionGroupBox.TabStop = false;
            this.classificationSelectionGroupBox.Text = "classificationSelection";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.classificationTreeView, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.classificationListView, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.classificationDetailListView, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.50201F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.49799F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(593, 346);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // classificationTreeView
            // 
            this.classificationTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationTreeView.Location = new System.Drawing.Point(3, 3);
            this.classificationTreeView.Name = "classificationTreeView";
            this.tableLayoutPanel4.SetRowSpan(this.classificationTreeView, 2);
            this.classificationTreeView.Size = new System.Drawing.Size(240, 340);
            this.classificationTreeView.TabIndex = 0;
            this.classificationTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.classificationTreeView_NodeMouseDoubleClick);
            this.classificationTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.classificationTreeView_BeforeExpand);
            this.classificationTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.classificationTreeView_AfterSelect);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.addButton);
            this.flowLayoutPanel2.Controls.Add(this.removeButton);
            this.flowLayoutPanel2.Controls.Add(this.refreshButton);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(249, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(94, 255);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.Enabled = false;
            this.addButton.Location = new System.Drawing.Point(3, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = ">>";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(3, 32);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "<<";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(3, 61);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 2;
            this.refreshButton.Text = "refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // classificationListView
            // 
            this.classificationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.classificationListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.classificationListView.Location = new System.Drawing.Point(349, 3);
            this.classificationListView.Name = "classificationListView";
            this.classificationListView.ShowItemToolTips = true;
            this.classificationListView.Size = new System.Drawing.Size(241, 255);
            this.classificationListView.TabIndex = 4;
            this.classificationListView.UseCompatibleStateImageBehavior = false;
            this.classificationListView.View = System.Windows.Forms.View.Details;
            this.classificationListView.DoubleClick += new System.EventHandler(this.classificationListView_DoubleClick);
            this.classificationListView.SelectedIndexChanged += new System.EventHandler(this.classificationListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 500;
            // 
            // classificationDetailListView
            // 
            this.classificationDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.systemColumnHeader,
            this.nameColumnHeader,
            this.uriColumnHeader});
            this.tableLayoutPanel4.SetColumnSpan(this.classificationDetailListView, 2);
            this.classificationDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classificationDetailListView.FullRowSelect = true;
            this.classificationDetailListView.GridLines = true;
            this.classificationDetailListView.Location = new System.Drawing.Point(249, 264);
            this.classificationDetailListView.Name = "classificationDetailListView";
            this.classificationDetailListView.ShowItemToolTips = true;
            this.classificationDetailListView.Size = new System.Drawing.Size(341, 79);
            this.classificationDetailListView.TabIndex = 5;
            this.classificationDetailListView.UseCompatibleStateImageBehavior = false;
            this.classificationDetailListView.View = System.Windows.Forms.View.Details;
            // 
            // systemColumnHeader
            // 
            this.systemColumnHeader.Text = "system";
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "name";
            // 
            // uriColumnHeader
            // 
            this.uriColumnHeader.Text = "uri";
            this.uriColumnHeader.Width = 209;
            // 
            // WSRRClassificationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "WSRRClassificationUserControl";
            this.Size = new System.Drawing.Size(605, 417);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.classificationSelectionGroupBox.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }//end public classfic :u
}//end name space
