/*
 * Runs a one-page wizard that turns the files selected in Visual Studio into registry document
 * objects and, in publish mode, into "create" commands. The constructor reads the DTE selection
 * into DocumentItem entries and picks the texts from the mode and the document count. It then
 * hands the entries to CreateNewDocuments_UserControl. PerformFinish builds one typed Document per
 * entry, copies its metadata and, when publishing, wraps each one in a command. Callers read the
 * results through GetBaseObjectItem and GetCommands, which stay null until PerformFinish fills
 * them.
 */
using EnvDTE;
using IBM.WSRR.VSPackage;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.SRWizard.Framework;
using IBM.WSRR.VSPackage.SRWizard.Pages;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Document = IBM.WSRR.VSPackage.WSRRCoreSDO.Document;

namespace IBM.WSRR.VSPackage.SRWizard
{
	public class CreateNewDocumentsInSRWizard : System.Windows.Forms.Form, IWizardForm
	{
		private DTE _dte;

		private bool _isPublishDocument;

		private WSRRCommand[] _command;

		private WizardPage _page1;

		private CreateNewDocuments_UserControl _createPage;

		private DocumentItem[] _documents;

		private BaseObjectItem[] _newDocuments;

		private IContainer components;

		private WizardUserControl wizardUserControl1;

		public CreateNewDocumentsInSRWizard(DTE dte, bool isPublishDocument)
		{
			this._isPublishDocument = true;
			// Starts empty so that the count checks and the page below still work when no DTE is
			// given.
			this._documents = new DocumentItem[0];
			this.InitializeComponent();
			this._isPublishDocument = isPublishDocument;
			this._dte = dte;
			if (this._dte != null)
			{
				ArrayList documentItems = new ArrayList();
				// Skips selected items that have no project item, and project items of any kind
				// other than the two compared below.
				foreach (EnvDTE.SelectedItem selectedItem in dte.SelectedItems)
				{
					if (selectedItem.ProjectItem == null)
					{
						continue;
					}
					if (!(selectedItem.ProjectItem.Kind == "{66A26722-8FB5-11D2-AA7E-00C04F688DDE}"))
					{
						if (!(selectedItem.ProjectItem.Kind == "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}"))
						{
							continue;
						}
						// For project files the base path is the project's folder, so a project at
						// C:\p\app.csproj gives C:\p.
						string fullName = selectedItem.ProjectItem.ContainingProject.FullName;
						int lastSeparator = fullName.LastIndexOf('\\');
						documentItems.Add(new DocumentItem(selectedItem.ProjectItem.get_FileNames(0), fullName.Substring(0, lastSeparator)));
					}
					else
					{
						// Solution-level items are taken as files beside the solution, named after
						// the item. For C:\s\a.sln, lastSeparator is 4, so the folder and the base
						// path both come out as C:\s, because the second Substring takes the whole
						// shortened string.
						string solutionPath = dte.Solution.FullName;
						int lastSeparator = solutionPath.LastIndexOf('\\');
						solutionPath = solutionPath.Substring(0, lastSeparator);
						documentItems.Add(new DocumentItem(string.Concat(solutionPath, "\\", selectedItem.Name), solutionPath.Substring(0, lastSeparator)));
					}
				}
				this._documents = (DocumentItem[])documentItems.ToArray(typeof(DocumentItem));
			}
			string title = string.Empty;
			string heading = string.Empty;
			string description = string.Empty;
			if (isPublishDocument)
			{
				// Zero or one document uses the single-document texts.
				if (this._documents.Length <= 1)
				{
					title = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardTitleOneDoc;
					heading = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardHeadingOneDoc;
					description = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardDescriptionOneDoc;
				}
				else
				{
					title = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardTitle;
					heading = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardHeading;
					description = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardDescription;
				}
			}
			else if (this._documents.Length <= 1)
			{
				title = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareTitleOneDoc;
				heading = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareHeadingOneDoc;
				description = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareDescriptionOneDoc;
			}
			else
			{
				title = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareTitle;
				heading = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareHeading;
				description = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareDescription;
			}
			this._createPage = new CreateNewDocuments_UserControl(this._documents);
			this._page1 = new WizardPage(this.wizardUserControl1, this._createPage, heading, description);
			this.wizardUserControl1.Pages.Add(this._page1);
			// Set after InitializeComponent, so it replaces the designer's placeholder title.
			this.Text = title;
		}

		public void PerformFinish()
		{
			try
			{
				// Rebuilt on every call, with one slot per selected document in the same order.
				this._newDocuments = new BaseObjectItem[this._documents.Length];
				for (int i = 0; i < this._documents.Length; i++)
				{
					DocumentItem documentItem = this._documents[i];
					string fileType = documentItem.FileType;
					this._newDocuments[i] = this.createNewDocument(documentItem);
					Document document = (Document)this._newDocuments[i].GetBaseObject();
					// Gives each document a temporary id, "_1" for the first and "_2" for the
					// second, and registers the document under that id in its own
					// relevant-entities map.
					document.bsrURI = string.Concat("_", i + 1);
					this._newDocuments[i].GetRelevantEntities().Add(document.bsrURI, document);
					document.name = documentItem.Name;
					// Optional fields are copied only when non-blank, so blank values leave the
					// document's defaults in place.
					if (ParseUtils.notBlank(documentItem.RelativePath))
					{
						// For example, schemas\a.xsd is stored as schemas/a.xsd.
						document.location = documentItem.RelativePath.Replace("\\", "/");
					}
					if (ParseUtils.notBlank(documentItem.NameSpace))
					{
						document.@namespace = documentItem.NameSpace;
					}
					if (ParseUtils.notBlank(documentItem.Description))
					{
						document.description = documentItem.Description;
					}
					if (ParseUtils.notBlank(documentItem.Version))
					{
						document.version = documentItem.Version;
					}
				}
				// Commands are built only when publishing; otherwise _command keeps its earlier
				// value, which is null on a fresh wizard.
				if (this._isPublishDocument)
				{
					this._command = new WSRRCommand[this._newDocuments.Length];
					int commandIndex = 0;
					BaseObjectItem[] baseObjectItemArray = this._newDocuments;
					for (int j = 0; j < baseObjectItemArray.Length; j++)
					{
						// Each command calls the "create" operation, with the document converted
						// to a data graph as its only argument.
						DataGraphType dataGraphType = WSObjectHelper.ConvertToDataGraph(baseObjectItemArray[j].GetBaseObject());
						string commandName = string.Format(WSRRProperties.SRCommand_Publish, baseObjectItemArray[j].GetName());
						WSRRCommand command = new WSRRCommand(commandName);
						command.SetOperationName("create");
						command.SetArguments(new object[] { dataGraphType });
						// commandIndex always equals j here, so command k publishes document k.
						this._command[commandIndex++] = command;
					}
				}
			}
			catch (Exception exception)
			{
				// On any failure the dialog result becomes Abort, the user sees the message and
				// the exception is rethrown, so the Close call below is skipped.
				base.DialogResult = System.Windows.Forms.DialogResult.Abort;
				MessageBox.Show(exception.Message);
				Trace.WriteLine(string.Concat("Error message: ", exception.Message));
				throw exception;
			}
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public object[] GetBaseObjectItem()
		{
			return this._newDocuments;
		}

		public WSRRCommand[] GetCommands()
		{
			return this._command;
		}

		public WizardPage GetPage(int pageIndex)
		{
			return this.wizardUserControl1.GetPage(pageIndex);
		}

		/// <summary>
		/// Picks the Document subclass from FileType, with GenericDocument for unmatched types, and
		/// fills in the file content. It pairs the document with an empty map that PerformFinish
		/// fills.
		/// </summary>
		private BaseObjectItem createNewDocument(DocumentItem docItem)
		{
			Document document;
			if (DocumentItem.FILETYPE_WSDL.Equals(docItem.FileType))
            {
                document = new WSDLDocument();
            }
            else if (DocumentItem.FILETYPE_XSD.Equals(docItem.FileType))
            {
                document = new XSDDocument();
            }
            else if (DocumentItem.FILETYPE_XML.Equals(docItem.FileType))
            {
                document = new XMLDocument();
            }
            else if (DocumentItem.FILETYPE_POLICY.Equals(docItem.FileType))
            {
                document = new PolicyDocument();
            }
            else
            {
                document = new GenericDocument();
            }
			document.content = docItem.GetContent();
			return new BaseObjectItem(document, new Hashtable());
		}

		/// <summary>
		/// Sets up the designer layout: one wizard control filling a 633 by 403 client area, with
		/// the icon loaded from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CreateNewDocumentsInSRWizard));
			this.wizardUserControl1 = new WizardUserControl();
			base.SuspendLayout();
			this.wizardUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardUserControl1.Location = new System.Drawing.Point(0, 0);
			this.wizardUserControl1.Name = "wizardUserControl1";
			this.wizardUserControl1.Size = new System.Drawing.Size(633, 403);
			this.wizardUserControl1.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(633, 403);
			base.Controls.Add(this.wizardUserControl1);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "CreateNewDocumentsInSRWizard";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CreateNewDocumentsInSRWizard";
			base.ResumeLayout(false);
		}
	}
}
