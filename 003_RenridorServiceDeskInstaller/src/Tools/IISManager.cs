using System;
using System.DirectoryServices; // for DirectoryEntry class, you need reference to System.DirectoryServices.dll
using System.Collections;       // for ArrayList class

namespace Renridor.ServiceDesk.Installer.Tools
{
	public class IISManager
	{

		#region Constants

		// Authentication properties of web sites 
		private const int MD_AUTH_ANONYMOUS = 1;
		private const int MD_AUTH_BASIC = 2;
		private const int MD_AUTH_NT = 4;
		private const int secondsInADay = 86400; // used for expiration time in http headers
		
		// Directory entry schema names for different type of elements in IIS
		private const string VirDirSchemaName = "IIsWebVirtualDir";
		private const string WebDirSchemaName = "IIsWebDirectory";
		private const string WebServerSchema = "IIsWebServer";

		#endregion


		#region Properties

		// the name of the IIS server to connect to
		private static string _serverName = "localhost";
		public static string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}


		// the name (short description) of the IIS web site to be used for all activities in this class (Read, Create new, Delete, etc)
		private static string _websiteName = "1";  // default web site Id = 1
		public static string WebSiteName
		{
			get { return _websiteName; }
			set { _websiteName = value; }
		}


		// the homeDirectoryPath is the root location for all the virtual directories for the current web site
		private static string _homeDirectoryPath;
		public static string HomeDirectoryPath
		{
			get { return _homeDirectoryPath; }
			set { _homeDirectoryPath = value; }
		}

		#endregion


		// the web site entry opened by Connect and used by the virtual directory methods
		private static DirectoryEntry _iisServer;

		// variables needed to list all the web site names (descriptions)
		private static ArrayList _websiteNameList = new ArrayList();  // will hold all the web site names
		private static ArrayList _websitePropertiesList = new ArrayList(); // will hold all the web site server properties
		private static ArrayList _websitePortList = new ArrayList();
		



		#region Web Site Methods
		/// <summary>
		/// Populates the static ArrayLists with the names (descriptions) of all web sites defined in the IIS
		/// </summary>
		public static void ListAllWebSites()
		{
			// clear data
			_websiteNameList = new ArrayList();
			_websitePropertiesList = new ArrayList();
			_websitePortList = new ArrayList();

		
			char[] charactersToRemove = new char[1] {':'};

			DirectoryEntry rootEntry = new DirectoryEntry("IIS://" + _serverName + "/W3SVC", @"Domain/UserCode", "Password");  // for security reasons, credentials are removed to run this code under
		
			foreach(DirectoryEntry website in rootEntry.Children)     
			{
				if(website.SchemaClassName == WebServerSchema)
				{
					_websiteNameList.Add(website.Name);
					// The three lists are filled in step, so the same index refers to the same
					// site in each.
					_websitePropertiesList.Add(website.Properties["ServerComment"].Value.ToString());
					// ServerBindings has the form "ip:port:host"; trimming the trailing ':' turns
					// ":80:" into ":80". A site with several bindings contributes only its first
					// value.
					_websitePortList.Add(website.Properties["ServerBindings"][0].ToString().TrimEnd(charactersToRemove));
				}
			}
		}


		/// <summary>
		/// Matches the description with any surrounding double quotes removed; when several sites
		/// share it, the last one wins. ListAllWebSites must run first or nothing is found.
		/// </summary>
		public static string FindWebSiteNameUsingServerCommentProperty(string serverCommentProperty)
		{
			string webSiteName = string.Empty;
			
			for(int i=0; i < _websitePropertiesList.Count; i++)
			{
				if(_websitePropertiesList[i].ToString() == serverCommentProperty.Trim('"'))
					webSiteName = _websiteNameList[i].ToString();
			}

			if(webSiteName == string.Empty)
				throw new Exception("Web site not found.");
			
			return webSiteName;
		}

		
		public static ArrayList GetWebSiteNameList()
		{
			return _websiteNameList;
		}
		public static ArrayList GetWebSitePropertyList()
		{
			return _websitePropertiesList;
		}
		public static ArrayList GetWebSitePortList()
		{
			return _websitePortList;
		}
		#endregion




		#region Virtual Directory Methods
		// methods which basically operate on the default web site of IIS
		public static void Connect()
		{
			_iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/" + _websiteName);
			DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);
			// initialize the home path
			 _homeDirectoryPath = rootDir.Properties["Path"][0].ToString();
		}



		public static void CreateVirtualDirectory( string nameDirectory, string realPath )
		{
			DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);
			rootDir.RefreshCache();
		
			// Add subdirectory
			DirectoryEntry vDir = rootDir.Children.Add(nameDirectory, VirDirSchemaName);
			vDir.Properties["AccessRead"].Add(true);
			vDir.Properties["Path"].Insert(0, realPath);
			// 513 is read (1) plus script (512) in the IIS metabase access flags.
			vDir.Properties["AccessFlags"].Insert(0, 513); //513 for read access, 4 for script

			vDir.CommitChanges();
			rootDir.CommitChanges();

			// AppCreate with true makes the directory its own in-process application, which only
			// works after the new entry has been committed.
			vDir.Invoke("AppCreate", new object[] {true});
			vDir.CommitChanges();

			rootDir.CommitChanges();
			vDir.Close();
			rootDir.Close();
		}



		/// <summary>
		/// Creates nameDirectory as a virtual directory nested under an existing first-level
		/// virtual directory.
		/// </summary>
		public static void CreateVirtualDirectory(string existingVirtualDirectory, string nameDirectory, string realPath)
		{
			DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);
			rootDir.RefreshCache();
		
			DirectoryEntry vDir = rootDir.Children.Find(existingVirtualDirectory,VirDirSchemaName);
			DirectoryEntry wDir = vDir.Children.Add(nameDirectory, VirDirSchemaName);

			wDir.Properties["AccessRead"].Add(true);
			wDir.Properties["Path"].Insert(0, realPath);
			wDir.Properties["AccessFlags"].Insert(0, 513); //513 for read access, 4 for script

			wDir.CommitChanges();
			rootDir.CommitChanges();

			wDir.Invoke("AppCreate", new object[] {true});
			wDir.CommitChanges();

			rootDir.CommitChanges();
			wDir.Close();
			rootDir.Close();
		}

	
		
		/// <summary>
		/// Any failure, including a Connect that never ran, is reported as "does not exist".
		/// </summary>
		public static bool VirtualDirectoryExists(string nameDirectory)
		{
			try
			{
				DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);

				DirectoryEntry vDir = rootDir.Children.Find(nameDirectory, VirDirSchemaName);
				rootDir.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}



		/// <summary>
		/// Looks for an IIsWebDirectory, not a virtual directory, so virtual directories under that
		/// name are not found.
		/// </summary>
		public static bool WebDirectoryExists(string websiteName, string existingVirtualDirectory, string nameDirectory)
		{
			DirectoryEntry iisServer;
			
			try
			{
				// establish the path to the directory
				if(existingVirtualDirectory != "Root")
					iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/" + websiteName + "/Root/" + existingVirtualDirectory);
				else
					iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/" + websiteName + "/Root");

				DirectoryEntry vDir = iisServer.Children.Find(nameDirectory, WebDirSchemaName);
				iisServer.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}

		public static void DestroyVirtualDirectory( string nameDirectory )
		{
			DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);

			DirectoryEntry vDir = rootDir.Children.Find(nameDirectory,VirDirSchemaName);
			// The refresh comes after the Find, so the entry being removed was read before the
			// refresh.
			rootDir.RefreshCache();

			rootDir.Children.Remove(vDir);
			rootDir.CommitChanges();
			rootDir.Close();
		}

		public static void DestroyVirtualDirectory( string existingVirtualDirectory, string nameDirectory )
		{
			DirectoryEntry rootDir = _iisServer.Children.Find("Root", VirDirSchemaName);

			DirectoryEntry vDir = rootDir.Children.Find(existingVirtualDirectory,VirDirSchemaName);

			DirectoryEntry wDir = vDir.Children.Find(nameDirectory,VirDirSchemaName);
			rootDir.RefreshCache();

			vDir.Children.Remove(wDir);
			rootDir.CommitChanges();
			rootDir.Close();
		}
		
		#endregion



		#region Web Directory Methods
		public static void SetHttpHeadersContentExpiration(string websiteName, string nameVirtualDirectory, string nameWebDirectory, int daysToExpire)
		{
			// establish the path to the directory
			DirectoryEntry iisServer;
			
			if(nameVirtualDirectory != "Root")
				iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/" + websiteName + "/Root/" + nameVirtualDirectory);
			else
				iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/" + websiteName + "/Root");

			
			// check if directory exists, if it does not, create a new one
			if(WebDirectoryExists(websiteName, nameVirtualDirectory, nameWebDirectory) == false)
			{
				// The refresh lets the new child be added against current metabase state before it
				// is committed.
				iisServer.RefreshCache();
				DirectoryEntry dir = iisServer.Children.Add(nameWebDirectory, WebDirSchemaName);
				dir.CommitChanges();
				dir.Close();
			}

			DirectoryEntry webDir = iisServer.Children.Find(nameWebDirectory, WebDirSchemaName);
			// HttpExpires "D, n" sets a relative expiry of n seconds; 7 days gives "D, 604800".
			// Large day counts overflow int.
			webDir.Properties["HttpExpires"].Value	= "D, " + (daysToExpire * secondsInADay).ToString();

			webDir.CommitChanges();
			webDir.Close();
			iisServer.Close();
		}
		#endregion
		


	}
}
