using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents assigned to the logged user, by status: the panel by status with the tree
	/// of ServiceDeskIncidents, which counts the user's incidents by status.
	/// </summary>
	public class MyIncidents : IncidentsByStatus
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.ServiceDeskIncidents;
		}

		/// <summary>
		/// The find of the panel by status, with the logged user as the assignee, and the incidents
		/// of other groups kept, as the tree counts them.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			FindEntityData fed = base.GetGridFindEntityData();

			IncidentDataSet.IncidentRow incident = ( fed.Entity as IncidentEntity ).Incident[0];
			IncidentDataSet.IncidentRow mask = ( fed.EntityMask as IncidentEntity ).Incident[0];

			incident.AssigneeID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
			mask.AssigneeID = 1;

			fed.FindFilter.Remove( enumFindEntity.IncidentsOfMyGroups );

			return fed;
		}
	}
}
