using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace Renridor.ServiceDesk.Scheduler
{
	public class SchedulerService : System.ServiceProcess.ServiceBase
	{
		private System.Diagnostics.EventLog _eventLog = null;
		private TaskScheduler _taskScheduler = null;
		private Thread _serverThread = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SchedulerService()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Create the source, if it does not already exist.
			if(!EventLog.SourceExists("SchedulerService"))
			{
				// Creating an event source needs administrative rights. The installer runs the
				// service as LocalSystem, which has them.
				EventLog.CreateEventSource("SchedulerService", "Renridor.HelpDesk");
			}
			_eventLog = new EventLog("Renridor.HelpDesk");
			_eventLog.Source = "SchedulerService";

			_taskScheduler = new TaskScheduler(_eventLog);
		}

		// The main entry point for the process
		static void Main()
		{
			System.ServiceProcess.ServiceBase[] ServicesToRun;
	
			ServicesToRun = new System.ServiceProcess.ServiceBase[] { new SchedulerService() };

			System.ServiceProcess.ServiceBase.Run(ServicesToRun);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// SchedulerService
			//
			this.ServiceName = "Renridor Help Desk Scheduler";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		protected override void OnStart(string[] args)
		{
			// Execute loops until Stop is called, so it gets its own thread and OnStart can return
			// to the service control manager promptly.
			_serverThread = new Thread(new ThreadStart(_taskScheduler.Execute));
			_serverThread.Start();
		}
 
		protected override void OnStop()
		{
			// Stop only sets a flag, and Join waits for the loop to see it, which is within about
			// a second. Trigger threads that are already running are not joined.
			_taskScheduler.Stop();
			_serverThread.Join();
		}
	}
}
