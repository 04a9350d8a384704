/*
 * Routes registry commands to SOAP web service proxies. WSRRWSCommandManager holds an ontology
 * proxy and a core SDO proxy. Its Execute matches the command's operation name to one proxy call
 * and passes the command's arguments to it by position. WSRRCoreCommandManager.Init builds only
 * the core proxy, points it at the default alias's host plus a fixed path, and attaches that
 * alias's credentials. Reset drops both proxies so the next Init builds them again.
 */
using System;
using System.Collections; 
using IBM.WSRR.VSPackage;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.WSRRLocationReferences;
using System.Net;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.WSRR_Ontology_Port;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using System.Web.Services.Protocols;

namespace IBM.WSRR.VSPackage.SRConnection
{
    /// <summary>
    /// Subclasses must set the proxy fields, as Init does, before Execute calls the operations that
    /// use them; a field still null there raises a NullReferenceException.
    /// </summary>
    public abstract class WSRRWSCommandManager : WSRRCommandManager
    {
        //WSRR ontology delivers the description of the ontology. The client may request
        // details of the structure of the ontology using this service. Interrogation of structure
        // also reveals which classes can be used as the type for a WSRR object (where constraints
        // on the structure permit).
        protected WSRR_Ontology_Service _wsrrOntologyService = null;

        // WSRR object management provides operations for the maintenance of WSRR objects.
        // These include methods to create, update, delete, move, and rename WSRR objects. 
        protected WSRRCoreSDOService _wsrrCoreSDOService = null;

        public WSRRWSCommandManager()
        {
            // The validation callback is static and process-wide, so each new instance chains one
            // more handler onto whatever was already registered.
            System.Net.Security.RemoteCertificateValidationCallback currentRemoteCertValidationCallback = System.Net.ServicePointManager.ServerCertificateValidationCallback;
            // Invoking a combined delegate returns the last handler's result, so this handler's
            // verdict is the one the TLS stack sees.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (System.Net.Security.RemoteCertificateValidationCallback)
                    System.Delegate.Combine(currentRemoteCertValidationCallback, new System.Net.Security.RemoteCertificateValidationCallback(CertificateValidationHandler));
        }

        /// <summary>
        /// Unknown operation names fall through every branch and return null. Arguments are cast by
        /// position, so a wrong type or count throws InvalidCastException or
        /// IndexOutOfRangeException.
        /// </summary>
        public override Object Execute(WSRRCommand command)
        {
            Object returnValue = null;
            if (command.GetOperationName().Equals("executeQuery"))
            {                
                returnValue = _wsrrCoreSDOService.executeQuery((DataGraphType)command.GetArguments()[0]);
            }
            else if (command.GetOperationName().Equals("getSystems"))
            {                
                returnValue = _wsrrOntologyService.getSystems((String)command.GetArguments()[0]);
            }
            else if (command.GetOperationName().Equals("getRootClassesForSystem"))
            {                
                returnValue = _wsrrOntologyService.getRootClassesForSystem((String)command.GetArguments()[0],(String)command.GetArguments()[1]);
            }
            else if (command.GetOperationName().Equals("getImmediateSubclassesForClass"))
            {                
                returnValue = _wsrrOntologyService.getImmediateSubclassesForClass((String)command.GetArguments()[0], (String)command.GetArguments()[1]);
            }
            else if (command.GetOperationName().Equals("getClass"))
            {                
                returnValue = _wsrrOntologyService.getClass((String)command.GetArguments()[0], (String)command.GetArguments()[1]);
            }
            else if (command.GetOperationName().Equals("getSystemForClass"))
            {                
                returnValue = _wsrrOntologyService.getSystemForClass((String)command.GetArguments()[0], (String)command.GetArguments()[1]);
            }
            else if (command.GetOperationName().Equals("update"))
            {
                // The core update call takes a request wrapper, so the data graph is placed inside
                // one; the whole response object is returned.
                update updateRequest = new update();
                updateRequest.datagraph = (DataGraphType)command.GetArguments()[0];
                returnValue = _wsrrCoreSDOService.update(updateRequest);
            }
            else if (command.GetOperationName().Equals("create"))
            {
                // Unlike update, create unwraps its response, so callers get createReturn rather
                // than the response object.
                create createRequest = new create();
                createRequest.datagraph = (DataGraphType)command.GetArguments()[0];
                createResponse response;
                response = _wsrrCoreSDOService.create(createRequest);
                returnValue = response.createReturn;
            }
            else if (command.GetOperationName().Equals("retrieve"))
            {
                returnValue = _wsrrCoreSDOService.retrieve((String)command.GetArguments()[0]);
            }
            return returnValue;
        }

        /// <summary>
        /// Has the same signature as Execute, so Execute can be bound to it.
        /// </summary>
        public delegate Object _Execute(WSRRCommand command);

        /// <summary>
        /// Init only builds a proxy while its field is null, so clearing the fields here makes the
        /// next Init read the alias settings again.
        /// </summary>
        public override void Reset()
        {
            this._wsrrCoreSDOService = null;
            this._wsrrOntologyService = null;
        }

        public override void Clean()
        {
            
        }

        /// <summary>
        /// Reads protocol.Url, so the proxy's Url must already be set.
        /// </summary>
        protected void setSecurity(System.Web.Services.Protocols.SoapHttpClientProtocol protocol)
        {
            string[] useridPwd = WSRRLocations.INSTANCE.getUserIdAndPassword(WSRRLocations.INSTANCE.DefaultAliasName);
            // When the default alias has no stored user id and password, the proxy keeps its
            // existing credentials.
            if (useridPwd != null)
            {
                string userid = useridPwd[WSRRLocations.USER_ID];
                string pwd = useridPwd[WSRRLocations.PASSWORD];
                NetworkCredential credential = new NetworkCredential(userid, pwd);
                Uri uri = new Uri(protocol.Url);
                // Limits the credential to the Basic scheme for this URL.
                protocol.Credentials = credential.GetCredential(uri, "Basic");
                protocol.PreAuthenticate = true;
            }
        }

        private static bool CertificateValidationHandler(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a server certificate only when the chain and name checks report no policy
            // errors.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }

    public class WSRRCoreCommandManager : WSRRWSCommandManager
    {
       
        public override void Init(Hashtable map)
        {
            if (_wsrrCoreSDOService == null)
            {
                string wsrrUrl = WSRRLocations.INSTANCE.getProtocolHostPortForAliasName(WSRRLocations.INSTANCE.DefaultAliasName);
                _wsrrCoreSDOService = new WSRRCoreSDOService();
                // Url is set before setSecurity because that method builds its Uri from it.
                _wsrrCoreSDOService.Url = wsrrUrl + Constants.WSRR_CORE_URI;
                setSecurity(_wsrrCoreSDOService);
            }
        }
    }
}
