/*
 * Base page for popup editors that load one entity by primary key. A derived page calls Initialize
 * to choose the entity manager before OnLoad runs. On the first request, OnLoad reads the
 * PrimaryKey query parameter and, when it is non-zero, fetches the entity into PopupEntity.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Infragistics.WebUI.UltraWebNavigator;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class PopupEditBase : PopupBase
	{
		public EntityManagerEnum EntityManagerType = EntityManagerEnum.None;

		#region Enums

		private enum ParametersEnum
		{
			PrimaryKey
		}

		#endregion
		
		protected override void OnLoad( EventArgs e )
		{
			if( !IsPostBack )
			{
				string strPrimaryKey = Request.QueryString[ParametersEnum.PrimaryKey.ToString()];
				// A missing or empty parameter means key 0, which skips the lookup.
				if( null == strPrimaryKey || "" == strPrimaryKey )
				{
					PrimaryKey = 0;
				}
				else
				{
					PrimaryKey = Int64.Parse( strPrimaryKey );
				}

				if( 0 != this.PrimaryKey )
				{
					IBusinessService boBusinessService = BusinessFactory.CreateService();
					IEntityManager itemEntityManager = boBusinessService.CreateEntityManager( this.EntityManagerType );
					ArrayList primaryKeys = new ArrayList();
					primaryKeys.Add( this.PrimaryKey );
					PopupEntity = itemEntityManager.FindEntity( primaryKeys );
				}
			}

			// base.OnLoad raises the Load event only after this point, so derived Page_Load
			// handlers already see PopupEntity.
			base.OnLoad( e );
		}

		public void Initialize( EntityManagerEnum entityManagerEnum )
		{
			this.EntityManagerType = entityManagerEnum;
		}

		public void AddGeneralControls( GeneralMenu generalMenu, GeneralToolbar generalToolbar )
		{
			// The menu and toolbar are registered under the MainMenu and MainToolbar names.
			this.GeneralControlsContainer.Set( GeneralControlsEnum.MainMenu.ToString(), generalMenu );
			this.GeneralControlsContainer.Set( GeneralControlsEnum.MainToolbar.ToString(), generalToolbar );
		}
	}
}
