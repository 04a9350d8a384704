/*
 * Converts a list of WSRRReference location entries and a default alias to and from a
 * WsrrReferences XML document. createXML writes one WsrrReference element per entry, with
 * aliasName, secure and wsrrVersion attributes plus description, protocol, host, port and security
 * child elements, passing each password through Cryptography.encryptPassword. parseXML reads the
 * same layout back and decrypts passwords with Cryptography.decryptPassword. Both methods share
 * the names below, so renaming one stops files written earlier from being read. parseXML returns a
 * non-null alias only when the document is well formed, has the expected root, and at least one
 * kept reference carries the default alias.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using IBM.WSRR.VSPackage.SRUtil;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.WSRRLocationReferences
{
	class ReferencesXML
    {
		/// <summary>
		/// The only version createXML writes and the only value parseXML accepts in wsrrVersion;
		/// references with any other version are skipped with a trace.
		/// </summary>
		private const string wsrrRefVersion6point1 = "6.1";

		/// <summary>
		/// parseXML discards the whole document if its root has any other name; like the names
		/// below, it is compared case-sensitively.
		/// </summary>
		private const string rootElementName = "WsrrReferences";

		private const string rootElementAttrAliasName = "defaultAlias";

		private const string wsrrReferenceElement = "WsrrReference";

		private const string wsrrRefAttrAliasName = "aliasName";

		/// <summary>
		/// Written from bool.ToString, so it holds "True" or "False"; parseXML treats only an exact
		/// "True" as enabled.
		/// </summary>
		private const string wsrrRefAttrSecure = "secure";

		private const string wsrrRefAttrVersion = "wsrrVersion";

		private const string wsrrRefDescription = "description";

		private const string wsrrRefProtocol = "protocol";

		private const string wsrrRefHost = "host";

		private const string wsrrRefPort = "port";

		private const string wsrrRefSecurityElement = "security";

		private const string wsrrRefUserId = "userId";

		/// <summary>
		/// Holds the output of Cryptography.encryptPassword rather than the plain text.
		/// </summary>
		private const string wsrrRefPassword = "password";


        /// <summary>
        /// Builds the document in memory and does not save it. The declaration is inserted before
        /// the root is appended, so it ends up first. Every reference gets a security element with
        /// userId and password even when SecurityEnabled is false, because parseXML keeps only
        /// references that have both.
        /// </summary>
        public static XmlDocument createXML(string defaultAlias, List<WSRRReference> wsrrReferences)
        {
            XmlDocument doc = new XmlDocument();

            //create (and append) the XML declaration to the XMLDocument
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

            //add new XML declaration before the root element
            doc.InsertBefore(xmldecl, doc.DocumentElement);

            //create (and append) the root element to the XMLDocument
            //WsrrReferences element
            XmlElement root = doc.CreateElement(rootElementName);

            XmlAttribute defaultAliasAttr = doc.CreateAttribute(rootElementAttrAliasName);
            defaultAliasAttr.Value = defaultAlias;
            root.SetAttributeNode(defaultAliasAttr);

            // An empty list still produces a root carrying only the defaultAlias attribute, and
            // parseXML later rejects that document because no kept reference can match the alias.
            foreach (WSRRReference wsrrRef in wsrrReferences)
            {
                XmlElement wsrrReference = doc.CreateElement(wsrrReferenceElement);
                XmlAttributeCollection wsrrRefAtributes = wsrrReference.Attributes;

                XmlAttribute aliasNameAttr = doc.CreateAttribute(wsrrRefAttrAliasName);
                aliasNameAttr.Value = wsrrRef.AliasName;
                wsrrRefAtributes.Append(aliasNameAttr);

                XmlAttribute secureAttr = doc.CreateAttribute(wsrrRefAttrSecure);
                secureAttr.Value = wsrrRef.SecurityEnabled.ToString();
                wsrrRefAtributes.Append(secureAttr);

                XmlAttribute versionAttr = doc.CreateAttribute(wsrrRefAttrVersion);
                versionAttr.Value = wsrrRefVersion6point1;
                wsrrRefAtributes.Append(versionAttr);

                //create new description element node and add it to the wsrrReference element
                XmlElement description = doc.CreateElement(wsrrRefDescription);
                description.InnerText = wsrrRef.Description;
                wsrrReference.AppendChild(description);

                //create new protocol element node and add text to it
                XmlElement protocol = doc.CreateElement(wsrrRefProtocol);
                protocol.InnerText = wsrrRef.Protocol;
                wsrrReference.AppendChild(protocol);

                XmlElement host = doc.CreateElement(wsrrRefHost);
                host.InnerText = wsrrRef.Host;
                wsrrReference.AppendChild(host);

                XmlElement port = doc.CreateElement(wsrrRefPort);
                // Written as a decimal string; parseXML turns zero or negative values into -1 and
                // drops the reference.
                port.InnerText = wsrrRef.Port.ToString();
                wsrrReference.AppendChild(port);

                XmlElement security = doc.CreateElement(wsrrRefSecurityElement);

                XmlElement userId = doc.CreateElement(wsrrRefUserId);
                userId.InnerText = wsrrRef.UserId;
                security.AppendChild(userId);

                XmlElement password = doc.CreateElement(wsrrRefPassword);
				password.InnerText = Cryptography.encryptPassword(wsrrRef.Password);
                security.AppendChild(password);

                wsrrReference.AppendChild(security);

                // add this wsrrReference node to the root element
                root.AppendChild(wsrrReference);
            }
       
            //add the root element to the XMLDocument instance
            doc.AppendChild(root);

            //return the XML document object
            return doc;
        }

        /// <summary>
        /// Parses the given XML document string
        /// </summary>
        /// <param name="xmlString">The XML document string</param>
        /// <param name="wsrrReferences">The WSRRReference objects parsed from the XML document</param>
        /// <returns>The default WSRR alias</returns>        
        public static string parseXML(string xmlString, ref List<WSRRReference> wsrrReferences)
        {
			// Kept references are appended to the caller's list rather than replacing it. On a
			// document-level failure the list is cleared, which also removes entries the caller
			// had put there before the call.
			string defaultAlias = null;

            //create the XMLDocument instance and load it with the given XML file
			XmlDocument XmlDoc = new XmlDocument();
			// With no resolver, external DTDs or entities named by the document are not fetched
			// while loading.
			XmlDoc.XmlResolver = null;
            bool no_errors = true;
            try
			{
				XmlDoc.LoadXml(xmlString);
				if (XmlDoc.DocumentElement.Name.Equals(rootElementName))
				{
					XmlNode defaultAliasAttr = XmlDoc.DocumentElement.Attributes.GetNamedItem(rootElementAttrAliasName);
					defaultAlias = defaultAliasAttr.Value;

					// Stays false unless a kept reference carries the default alias; if it stays
					// false, every parsed reference is discarded.
					bool matchedAlias = false;

					// A null or empty defaultAlias skips reading the references, so matchedAlias
					// stays false and the method ends with null and an empty list.
					if(defaultAlias!=null && !defaultAlias.Equals(""))
					{
						XmlNodeList wsrrReferenceNodes = XmlDoc.DocumentElement.ChildNodes;
						foreach (XmlNode wsrrReferenceNode in wsrrReferenceNodes)
						{
                            // Any exception within one reference is traced and only that reference
                            // is skipped, while references already added stay in the list.
                            // Examples are a missing aliasName or wsrrVersion attribute, where
                            // GetNamedItem returns null, or a non-numeric port that makes
                            // Int32.Parse throw.
                            try
                            {
							    if(wsrrReferenceNode.Name.Equals(wsrrReferenceElement))
							    {
								    XmlNode aliasNameAttr = wsrrReferenceNode.Attributes.GetNamedItem(wsrrRefAttrAliasName);
								    String aliasName = aliasNameAttr.Value;

                                    XmlNode versionAttr = wsrrReferenceNode.Attributes.GetNamedItem(wsrrRefAttrVersion);

								    if(wsrrRefVersion6point1.Equals(versionAttr.Value))
								    {
								    XmlNode secureAttr = wsrrReferenceNode.Attributes.GetNamedItem(wsrrRefAttrSecure);
								    // Only the exact string "True" enables security; "true" or any
								    // other value gives false.
								    Boolean securityEnabled = Boolean.TrueString.Equals(secureAttr.Value);
                                        
								    String description = null;
								    String protocol = null;
								    String host = null;
								    // -1 marks the port as not found and is also used for an
								    // unusable port below.
								    int port = -1;

								    Boolean securityFound = false;
								    String userId = null;
								    String password = null;

								    XmlNodeList wsrrReferenceChildNodes = wsrrReferenceNode.ChildNodes;
								    foreach (XmlNode wsrrReferenceChildNode in wsrrReferenceChildNodes)
								    {
									    //comments and non-elements can be ignored
									    if(wsrrReferenceChildNode.NodeType==XmlNodeType.Element)
									    {
											    switch(wsrrReferenceChildNode.Name)
											    {
												    case wsrrRefDescription:
													    description = ((XmlElement) wsrrReferenceChildNode).InnerText;
													    break;
												    case wsrrRefProtocol:
													    protocol = ((XmlElement) wsrrReferenceChildNode).InnerText;
													    break;
												    case wsrrRefHost:
													    host = ((XmlElement) wsrrReferenceChildNode).InnerText;
													    break;
												    case wsrrRefPort:
													    // Example: "8080" gives 8080 and the reference can
													    // be kept; "0" or "-5" becomes -1, so the reference
													    // is later dropped and traced as missing its port.
													    port = Int32.Parse(((XmlElement) wsrrReferenceChildNode).InnerText);
                                                        if(port<=0)
                                                        {
                                                            port = -1;
                                                        }
													    break;
												    case wsrrRefSecurityElement:
													    //Missing userId/password, but the security element will exist if security is enabled
													    securityFound = true;
                                                    
													    // These children are not filtered by node type;
													    // comment and text nodes have names such as
													    // "#comment" and "#text", match no case, and are
													    // ignored.
													    XmlNodeList wsrrRefSecurityElementChildNodes = wsrrReferenceChildNode.ChildNodes;
													    foreach (XmlNode wsrrRefSecurityElementChildNode in wsrrRefSecurityElementChildNodes)
													    {
														    switch(wsrrRefSecurityElementChildNode.Name)
														    {
															    case wsrrRefUserId:
																    userId = ((XmlElement) wsrrRefSecurityElementChildNode).InnerText;
																    break;
															    case wsrrRefPassword:
                                                                    // Decrypted here because createXML stores the
                                                                    // encrypted form.
                                                                    password = Cryptography.decryptPassword(((XmlElement)wsrrRefSecurityElementChildNode).InnerText);
																    break;
														    }
													    }
													    break;
											    }
									    }
								    }

								    //check that the required parameters were found
								    if(protocol!=null && host!=null && port!=-1 && description!=null && userId!=null && password!=null)
								    {
									    // A reference is kept only when all six values are
									    // present, whatever its secure attribute says. Duplicate
									    // alias names are not checked, so each one is added.
									    wsrrReferences.Add(new WSRRReference(aliasName, protocol, host, port, description, securityEnabled, userId, password));
									    // Only a kept reference matches the default alias; one
									    // dropped for its version or missing elements does not.
									    if(defaultAlias.Equals(aliasName))
									    {
										    matchedAlias = true;
									    }
								    }
								    else
								    {
									    //check what wasn't set
									    if(description==null)
									    {
										    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing description element");
									    }
									    if(protocol==null)
									    {
										    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing protocol element");
									    }
									    if(host==null)
									    {
										    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing host element");
									    }
									    if(port==-1)
									    {
										    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing port element");
									    }
									    if(!securityFound)
									    {
										    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing security element");
									    }
									    else
									    {
										    if(userId==null)
										    {
											    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing userId element");
										    }
										    if(password==null)
										    {
											    Trace.WriteLine("WsrrReference with alias name " + aliasName + " is missing password element");
										    }
									    }
								    }
								    }
								    else
								    {
									    Trace.WriteLine("WSRR Tools Options XML file version is not supported - ignoring the reference with alias name " + aliasName);
								    }
							    }
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine("Reading the WSRR Tools Options XML file encountered an unexpected problem. Trace: " + e.ToString());
                            }
						}
					}
					else
					{
						Trace.WriteLine("The WsrrReferences attribute defaultAlias is blank.");
					}

					//assert that the matchedAlias flag is true
					if(!matchedAlias)
					{
						// This is also reached when references were read but every one with the
						// default alias was dropped, for example because of its version or a
						// missing element.
						Trace.WriteLine("Couldn't match the default alias with aliases defined in the wsrr location references.");
					    no_errors = false;
					}
				}
				else
				{
					Trace.WriteLine("Couldn't locate the root element named WsrrReferences");
                    no_errors = false;
				}
			}
            catch(System.Xml.XmlException exc)
            {
                // The trace gets the full exception, and the modal message box shows only
                // exc.Message and blocks until the user closes it.
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, WSRRProperties.ERROR_XML_load_invalid, exc.ToString()));
                System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture, WSRRProperties.ERROR_XML_load_invalid, exc.Message));
                no_errors = false;
            }
            // Each failure tracked by no_errors ends here with null returned and the list emptied,
            // so callers never get a partial result alongside a missing alias.
            if(!no_errors)
            {
                defaultAlias = null;
                wsrrReferences.Clear();
            }
			return defaultAlias;
        }
	}
}
