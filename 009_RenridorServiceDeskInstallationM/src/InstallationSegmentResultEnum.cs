/*
 * Lists the five responses a segment hands to InstallationManager.InstallationSegmentResponse,
 * plus delegate types that carry a response or a segment event.
 */
namespace Renridor.ServiceDesk.InstallationManager
{
	/// <summary>
	/// Summary description for InstallationSegmentResultEnum.
	/// </summary>
	public enum InstallationSegmentResultEnum
	{
		Back=0,
		Next=1, 
		Finish=2, 
		Cancel=3, 
		Skip=4
	}

	public delegate void ResponseDelegate(InstallationSegmentResultEnum result);

	public delegate void InstallationSegmentEventHandler(object sender, InstallationSegmentEventArgs e);
}
