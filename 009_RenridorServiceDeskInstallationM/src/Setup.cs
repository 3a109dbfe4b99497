using System;
using System.Configuration.Install;
using System.Windows.Forms;

using Renridor.ServiceDesk.Installer;

namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// Starts the setup wizard: the install screens, or with the console setup's options
	/// /UninstallOnly /InstanceName=name the uninstall screens of that listed instance. The
	/// screens are shown modelessly, so a message loop runs until the manager ends its run.
	/// </summary>
	class Setup
	{
		[STAThread]
		static void Main(string[] args)
		{
			InstallContext context = new InstallContext(null, args);

			InstallationManager manager = new InstallationManager(true);
			manager.EndInstallationRun += new InstallationManagerEventHandler(EndInstallationRun);

			if (context.IsParameterTrue(InstallParameterEnum.UninstallOnly.ToString()))
			{
				string instanceName = context.Parameters[InstallParameterEnum.InstanceName.ToString()];
				InstallationInstance installation = InstallationManager.Config.GetInstallation(instanceName);
				if (installation == null)
				{
					MessageBox.Show(string.Format("Renridor Help Desk instance '{0}' is not installed.", instanceName),
						"Renridor Help Desk", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Environment.ExitCode = 1;
					return;
				}
				manager.Uninstall(installation);
			}
			else
			{
				manager.Install();
			}

			Application.Run();
		}

		private static void EndInstallationRun(object sender, InstallationManagerEventArgs args)
		{
			if (args.Result != InstallProcedureResultEnum.Succeed)
			{
				Environment.ExitCode = 1;
			}
			Application.ExitThread();
		}
	}
}
