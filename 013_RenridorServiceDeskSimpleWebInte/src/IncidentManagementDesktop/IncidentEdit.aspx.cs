/*
 * Serves the popup that edits one incident, with a tab for each section the user may read and a
 * toolbar action that turns the saved incident into a knowledge base article. OnInit wires the
 * toolbar and save events, builds the tabs and page views, and attaches the Init and Load
 * handlers. Init checks read permission on incidents; Load keeps service users to their own
 * incidents or those of their business units, then sizes the window and loads data. When a save
 * completes with the send flag set, the incident history is read entry by entry into an HTML
 * article body.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for IncidentEdit.
	/// </summary>
	public class IncidentEdit : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralPopUpEdit GPE;

		/// <summary>
		/// Returns client script that opens this page in a new window for the given incident, with
		/// template and user IDs in the query string. Each side is 1.2 times the configured popup
		/// size, with fractions cut off by the int cast: configured 600 by 500 gives width 720 and
		/// height 600. Note that height takes y and width takes x.
		/// </summary>
		public static string BuildShowPopupScript( long lIncidentID, long lIncidentTemplateID, long lUserID )
		{
			Options options = new Options();

			int x = (int)(options.XSizePopUpWebForm * 1.2);
			int y = (int)(options.YSizePopUpWebForm * 1.2);
		
			StringBuilder sb = new StringBuilder();

			sb.Append( "window.open('../IncidentManagementDesktop/IncidentEdit.aspx" );
			// The key part starts the query string with "?", so the later parameters are joined
			// with "&".
			sb.Append( BuildPrimaryKeyParameter( "?", lIncidentID ) );
			sb.Append( "&IncidentTemplateID=" );
			sb.Append( lIncidentTemplateID );
			sb.Append( "&UserID=" );
			sb.Append( lUserID );
			sb.Append( "', '', 'height=" );	
			sb.Append( y );
			sb.Append( ", width=" );
			sb.Append( x );
			sb.Append( ", toolbar=0, status=0, resizable=1', 1);\n" );

			return sb.ToString();
		}

		void Page_Load(object sender, System.EventArgs e)
		{
			// The ownership check runs only for an existing incident (nonzero key) opened by a
			// service-type user; other user types and a zero key go straight to loading.
			if (PrimaryKey != (long) 0 && UserEntityEnum.Service == Permissions.GetUserType())
			{
				ArrayList alKeys = new ArrayList();

				alKeys.Add( PrimaryKey );

				IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

				IncidentEntity incidentEntity = em.FindEntity(alKeys) as IncidentEntity;

				// A key that finds no incident row sends the user to the unauthorized page;
				// Redirect with true ends the response, so nothing below runs.
				if (0 != incidentEntity.Incident.Rows.Count)
				{
					// The logged user passes at once when they are the incident's service user;
					// otherwise they pass only if the incident's business unit is one of the units
					// they are a member of.
					if (BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID != incidentEntity.Incident[0].ServiceUserID)
					{
						alKeys = new ArrayList();

						alKeys.Add( BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID );

						IEntityManager emu = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);

						UserEntity userEntity = emu.FindEntity(alKeys) as UserEntity;

						bool bFound = false;

						// The member list holds business unit IDs: with units 3 and 7, an incident
						// in unit 7 sets the flag, while one in unit 5 leaves it false and
						// redirects.
						foreach(long lBusinessUnit in userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member))
						{
							if(incidentEntity.Incident[0].BusinessUnitID == lBusinessUnit)
							{
								bFound = true;
							}
						}

						if (!bFound)
						{
							Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
						}
					}
				}
				else
				{
					Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
				}
			}

			// Sizing and data loading run only on the first request, using the same 1.2 factor as
			// the window that BuildShowPopupScript opens.
			if (!IsPostBack)
			{
				PageBase pb = Page as PageBase;

				SetPageSize( (int) (pb.Options.XSizePopUpWebForm * 1.2), (int) (pb.Options.YSizePopUpWebForm * 1.2));
				LoadDataIfNotPostBack( EntityManagerEnum.IncidentEntityManager );
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Handlers are attached and the tabs built before base.OnInit raises Init, so
		/// IncidentEdit_Init's permission check runs after these controls exist. Page views and
		/// their user controls are rebuilt here on every request, because controls loaded in code
		/// must be recreated on each postback to get their view state and events back.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			GPE.GT.SendToKnowledgeBase += new ToolbarEventHandler( GT_SendToKnowledgeBase );
			SaveCompleted += new PopupBaseSaveCompletedEventHandler( IncidentEdit_SaveCompleted );
			
			//Initialize the tab control and general menu
			//
			InitializeEditPopupPageBase( GPE, EntityManagerEnum.IncidentEntityManager );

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
			this.Init += new System.EventHandler(IncidentEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Set by the toolbar handler and read by IncidentEdit_SaveCompleted within the same
		/// request; each request gets a new page object, so the flag starts false every time.
		/// </summary>
		protected bool SendToKnowledgeBase = false;
		
		/// <summary>
		/// Tab captions are added only on the first request, but page views are rebuilt each time.
		/// Each optional tab (notes, work orders, history) needs the matching read permission, and
		/// work orders also need a Professional license.
		/// </summary>
		public void InitializeGeneralEdit()
		{
			Permissions p = new Permissions( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );

			PermissionsEntry notesItemPermissionEntry = p.Get( ItemsEnum.Incident_NoteTab );

			PermissionsEntry workordersItemPermissionEntry = p.Get( ItemsEnum.Incident_WorkOrderTab );

			PermissionsEntry historyItemPermissionEntry = p.Get( ItemsEnum.Incident_IncidentHistoryTab );

			if (!IsPostBack && null != GPE)
			{
				Microsoft.Web.UI.WebControls.Tab tabItem = new Microsoft.Web.UI.WebControls.Tab();

				tabItem.Text = GetLanguageLabel( LanguageLabelEnum.GeneralOverviewTabLabel );

				GPE.TabStripTabItemCollection.Add( tabItem );

				if (notesItemPermissionEntry.Read)
				{
					tabItem = new Microsoft.Web.UI.WebControls.Tab();

					tabItem.Text = GetLanguageLabel( LanguageLabelEnum.GeneralNoteTabLabel );

					GPE.TabStripTabItemCollection.Add( tabItem );
				}

				// The same license and permission test guards the work orders page view below,
				// keeping tabs and views in step.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && workordersItemPermissionEntry.Read)
				{
					tabItem = new Microsoft.Web.UI.WebControls.Tab();

					tabItem.Text = GetLanguageLabel( LanguageLabelEnum.GeneralWorkOrdersTabLabel );

					GPE.TabStripTabItemCollection.Add( tabItem );
				}
				
				if (historyItemPermissionEntry.Read)
				{
					tabItem = new Microsoft.Web.UI.WebControls.Tab();

					tabItem.Text = GetLanguageLabel( LanguageLabelEnum.GeneralHistoryLabel );

					GPE.TabStripTabItemCollection.Add( tabItem );
				}
			}
			
			
			if (null != GPE)
			{
				GPE.MenuType = GeneralMenuType.IncidentEditPopup;
			
				GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentEntityLabelLower;
			
				GPE.StatusBarContentTextNew = LanguageLabelEnum.GeneralPopupEditNewIncidentSatusBarMessagePopup;
			
				GPE.StatusBarContentTextExisting = LanguageLabelEnum.GeneralPopupEditSaveSatusBarMessagePopup;
			
				GPE.ToolbarType = GeneralToolbarType.IncidentEditPopup;
			
				GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
			
				GPE.PageTitle = PageTitle;

				//General tab
				//
				Microsoft.Web.UI.WebControls.PageView pageView = new Microsoft.Web.UI.WebControls.PageView();
			
				System.Web.UI.Control uc = LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentGeneral.ascx" );
			
				pageView.Controls.Add( uc );
			
				GPE.MultiPageControlCollection.Add( pageView );

				//Notes tab
				//
				Microsoft.Web.UI.WebControls.PageView pageViewNote = new Microsoft.Web.UI.WebControls.PageView();
			
				uc = LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentNote.ascx" );
			
				pageViewNote.Controls.Add( uc );

				if (notesItemPermissionEntry.Read)
				{
					GPE.MultiPageControlCollection.Add( pageViewNote );
				}

				//Work Orders Tab
				//
				Microsoft.Web.UI.WebControls.PageView pageViewWorkOrders = new Microsoft.Web.UI.WebControls.PageView();
			
				uc = LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentWorkOrders.ascx" );
			
				pageViewWorkOrders.Controls.Add( uc );

				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && workordersItemPermissionEntry.Read)
				{
					GPE.MultiPageControlCollection.Add( pageViewWorkOrders );
				}

				//History tab
				//
				Microsoft.Web.UI.WebControls.PageView pageViewHistory = new Microsoft.Web.UI.WebControls.PageView();
				uc = LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentHistory.ascx" );
				pageViewHistory.Controls.Add( uc );

				if (historyItemPermissionEntry.Read)
				{
					GPE.MultiPageControlCollection.Add( pageViewHistory );
				}

				// Views the user may read were added first, in the same order as the tabs, so tab
				// N lines up with view N; the remaining views are appended after them so every
				// loaded control still ends up in the collection.
				if(!(GPE.MultiPageControlCollection.Contains(pageViewNote)))
				{
					GPE.MultiPageControlCollection.Add( pageViewNote );
				}

				if(!(GPE.MultiPageControlCollection.Contains(pageViewWorkOrders)))
				{
					GPE.MultiPageControlCollection.Add( pageViewWorkOrders );
				}

				if(!(GPE.MultiPageControlCollection.Contains(pageViewHistory)))
				{
					GPE.MultiPageControlCollection.Add( pageViewHistory );
				}
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			// With no loaded entity an empty title is passed; otherwise the first incident row's
			// title is used, which assumes the entity has at least one row.
			if (null == PopupEntity)
			{
				PerformRequestedOperation( EntityManagerEnum.IncidentEntityManager, GPE, "" );
			}
			else
			{
				string s = ((IncidentEntity) PopupEntity).Incident[0].Title;
				
				PerformRequestedOperation( EntityManagerEnum.IncidentEntityManager, GPE, s );
			}

			base.OnPreRender (e);
		}

		private void GT_SendToKnowledgeBase( Microsoft.Web.UI.WebControls.Toolbar toolbar )
		{
			SendToKnowledgeBase = true;
		}

		/// <summary>
		/// Writes the author part of a heading, HTML encoded, followed by ", " for the timestamp
		/// the caller adds next. Only the first history entry can name two people: if its creator
		/// differs from the service user and the creator ID is not 1, it reads "CreatedByUser on
		/// behalf of ServiceUser, "; with creator ID 1 only the service user is named. Later
		/// entries always name the creator.
		/// </summary>
		private void AddIncidentOwner( bool bFirstHistoryEntry, StringBuilder articleText, IncidentHistoryEntity incidentHistoryEntity )
		{
			if (bFirstHistoryEntry)
			{
				if (incidentHistoryEntity.IncidentHistory[0].CreatedByUserID != incidentHistoryEntity.IncidentHistory[0].ServiceUserID)
				{
					if (1 != incidentHistoryEntity.IncidentHistory[0].CreatedByUserID)
					{
						articleText.Append(HttpUtility.HtmlEncode(incidentHistoryEntity.IncidentHistory[0].CreatedByUser) + " on behalf of " + HttpUtility.HtmlEncode(incidentHistoryEntity.IncidentHistory[0].ServiceUser));
					}
					else
					{
						articleText.Append(HttpUtility.HtmlEncode(incidentHistoryEntity.IncidentHistory[0].ServiceUser));
					}
				}
				else
				{
					articleText.Append(HttpUtility.HtmlEncode(incidentHistoryEntity.IncidentHistory[0].CreatedByUser));
				}
			}
			else
			{
				articleText.Append(HttpUtility.HtmlEncode(incidentHistoryEntity.IncidentHistory[0].CreatedByUser));
			}

			articleText.Append(", ");
		}

		/// <summary>
		/// Runs after a save and does nothing unless the toolbar's send action set the flag in this
		/// request. It reloads the saved incident by the ID passed in and creates a new approved
		/// knowledge base item titled like the incident, with a body built from its history.
		/// </summary>
		private void IncidentEdit_SaveCompleted( long lEntityID )
		{
			if (SendToKnowledgeBase)
			{
				IEntityManager emIncident =
					BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

				ArrayList alIncidentKeys = new ArrayList();

				alIncidentKeys.Add( lEntityID );

				IncidentEntity incidentEntity = (IncidentEntity) emIncident.FindEntity( alIncidentKeys );

				// emIncident holds the knowledge base manager from here on, so the CreateEntity
				// call at the end saves the article, not an incident.
				emIncident = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);

				KnowledgeBaseItemEntity knowledgeBaseItemEntity = (KnowledgeBaseItemEntity) emIncident.CreateEmptyEntity();

				// One item row is created with approved and version set to 1, created by the
				// logged user, in folder 0; body and title are filled in after the loop.
				knowledgeBaseItemEntity.AddKnowledgeBaseItemRow( 
						0,                    //@knowledgeBaseItemID
						"",                   //@approvedOn
						"",                   //@approvedUser
						1,                    //@approved
						1,                    //@versionID
						"",                   //@permissionsRaw
						BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID,                    //@createdBy
						0                     //@knowledgeBaseFolderID
					);

				StringBuilder sbArticleText = new StringBuilder();

				string sPreviousText = "";

				bool bFirstHistoryEntry = true;

				// History IDs are processed in the order this list returns them, and each entry
				// becomes one paragraph.
				ArrayList alHistory = incidentEntity.GetChildEntity( ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory );

				IEntityManager emHistory = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

				IEntityManager emAttachment = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);

				foreach(long IncidentHistoryID in alHistory)
				{
					alIncidentKeys = new ArrayList();

					alIncidentKeys.Add( IncidentHistoryID );

					IncidentHistoryEntity incidentHistoryEntity = (IncidentHistoryEntity) emHistory.FindEntity( alIncidentKeys );

					sbArticleText.Append( "<p>" );

					string sDescription = incidentHistoryEntity.IncidentHistory[0].Description.Trim();

					string sResolution = incidentHistoryEntity.IncidentHistory[0].Resolution.Trim();

					// A description is written only for the first entry or when it differs from
					// the last one seen, so repeated descriptions appear once: for descriptions
					// "A", "A", "B" the second entry adds at most its resolution. sPreviousText
					// takes the new value even when it is empty.
					if (bFirstHistoryEntry || sPreviousText != sDescription)
					{
						sPreviousText = sDescription;

						// The bold heading is the author, then ModifiedOn. The text is HTML
						// encoded first and only then are CRLF pairs turned into <br>, so those
						// tags are the only markup that comes from the text.
						if ("" != sDescription)
						{
							sbArticleText.Append( "<b>Description - " );

							AddIncidentOwner( bFirstHistoryEntry, sbArticleText, incidentHistoryEntity );

							sbArticleText.Append(incidentHistoryEntity.IncidentHistory[0].ModifiedOn.ToString());

							sbArticleText.Append("</b><br>");

							sbArticleText.Append( HttpUtility.HtmlEncode(sDescription).Replace("\r\n", "<br>") );
						}

						if ("" != sResolution)
						{
							// Closes the description paragraph and opens a new one for the
							// resolution; with no description the resolution stays in the entry's
							// opening paragraph.
							if ("" != sDescription)
							{
								sbArticleText.Append( "</p>" );
								sbArticleText.Append( "<p>" );
							}
							sbArticleText.Append( "<b>Resolution - " );

							AddIncidentOwner( bFirstHistoryEntry, sbArticleText, incidentHistoryEntity );

							sbArticleText.Append(incidentHistoryEntity.IncidentHistory[0].ModifiedOn.ToString());

							sbArticleText.Append("</b><br>");

							sbArticleText.Append( HttpUtility.HtmlEncode(sResolution).Replace("\r\n", "<br>") );
						}
					}
					else if ("" != sResolution)
					{
						sbArticleText.Append( "<b>Resolution - " );

						AddIncidentOwner( bFirstHistoryEntry, sbArticleText, incidentHistoryEntity );

						sbArticleText.Append(incidentHistoryEntity.IncidentHistory[0].ModifiedOn.ToString());

						sbArticleText.Append("</b><br>");

						sbArticleText.Append( HttpUtility.HtmlEncode(sResolution).Replace("\r\n", "<br>") );
					}

					// An entry with neither description nor resolution still leaves an empty
					// paragraph.
					sbArticleText.Append( "</p>" );

					// Only the attachment IDs are added to the item's attachment list; the
					// attachment rows are read just to get those IDs.
					if (incidentHistoryEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment).Count > 0)
					{
						AttachmentEntity  attachmentEntity = 
							(AttachmentEntity) emAttachment.FindEntity( incidentHistoryEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment) );

						foreach(AttachmentDataSet.AttachmentRow Attachment in
							    attachmentEntity.Attachment.Rows)
						{
							knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment).Add(Attachment.AttachmentID);
						}
					}
					// From the second entry on, AddIncidentOwner names only the creator and each
					// description is compared with the previous one.
					bFirstHistoryEntry = false;
				}

				knowledgeBaseItemEntity.KnowledgeBaseItem[0].Body = sbArticleText.ToString();

				knowledgeBaseItemEntity.KnowledgeBaseItem[0].Title = incidentEntity.Incident[0].Title;

				emIncident.CreateEntity( knowledgeBaseItemEntity );
			}
		}

		/// <summary>
		/// Blocks users without read permission on incidents; the redirect ends the response before
		/// Load runs.
		/// </summary>
		private void IncidentEdit_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permissionEntry = Permissions.Get( ItemsEnum.Incident );

			if (!permissionEntry.Read)
			{
				Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
			}
		}
	}
}
