namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	/// <summary>
	/// Tree of the desktops' left views (GeneralTreeView). It is the tree view of the web
	/// controls: Nodes, SelectedNodeIndex as an index path ("0.2") and SelectedIndexChange.
	/// </summary>
	public class TreeViewBase : Microsoft.Web.UI.WebControls.TreeView
	{
	}
}
