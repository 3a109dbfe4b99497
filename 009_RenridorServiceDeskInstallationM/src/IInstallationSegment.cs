namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// IInstalationSegment describe any UI that define an installation step
	/// </summary>
	interface IInstallationSegment
	{
		/// <summary>
		/// On Next, Back and Skip the manager starts the new segment before finishing the old one.
		/// </summary>
		void SegmentRun();
		void SegmentFinish();
		
		// response
		void GoBack();
		void GoNext();
		void GoFinish();
		void GoCancel();
		void GoSkip();
	}
}
