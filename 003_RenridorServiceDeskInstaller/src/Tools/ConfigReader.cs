/*
 * Reads installer state from XML files: the next SQL script for a database version, the connection
 * string and database name from web.config, and the virtual directory name from a .webinfo file.
 * The instance methods fill the private fields behind the properties, so a caller runs the
 * matching Get method before reading ConnString, DBName, VDName or WebURLPath. Each method scans
 * its file forward with an XmlTextReader, closes the StreamReader in a finally block, and turns
 * any failure into an Exception with a fixed message.
 */
using System;
using System.IO;
using System.Xml;


namespace Renridor.ServiceDesk.Installer.Tools
{
	public class ConfigReader
	{
		private string _webURLPath = string.Empty;
		public string ConnString
		{
			get { return _connString; }
			set { _connString = value; }
		}
		private string _connString = string.Empty;
		public string VDName
		{
			get { return _vdName; }
			set { _vdName = value; }
		}
		private string _vdName = string.Empty;
		public string DBName
		{
			get { return _dbName; }
			set { _dbName = value; }
		}
		private string _dbName = string.Empty;

		public string WebURLPath
		{
			set { _webURLPath = value; }
			get { return _webURLPath; }
		}



		public ConfigReader()
		{
		}


		/// <summary>
		/// Returns the trimmed file attribute of the first action element that follows, in document
		/// order, a databaseVersion element whose number equals currentDatabaseVersion.
		/// </summary>
		public static string GetNextSQLScriptToRun(string xmlFilePath, string currentDatabaseVersion)
		{
			StreamReader sr;
			try
			{
				sr = new StreamReader(xmlFilePath);
			}
			catch
			{
				throw new Exception("File DatabaseVersions.xml could not be found!");
			}

			XmlTextReader xtr = new XmlTextReader(sr);
			string databaseVersionElement = "databaseVersion";
			string numberAttribute = "number";
			string actionElement = "action";
			string actionAttribute = "file";

			try
			{
				while(xtr.Read())
				{
					// look for element <databaseVersion>
					if(xtr.NodeType == XmlNodeType.Element && xtr.Name == databaseVersionElement)
						// check if version number attribute is the same with the one passed as parameter
						if(xtr.GetAttribute(numberAttribute) == currentDatabaseVersion)
							// read the next node with type element
							while(xtr.Read())
								// check if it is <action> element
								if(xtr.NodeType == XmlNodeType.Element && xtr.Name == actionElement)
									// return the value of the attribute file
									return (xtr.GetAttribute(actionAttribute)).Trim();
				}
				// Reached when no version matches, or when no action element follows the match.
				return null;
			}
			catch
			{
				throw new Exception("Unable to find information about sql script to run.");
			}
			finally
			{
				sr.Close();
			}

		}




		/// <summary>
		/// When several add entries have key connectionString, the last one wins. The database name
		/// is taken from its database= part, or else its initial catalog= part, matched without
		/// regard to case.
		/// </summary>
		public void GetConnectionStringAndDatabaseNameFromWebConfig(string WebConfigPath)
		{
			StreamReader sr;
			int start, end, length;

			try
			{ 
				sr = new StreamReader(WebConfigPath);
			}
			catch
			{
				throw new Exception("web.config file does not exist.");
			}

			XmlTextReader xtr = new XmlTextReader(sr);

			try
			{

				while(xtr.Read())
				{
					// look for <add key="connectionString"
					if(xtr.NodeType == XmlNodeType.Element && xtr.Name == "add" && xtr.GetAttribute("key") == "connectionString")
						_connString = xtr.GetAttribute("value");
				}

				// Getting Database Name
				string dbKey = "database=";
				int keyIndex = _connString.IndexOf(dbKey, StringComparison.OrdinalIgnoreCase);
				if(keyIndex < 0)
				{
					dbKey = "initial catalog=";
					keyIndex = _connString.IndexOf(dbKey, StringComparison.OrdinalIgnoreCase);
				}
				// With neither key present, the method returns and DBName keeps its previous
				// value.
				if(keyIndex < 0)
					return;
				// For "server=s;Database=Desk;uid=u", start points just past "Database=", end
				// finds the next ';', and _dbName becomes "Desk".
				start = keyIndex + dbKey.Length;
				try
				{
					// With no ';' after the name, the name runs to the end of the string.
					end = _connString.IndexOf(";", start);
					if(end < 0)
						end = _connString.Length;
					length = end-start;
					_dbName = _connString.Substring(start, length);
				}
				catch
				{
					// If the name cannot be read
					return;
				}

			}
			catch
			{
				throw new Exception("Unable to find information about SQL database.");
			}
			finally
			{
				sr.Close();
			}

			
		}


		public void GetVirtualDirectoryNameFromWebInfoFile(string WebInfoPath)
		{
			int start;
			StreamReader sr;


			try
			{ 
				sr = new StreamReader(WebInfoPath);
			}
			catch
			{
				throw new Exception("File with .webinfo extention could not be found in " + WebInfoPath);
			}

			XmlTextReader xtr = new XmlTextReader(sr);
			
			try
			{
			
				while(xtr.Read())
				{
					// look for <Web URLPath=""
					if(xtr.NodeType == XmlNodeType.Element && xtr.Name == "Web")
						 _webURLPath = xtr.GetAttribute("URLPath");
				}

				//_webURLPath = http://server/SADVD/WebInterface.csproj
				// Getting Virtual Directory Name
				string justUrl = "http://";
				string clearedUrl = _webURLPath;
				clearedUrl = clearedUrl.TrimStart(justUrl.ToCharArray());  //server/SADVD/WebInterface.csproj

				clearedUrl = clearedUrl.Replace("/WebInterface.csproj", string.Empty);  // server/SADVD
			
				// Everything after the first '/' becomes the name, so a nested path stays whole.
				// With no '/', IndexOf gives -1 and the whole remaining string is used.
				start = clearedUrl.IndexOf(@"/");
				_vdName = clearedUrl.Substring(start+1);

			}
			catch
			{
				throw new Exception("Unable to find information about virtual directory.");
			}
			finally
			{
				sr.Close();
			}
			
		}


		

	}
}
