using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents of the logged user's groups by service: the panel by category with the tree
	/// of IncidentByService, whose chosen node selects the incidents of its service.
	/// </summary>
	public class IncidentsBySLA : IncidentsByCategory
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.IncidentByService;
		}

		/// <summary>
		/// The find of the panel by category, with the chosen node's ID and its mask moved from the
		/// category to the service.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			return MoveTreeEntityID( base.GetGridFindEntityData(), "ServiceID" );
		}
	}
}
