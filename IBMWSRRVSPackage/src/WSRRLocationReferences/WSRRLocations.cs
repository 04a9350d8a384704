/*
 * Keeps the list of registry connection references in one shared instance and stores them, with a
 * default alias, as an XML file in an "Options" folder of the package's user store. Each reference
 * holds an alias, protocol, host, port, description, security flag, user and password. The list is
 * filled lazily: the alias-list and default-alias getters call load when the list is empty and, if
 * it is still empty, add a built-in localhost reference. save writes the list back, creating the
 * folder first if needed. Lookups by alias return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using NLS = IBM.WSRR.VSPackage.NLS;
using System.Xml;

namespace IBM.WSRR.VSPackage.WSRRLocationReferences
{
    public class WSRRLocations
    {
        /// <summary>
        /// Index positions in the array returned by getUserIdAndPassword.
        /// </summary>
        public const int USER_ID = 0;
        public const int PASSWORD = 1;
        /// <summary>
        /// Read from localized resources when the instance is created, and used as the alias of the
        /// built-in reference.
        /// </summary>
        private string DEFAULT_ALIAS_NAME = NLS.WSRRProperties.AliasDefaultName;

        /// <summary>
        /// The only instance, since the constructor is private. It is created when the type is
        /// initialized.
        /// </summary>
        public static WSRRLocations INSTANCE = new WSRRLocations();
        private List<WSRRReference> wsrrReferences = new List<WSRRReference>();

        private string usersToolsOptionsStore;
        private string usersToolsOptionsStoreFile;
        private string defaultAliasName;

        private WSRRLocations()
        {
            // Paths are fixed from WSRRPackage.usersWSRRStore at construction, so later changes to
            // that value are not picked up. For a store of "C:\S", the folder is "C:\S\Options"
            // and the file is "C:\S\Options\WSRR.xml".
            usersToolsOptionsStore = System.IO.Path.Combine(WSRRPackage.usersWSRRStore,"Options");
            usersToolsOptionsStoreFile = System.IO.Path.Combine(usersToolsOptionsStore,"WSRR.xml");
        }

        /// <summary>
        /// A missing folder or file is only traced and leaves the list unchanged, which lets the
        /// getters fall back to the built-in reference. Security and other IO errors are traced and
        /// shown to the user.
        /// </summary>
        public void load()
        {
            System.IO.FileStream fileStream = null;
            try
            {
                fileStream = new System.IO.FileStream(usersToolsOptionsStoreFile, System.IO.FileMode.Open);
                String xml = new System.IO.StreamReader(fileStream).ReadToEnd();

                // The list is replaced only after the file was opened and read, so a failure to
                // open keeps earlier entries. The parser fills the new list through the ref
                // argument and returns the default alias.
                wsrrReferences = new List<WSRRReference>();
                DefaultAliasName = ReferencesXML.parseXML(xml, ref wsrrReferences);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                Trace.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Can't load: {0}. Probably first invocation of the tools-options", usersToolsOptionsStoreFile));
            }
            catch (System.IO.FileNotFoundException)
            {
                Trace.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Can't load: {0}. Probably first invocation of the tools-options", usersToolsOptionsStoreFile));
            }
            catch (System.Security.SecurityException se)
            {
                String msg = String.Format(System.Globalization.CultureInfo.CurrentCulture, NLS.WSRRProperties.ERROR_XML_load_security, usersToolsOptionsStoreFile);
                Trace.WriteLine(msg);
                Trace.WriteLine(se.ToString());
                MessageBox.Show(msg);
            }
            catch (System.IO.IOException e)
            {
                Trace.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, NLS.WSRRProperties.ERROR_XML_save_io_error, usersToolsOptionsStoreFile, e.ToString()));
                MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, NLS.WSRRProperties.ERROR_XML_save_io_error, usersToolsOptionsStoreFile, e.Message));
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Writes the default alias and every reference, replacing the file's earlier contents.
        /// Nothing is written if the folder is missing and cannot be created.
        /// </summary>
        public void save()
        {
            bool dirExists = System.IO.Directory.Exists(usersToolsOptionsStore);
            if (!dirExists)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(usersToolsOptionsStore);
                    dirExists = true;
                }
                catch (Exception e)
                {
                    String msg = String.Format(System.Globalization.CultureInfo.CurrentCulture, NLS.WSRRProperties.ERROR_folder_create_failed, usersToolsOptionsStore, e.ToString());
                    Trace.WriteLine(msg);
                    Trace.WriteLine(e.ToString());
                    MessageBox.Show(msg);
                }
            }
            if (dirExists)
            {
                // An empty list first gets the built-in reference, so the file is never saved with
                // zero references.
                if (wsrrReferences.Count == 0)
                {
                    DefaultAliasName = createDefaultReference();
                }

                System.IO.FileStream fileStream = null;
                try
                {
                    // The document is built before the file is opened with FileMode.Create, which
                    // truncates it. A failure here therefore leaves the existing file intact.
                    XmlDocument doc = ReferencesXML.createXML(DefaultAliasName, wsrrReferences);
                    fileStream = new System.IO.FileStream(usersToolsOptionsStoreFile, System.IO.FileMode.Create);
                    doc.Save(fileStream);
                }
                catch (System.IO.FileNotFoundException)
                {
                    Trace.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Can't load: {0}. Probably first invocation of the tools-options", usersToolsOptionsStoreFile));
                }
                catch (System.Security.SecurityException se)
                {
                    String msg = String.Format(System.Globalization.CultureInfo.CurrentCulture, NLS.WSRRProperties.ERROR_XML_save_security, usersToolsOptionsStoreFile);
                    Trace.WriteLine(msg);
                    Trace.WriteLine(se.ToString());
                    MessageBox.Show(msg);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                }
            }
        }

        /// <summary>
        /// Returns aliases in list order. Reading it on an empty list has side effects: it loads
        /// the file and may add the built-in reference, which also becomes the default alias.
        /// </summary>
        public List<String> WsrrReferenceAliases 
        {
            get
            {
                List<String> list = new List<String>();

                if (wsrrReferences.Count == 0)
                    load();

                if (wsrrReferences.Count == 0)
                {
                    DefaultAliasName = createDefaultReference();
                    list.Add(DefaultAliasName);
                }
                else
                {
                    foreach (WSRRReference wsRef in wsrrReferences)
                    {
                        list.Add(wsRef.AliasName);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// load assigns through the setter, which only stores the value, so calling load from the
        /// getter does not recurse. When the list is non-empty, the stored value is returned
        /// without checking that it matches an existing alias.
        /// </summary>
        public String DefaultAliasName
        {
            get
            {
                if (wsrrReferences.Count == 0)
                    load();

                if (wsrrReferences.Count == 0)
                    defaultAliasName = createDefaultReference();

                return defaultAliasName;
            }
            set
            {
                defaultAliasName = value;
            }
        }

        /// <summary>
        /// Appends without checking for an existing alias. Calling it on a non-empty list adds a
        /// second entry with the same alias, and lookups return the first one.
        /// </summary>
        public String createDefaultReference()
        {
            String aliasName = DEFAULT_ALIAS_NAME;
            // The built-in reference is http on localhost, port 9080, with security off and an
            // empty user and password.
            addWsrrReference(aliasName, "http", "localhost", 9080, NLS.WSRRProperties.AliasDefaultDescription, false, "", "");
            return aliasName;
        }

        public void addWsrrReference(String aliasName, String protocol, String host, int port, String description, bool securityEnabled, String userId, String password)
        {
            wsrrReferences.Add(
                new WSRRReference(aliasName, protocol, host, port, description, securityEnabled, userId, password));
        }

        /// <summary>
        /// An unknown alias makes the lookup return null, and removing null leaves the list
        /// unchanged.
        /// </summary>
        public void removeWsrrReference(String aliasName)
        {
            wsrrReferences.Remove(getWSRRReferenceForAliasName(aliasName));
        }

        public String getDescriptionForAliasName(String aliasName)
        {
            String desc = null;
            WSRRReference wsRef = getWSRRReferenceForAliasName(aliasName);
            if (wsRef != null)
            {
                desc = wsRef.Description;
            }
            return desc;
        }

        /// <summary>
        /// Returns null when no reference has this alias.
        /// </summary>
        public String getProtocolHostPortForAliasName(String aliasName)
        {
            String protocolHostPort = null;
            WSRRReference wsRef = getWSRRReferenceForAliasName(aliasName);
            if (wsRef != null)
            {
                protocolHostPort = wsRef.getReferenceProtocolHostPort();
            }
            return protocolHostPort;
        }

        /// <summary>
        /// Leaves every control untouched when the alias is unknown. Otherwise the port is shown as
        /// text, for example 9080 becomes "9080", and the security list gets trueIndex or
        /// falseIndex according to the flag.
        /// </summary>
        public void populateFieldsForAliasName(String aliasName, Control description, Control host, Control port, ListControl secure, int falseIndex, int trueIndex, Control user, Control password)
        {
            WSRRReference wsRef = getWSRRReferenceForAliasName(aliasName);
            if (wsRef != null)
            {
                description.Text = wsRef.Description;
                host.Text = wsRef.Host;
                port.Text = "" + wsRef.Port;
                if (wsRef.SecurityEnabled)
                {
                    secure.SelectedIndex = trueIndex;
                }
                else
                {
                    secure.SelectedIndex = falseIndex;
                }
                user.Text = wsRef.UserId;
                password.Text = wsRef.Password;
            }
        }

        /// <summary>
        /// Matching is case-sensitive. The first match in list order wins, and null is returned
        /// when nothing matches.
        /// </summary>
        private WSRRReference getWSRRReferenceForAliasName(String aliasName)
        {
            WSRRReference wsr = null;
            foreach (WSRRReference wsRef in wsrrReferences)
            {
                if (wsRef.AliasName.Equals(aliasName))
                {
                    wsr = wsRef;
                    break;
                }
            }
            return wsr;
        }

        /// <summary>
        /// Unlike WsrrReferenceAliases, this neither loads nor adds the built-in reference, so an
        /// empty list gives an empty result.
        /// </summary>
        public List<String> getAliasNames()
        {
            List<String> list = new List<String>();
            foreach (WSRRReference wsRef in wsrrReferences)
            {
                list.Add(wsRef.AliasName);
            }
            return list;
        }

        /// <summary>
        /// Returns null when the alias is unknown or security is off. Otherwise it returns a
        /// two-element array addressed by USER_ID and PASSWORD.
        /// </summary>
        public String[] getUserIdAndPassword(String aliasName)
        {
            String[] idPass = null;
            WSRRReference wsRef = getWSRRReferenceForAliasName(aliasName);
            if (wsRef != null && wsRef.SecurityEnabled)
            {
                idPass = new String[2];
                idPass[USER_ID] = wsRef.UserId;
                idPass[PASSWORD] = wsRef.Password;
            }
            return idPass;
        }

    }
}
