using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using EnvDTE;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRDialog;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using Document = IBM.WSRR.VSPackage.WSRRCoreSDO.Document;

namespace IBM.WSRR.VSPackage.SRWizard
{
	/// <summary>
	/// Wizard form that imports a registry object into the project chosen on its single page,
	/// either the object alone or with its dependents, and closes itself when the import finishes.
	/// </summary>
	public class ImportFromSRWizard : Form, IWizardForm
	{
		private System.ComponentModel.IContainer components;
		private WizardUserControl wizardUserControl1;

		private object[] _baseObjectItem;
		private WizardPage _page1;
		private WSRRCommand[] _command;
		private Solution _solution;
        private string _projectPathName;
        private string _folderPathName;
        private string _fileName;

		private ImportDocument_UserControl _importPage;
        private bool _allSelected;
        private bool _overwriteAll;
		private bool _isRenamed = true;
        private string _commonLocationPath = "";

        private Project _theProject;

		public ImportFromSRWizard(Solution solution,  object[] baseObjectItem)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			_baseObjectItem = baseObjectItem;
			_solution = solution;

			// Member import is offered for every selection except a first item that is an SCA
			// module or generic object; those are folders here, not documents.
			bool allowMembers = true;
			if((baseObjectItem != null) && (baseObjectItem.Length > 0)) {
				BaseObjectItem theObj = (BaseObjectItem)baseObjectItem[0];
				BaseObject theBase = theObj.GetBaseObject();
				if( (theBase is SCAModule) || (theBase is GenericObject)) {
					allowMembers = false;
				}
			}

			_importPage = new ImportDocument_UserControl(solution, allowMembers);
			_page1 = new WizardPage(wizardUserControl1, _importPage, WSRRProperties.SRWizard_SelectImportLocationPageTitle, WSRRProperties.SRWizard_SelectImportLocationPageDescription);
			wizardUserControl1.Pages.Add(_page1);
			
			this.Text = WSRRProperties.SRView_ImportDocument;
		}

		/// <summary>
		/// Gets the current solution object
		/// </summary>
		/// <returns> Solution</returns>
		/// <seealso cref="Solution"/>
		public Solution GetSolution()
		{
			return _solution;
		}

		public void PerformFinish()
		{
			// With no project chosen nothing is imported, but the form still closes.
			_theProject = _importPage.GetProject();
			if (_theProject != null)
			{
				try
				{
                    _fileName = _importPage.GetFileName();
                    _projectPathName = _importPage.GetProjectPath();
                    _folderPathName = _importPage.GetFolderPath();

					if (_importPage.IsIncludeAllDependent())
					{
						if (_importPage.IsGenerateFolderStructure() && _importPage.IsRemoveCommonPrefix())
						{
							// The common prefix is worked out before any file is written, because
							// createNewFile trims it from every document location while importing.
							setCommonLocationPath((BaseObjectItem) _baseObjectItem[0]);
						}
                        importAllDocuments((BaseObjectItem) _baseObjectItem[0], _importPage.IsGenerateFolderStructure());
					}
					else
					{
                        createNewFile((BaseObjectItem) _baseObjectItem[0], false, new ArrayList());
					}
				} catch (Exception ex)
				{
					// Any failure stops the rest of the import; files already written stay in
					// place and in the project.
					System.Windows.Forms.MessageBox.Show(ex.Message);
					Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "cannot import file {0}.", ((BaseObjectItem) _baseObjectItem[0]).GetBaseObject().name));
					Trace.WriteLine("Error message: "+ex.Message);
				}
			}
			Close();
		}

		public object[] GetBaseObjectItem()
		{
			return _baseObjectItem;
		}

		public WSRRCommand[] GetCommands()
		{
			return _command;
		}

		public WizardPage GetPage(int pageIndex)
		{
			return wizardUserControl1.GetPage(pageIndex);
		}

        /// <summary>
        /// Writes one document under the chosen folder, plus the additional folders and
        /// (optionally) the location subfolders, and adds it to the project. For an SCA module or
        /// generic object it creates a folder instead and returns that folder's name so dependents
        /// can be nested inside it; for a document it returns null.
        /// </summary>
        private string createNewFile(BaseObjectItem baseObjectItem, bool recreate, ArrayList additionalFolders)
		{
            string returnFileOrFolderName = null;
            
            BaseObject childBaseObject = baseObjectItem.GetBaseObject();
            if (childBaseObject is Document)
            {
                Document childDocument = (Document) childBaseObject;
                ArrayList path = null;

                String locationName;
                // _isRenamed is true only until the first object is handled, so the user's file
                // name applies to the root document alone; dependents keep the name from their own
                // location.
                if (_isRenamed)
                {
                    locationName = _fileName;
                }
                else
                {
                    locationName = getLocationName(childDocument.location);
                    // A location ending in a separator leaves no name after it, so the document
                    // name is used instead.
                    if (locationName.Equals(""))
                    {
                        locationName = childDocument.name;
                    }
                }

                ArrayList folderSegments = ParseUtils.GetSegments(_folderPathName, false);
                ArrayList allFolders = new ArrayList();
                allFolders.AddRange(folderSegments);
                allFolders.AddRange(additionalFolders);
                if (_importPage.IsGenerateFolderStructure())
                {
                    string newSubFolders = getNewSubFolders(_commonLocationPath, childDocument.location);
                    if (newSubFolders != null)
                    {
                        allFolders.AddRange(ParseUtils.GetSegments(newSubFolders, false));
                    }
                }

                ArrayList listPath = new ArrayList();
                if (allFolders != null)
                {
                    listPath.AddRange(allFolders);
                    listPath.Add(locationName);
                }
                else
                {
                    listPath.Add(locationName);
                }
                path = listPath;

                ProjectItems theProjectItems;

                if (!(allFolders == null))
                {
                    // With no folders at all the file goes straight into the project root
                    // (theProjectItems stays null).
                    if (allFolders.Count > 0)
                    {
                        theProjectItems = createFolderHandle(allFolders);
                    }
                    else
                    {
                        theProjectItems = null;
                    }
                }
                else
                {
                    theProjectItems = null;
                }

                // is there any file with the same name+path?
                String newPath = GetFilePath(path);                
                bool generateOutputFile;
                if (File.Exists(newPath))
                {
                    // Once "to all" has been chosen, every later clash follows that choice
                    // without asking.
                    if (!_allSelected)
                    {
                        WSRRMessageBoxOverwrite theMBO = new WSRRMessageBoxOverwrite(WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmTitle, String.Format(WSRRProperties.SRWizard_ImportFromSRWizardOverwriteConfirmMessage, newPath));
                        theMBO.ShowDialog();
                        int result = theMBO.GetButtonPressed() ;
                        // Buttons 0 and 1 overwrite this file, 1 also for all later ones; 2 and 3
                        // skip it, 3 also making _allSelected true. Any other result skips.
                        switch (result)
                        {
                            case 0: 
                                generateOutputFile = true;
                                break;
                            case 1:
                                _allSelected = true;
                                _overwriteAll = true;
                                generateOutputFile = true;
                                break;
                            case 2:
                                generateOutputFile = false;
                                break;
                            case 3:
                            {
                                _allSelected = true;
                                generateOutputFile = false;
                                break;
                            }
                            default:
                                generateOutputFile = false;
                                break;
                        }
                    }
                    else
                    {
                        // _allSelected is set by both "overwrite all" (1) and "skip all" (3); only
                        // the first overwrites.
                        generateOutputFile = _overwriteAll;
                    }
                }
                else
                {
                    generateOutputFile = true;
                }

                        if (generateOutputFile)
                        {
                        // save new file
                        BinaryWriter writer = new BinaryWriter(File.Open(newPath, FileMode.Create));
                        writer.Write(childDocument.content);
                        writer.Flush();
			            writer.Close();

                        if (theProjectItems == null)
                        {
                            _theProject.ProjectItems.AddFromFile(newPath);

                        }
                        else
                        {
                            theProjectItems.AddFromFile(newPath);
                        }
                   }
                }
                else if (childBaseObject is GenericObject || childBaseObject is SCAModule)
                {
                    returnFileOrFolderName = childBaseObject.name;
                    // The folder is created directly under the chosen folder, whatever additional
                    // folders the caller passed in.
                    ArrayList folders = ParseUtils.GetSegments(_folderPathName + "\\" + childBaseObject.name, false);
                    createFolderHandle(folders);
                }
            return returnFileOrFolderName;
        }

        /// <summary>
		/// Converts a full location of a document to the last part of that location (ie. the name of the document with its extension).
		/// </summary>
		/// <param name="fullLocation">location of the document</param>
		/// <returns>The last part of a document location, ie its name</returns>
        private String getLocationName(String fullLocation)
		{
			// Forward slashes are looked for first; only a location with none is split on
			// backslashes. For "a/b\c.xsd" the result is "b\c.xsd".
			int lastIndexOfSlash = fullLocation.LastIndexOf("/");
            if (lastIndexOfSlash == -1)
            {
                lastIndexOfSlash = fullLocation.LastIndexOf("\\");
            }
            return fullLocation.Substring(lastIndexOfSlash + 1);
		}

        //strips the common path from the location. Then, it strips the results of any '..'s - they are not necessary.
        private String getNewSubFolders(string common, string fullLocation)
        {
            int lastIndexOfSlash = fullLocation.LastIndexOf("/");
            if (lastIndexOfSlash == -1)
            {
                lastIndexOfSlash = fullLocation.LastIndexOf("\\");
            }
            
            String retVal = "";
            // Only the part that this location shares with the prefix is cut: a document reached
            // through a generic object was left out of the prefix and may not start with it.
            common = getCommonChars(common, fullLocation);
            // The last separator must lie at or after the end of the common prefix, or Substring
            // would get a negative length.
            if (lastIndexOfSlash != -1 && lastIndexOfSlash >= common.Length)
            {
                retVal = fullLocation.Substring(common.Length, lastIndexOfSlash - common.Length).Replace("/", "\\");
                bool keepStripping = true;
                do
                {
                    int indexOfSlash = retVal.IndexOf("\\");
                    if (indexOfSlash != -1)
                    {
                        string beforeSlash = retVal.Substring(0, indexOfSlash);
                        if (beforeSlash.Equals("") || beforeSlash.EndsWith(":"))
                        {
                            retVal = retVal.Substring(indexOfSlash + 1);
                        }
                        else
                        {
                            keepStripping = false;
                        }
                    }
                    else
                    {
                        if (retVal.EndsWith(":"))
                        {
                            retVal = "";
                        }
                        keepStripping = false;
                    }                
                } while (keepStripping);
            }
            if (retVal.Length == 0)
            {
                return null;
            }
            return retVal;
        }

        //this method takes the list of folders that we need to make (from the 'ArrayList folders), then goes through the project, checking
        //to see if it can find each of the ProjectItems given. If not, it creates them. When it is finished it should have a handle on the
        //ProjectItem that we will be adding our file to, via AddFromFile.
        //
        //if the project item does not exist, use AddFolder to create it. It returns to you a ProjectItem that represents the folder, so use
        //that instead of 'thisPI'. Then navigate down using the returned ProjectItem as if you had gotten it from the ProjectItems collection.
        private ProjectItems createFolderHandle(ArrayList newFolderPaths)
        {
            ProjectItems currentProjectItems = _theProject.ProjectItems;   
            
            //array of the parents
            ProjectItems[] parents = new ProjectItems[newFolderPaths.Count];

            int index = 0;
            foreach (string folder in newFolderPaths)
            {
                parents[index] = currentProjectItems;
                //check what to do if folder = ".."
                if (folder.Equals(".."))
                {
                    if (index ==0)
                    {
                        currentProjectItems = _theProject.ProjectItems;
                    }
                    else
                    {
                        currentProjectItems = parents[index - 1];
                    }
                    // index follows the depth, one up now, so the next ".." goes to this folder's
                    // parent and not back to the folder just left.
                    index = Math.Max(index - 2, -1);
                }
                else
                {
                    //check for existence
                    //little inefficient as it is O(n) where it could be O(1) with a hashtable.
                    ProjectItem found = null;
                    foreach (ProjectItem comparePI in currentProjectItems)
                    {
                        if (comparePI.Name.ToLower().Equals(folder.ToLower()))
                        {
                            found = comparePI;
                            break;
                        }
                    }

                    //folder exists, go down the tree
                    if (found != null)
                    {
                        currentProjectItems = found.ProjectItems;
                    }
                    else //create the new folder and go down it
                    {
                        // AddFolder returns the new folder's item, so further steps go into its
                        // children without looking it up again.
                        ProjectItem newFolder = currentProjectItems.AddFolder(folder, string.Empty);
                        currentProjectItems = newFolder.ProjectItems;
                    }
                }
                index++;
            }
            return currentProjectItems;
        }

        // goes through the array, skipping "." and resolving ".." entries, and
        // appends the result to the project path
        private String GetFilePath(ArrayList path)
        {
            string tempString = string.Empty;

            ArrayList newPath = new ArrayList();

            for (int count = 0; count < path.Count; count++)
            {
                // if "." then current directory so ignore it
                if (!path[count].Equals("."))
                {
                    // ".." go back in folder so remove previous entry from list
                    if (path[count].Equals(".."))
                    {
                        if (newPath.Count > 0)
                        {
                            newPath.RemoveAt(newPath.Count - 1);
                        }
                    }
                    else
                    {
                        newPath.Add(path[count]);
                    }
                }
            }
            
            for (int count = 0; count < newPath.Count; count++)
            {
                tempString = tempString + "\\" + newPath[count];
            }

            return _projectPathName + tempString;
        }

        /// <summary>
		/// Imports a root variable and all of its children documents. This method eventually calls a recursively method to do the children.
		/// </summary>
		/// <param name="baseObjectItem">the root node document</param>
		private void importAllDocuments(BaseObjectItem baseObjectItem, bool recreate)
		{
			importAllDocuments(baseObjectItem, recreate, new ArrayList(), new ArrayList());
        }

		/// <summary>
		/// Imports a root variable and all of its children documents. Recursive method.
		/// </summary>
		/// <param name="baseObjectItem">the root object</param>
		/// <param name="alreadyImported">a list of already imported documents, necessary to ensure we don't get into infinite loops with circular dependencies</param>
		private void importAllDocuments(BaseObjectItem baseObjectItem, bool recreate, ArrayList alreadyImported, ArrayList additionalFolders)
		{
			// Objects are keyed by bsrURI, so a dependency reached through several routes or a
			// cycle is imported only once.
			if (!alreadyImported.Contains(baseObjectItem.GetBaseObject().bsrURI))
			{
                String newFolder = createNewFile(baseObjectItem, recreate, additionalFolders); //if additionalFolders is null you've got a problem
                if (newFolder != null)
                {
                    // The folder list is copied before it grows, so siblings handled later don't
                    // pick up this object's folder.
                    ArrayList updatedFolders = ParseUtils.CopyImmutableEntries(additionalFolders);
                    updatedFolders.Add(newFolder);
                    additionalFolders = updatedFolders;
                }
                alreadyImported.Add(baseObjectItem.GetBaseObject().bsrURI);
                // From here on, dependents are named from their own locations, not the user's file
                // name.
                _isRenamed = false;

				if (baseObjectItem.HasChildren())
				{
					ArrayList children = baseObjectItem.GetAllChildrens();
					foreach(AbstractItem childObjectItem in children)
					{
						importAllChildDocuments(childObjectItem, recreate, alreadyImported, additionalFolders);
					}
				}
			}
		}

		/// <summary>
		/// Imports an item that is assumed to be a subnodes of another item
		/// </summary>
		/// <param name="childObjectItem">the document</param>
		/// <param name="alreadyImported">a list of already imported documents, necessary to ensure we don't get into infinite loops with circular dependencies</param>
        private void importAllChildDocuments(AbstractItem childObjectItem, bool recreate, ArrayList alreadyImported, ArrayList additionalFolders)
		{
			if (childObjectItem is BaseObjectItem)
			{
                importAllDocuments((BaseObjectItem) childObjectItem, recreate, alreadyImported, additionalFolders);
			}
			else if (childObjectItem is RelationshipItem)
			{
				RelationshipItem relationshipItem = (RelationshipItem) childObjectItem;
				BaseObject baseObject = relationshipItem.GetBaseObject();
				if (baseObject is GenericObject)
				{
                    // Targets of a user-defined relationship on a generic object go into a
                    // subfolder named after that relationship.
                    ArrayList updatedFolders = ParseUtils.CopyImmutableEntries(additionalFolders);
                    updatedFolders.Add(relationshipItem.GetName());
					UserDefinedRelationship userDefinedRelationship = WSObjectHelper.GetUserDefinedRelationship(baseObject, relationshipItem.GetName());
					if (userDefinedRelationship != null)
					{
						string[] targetBSRURI = relationshipItem.GetTargets();
						if (targetBSRURI != null)
						{
							Hashtable ids = relationshipItem.GetTargetRelevantEntities();
							{
								foreach (BaseObjectItem childBaseObjectItem in relationshipItem.GetChildBaseObjectItems())
								{
									importAllDocuments(childBaseObjectItem, recreate, alreadyImported, updatedFolders);
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Starts the shared prefix at the root document's location; a root that isn't a document
        /// gives an empty prefix, so no trimming happens.
        /// </summary>
        private void setCommonLocationPath(BaseObjectItem baseObjectItem)
        {
            BaseObject theBase = baseObjectItem.GetBaseObject();
            if (theBase is Document)
            {
                _commonLocationPath = ((Document)theBase).location;
                setCommonLocationPath(baseObjectItem, new ArrayList());
            }
            else
            {
                _commonLocationPath = "";
            }
        }

        private void setCommonLocationPath(BaseObjectItem baseObjectItem, ArrayList alreadyViewed)
		{
			string bsrURI = baseObjectItem.GetBaseObject().bsrURI;

			// Once the prefix is empty it can't shrink further, so the walk stops early.
			if (!_commonLocationPath.Equals("") && !alreadyViewed.Contains(bsrURI)) 
			{
				BaseObject theObject = baseObjectItem.GetBaseObject();
				// Non-document objects and their children add nothing to the prefix.
				if(theObject is Document)
				{
					_commonLocationPath = getCommonChars(_commonLocationPath, ((Document) theObject).location);

					alreadyViewed.Add(bsrURI);

					ArrayList children = baseObjectItem.GetAllChildrens();

					//recurse if necessary
					foreach(AbstractItem childObjectItem in children)
					{
						setChildCommonLocationPath(childObjectItem, alreadyViewed);
					}
				}
			}
        }

        private void setChildCommonLocationPath(AbstractItem baseItem, ArrayList alreadyViewed)
		{
			if (  baseItem is BaseObjectItem)
			{
				setCommonLocationPath((BaseObjectItem) baseItem, alreadyViewed);
			}
			// Don't need to do Relationship Items since Relationship Items are References and only
			// contain local information
			return;
		}

		/// <summary>
		/// Returns the longest shared leading part, cut back to end at a separator, with '/' and
		/// '\' treated as equal. Example: "a/b/c.x" and "a\b\d.x" give "a/b/"; "ab" and "ac" give
		/// "".
		/// </summary>
		private static String getCommonChars(String string1, String string2)
		{
            if (string1 == null || string2 == null)
            {
                return "";
            }
			int count = 0;
            int smaller = Math.Min(string1.Length, string2.Length);

			while (count < smaller && (string1[count] == string2[count]
                || ((string1[count] == '\\' || string1[count] == '/') && (string2[count] == '\\' || string2[count] == '/'))))
            {
                count++;
            }
            // Back off to a separator so a partly shared folder or file name isn't taken as
            // common.
            while (count > 0 && string1[count - 1] != '\\' && string1[count - 1] != '/')
            {
                count--;
            }
            return string1.Substring(0, count);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromSRWizard));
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
            // ImportFromSRWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 471);
            this.Controls.Add(this.wizardUserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportFromSRWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportFromSRWizard";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
