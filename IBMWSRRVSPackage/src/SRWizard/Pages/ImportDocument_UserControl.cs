using System.IO;
using System.Windows.Forms;
using System.Collections;

using Microsoft.VisualStudio.OLE.Interop;
using EnvDTE;

using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRWizard.Framework;

namespace IBM.WSRR.VSPackage.SRWizard.Pages
{
	/// <summary>
	/// A part of the Import to WSRR Wizard. This is the page where for a local folder selection.
	/// </summary>
	public partial class ImportDocument_UserControl : UserControl, IWizardPageUserControl
	{
		Solution _solution;
		WizardPage _page;
		ImageList _imageList = new ImageList(); // list for node icon.
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="solution">A current Visual Studio Solution</param>
		/// <param name="canImportToSolItem">Whether or not it is possible to import target artefacts to the solution items.</param>
		public ImportDocument_UserControl(Solution solution, bool canImportToSolItem)
		{
			InitializeComponent();
			_solution = solution;
			
			// Every node uses ImageIndex 0, so this folder icon must stay the first image added to
			// the list.
			_imageList.Images.Add(VSPackage.Folder); // Adds node icon
			projectsTreeView.ImageList = _imageList;
			
			if (solution.IsOpen)
			{		
				Projects projects = solution.Projects;
				foreach(Project project in projects)
				{
					// The solution items project is listed only when the caller allows importing
					// into it; all other projects are always listed.
					if(!isSolutionItem(project) || canImportToSolItem)
					{
						string name = project.Name;
						// A trailing backslash is dropped so node text compares equal to the typed
						// path after GetProject trims its own trailing backslash.
						if (name.EndsWith("\\"))
						{
							name = name.Substring(0, name.Length - 1);
						}

						TreeNode projectNode = new TreeNode();
						projectNode.ImageIndex = 0;
						projectNode.Text = name;
						projectNode.Tag = project;

						projectsTreeView.Nodes.Add(projectNode);
	
						// Only folders are added beneath the project node; files are not shown in
						// the tree.
						setProjectItemTree(projectNode, project.ProjectItems);
					}
				}
			}

			dependentCheckBox.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageIncludeAllArtefacts;
			removePrefixCheckBox.Text =  NLS.WSRRProperties.SRWizard_SelectImportLocationPageRemoveCommonLocationPrefix;
			folderStructureCheckBox.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageRecreateHierarchy;
			selectLabel.Text =  NLS.WSRRProperties.SRWizard_SelectImportLocationPageEnterOrSelect;
			fileNameLabel.Text =  NLS.WSRRProperties.SRWizard_SelectImportLocationPageFilename;
		}

		/// <summary>
		/// Gets action for selected project information.
		/// </summary>
		/// <returns>set project information for imported artefacts</returns>
		public Project GetProject()
		{
			Project project = null;
			// The typed folder text is the source of truth, not the tree selection, so a
			// hand-typed path resolves the same way as a clicked one.
			string selectedPath = folderTextBox.Text.Trim();
			
			if (selectedPath.EndsWith("\\"))
			{
				selectedPath = selectedPath.Substring(0, selectedPath.Length - 1);
			}
			
			foreach (TreeNode node in projectsTreeView.Nodes)
			{
				string nodeText = node.Text.ToLower();
				// Matching is case-insensitive and needs a whole first segment: with a project
				// named "Web", "web\Pages" matches but "WebApi\Pages" does not. The first matching
				// top-level node wins.
				if (selectedPath.ToLower().Equals(nodeText) || selectedPath.ToLower().StartsWith(nodeText + "\\"))
				{
					project = (Project)node.Tag;
					break;
				}
			}

			return project;
		}
		
		/// <summary>
		/// Gets file name for selected file information of imported artefacts.
		/// </summary>
		/// <returns>file name of imported artefact</returns>
		public string GetFileName()
		{
			return filenameTextBox.Text.Trim();
		}
		
        /// <summary>
        /// Gets a full path name for selected project information of imported artefact.
        /// </summary>
        /// <returns>a full path name of selected project</returns>
		public string GetProjectPath()
		{
		    Project project = GetProject();
			if(project != null)
			{
			    string projectPath = null;
   			    // The solution items project has no project file of its own, so the solution
   			    // file's folder is used as its location.
   			    if(isSolutionItem(project))
			    {
			        projectPath = _solution.FullName;
			    }
			    else
			    {
				    projectPath = project.FullName;
				}
				
				// Strips the file name: "C:\src\App\App.csproj" gives "C:\src\App". A path with no
				// backslash gives index -1, and Substring then throws.
				int index = projectPath.LastIndexOf('\\');
				return projectPath.Substring(0, index);
			}
			
			return null;
		}

		/// <summary>
		/// Gets folder path name for selected folder information of imported artefact.
		/// </summary>
		/// <returns>folder path name for selected project</returns>
		public string GetFolderPath()
		{
			string selectedPath = folderTextBox.Text.Trim();
			if (selectedPath.EndsWith("\\"))
			{
				selectedPath = selectedPath.Substring(0, selectedPath.Length - 1);
			}
			
			// GetProject returns null when the text names no project, and project.Name then
			// throws, so this is meant to be called only after the folder text has passed
			// validation.
			Project project = GetProject();
			string name = project.Name;
			if (name.EndsWith("\\"))
			{
				name = name.Substring(0, name.Length - 1);
			}
			
			// Returns what follows the project name, keeping its leading backslash:
			// "App\Views\Shared" with project "App" gives "\Views\Shared", and "App" alone gives
			// "".
			return selectedPath.Substring(name.Length);
		}
		
        /// <summary>
        /// Whether or not it is required to include all dependent's artefact to XSD and WSDL.
        /// </summary>
        /// <returns>If true, this function gets a value it is required to include all dependent's artefact to XSD and WSDL.If false, it gets  non.</returns>
		public bool IsIncludeAllDependent()
		{
			return dependentCheckBox.Checked;
		}

		/// <summary>
		/// Whether or not it is need to re-create folder structure at selected location.
		/// </summary>
		/// <returns>whether or not it is need to re-create folder structure at selected location.</returns>
		public bool IsGenerateFolderStructure()
		{
			return folderStructureCheckBox.Checked;
		}

		/// <summary>
		/// Whether or not it is require to remove common location prefix.
		/// </summary>
		/// <returns>whether or not it is require to remove common location prefix.</returns>
		public bool IsRemoveCommonPrefix()
		{
			return removePrefixCheckBox.Checked;
		}
		
		/// <summary>
		/// Gets the ProjectItems object information of selected nodes.
		/// </summary>
		/// <returns>ProjectItems object information of selected nodes.</returns>
		private ProjectItems getProjectItems()
		{
			Project project = null;
			ProjectItem projectItem = null;
			
			string selectedPath = folderTextBox.Text.Trim();
			if (selectedPath.EndsWith("\\"))
			{
				selectedPath = selectedPath.Substring(0, selectedPath.Length - 1);
			}
	
			string projectName = null;
			
			foreach (TreeNode node in projectsTreeView.Nodes)
			{
				string nodeText = node.Text.ToLower();
				if (selectedPath.ToLower().Equals(nodeText) || selectedPath.ToLower().StartsWith(nodeText + "\\"))
				{
					project = (Project)node.Tag;
					projectName = node.Text;
					break;
				}
			}
			
			if (project != null)
			{	
				ProjectItems items = project.ProjectItems;

				// The segments after the project name are walked one level at a time; the walk
				// stops at the first segment that does not exist, so a partly typed path resolves
				// to its deepest existing folder.
				ArrayList keys = ParseUtils.GetSegments(selectedPath.Substring(projectName.Length), false);

				for (int i = 0; i < keys.Count; i++)
				{
					ProjectItem item = getProjectItem(items, (string)keys[i]);
					
					if (item == null)
					{
						break;
					}
					
					projectItem = item;
					items = projectItem.ProjectItems;
				}
				
				if(projectItem != null)
				{
					return projectItem.ProjectItems;
				}
												
				// When no segment matched, the project root is the target.
				return project.ProjectItems;				
			}
			
			return null;
		}
		
        /// <summary>
        /// Defines the tree structure of selected node(folder structure).
        /// </summary>
        /// <param name="node">node to check structure</param>
        /// <param name="projectItems">project items to check</param>
		private void setProjectItemTree(TreeNode node, ProjectItems projectItems)
		{
			if (projectItems == null)
			{
				return;
			}
			
			foreach (ProjectItem projectItem in projectItems)
			{
				if(isFolderItem(projectItem))
				{
					string name = projectItem.Name;
					if (name.EndsWith("\\"))
					{
						name = name.Substring(0, name.Length - 1);
					}
			
					TreeNode childNode = new TreeNode();
					childNode.ImageIndex = 0;
					childNode.Text = name;
	
					object project = projectItem.Object;
					
					childNode.Tag = projectItem;
					
					node.Nodes.Add(childNode);
					
					// Recurses into every folder, so the whole folder hierarchy is built once in
					// the constructor and is not refreshed later.
					setProjectItemTree(childNode, projectItem.ProjectItems);
				}
			}
		}
		
        /// <summary>
        /// Check whether the selected projectItem is a folder or not.
        /// </summary>
        /// <param name="projectItem">project item to check</param>
        /// <returns>whether or not the selected projectItem is a folder or not.</returns>
		private bool isFolderItem(ProjectItem projectItem)
		{
			return projectItem.Kind.Equals(EnvDTE.Constants.vsProjectItemKindPhysicalFolder) 
                           || projectItem.Kind.Equals(EnvDTE.Constants.vsProjectItemKindVirtualFolder);	
		}

		/// <summary>
		/// Check whether the project is the solution items project or not.
		/// </summary>
		/// <param name="project">project to check</param>
		/// <returns>whether the project is the solution items project or not</returns>
		private bool isSolutionItem(Project project)
		{
            return project.Kind.Equals(EnvDTE.Constants.vsProjectKindSolutionItems);
		}
		
        /// <summary>
        /// Sets wizard page.
        /// </summary>
        /// <param name="page">page to set the wizard</param>
		public void SetWizardPage(WizardPage page)
		{
			_page = page;
		}
		
        /// <summary>
        /// Actions for event to active wizard.
        /// </summary>
		public bool OnActiveEvent()
		{
			IWizardForm wizardForm = _page.GetWizardForm();
			// Assumes the wizard holds at least one base object; only the first one sets the
			// default file name.
			BaseObjectItem baseObjectItem = (BaseObjectItem)wizardForm.GetBaseObjectItem()[0];
			
			filenameTextBox.Text = baseObjectItem.GetBaseObject().name;
            return true;
		}
		
        /// <summary>
        /// Actions for event to back wizard.
        /// </summary>
		public bool OnBackEvent()
		{
            return true;
		}
		
        /// <summary>
        /// Actions for event to next wizard.
        /// </summary>
		public bool OnNextEvent()
		{
            return true;
		}

        /// <summary>
        /// Actions for event to finish wizard.
        /// </summary>
        public bool OnFinishEvent()
        {
            return true;
        }

        /// <summary>
        /// Actions for event to cancel wizard.
        /// </summary>
		public bool OnCancelEvent()
		{
            return true;
		}
		
        /// <summary>
        /// Gets a project item information.
        /// </summary>
        /// <param name="pItems">ProjectItems object to find a ProjectItem</param>
        /// <param name="name">a name of a project item</param>
		/// <returns>ProjectItem object</returns>
		private ProjectItem getProjectItem(ProjectItems pItems, string name)
		{
			foreach (ProjectItem item in pItems)
			{
				// Names are compared case-insensitively, the same way Windows compares file names.
				if (item.Name.ToLower().Equals(name.ToLower()))
				{
					return item;
				}
			}
			
			return null;
		}

        // Event section.
		private void folderStructureCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Removing the common prefix only makes sense when the hierarchy is recreated, so that
			// option follows this checkbox.
			if (folderStructureCheckBox.Checked)
			{
				removePrefixCheckBox.Enabled = true;
			}
			else
			{
				removePrefixCheckBox.Enabled = false;
			}
		}
		
		private void projectsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string path = "";
			TreeNode node = projectsTreeView.SelectedNode;
			// Builds the path from the root down, always ending in a backslash, e.g. "App\Views\".
			// Setting the text raises folderTextBox_TextChanged, which checks it again.
			while (node.Parent != null)
			{
				path = node.Text + "\\" + path;
				node = node.Parent;
			}
			path = node.Text + "\\" + path;
			
			folderTextBox.Text = path;
		}

		private void filenameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// An invalid name disables Finish and returns before the project check, so that check
			// cannot turn Finish back on.
			if(!isValidFilename(filenameTextBox.Text))
			{
				errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageInvalidFilename;
				_page.GetWizard().EnableFinish(false);
				return;	
			}
            else
            {
				errorLabel.Text = "";
			}
			
			validatedFolderAndFileName();
		}

		private void folderTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(!isValidPath(folderTextBox.Text))
			{
				errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageInvalidPathname;
				_page.GetWizard().EnableFinish(false);
				return;	
			}
			else
			{
				errorLabel.Text = "";
			}
			
			validatedFolderAndFileName();
		}
		
		private bool isValidFilename(string filename)
		{
		    char[] invalidChars = Path.GetInvalidFileNameChars();
		    
			// An empty name is no file name either.
			return filename.Trim().Length > 0 && filename.IndexOfAny(invalidChars) < 0;
		}
		
		private bool isValidPath(string path)
		{
		    char[] invalidChars = Path.GetInvalidPathChars();
		    // These characters are not in GetInvalidPathChars, yet they cannot appear in a folder
		    // name here; '/' is blocked so that only '\' separates segments.
		    char[] invalidPathNameChars = { '*', '?', '/' };
		    
		    return path.IndexOfAny(invalidChars) < 0 && path.IndexOfAny(invalidPathNameChars) < 0;
		}
		
        /// <summary>
        /// Validated folder and file name that is intput by users.
        /// </summary>
        private void validatedFolderAndFileName()
        {
            // Each handler checks only its own field, so the other one is checked again here:
            // Finish comes back only when both are valid.
            if (!isValidFilename(filenameTextBox.Text))
            {
                errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageInvalidFilename;
                _page.GetWizard().EnableFinish(false);
                return;
            }
            if (!isValidPath(folderTextBox.Text))
            {
                errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageInvalidPathname;
                _page.GetWizard().EnableFinish(false);
                return;
            }

            bool isProject = false;
            
            foreach (TreeNode node in projectsTreeView.Nodes)
            {
                // Unlike GetProject, this comparison is case-sensitive and does not trim a
                // trailing backslash, so a path can resolve in GetProject yet still be rejected
                // here.
                if(folderTextBox.Text.Trim().StartsWith(node.Text + "\\")
                    || folderTextBox.Text.Trim().Equals(node.Text))
                {
                    isProject = true;
                }
            }
            
            if(!isProject)
            {
                _page.GetWizard().EnableFinish(false);
                errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageInvalidProject;
                return;
            }

            // Finish stays enabled even when the file already exists; that case only shows a
            // warning, so overwriting is allowed.
            _page.GetWizard().EnableFinish(true);
            errorLabel.Text = "";

            ProjectItems items = getProjectItems();
            
            if (items != null)
            {
                // Folder structure cannot be recreated inside the solution items project, so that
                // option is turned off there.
                if(isSolutionItem(items.ContainingProject))
                {
                    folderStructureCheckBox.Enabled = false;
                }
                else
                {
		            folderStructureCheckBox.Enabled = true;
				}
				
		        foreach (ProjectItem item in items)
                {
                    if (item.Name.ToLower().Equals(GetFileName().ToLower()))
                    {
                        errorLabel.Text = NLS.WSRRProperties.SRWizard_SelectImportLocationPageFilenameExists;
                        break;
                    }
                }
            }
        }
	}
}
