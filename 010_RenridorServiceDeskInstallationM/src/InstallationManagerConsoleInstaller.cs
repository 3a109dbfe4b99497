/*
 * Acts as the installer class that the .NET installer host runs for the service desk console.
 * Install and Uninstall first call the base Installer and then pass the host's Context to a new
 * Setup, which reads its parameters from that context. A failed install logs the message and stack
 * trace of the exception and of any inner exception before it is rethrown.
 */
using System;
using System.Collections;
using System.Configuration.Install;

namespace Renridor.ServiceDesk.InstallationManagerConsole
{
	/// <summary>
	/// RunInstaller(true) lets installer tools such as InstallUtil find and create this class.
	/// </summary>
	[System.ComponentModel.RunInstaller(true)]
	public class InstallationManagerConsoleInstaller : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;

		public InstallationManagerConsoleInstaller()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Called when the application is installed.
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver)
		{
			try
			{
				base.Install (stateSaver);

				Setup setup = new Setup();
				setup.InstallInstance(Context);
			}
			catch(Exception ex)
			{
				// The details are logged before rethrowing so they reach the install log;
				// rethrowing lets the host see that the install failed.
				Context.LogMessage(ex.Message);
				Context.LogMessage(ex.StackTrace);
				if (ex.InnerException != null)
				{
					Context.LogMessage(ex.InnerException.Message);
					Context.LogMessage(ex.InnerException.StackTrace);
				}
				throw ex;
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);

			Setup setup = new Setup();
			setup.UninstallInstance(Context);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
