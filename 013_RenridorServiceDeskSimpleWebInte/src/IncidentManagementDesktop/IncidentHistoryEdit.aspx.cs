/*
 * Serves the popup that edits one incident history entry, with a single general tab holding the
 * history user control. OnInit builds that tab and view and attaches the Init permission check and
 * the Load handler. Load lets a service user open an existing entry only when its parent incident
 * is assigned to them, then sizes the window and loads data on the first request. OnPreRender
 * passes the entry's title, or an empty string when nothing is loaded, to
 * PerformRequestedOperation.
 */
using System;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for IncidentHistoryEdit.
	/// </summary>
	public class IncidentHistoryEdit : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralPopUpEdit GPE;
		
		void Page_Load(object sender, System.EventArgs e)
		{
			// Unlike the incident popup there is no business unit fallback: a service user must be
			// the parent incident's service user, and a missing entry or missing incident
			// redirects as well.
			if (PrimaryKey != (long) 0 && UserEntityEnum.Service == Permissions.GetUserType())
			{
				ArrayList alKeys = new ArrayList();

				alKeys.Add( PrimaryKey );

				IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

				IncidentHistoryEntity incidentHistoryEntity = em.FindEntity(alKeys) as IncidentHistoryEntity;

				if (0 != incidentHistoryEntity.IncidentHistory.Rows.Count)
				{
					alKeys = new ArrayList();

					// The entry's IncidentID is the key for loading the parent incident whose
					// service user is compared.
					alKeys.Add( incidentHistoryEntity.IncidentHistory[0].IncidentID );

					IEntityManager em2 = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

					IncidentEntity incidentEntity = em2.FindEntity(alKeys) as IncidentEntity;

					if (0 != incidentEntity.Incident.Rows.Count)
					{
						if (BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID != incidentEntity.Incident[0].ServiceUserID)
						{
							Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
						}
					}
					else
					{
						Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
					}
				}
				else
				{
					Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
				}
			}

			if (!IsPostBack)
			{
				PageBase pb = Page as PageBase;

				// Only the width gets the 1.2 factor: configured 600 by 500 gives 720 by 500.
				SetPageSize( (int) (pb.Options.XSizePopUpWebForm * 1.2), pb.Options.YSizePopUpWebForm );

				LoadDataIfNotPostBack( EntityManagerEnum.IncidentHistoryEntityManager );
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//Initialize the tab control and general menu
			//
			InitializeEditPopupPageBase( GPE, EntityManagerEnum.IncidentHistoryEntityManager );

			//Tab components
			//
			InitializeGeneralEdit();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(IncidentHistoryEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public void InitializeGeneralEdit()
		{
			// The tab caption is added only on the first request, while the page view and its user
			// control are created every time so the control exists again on each postback.
			if (!IsPostBack)
			{
				Microsoft.Web.UI.WebControls.Tab tabItem = new Microsoft.Web.UI.WebControls.Tab();

				tabItem.Text = GetLanguageLabel( LanguageLabelEnum.IncidentHistoryGeneralLabel );

				if (null != GPE)
				{
					GPE.TabStripTabItemCollection.Add( tabItem );
				}
			}
			
			if (null != GPE)
			{
				GPE.MenuType = GeneralMenuType.IncidentHistoryEditPopup;
			
				GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentEntityLabelLower;
			
				GPE.StatusBarContentTextNew = LanguageLabelEnum.GeneralPopupEditNewIncidentSatusBarMessagePopup;
			
				GPE.StatusBarContentTextExisting = LanguageLabelEnum.GeneralPopupEditSaveSatusBarMessagePopup;
			
				GPE.ToolbarType = GeneralToolbarType.IncidentHistoryEditPopup;
			
				GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
			
				// PageTitle is handed on only when the page markup supplies it.
				if (null != PageTitle)
				{
					GPE.PageTitle = PageTitle;
				}

				Microsoft.Web.UI.WebControls.PageView pageView = new Microsoft.Web.UI.WebControls.PageView();
			
				System.Web.UI.Control uc = LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentHistoryGeneral.ascx" );
			
				pageView.Controls.Add( uc );
			
				GPE.MultiPageControlCollection.Add( pageView );
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (null == PopupEntity)
			{
				PerformRequestedOperation( EntityManagerEnum.IncidentHistoryEntityManager, GPE, "" );
			}
			else
			{
				// Assumes a loaded entity has at least one history row.
				string s = ((IncidentHistoryEntity) PopupEntity).IncidentHistory[0].Title;

				PerformRequestedOperation( EntityManagerEnum.IncidentHistoryEntityManager, GPE, s );
			}

			base.OnPreRender (e);
		}

		/// <summary>
		/// Read permission on incidents as a whole, not on history, gates this page.
		/// </summary>
		private void IncidentHistoryEdit_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permissionEntry = Permissions.Get( ItemsEnum.Incident );

			if (!permissionEntry.Read)
			{
				Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
			}
		}
	}
}
