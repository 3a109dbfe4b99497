using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents of the logged user's groups by group: the panel by category with the tree of
	/// IncidentByGroup, whose chosen node selects the incidents of its group.
	/// </summary>
	public class IncidentsByGroup : IncidentsByCategory
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.IncidentByGroup;
		}

		/// <summary>
		/// The find of the panel by category, with the chosen node's ID and its mask moved from the
		/// category to the group.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			return MoveTreeEntityID( base.GetGridFindEntityData(), "GroupID" );
		}
	}
}
