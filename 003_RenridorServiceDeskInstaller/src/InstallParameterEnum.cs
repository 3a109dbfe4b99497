namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// The names of the setup's command line parameters ("/Name=value"); each member's name is the
	/// parameter's name.
	/// </summary>
	public enum InstallParameterEnum
	{
		//Database
		SqlServer,
		IntegratedSecurity,
		SqlServerLogin,
		SqlServerPass,
		DatabaseName,
		CurrentDatabaseVersion,
		NewUserLogin,
		NewUserPass,
		LicenseKey,

		//Install options
		UseExistingDatabase,
		UpdateLicenseKey,
		UpgradeDatabase,
		OverwriteDatabase,
		ReportsSupported,
		OverwriteReports,
		OverwriteWebApp,

		//Reports
		ReportServerUrl,
		ReportsPath,

		//Web application
		Website,
		WebSitePort,
		VirtualDirectoryName,
		VirtualDirectoryPath,

		//Console setup
		UninstallAll,
		InstanceName,
		Name,
		DataProtectionApi,
		UninstallOnly
	}
}
