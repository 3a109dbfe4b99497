namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	/// <summary>
	/// Toolbar button of the grid and popup toolbars. It carries client attributes (the onclick
	/// script written before the postback) and the enabled state of its base button, so the
	/// toolbars can hand it on wherever a ToolbarButton is read back.
	/// </summary>
	public class ToolbarExtendedButton : Microsoft.Web.UI.WebControls.ToolbarButton
	{
	}
}
