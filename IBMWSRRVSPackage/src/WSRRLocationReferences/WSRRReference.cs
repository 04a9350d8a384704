/*
 * Holds the connection details for one registry reference: alias, protocol, host, port,
 * description, a security flag, and the user id and password. These are kept as given and are
 * readable and writable through the internal properties.
 */
namespace IBM.WSRR.VSPackage.WSRRLocationReferences
{
	/// <summary>
	/// To store WSRR references information
	/// </summary>
	internal class WSRRReference 
	{

		private string aliasName;
		private string protocol;
		private string host;
		private int port;
		private string description;
		private bool securityEnabled;
		private string userId;
		private string password;

		internal WSRRReference(string aliasName, string protocol, string host, int port, string description, bool securityEnabled, string userId, string password) 
		{
			this.aliasName = aliasName;
			this.protocol = protocol;
			this.host = host;
			this.port = port;
			this.description = description;
			this.securityEnabled = securityEnabled;
			this.userId = userId;
			this.password = password;
		}

		internal string getReferenceProtocolHostPort()
		{
			return protocol + "://"+host+":"+port+"/";
		}

		// Get/Set Methods
		internal string AliasName 
		{
			get 
			{
				return aliasName;
			}
			set 
			{
				aliasName = value;
			}
		}

		internal string Protocol 
		{
			get 
			{
				return protocol;
			}
			set 
			{
				protocol = value;
			}
		}
		internal string Host 
		{ 
			get 
			{
				return host;
			}
			set 
			{
				host = value;
			}
		}

		internal int Port 
		{ 
			get 
			{
				return port;
			}
			set 
			{
				port = value;
			}
		}

		internal string Description
		{ 
			get 
			{
				return description;
			}
			set 
			{
				description = value;
			}
		}

		/// <summary>
		/// A plain flag; nothing here ties it to whether UserId or Password are set.
		/// </summary>
		internal bool SecurityEnabled
		{ 
			get 
			{
				return securityEnabled;
			}
			set 
			{
				securityEnabled = value;
			}
		}

		internal string UserId
		{ 
			get 
			{
				return userId;
			}
			set 
			{
				userId = value;
			}
		}

		internal string Password
		{ 
			get 
			{
				return password;
			}
			set 
			{
				password = value;
			}
		}
	}
}
