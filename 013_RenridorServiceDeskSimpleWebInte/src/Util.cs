namespace Renridor.ServiceDesk.SimpleWebInterface
{
	/// <summary>
	/// Path helpers of the web interface.
	/// </summary>
	public class Util
	{
		/// <summary>
		/// The web interface's root as seen from a desktop page (the desktops are one folder
		/// down), so the folders of the root are reached by appending their name.
		/// </summary>
		public static string GetSimpleWebInterfaceRelativeDesktopLocation
		{
			get
			{
				return "../";
			}
		}
	}
}
