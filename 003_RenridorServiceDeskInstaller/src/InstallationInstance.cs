/*
 * Groups one DatabaseData, ReportsData, WebApplicationData and InstallOptionsData, all created
 * together in the constructor and exposed through read-only properties. It also derives an ID from
 * the web application's physical path.
 */
using System;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for InstallationInstance.
	/// </summary>
	public class InstallationInstance
	{
		private InstallOptionsData _generalInstallOptionsData;
		private DatabaseData _databaseData;
		private ReportsData _reportsData;
		private WebApplicationData _webApplicationData;

		public InstallationInstance()
		{
			Init();
		}

		private void Init()
		{
			_databaseData = new DatabaseData();
			_reportsData = new ReportsData();
			_webApplicationData = new WebApplicationData();
			_generalInstallOptionsData = new InstallOptionsData();
		}

		/// <summary>
		/// Trims trailing slashes and backslashes, then keeps the text after the last remaining
		/// one: @"D:\Sites\Desk\" gives "Desk". A path with no separator is returned whole, because
		/// LastIndexOfAny gives -1 and the substring starts at 0.
		/// </summary>
		public string ID
		{
			get
			{
				char[] sep = @"\/".ToCharArray();
				string upgradeID = _webApplicationData.VirtualDirectoryPhysicalPath.TrimEnd(sep);
				upgradeID = upgradeID.Substring(upgradeID.LastIndexOfAny(sep) + 1);

				return upgradeID;
			}
		}
		public DatabaseData Database
		{
			get{return _databaseData;}
		}
		public ReportsData Reports
		{
			get{return _reportsData;}
		}
		public WebApplicationData WebApplication
		{
			get{return _webApplicationData;}
		}
		public InstallOptionsData GeneralInstallOptions
		{
			get{return _generalInstallOptionsData;}
		}
	}
}
