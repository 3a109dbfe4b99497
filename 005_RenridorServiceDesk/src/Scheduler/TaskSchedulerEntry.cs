/*
 * Identifies one configured task, either by a trigger URL or by an assembly path and class name.
 * TaskScheduler uses Compare to keep earlier entry objects when the configuration is reloaded.
 */
using System;

namespace Renridor.ServiceDesk.Scheduler
{
	internal class TaskSchedulerEntry
	{
		public string TriggerUrl = "";
		public string AssemblyPath = "";
		public string ClassName = "";

		public TaskSchedulerEntry(string strTriggerUrl)
		{
			TriggerUrl = strTriggerUrl.Trim();
		}

		public TaskSchedulerEntry(string strAssemblyPath, string strClassName)
		{
			// Lowercasing lets paths that differ only in case match in Compare; a null argument
			// throws.
			AssemblyPath = strAssemblyPath.ToLower().Trim();
			ClassName = strClassName.Trim();
		}

		public bool Compare(TaskSchedulerEntry taskSchedulerEntry)
		{
			if( TriggerUrl == taskSchedulerEntry.TriggerUrl &&
				AssemblyPath == taskSchedulerEntry.AssemblyPath &&
				ClassName == taskSchedulerEntry.ClassName )	
				return true;
			return false;
		}
	}
}
