using System;
using System.IO;

using Microsoft.VisualStudio.OLE.Interop;
using EnvDTE;

namespace IBM.WSRR.VSPackage.SRData
{
	/// <summary>
	/// This class is used to define a Document(WSDL, XSD, POLICY, XML, Binary) that is read from a file.
	/// </summary>
	public class DocumentItem
	{
		public static string FILETYPE_WSDL = "WSDL";
		public static string FILETYPE_XSD = "XSD";
		public static string FILETYPE_POLICY = "POLICY";
		public static string FILETYPE_XML = "XML";
		public static string FILETYPE_BINARY = "BINARY";
		public static string[] FileTypes = { FILETYPE_WSDL, FILETYPE_XSD, FILETYPE_POLICY, FILETYPE_XML, FILETYPE_BINARY };

		private string _fullName = "";
		
		/// <summary>
		/// Relative Path from Project
		/// </summary>
		private string _relativePath = "";
		
		private string _name = "";
		private string _nameSpace = "";
		private string _description = "";
		private string _version = "";
		private string _fileType = "";
		
		/// <summary>
        /// Constructor
        /// </summary>
		/// <param name="fullName">A full path name with file name</param>
		/// <param name="projectPath">A full path key for relative path</param>
		public DocumentItem(string fullName, string projectPath)
		{	
			int index = fullName.LastIndexOf('\\');
			
			_fullName = fullName;
			// Assumes fullName begins with projectPath followed by one separator: "C:\p\a\b.xsd"
			// with "C:\p" gives "a\b.xsd". A shorter fullName throws.
			_relativePath = fullName.Substring(projectPath.Length + 1);

			// When index is 0 the name is the whole string, leading backslash included.
			if (index > 0)
			{
				_name = fullName.Substring(index + 1);
			}
			else
			{
				_name = fullName;
			}
			
			string temp = _name.ToUpper();
			
			// Type is taken from the end of the upper-cased name, not from a true extension, so
			// "notwsdl" counts as WSDL, and anything unmatched is BINARY. Because WSDL is tested
			// first, it wins over any later suffix.
			if (temp.EndsWith(FILETYPE_WSDL))
			{
				_fileType = FILETYPE_WSDL;
			}
			else if (temp.EndsWith(FILETYPE_XSD))
			{
				_fileType = FILETYPE_XSD;
			}
			else if (temp.EndsWith(FILETYPE_POLICY))
			{
				_fileType = FILETYPE_POLICY;
			}
			else if (temp.EndsWith(FILETYPE_XML))
			{
				_fileType = FILETYPE_XML;
			}
			else
			{
				_fileType = FILETYPE_BINARY;
			}
		}

		/// <summary>
		/// Read From File FullPath
		/// </summary>
		public string FullName
		{
			get { return _fullName; }
			set { _fullName = value; }
		}
		
		/// <summary>
		/// Read From File Relative Path
		/// </summary>
		public string RelativePath
		{
			get { return _relativePath; }
			set { _relativePath = value; }
		}

		/// <summary>
		/// Read From File Name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// A namespace for the Schema on WSRR
		/// </summary>
		public string NameSpace
		{
			get { return _nameSpace; }
			set { _nameSpace = value; }
		}

        /// <summary>
        /// Description for Schema, Policy on WSRR
        /// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		
        /// <summary>
        /// Version for Schema, Policy on WSRR
        /// </summary>
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}
		
        /// <summary>
        /// File Type. WSDL, XSD, POLICY, XML, BINARY
        /// </summary>
		public string FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}

        /// <summary>
        /// Gets a contents of document from the a file corresponding to the file type.
        /// </summary>
		/// <returns>A contents of document as a byte array format</returns>
		public byte[] GetContent()
		{
			byte[] contents;
			// The whole file is read at once; the int cast limits it to files under 2 GB. The
			// reader is not closed if the read throws.
			BinaryReader reader = new BinaryReader(File.Open(_fullName, FileMode.Open, FileAccess.Read));
			contents = reader.ReadBytes((int)reader.BaseStream.Length);
			reader.Close();
			return contents;
		}
	}
}
