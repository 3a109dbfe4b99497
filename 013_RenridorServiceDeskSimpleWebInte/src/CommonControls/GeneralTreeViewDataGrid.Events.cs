using System.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public partial class GeneralTreeViewDataGrid
	{
		/// <summary>
		/// Each bound row gets the grid's standard look and opens its entity in the popup of
		/// PathSetupStandardDataGrid, as in DesktopGeneralDataGrid.
		/// </summary>
		private void DesktopDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			this.DesktopDataGridBase.SetupStandardDataGrid(this.PathSetupStandardDataGrid, "", GGT, e);
		}
	}
}
