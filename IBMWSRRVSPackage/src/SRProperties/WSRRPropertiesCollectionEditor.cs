using System;
using System.Drawing.Design;

namespace IBM.WSRR.VSPackage.SRProperties
{
    /// <summary>
    /// Editor of the property groups of WSRRProperties. Their rows are read-only, so it keeps the
    /// base editor's behaviour: no drop-down and no dialog (UITypeEditorEditStyle.None).
    /// </summary>
    public class WSRRPropertiesCollectionEditor : UITypeEditor
    {
    }
}
