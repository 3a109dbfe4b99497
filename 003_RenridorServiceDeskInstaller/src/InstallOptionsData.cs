/*
 * Holds the install choices as boolean flags and converts them to and from installer switches.
 * ToCommands emits a bare /name switch only for each flag that is true. FromContext sets every
 * flag with IsParameterTrue on the same key, so an absent switch reads back as false.
 */
using System.Configuration.Install;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for InstallOptionsData.
	/// </summary>
	public class InstallOptionsData
	{
		bool _useExistingDatabase					= false;
		bool _updateLicenseKey						= false;
		bool _upgradeDatabase						= false;
		bool _overwriteDatabase						= false;
		/// <summary>
		/// ReportsSupported and OverwriteReports start true, but FromContext resets them to false
		/// when their switches are absent.
		/// </summary>
		bool _reportsSupported						= true;
		bool _overwriteReports						= true;
		bool _overwriteWebApplication				= false;

		public InstallOptionsData()
		{
		}

		public bool UseExistingDatabase
		{
			get{return _useExistingDatabase;}
			set{_useExistingDatabase = value;}
		}
		
		public bool UpdateLicenseKey
		{
			get{return _updateLicenseKey;}
			set{_updateLicenseKey = value;}
		}

		public bool UpgradeDatabase
		{
			get{return _upgradeDatabase;}
			set{_upgradeDatabase = value;}
		}

		public bool OverwriteDatabase
		{
			get{return _overwriteDatabase;}
			set{_overwriteDatabase = value;}
		}

		public bool OverwriteReports
		{
			get{return _overwriteReports;}
			set{_overwriteReports = value;}
		}

		public bool ReportsSupported
		{
			get{return _reportsSupported;}
			set{_reportsSupported = value;}
		}

		public bool OverwriteWebApplication
		{
			get{return _overwriteWebApplication;}
			set{_overwriteWebApplication = value;}
		}

		/// <summary>
		/// Flags are written in a fixed order, each followed by a comma, and TrimEnd drops the last
		/// comma before Split. When every flag is false the string stays empty, and the result is a
		/// one-element array holding an empty string.
		/// </summary>
		public string[] ToCommands()
		{
			string commands = string.Empty;
			if(this.UseExistingDatabase)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.UseExistingDatabase);
			}
			if(this.UpdateLicenseKey)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.UpdateLicenseKey);
			}
			if(this.UpgradeDatabase)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.UpgradeDatabase);
			}
			if(this.OverwriteDatabase)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.OverwriteDatabase);
			}
			if(this.ReportsSupported)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.ReportsSupported);
			}
			if(this.OverwriteReports)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.OverwriteReports);
			}
			if(this.OverwriteWebApplication)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.OverwriteWebApp);
			}
			char[] sep = ",".ToCharArray();
			return commands.TrimEnd(sep).Split(sep);
		}
		
		public void FromCommands(string[] commands)
		{
		}
		
		public void FromContext(InstallContext context)
		{
			_useExistingDatabase = context.IsParameterTrue(InstallParameterEnum.UseExistingDatabase.ToString());
			_updateLicenseKey = context.IsParameterTrue(InstallParameterEnum.UpdateLicenseKey.ToString());
			_upgradeDatabase = context.IsParameterTrue(InstallParameterEnum.UpgradeDatabase.ToString());
			_overwriteDatabase = context.IsParameterTrue(InstallParameterEnum.OverwriteDatabase.ToString());
			_reportsSupported = context.IsParameterTrue(InstallParameterEnum.ReportsSupported.ToString());
			_overwriteReports = context.IsParameterTrue(InstallParameterEnum.OverwriteReports.ToString());
			// Keyed by the OverwriteWebApp member, the same one ToCommands writes for this flag.
			_overwriteWebApplication = context.IsParameterTrue(InstallParameterEnum.OverwriteWebApp.ToString());
		}
	}
}
