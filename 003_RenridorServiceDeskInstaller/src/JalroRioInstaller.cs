/*
 * Runs the product setup as one transaction of four child installers: web application, database,
 * service configuration, then reports. Each child is given this installer's Context. As a
 * TransactedInstaller it rolls back all the children when one of them fails, and DatabaseInstaller
 * rethrows its errors to trigger that. Before install or uninstall it registers that operation's
 * progress events with the shared ProgressManager, so the UI knows the steps that children will
 * report. Start and finish of install, uninstall and rollback are logged with a timestamp.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// RunInstaller(true) marks this class as an installer to be run when its assembly is
	/// installed.
	/// </summary>
	[RunInstaller(true)]
	public class JalroRioInstaller : TransactedInstaller
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Children run in the order added. The database step copies web.config from the web
		/// application's physical folder during its language import, so the web application
		/// installer comes first.
		/// </summary>
		public JalroRioInstaller()
		{
			InitializeComponent();
			
			System.Configuration.Install.Installer webApplicationInstaller = new WebApplicationInstaller();
			// The child receives the Context reference that this installer holds at construction
			// time.
			webApplicationInstaller.Context = this.Context;
			this.Installers.Add(webApplicationInstaller);
				
			System.Configuration.Install.Installer databaseInstaller = new DatabaseInstaller();
			databaseInstaller.Context = this.Context;
			this.Installers.Add(databaseInstaller);

			System.Configuration.Install.Installer serviceConfigurationInstaller = new ServiceConfigurationInstaller();
			serviceConfigurationInstaller.Context = this.Context;
			this.Installers.Add(serviceConfigurationInstaller);

			// Last: publishes the reports when the ReportsSupported option is given.
			System.Configuration.Install.Installer reportsInstaller = new ReportsInstaller();
			reportsInstaller.Context = this.Context;
			this.Installers.Add(reportsInstaller);
		}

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

		#region Install
		/// <summary>
		/// Registration runs before the base call, so the events exist before any child starts
		/// reporting progress.
		/// </summary>
		protected override void OnBeforeInstall(IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk install started.");
			this.RegisterInstallProgressEvents();
			base.OnBeforeInstall (savedState);
		}

		protected override void OnAfterInstall(System.Collections.IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk install finished.");
			base.OnAfterInstall (savedState);
		}
		#endregion

		#region Uninstall
		/// <summary>
		/// Only the uninstall events are registered here; the install set is registered only in
		/// OnBeforeInstall.
		/// </summary>
		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk uninstall started.");
			this.RegisterUninstallProgressEvents();
			base.OnBeforeUninstall (savedState);
		}

		protected override void OnAfterUninstall(System.Collections.IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk uninstall finished.");
			base.OnAfterUninstall (savedState);
		}
		#endregion

		#region Rollback
		/// <summary>
		/// Rollback registers no events of its own; DatabaseInstaller.Rollback reports the
		/// uninstall pair.
		/// </summary>
		protected override void OnBeforeRollback(System.Collections.IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk installation rollback started.");
			base.OnBeforeRollback (savedState);
		}

		protected override void OnAfterRollback(System.Collections.IDictionary savedState)
		{
			this.LogMessage("Renridor Help Desk installation rollback finished.");
			base.OnAfterRollback (savedState);
		}
		#endregion

		/// <summary>
		/// Prefixes each log line with the local date and time, e.g. "[&lt;short date&gt; &lt;long
		/// time&gt;] Renridor Help Desk install started.".
		/// </summary>
		public void LogMessage(string message)
		{
			this.Context.LogMessage(TimeStamp + " " + message);
		}
	
		/// <summary>
		/// The date and time come from two separate reads of the local clock. They use the current
		/// culture's short date and long time formats.
		/// </summary>
		public static string TimeStamp
		{
			get	{return "[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "]";}
		}

		/// <summary>
		/// Register the install progress events for User Interface
		/// </summary>
		private void RegisterInstallProgressEvents()
		{
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.InstallingDatabase);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseInstalled);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingDatabaseObjects);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseObjectsCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.InitializingDatabase);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseInitialized);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.AddingDatabaseUser);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseUserAdded);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.AddingBrowserUser);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.BrowserUserAdded);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingStoredProcedures);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.StoredProceduresCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingViews);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.ViewsCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.AllowingDatabaseOwnershipChaining);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseOwnershipChainingAllowed);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.InstallingWebApplication);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationContentCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.RegisterNewServiceDeskToScheduler);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.NewServiceDeskToSchedulerRegistered);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationInstalled);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DestroyingWebApplicationIfExisting);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationDestroyedIfExisted);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingWebControls);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebControlsCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingWebApplicationContent);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.CreatingWebApplicationVirtualDirectory);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationVirtualDirectoryCreated);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.InitializingWebApplicationConfigSettings);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationConfigSettingsInitialized);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.InitializingPermissionsToWriteFiles);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.PermissionsToWriteFilesInitialized);
		}
		
		/// <summary>
		/// Register the uninstall progress events for User Interface
		/// </summary>
		private void RegisterUninstallProgressEvents()
		{
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.UninstallingDatabase);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.DatabaseUninstalled);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.UninstallingReports);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.UninstallingWebApplication);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.WebApplicationUninstalled);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.UnregisterServiceDeskFromScheduler);
			ProgressManager.Get().RegisterProgress(ProgressTypeEnum.ServiceDeskUnregisteredFromScheduler);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
