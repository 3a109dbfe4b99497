using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents of the logged user's groups by origin: the panel by category with the tree
	/// of IncidentByOrigin, whose chosen node selects the incidents of its origin.
	/// </summary>
	public class IncidentsByOrigin : IncidentsByCategory
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.IncidentByOrigin;
		}

		/// <summary>
		/// The find of the panel by category, with the chosen node's ID and its mask moved from the
		/// category to the origin.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			return MoveTreeEntityID( base.GetGridFindEntityData(), "IncidentOriginID" );
		}
	}
}
