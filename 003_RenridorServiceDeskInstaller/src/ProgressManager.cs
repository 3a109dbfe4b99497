using System;
using System.Collections;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Collects the progress of one install or uninstall run for the user interface. The run first
	/// registers the steps it expects; each reported step raises ProgressReport with the share of
	/// the registered steps reported so far. Steps that were not registered are passed on with the
	/// share unchanged.
	/// </summary>
	public class ProgressManager
	{
		private static ProgressManager _progressManager;
		private ArrayList _registeredSteps = new ArrayList();
		private ArrayList _reportedSteps = new ArrayList();

		public event InstallerProgressEventHandler ProgressReport;

		private ProgressManager()
		{
		}

		public static ProgressManager Get()
		{
			if (_progressManager == null)
			{
				_progressManager = new ProgressManager();
			}
			return _progressManager;
		}

		/// <summary>
		/// Starts a new run: the registered steps, the reported steps and the listeners are dropped.
		/// </summary>
		public static void Reset()
		{
			_progressManager = new ProgressManager();
		}

		public void RegisterProgress(ProgressTypeEnum progressType)
		{
			if (!_registeredSteps.Contains(progressType))
			{
				_registeredSteps.Add(progressType);
			}
		}

		public void ReportProgress(ProgressTypeEnum progressType)
		{
			if (_registeredSteps.Contains(progressType) && !_reportedSteps.Contains(progressType))
			{
				_reportedSteps.Add(progressType);
			}
			int percent = 0;
			if (_registeredSteps.Count > 0)
			{
				percent = _reportedSteps.Count * 100 / _registeredSteps.Count;
			}
			if (ProgressReport != null)
			{
				ProgressReport(this, new InstallerProgressEventArgs(progressType.ToString(), percent));
			}
		}
	}
}
