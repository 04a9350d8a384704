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
			// Overwritten by the constructor argument below.
			this._isPublishDocument = true;
			this._documents = new DocumentItem[0];
			this.InitializeComponent();
			this._isPublishDocument = isPublishDocument;
			this._dte = dte;
			if (this._dte != null)
			{
				ArrayList arrayLists = new ArrayList();
				// Only two project-item kinds become documents; every other selected item, and any
				// selection without a ProjectItem, is skipped.
				foreach (EnvDTE.SelectedItem selectedItem in ((EnvDTE._DTE)dte).SelectedItems)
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
						string fullName = selectedItem.ProjectItem.ContainingProject.FullName;
						// Cutting at the last backslash drops the project file name and leaves its
						// directory as the base path.
						int num = fullName.LastIndexOf('\\');
						arrayLists.Add(new DocumentItem(selectedItem.ProjectItem.get_FileNames(0), fullName.Substring(0, num)));
					}
					else
					{
						// For this kind, the file is taken to sit beside the solution file, so its
						// path is the solution directory plus the item name.
						string fullName1 = ((EnvDTE._Solution)((EnvDTE._DTE)dte).Solution).FullName;
						int num1 = fullName1.LastIndexOf('\\');
						fullName1 = fullName1.Substring(0, num1);
						arrayLists.Add(new DocumentItem(string.Concat(fullName1, "\\", selectedItem.Name), fullName1.Substring(0, num1)));
					}
				}
				this._documents = (DocumentItem[])arrayLists.ToArray(typeof(DocumentItem));
			}
			string sRWizardCreateNewDocumentsInSRWizardTitle = string.Empty;
			string empty = string.Empty;
			string sRWizardCreateNewDocumentsInSRWizardDescription = string.Empty;
			if (isPublishDocument)
			{
				// Zero or one document both use the single-document texts.
				if ((int)this._documents.Length <= 1)
				{
					sRWizardCreateNewDocumentsInSRWizardTitle = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardTitleOneDoc;
					empty = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardHeadingOneDoc;
					sRWizardCreateNewDocumentsInSRWizardDescription = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardDescriptionOneDoc;
				}
				else
				{
					sRWizardCreateNewDocumentsInSRWizardTitle = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardTitle;
					empty = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardHeading;
					sRWizardCreateNewDocumentsInSRWizardDescription = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardDescription;
				}
			}
			else if ((int)this._documents.Length <= 1)
			{
				sRWizardCreateNewDocumentsInSRWizardTitle = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareTitleOneDoc;
				empty = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareHeadingOneDoc;
				sRWizardCreateNewDocumentsInSRWizardDescription = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareDescriptionOneDoc;
			}
			else
			{
				sRWizardCreateNewDocumentsInSRWizardTitle = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareTitle;
				empty = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareHeading;
				sRWizardCreateNewDocumentsInSRWizardDescription = WSRRProperties.SRWizard_CreateNewDocumentsInSRWizardPrepareDescription;
			}
			// The page gets the same array, so edits made on the page show up in the DocumentItem
			// objects read in PerformFinish.
			this._createPage = new CreateNewDocuments_UserControl(this._documents);
			this._page1 = new WizardPage(this.wizardUserControl1, this._createPage, empty, sRWizardCreateNewDocumentsInSRWizardDescription);
			this.wizardUserControl1.Pages.Add(this._page1);
			this.Text = sRWizardCreateNewDocumentsInSRWizardTitle;
		}

		public void PerformFinish()
		{
			try
			{
				// Index-aligned with _documents: slot i holds the document built from
				// _documents[i].
				this._newDocuments = new BaseObjectItem[(int)this._documents.Length];
				for (int i = 0; i < (int)this._documents.Length; i++)
				{
					DocumentItem documentItem = this._documents[i];
					string fileType = documentItem.FileType;
					this._newDocuments[i] = this.createNewDocument(documentItem);
					Document bsrURI = (Document)this._newDocuments[i].GetBaseObject();
					// This gives a local id that is unique within the batch: the first document
					// gets "_1", the third "_3". It must be set before the Add below, because it
					// is the map key.
					bsrURI.bsrURI = string.Concat("_", i + 1);
					this._newDocuments[i].GetRelevantEntities().Add(bsrURI.bsrURI, bsrURI);
					bsrURI.name = documentItem.Name;
					// Blank fields are left unset on the document rather than sent as empty
					// values.
					if (ParseUtils.notBlank(documentItem.RelativePath))
					{
						// The location is stored with forward slashes, for example "schemas\a.xsd"
						// becomes "schemas/a.xsd".
						bsrURI.location = documentItem.RelativePath.Replace("\\", "/");
					}
					if (ParseUtils.notBlank(documentItem.NameSpace))
					{
						bsrURI.@namespace = documentItem.NameSpace;
					}
					if (ParseUtils.notBlank(documentItem.Description))
					{
						bsrURI.description = documentItem.Description;
					}
					if (ParseUtils.notBlank(documentItem.Version))
					{
						bsrURI.version = documentItem.Version;
					}
				}
				// Commands are built only when publishing. In prepare mode _command stays null, so
				// GetCommands returns null.
				if (this._isPublishDocument)
				{
					this._command = new WSRRCommand[(int)this._newDocuments.Length];
					int num = 0;
					BaseObjectItem[] baseObjectItemArray = this._newDocuments;
					for (int j = 0; j < (int)baseObjectItemArray.Length; j++)
					{
						DataGraphType dataGraphType = WSObjectHelper.ConvertToDataGraph(baseObjectItemArray[j].GetBaseObject());
						string str = string.Format(WSRRProperties.SRCommand_Publish, baseObjectItemArray[j].GetName());
						WSRRCommand operationName = new WSRRCommand(str);
						operationName.SetOperationName("create");
						operationName.SetArguments(new object[] { dataGraphType });
						// num always equals j here, so command k publishes document k.
						int num1 = num;
						num = num1 + 1;
						this._command[num1] = operationName;
					}
				}
			}
			catch (Exception exception)
			{
				// On failure the dialog result is Abort, Close is skipped and the exception goes
				// back to the caller.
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

		/// <summary>
		/// This is null until PerformFinish has run.
		/// </summary>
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
		/// An unrecognised file type becomes a GenericDocument. The empty map is the
		/// relevant-entities table that PerformFinish fills.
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
