using System;
using System.IO;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Fixed names the installer steps share: where the setup's files are and which Windows
	/// accounts are given access to the database and to the web application's folders.
	/// </summary>
	public class Constants
	{
		public class SetupFilesAndFolders
		{
			/// <summary>
			/// The folder of the setup program, ending with a directory separator; the setup's files
			/// (Setup, Services) and its log lie there.
			/// </summary>
			public static string InstallerPath
			{
				get
				{
					string path = AppDomain.CurrentDomain.BaseDirectory;
					if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
					{
						path += Path.DirectorySeparatorChar;
					}
					return path;
				}
			}
		}

		public class Users
		{
			public const string NTAUTHORITY = @"NT AUTHORITY\NETWORK SERVICE";
			public const string ASPNET = "ASPNET";
			public const string IIS_WPG = "IIS_WPG";
			public const string BROWSER = "BROWSER";
		}
	}
}
