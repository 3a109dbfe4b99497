using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents assigned to the logged user, by status: the panel by category with the tree
	/// of ServiceDeskIncidents, which counts the user's incidents by status.
	/// </summary>
	public class MyIncidents : IncidentsByCategory
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.ServiceDeskIncidents;
		}

		/// <summary>
		/// The find of the panel by category, with the chosen node's ID and its mask moved from
		/// the category to the status, the logged user as the assignee, and the incidents of
		/// other groups kept, as the tree counts them.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			FindEntityData fed = base.GetGridFindEntityData();

			IncidentDataSet.IncidentRow incident = ( fed.Entity as IncidentEntity ).Incident[0];
			IncidentDataSet.IncidentRow mask = ( fed.EntityMask as IncidentEntity ).Incident[0];

			incident.IncidentStatusID = incident.IncidentCategoryID;
			mask.IncidentStatusID = mask.IncidentCategoryID;
			incident.IncidentCategoryID = 0;
			mask.IncidentCategoryID = 0;

			incident.AssigneeID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
			mask.AssigneeID = 1;

			fed.FindFilter.Remove( enumFindEntity.IncidentsOfMyGroups );

			return fed;
		}
	}
}
