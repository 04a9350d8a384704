using System;

namespace IBM.WSRR.VSPackage.SRConnection
{
    /// <summary>
    /// The constants class defines all constant data used across the VS package.
    /// </summary>
    public class Constants
	{
		//
		// WSRR URIs.
		//
		public const String WSRR_CORE_URI = "WSRRCoreSDO/services/WSRRCoreSDOPort";
		/// <summary>
		/// Both URIs are relative paths and are meant to be joined to a server base address.
		/// </summary>
		public const String WSRR_ONTOLOGY_URI = "WSRROntologyWS/services/WSRR_Ontology_Port";
		
		//
		// SEARCH FOR types preference options.
		//
		public static string SEARCH_FOR_WSDL = "WSDL",
		                     SEARCH_FOR_XSD = "XSD",
		                     SEARCH_FOR_XML = "XML",
		                     SEARCH_FOR_POLICY = "Policy",
		                     SEARCH_FOR_GENERIC_OBJECT = "Generic",
		                     SEARCH_FOR_GENERIC_DOCUMENT = "Binary",
		                     SEARCH_FOR_SCA_MODULES = "SCA";
		
	}
}
