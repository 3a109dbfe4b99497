/*
 * Holds the web site, its port, and the virtual directory name and physical path, converting them
 * to /name=value installer entries and back from an InstallContext. The physical path is also what
 * InstallationInstance derives its ID from.
 */
using System.Configuration.Install;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for WebApplicationData.
	/// </summary>
	public class WebApplicationData
	{
		private string _webSite;
		/// <summary>
		/// Kept as text and written and read back as-is, with no numeric check.
		/// </summary>
		private string _webSitePort;
		private string _virtualDirectoryName;
		private string _virtualDirectoryPhysicalPath;

		public string WebSite
		{
			get
			{
				return _webSite;
			}
			set{_webSite = value;}
		}

		public string WebSitePort
		{
			get
			{
				return _webSitePort;
			}
			set{_webSitePort = value;}
		}

		public string VirtualDirectoryName
		{
			get
			{
				return _virtualDirectoryName;
			}
			set{ _virtualDirectoryName = value; }
		}

		public string VirtualDirectoryPhysicalPath
		{
			get
			{
				return _virtualDirectoryPhysicalPath;
			}
			set{ _virtualDirectoryPhysicalPath = value; }
		}

		public WebApplicationData()
		{
		}

		/// <summary>
		/// Emits four entries in a fixed order. The physical path goes out under the
		/// VirtualDirectoryPath key, which FromContext reads back into the same field.
		/// </summary>
		public string[] ToCommands()
		{
			string commands = string.Empty;
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.Website,
				WebSite);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.WebSitePort,
				WebSitePort);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.VirtualDirectoryName,
				VirtualDirectoryName);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.VirtualDirectoryPath,
				VirtualDirectoryPhysicalPath);
			char[] sep = ",".ToCharArray();
			return commands.TrimEnd(sep).Split(sep);
		}
		
		public void FromCommands(string[] commands)
		{
		}
		
		/// <summary>
		/// A key missing from the context leaves the matching field null.
		/// </summary>
		public void FromContext(InstallContext context)
		{
			_webSite = context.Parameters[InstallParameterEnum.Website.ToString()];
			_webSitePort = context.Parameters[InstallParameterEnum.WebSitePort.ToString()];
			_virtualDirectoryName = context.Parameters[InstallParameterEnum.VirtualDirectoryName.ToString()];
			_virtualDirectoryPhysicalPath = context.Parameters[InstallParameterEnum.VirtualDirectoryPath.ToString()];
		}
	}
}
