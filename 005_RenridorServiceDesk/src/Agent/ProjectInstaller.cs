using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Renridor.ServiceDesk.Agent
{
	/// <summary>
	/// Found by the installer tool through RunInstaller(true). The ServiceName set here must match
	/// the name SchedulerService gives itself. Otherwise the registered service and the running one
	/// differ.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
		private System.ServiceProcess.ServiceInstaller serviceInstaller;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProjectInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// serviceProcessInstaller
			//
			this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
			this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller.Password = null;
			this.serviceProcessInstaller.Username = null;
			//
			// serviceInstaller
			//
			this.serviceInstaller.DisplayName = "Renridor Help Desk Scheduler";
			this.serviceInstaller.ServiceName = "Renridor Help Desk Scheduler";
			this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			this.Installers.AddRange(new Installer[] {this.serviceProcessInstaller, this.serviceInstaller});
		}
	}
}
