/*
 * On the first Init, creates the ontology web-service client, sets its URL to the default alias's
 * protocol, host and port plus the ontology path, and applies security settings; later calls reuse
 * that client, and the map is never read.
 */
using IBM.WSRR.VSPackage.WSRR_Ontology_Port;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using System.Collections;

namespace IBM.WSRR.VSPackage.SRConnection
{
	public class WSRROntologyCommandManager : WSRRWSCommandManager
	{
		public override void Init(Hashtable map)
		{
			if (this._wsrrOntologyService == null)
			{
				string protocolHostPort = WSRRLocations.INSTANCE.getProtocolHostPortForAliasName(WSRRLocations.INSTANCE.DefaultAliasName);
				this._wsrrOntologyService = new WSRR_Ontology_Service();
				this._wsrrOntologyService.Url = string.Concat(protocolHostPort, Constants.WSRR_ONTOLOGY_URI);
				this.setSecurity(this._wsrrOntologyService);
			}
		}
	}
}
