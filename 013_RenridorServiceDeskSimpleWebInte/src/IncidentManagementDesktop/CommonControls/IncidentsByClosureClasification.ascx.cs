using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The incidents of the logged user's groups by closure classification: the panel by category
	/// with the tree of IncidentByClosureClassification, whose chosen node selects the incidents
	/// of its closure classification.
	/// </summary>
	public class IncidentsByClosureClasification : IncidentsByCategory
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.IncidentByClosureClassification;
		}

		/// <summary>
		/// The find of the panel by category, with the chosen node's ID and its mask moved from the
		/// category to the closure classification.
		/// </summary>
		public override FindEntityData GetGridFindEntityData()
		{
			return MoveTreeEntityID( base.GetGridFindEntityData(), "ClosureClassificationID" );
		}
	}
}
