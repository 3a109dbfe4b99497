/*
 * Deploys the web application into IIS. It optionally tears down an existing one, copies shared
 * web controls and the WebUI content from the installer's Setup\Application folder, creates the
 * virtual directory, and sets content expiration on static folders. It then rewrites configuration
 * with database and report server settings and grants write access to the chart images folder.
 * Uninstall and Rollback both run the same teardown, which removes the virtual directory and
 * deletes its physical folder. InstallWebApplication fixes the order: content is copied before the
 * virtual directory is mapped to it, and the config and permission steps work inside that copied
 * folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32.Security;
using Renridor.ServiceDesk.Installer.Tools;
using JaltaZo;
namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Reads web, database, report and install option settings from Context in ParseContext; the
	/// report paths it writes into the config mirror those ReportsInstaller publishes to.
	/// </summary>
	[RunInstaller(true)]
	public class WebApplicationInstaller : InstallerBase
	{
		private WebApplicationData _webApplicationData;
		private DatabaseData _databaseData;
		private ReportsData _reportsData;
		private InstallOptionsData _installOptionsData;

		#region Private Fields
		private System.ComponentModel.Container components = null;
		#endregion
	
		public WebApplicationInstaller()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Installer overrides
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try{
				InstallWebApplication();
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// DestroyWebApplication catches its own errors, so the rethrow here only sees failures
		/// from progress reporting.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			try{
				UninstallWebApplication();
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			try{
				UninstallWebApplication();
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		#endregion Installer overrides

		#region Private Methods
		private void UninstallWebApplication()
		{
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.UninstallingWebApplication);
			DestroyWebApplication();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationUninstalled);
		}
		/// <summary>
		/// ListAllWebSites runs before the lookup that sets WebSiteName, and Connect runs after it.
		/// The physical folder is deleted recursively. Any failure is logged with a fixed message,
		/// without the exception detail, and swallowed, so a partial teardown never stops install,
		/// uninstall or rollback.
		/// </summary>
		private void DestroyWebApplication()
		{
			try
			{
				IISManager.ListAllWebSites();
				IISManager.WebSiteName = IISManager.FindWebSiteNameUsingServerCommentProperty(_webApplicationData.WebSite);
				IISManager.Connect();
				if(IISManager.VirtualDirectoryExists(_webApplicationData.VirtualDirectoryName))
				{
					IISManager.DestroyVirtualDirectory(_webApplicationData.VirtualDirectoryName);
				}
				if(Directory.Exists(_webApplicationData.VirtualDirectoryPhysicalPath))
				{
					Directory.Delete(_webApplicationData.VirtualDirectoryPhysicalPath, true);
				}

			}
			catch
			{
				Context.LogMessage("Destroy Web Application error.");
			}
		}
		#endregion
		protected override void ParseContext()
		{
			_webApplicationData= new WebApplicationData();
			_webApplicationData.FromContext(Context);

			_databaseData = new DatabaseData();
			_databaseData.FromContext(Context);

			_reportsData = new ReportsData();
			_reportsData.FromContext(Context);

			_installOptionsData = new InstallOptionsData();
			_installOptionsData.FromContext(Context);
		}
		protected override void ValidateInstallerSettings()
		{

		}
		#region Private Methods
		private void InstallWebApplication()
		{
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.InstallingWebApplication);
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.DestroyingWebApplicationIfExisting);
			// Without OverwriteWebApplication the existing virtual directory is left, though
			// CreateWebApplicationContent still replaces its physical folder.
			if(_installOptionsData.OverwriteWebApplication)
			{
				DestroyWebApplication();
			}
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationDestroyedIfExisted);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.CreatingWebControls);
			CreateWebControls();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebControlsCreated);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.CreatingWebApplicationContent);
			CreateWebApplicationContent();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationContentCreated);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.CreatingWebApplicationVirtualDirectory);
			CreateWebApplicationVirtualDirectory();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationVirtualDirectoryCreated);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.SettingHttpHeadersContentExpiration);
            SetContentExpiration();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.HttpHeadersContentExpirationSet);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.InitializingWebApplicationConfigSettings);
			InitWebApplicationConfigSettings();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationConfigSettingsInitialized);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.InitializingPermissionsToWriteFiles);
			InitPermissionsToWriteReportFiles();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.PermissionsToWriteFilesInitialized);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.WebApplicationInstalled);
		}
		/// <summary>
		/// The controls go into the IIS home directory, not the application folder, and are copied
		/// only when that folder is missing, so an existing webctrl_client is never updated.
		/// </summary>
		private void CreateWebControls()
		{
			string dest = IISManager.HomeDirectoryPath + Path.DirectorySeparatorChar + @"webctrl_client";
			if(!Directory.Exists(dest))
			{
				string src = Constants.SetupFilesAndFolders.InstallerPath + "Setup" + Path.DirectorySeparatorChar + "Application" + Path.DirectorySeparatorChar +  @"webctrl_client" ;
				DirectoryManager.CopyDirectory(src, dest);
			}
		}
		private void SetContentExpiration()
		{
			IISManager.ListAllWebSites();
			// Each call resolves the site name again and passes 30 for Images, Styles and
			// Javascript under the virtual directory. webctrl_client is addressed under "Root"
			// because CreateWebControls placed it in the site's home directory.
			IISManager.SetHttpHeadersContentExpiration(IISManager.FindWebSiteNameUsingServerCommentProperty(_webApplicationData.WebSite), _webApplicationData.VirtualDirectoryName, "Images", 30);
			IISManager.SetHttpHeadersContentExpiration(IISManager.FindWebSiteNameUsingServerCommentProperty(_webApplicationData.WebSite), _webApplicationData.VirtualDirectoryName, "Styles", 30);
			IISManager.SetHttpHeadersContentExpiration(IISManager.FindWebSiteNameUsingServerCommentProperty(_webApplicationData.WebSite), "Root", "webctrl_client", 30);
			IISManager.SetHttpHeadersContentExpiration(IISManager.FindWebSiteNameUsingServerCommentProperty(_webApplicationData.WebSite), _webApplicationData.VirtualDirectoryName, "Javascript", 30);
		}
		private void CreateWebApplicationVirtualDirectory()
		{
			IISManager.Connect();
			IISManager.CreateVirtualDirectory(_webApplicationData.VirtualDirectoryName, _webApplicationData.VirtualDirectoryPhysicalPath);
		}
		/// <summary>
		/// Any existing physical folder is deleted recursively before WebUI is copied, so files
		/// left there from a previous install are lost even when OverwriteWebApplication is false.
		/// </summary>
		private void CreateWebApplicationContent()
		{
			if(Directory.Exists(_webApplicationData.VirtualDirectoryPhysicalPath))
			{
				Directory.Delete(_webApplicationData.VirtualDirectoryPhysicalPath, true);
			}
			string src = Constants.SetupFilesAndFolders.InstallerPath + "Setup" + Path.DirectorySeparatorChar + "Application" + Path.DirectorySeparatorChar +  @"WebUI";
			DirectoryManager.CopyDirectory(src, _webApplicationData.VirtualDirectoryPhysicalPath);
		}
		private void InitWebApplicationConfigSettings()
		{
			// For ReportsPathOnReportServer "SD" these become "/SD/ExportReports" and
			// "/SD/SummaryReports", the folders ReportsInstaller publishes to.
			string reportsPathForExportDirectory = string.Format("/{0}/{1}", _reportsData.ReportsPathOnReportServer, "ExportReports");
			string reportsPathForSummaryDirectory = string.Format("/{0}/{1}", _reportsData.ReportsPathOnReportServer, "SummaryReports");
			ConfigManager configManager = new ConfigManager(_webApplicationData.VirtualDirectoryPhysicalPath, _webApplicationData.WebSite, _webApplicationData.VirtualDirectoryName);
			configManager.ModifyWebInfoFile();
			// When IntegratedSecurity is false the config gets NewUserConnectionStringToDatabase,
			// otherwise UserConnectionStringToDatabase; the other arguments are the same in both
			// cases.
			if(!_databaseData.IntegratedSecurity)
			{
			configManager.ModifyWebConfig(_databaseData.NewUserConnectionStringToDatabase, _reportsData.ReportServerUrl, reportsPathForExportDirectory, reportsPathForSummaryDirectory);
			}
			else
			{
				configManager.ModifyWebConfig(_databaseData.UserConnectionStringToDatabase, _reportsData.ReportServerUrl, reportsPathForExportDirectory, reportsPathForSummaryDirectory);
			}
		}
		/// <summary>
		/// Creates ReportsDesktop\ChartImages inside the application folder (CreateDirectory does
		/// nothing if it exists) and adds a GenericAll access-allowed entry to its DACL.
		/// </summary>
		private void InitPermissionsToWriteReportFiles()
		{
			string userNameForIIS = _databaseData.User;
			string reportImagesDir = _webApplicationData.VirtualDirectoryPhysicalPath + Path.DirectorySeparatorChar + "ReportsDesktop" + Path.DirectorySeparatorChar + "ChartImages";
			Directory.CreateDirectory(reportImagesDir);

			// Grants go first to the database user; if that throws, for example when its Sid
			// cannot be built, to Constants.Users.IIS_WPG, and then to Constants.Users.BROWSER.
			// The last attempt is not guarded, so its failure propagates out of Install.
			try
			{
				using (SecurityDescriptor sd = SecurityDescriptor.GetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION))
				{
					Dacl dacl = sd.Dacl;
					dacl.AddAce(new AceAccessAllowed(new Sid(userNameForIIS), AccessType.GenericAll));
					sd.SetDacl(dacl);
					sd.SetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION);
				}
			}
			catch
			{
				try
				{
					SecurityDescriptor sd = SecurityDescriptor.GetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION);
					Dacl dacl = sd.Dacl;
					dacl.AddAce(new AceAccessAllowed(new Sid(Constants.Users.IIS_WPG), AccessType.GenericAll));
					sd.SetDacl(dacl);
					sd.SetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION);
				}
				catch
				{
					SecurityDescriptor sd = SecurityDescriptor.GetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION);
					Dacl dacl = sd.Dacl;
					dacl.AddAce(new AceAccessAllowed(new Sid(Constants.Users.BROWSER), AccessType.GenericAll));
					sd.SetDacl(dacl);
					sd.SetFileSecurity(reportImagesDir, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION);
				}
			}
		}
		#endregion
	}
}
