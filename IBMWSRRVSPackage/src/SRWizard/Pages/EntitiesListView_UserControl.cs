/*
 * Shows entities as rows in a four-column details list. The constructor replaces the designer's
 * column titles with text from WSRRProperties. SetBaseObject appends one row per item and marks
 * the control filled.
 */
namespace IBM.WSRR.VSPackage.SRWizard.Pages
{

	using IBM.WSRR.VSPackage.NLS;
    using IBM.WSRR.VSPackage.SRData;

    
    public partial class EntitiesListView_UserControl : System.Windows.Forms.UserControl
	{

		public EntitiesListView_UserControl()
		{
			InitializeComponent();
			
			nameColumnHeader.Text = WSRRProperties.Name;
			namespaceColumnHeader.Text =WSRRProperties.NameSpace;
			versionColumnHeader.Text = WSRRProperties.Version;
			typeColumnHeader.Text = WSRRProperties.Type; 
		}

		public void SetBaseObject(object[] baseObject)
		{
			_isFilled =true;
			// Each element must be a BaseObjectItem or the cast throws; rows are added without
			// clearing earlier ones.
			foreach (BaseObjectItem obj in baseObject)
			{
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
				item.Text =obj.GetBaseObject().name;
				item.SubItems.Add(obj.GetBaseObject().@namespace);
				item.SubItems.Add(obj.GetBaseObject().version);
				// The type column shows the runtime class name of the base object.
				item.SubItems.Add(obj.GetBaseObject().GetType().Name);
		
				this.entitiesListView.Items.Add(item);
			
			}
		}

		public bool IsFilled()
		{
			return _isFilled;
		}

	}
}
