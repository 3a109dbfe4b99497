using System;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The work orders assigned to the logged user: the work orders list held at its "assigned to
	/// me" view.
	/// </summary>
	public class MyWorkOrders : WorkOrders
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			DGDG.AssignedViewFilterDropDownList.SelectedIndex = 1;
			DGDG.IsAssignedViewFilterVisible = false;
		}
	}
}
