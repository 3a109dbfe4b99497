/*
 * Holds the file name of the scheduler configuration, read from the assembly folder.
 */
namespace Renridor.ServiceDesk.Scheduler
{
	internal class Constants
	{
		public static string SchedulerServiceConfigurationFile = "schedulerConfiguration.xml";

		public Constants()
		{
		}
	}
}
