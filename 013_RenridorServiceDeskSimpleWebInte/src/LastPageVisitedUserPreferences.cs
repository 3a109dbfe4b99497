namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System.Web;

	/// <summary>
	/// Summary description for LastPageVisitedUserPreferences.
	/// </summary>
	public class LastPageVisitedUserPreferences
  {
    // Define variables for last page visited
    public DesktopEnum Desktop;
  }
}
