/*
 * Renders a read-only view of one incident for display inside the print preview frame. The Init
 * handler turns away users without read access to incidents. Page_Load localizes the field
 * captions on every request, and on the first request loads the incident named by the PrimaryKey
 * query value. LoadData then shows each field, with its caption, only when the logged-in user has
 * read permission for it. SLA, service and business unit also require a Professional license. If
 * no incident is found, the response is replaced with a plain message.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
	public class ViewIncidentFrame : PageBase
    {
        #region GUI Controls

        protected Label TitleLabel;
        protected Label BusinessUnitLabel;
        protected Label ServiceLabel;
        protected Label ServiceLevelLabel;
        protected Label AssigneeGroupLabel;
        protected Label AssigneePersonLabel;
        protected Label ServiceUserLabel;
        protected Label StatusLabel;
        protected Label PriorityLabel;
        protected Label SLALabel;
        protected Label IncidentCategoryLabel;
        protected Label OriginLabel;
		protected System.Web.UI.WebControls.Label HistoryLabel;
        protected Label ClosureClassificationLabel;

        protected TextBox TitleTextBox;
        protected TextBox BusinessUnitTextBox;
        protected TextBox ServiceTextBox;
        protected TextBox AssigneeGroupTextBox;
        protected TextBox StatusTextBox;
        protected TextBox PriorityTextBox;
        protected TextBox OriginTextBox;
        protected TextBox IncidentCategoryTextBox;
        protected TextBox ClosureClassificationTextBox;

        
        /// <summary>
        /// These lookup controls only display a linked name here, because LoadData configures them
        /// with edit-page paths and false flags.
        /// </summary>
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceUserFindSingleEntity;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity AssigneePersonFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SLAFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceLevelFindSingleEntity;
		/// <summary>
		/// Shows the incident's conversation history. Its SetDataSource result decides whether the
		/// history caption is shown.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ConversationHistory CH;

		#endregion

		#region class functionality

		/// <summary>
		/// Returns this page's path with the key as a query parameter, and skips the application
		/// path when it is "/" to avoid a double slash.
		/// </summary>
		public static string BuildLoadFrameURL(long lPrimarykey)
		{
			StringBuilder sb = new StringBuilder();

			if("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}
			sb.Append("/Printing/ViewIncidentFrame.aspx");
			sb.Append(PopupBase.BuildPrimaryKeyParameter("?", lPrimarykey));

			return sb.ToString();
		}

		#endregion
	
		#region event handlers

        /// <summary>
        /// The captions are assigned before the IsPostBack check, so they are set again on
        /// postbacks as well.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
			//localization

			TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.Title);
			ServiceUserLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceUser);
			StatusLabel.Text =  GetLanguageLabel(LanguageLabelEnum.Status);
			PriorityLabel.Text =  GetLanguageLabel(LanguageLabelEnum.Priority);
			AssigneeGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.group_);
			AssigneePersonLabel.Text = GetLanguageLabel(LanguageLabelEnum.AssigneeName);
			BusinessUnitLabel.Text = GetLanguageLabel(LanguageLabelEnum.BusinessUnit);
			ServiceLabel.Text = GetLanguageLabel(LanguageLabelEnum.Service);
			ServiceLevelLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLevel);
			SLALabel.Text = GetLanguageLabel(LanguageLabelEnum.SLA);
			IncidentCategoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentCategory); 
			OriginLabel.Text = GetLanguageLabel(LanguageLabelEnum.Origin);
			ClosureClassificationLabel.Text = GetLanguageLabel(LanguageLabelEnum.ClosureClassification);
			HistoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.History);
			//localization end

            if (false == IsPostBack)
            {
				// The entity manager is created before the key is checked, so it is created even
				// when no lookup follows.
				IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
				string strPrimaryKey = Request.QueryString["PrimaryKey"];
				if((null != strPrimaryKey) && (string.Empty != strPrimaryKey))
				{
					// A non-numeric PrimaryKey makes long.Parse throw. A missing or empty key
					// leaves the controls blank.
					long lPrimaryKey = long.Parse(strPrimaryKey);
					// Key 0 is taken to mean an incident that has not been saved yet, and it gets
					// the "needs to be saved first" message instead of a lookup.
					if(0 != lPrimaryKey)
					{
						ArrayList primaryKeyArray = new ArrayList();
						primaryKeyArray.Add(lPrimaryKey);
						IncidentEntity entity = entityManager.FindEntity(primaryKeyArray) as IncidentEntity;
						// An empty Incident table means no incident has this key, and this
						// produces the "not available" message.
						if(0 != entity.Incident.Rows.Count)
						{
							LoadData(entity);
						}
						else
						{
							PrintRequestedIncidentNotAvailable();
						}
					}
					else
					{
						PrintRequestedIncidentNotCreated();
					}
				}
			}
		}

        /// <summary>
        /// Every field reads row 0 of entity.Incident, which Page_Load has already checked to be
        /// non-empty. Each block fetches a PermissionsEntry for one item and sets the value control
        /// and its caption to the same visibility, so a hidden field never leaves an orphaned
        /// caption.
        /// </summary>
        private void LoadData(IncidentEntity entity)
        {
			// The title is always shown and has no permission check.
			this.TitleTextBox.Text = entity.Incident[0].Title; 

			//////////////Permissions
			Permissions userPermissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

			//Group name
			PermissionsEntry entry = userPermissions.Get(ItemsEnum.AssigneeGroup);
			if(true == entry.Read)
			{
				AssigneeGroupTextBox.Visible = true;
				AssigneeGroupLabel.Visible = true;
				this.AssigneeGroupTextBox.Text = entity.Incident[0].GroupName; 
			}
			else
			{
				AssigneeGroupTextBox.Visible = false;
				AssigneeGroupLabel.Visible = false;
			}
			
			//Assignee
			entry = userPermissions.Get(ItemsEnum.AssigneePerson);
			if(true == entry.Read)
			{
				AssigneePersonFindSingleEntity.EntityID = entity.Incident[0].AssigneeID;
				AssigneePersonFindSingleEntity.Text = entity.Incident[0].Assignee;
				AssigneePersonFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None
					,"../AdministrationDesktop/UserEdit.aspx"
					,false
					,false);	

				AssigneePersonFindSingleEntity.Visible = true;
				AssigneePersonLabel.Visible = true;
			}
			else
			{
				AssigneePersonFindSingleEntity.Visible = false;
				AssigneePersonLabel.Visible = false;
			}

			//Incident SLA
			entry = userPermissions.Get(ItemsEnum.SLA);
			// The SLA is shown only when both conditions hold, for example a Professional license
			// but no SLA read right hides it.
			if((LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType) && (true == entry.Read))
			{
				SLAFindSingleEntity.EntityID = entity.Incident[0].SLAID;
				SLAFindSingleEntity.Text = entity.Incident[0].SLAName;
				SLAFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None
					,"../AdministrationDesktop/SLAEdit.aspx"
					,false
					,false);		
				
				SLAFindSingleEntity.Visible = true;
				SLALabel.Visible = true;
			}
			else
			{
				SLAFindSingleEntity.Visible = false;
				SLALabel.Visible = false;
			}

			//Service level
			entry = userPermissions.Get(ItemsEnum.ServiceLevel);
			if(true == entry.Read)
			{
				ServiceLevelFindSingleEntity.EntityID = entity.Incident[0].ServiceLevelID;
				ServiceLevelFindSingleEntity.Text = entity.Incident[0].ServiceLevelName;
				ServiceLevelFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None
					,"../AdministrationDesktop/ServiceLevelEdit.aspx"
					,false
					,false);	
		
				ServiceLevelFindSingleEntity.Visible = true;
				ServiceLevelLabel.Visible = true;
			}
			else
			{
				ServiceLevelFindSingleEntity.Visible = false;
				ServiceLevelLabel.Visible = false;
			}
			//Category
			entry = userPermissions.Get(ItemsEnum.IncidentCategory);
			if(true == entry.Read)
			{
				IncidentCategoryLabel.Visible = true;
				IncidentCategoryTextBox.Visible = true;
				IncidentCategoryTextBox.Text = entity.Incident[0].IncidentCategoryName;
			}
			else
			{
				IncidentCategoryLabel.Visible = false;
				IncidentCategoryTextBox.Visible = false;
			}

			//Service
			entry = userPermissions.Get(ItemsEnum.Service);
			// Service is shown only when the license is Professional and the user has read access
			// to it.
			if((LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType) && (true == entry.Read))
			{
				ServiceLabel.Visible = true;
				ServiceTextBox.Visible = true;
				ServiceTextBox.Text = entity.Incident[0].ServiceName;
			}
			else
			{
				ServiceLabel.Visible = false;
				ServiceTextBox.Visible = false;
			}

			//Business Unit
			entry = userPermissions.Get(ItemsEnum.BusinessUnit);
			// Business unit is shown only when the license is Professional and the user has read
			// access to it.
			if((LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType) && (true == entry.Read))
			{
				BusinessUnitLabel.Visible = true;
				BusinessUnitTextBox.Visible = true;
				BusinessUnitTextBox.Text = entity.Incident[0].BusinessUnitName;
			}
			else
			{
				BusinessUnitLabel.Visible = false;
				BusinessUnitTextBox.Visible = false;
			}

			//Closure
			entry = userPermissions.Get(ItemsEnum.ClosureClassification);
			if(true == entry.Read)
			{
				ClosureClassificationLabel.Visible = true;
				ClosureClassificationTextBox.Visible = true;
				ClosureClassificationTextBox.Text = entity.Incident[0].ClosureClassificationName;
			}
			else
			{
				ClosureClassificationLabel.Visible = false;
				ClosureClassificationTextBox.Visible = false;
			}


			//Origin
			entry = userPermissions.Get(ItemsEnum.IncidentOrigin);
			if(true == entry.Read)
			{
				OriginLabel.Visible = true;
				OriginTextBox.Visible = true;
				OriginTextBox.Text = entity.Incident[0].IncidentOriginName;
			}
			else
			{
				OriginLabel.Visible = false;
				OriginTextBox.Visible = false;
			}

			//Status
			entry = userPermissions.Get(ItemsEnum.IncidentStatus);
			if(true == entry.Read)
			{
				StatusLabel.Visible = true;
				StatusTextBox.Visible = true;
				StatusTextBox.Text = entity.Incident[0].IncidentStatusName;
			}
			else
			{
				StatusLabel.Visible = false;
				StatusTextBox.Visible = false;
			}

			//Priority
			entry = userPermissions.Get(ItemsEnum.Priority);
			if(true == entry.Read)
			{
				PriorityLabel.Visible = true;
				PriorityTextBox.Visible = true;
				PriorityTextBox.Text = entity.Incident[0].PriorityName;
			}
			else
			{
				PriorityLabel.Visible = false;
				PriorityTextBox.Visible = false;
			}

			//Service User
			entry = userPermissions.Get(ItemsEnum.ServiceUser);
			if(true == entry.Read)
			{
				ServiceUserLabel.Visible = true;
				ServiceUserFindSingleEntity.Visible = true;
				ServiceUserFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/UserEdit.aspx", false, false);
				
				ServiceUserFindSingleEntity.EntityID = entity.Incident[0].ServiceUserID;
				ServiceUserFindSingleEntity.Text = entity.Incident[0].ServiceUser; 
			}
			else
			{
				ServiceUserLabel.Visible = false;
				ServiceUserFindSingleEntity.Visible = false;
			}

			// The history caption follows two gates: the user needs read access, and
			// CH.SetDataSource must return true for the entity. The caption is hidden when either
			// gate fails.
			entry = userPermissions.Get(ItemsEnum.Incidet_GeneralTab_ConversationHistory);
			if(true == entry.Read)
			{

				if(false == CH.SetDataSource(entity))
				{
					HistoryLabel.Visible = false;
				}
				else
				{
					HistoryLabel.Visible = true;
				}

			}
			else
			{
				HistoryLabel.Visible = false;
			}
		}

		private void PrintRequestedIncidentNotCreated()
		{
			Response.Clear();
			// Response.End stops page processing after the message, so none of the page's controls
			// are rendered.
			Response.Write("<html><body><div align='center'>Requested incident is not available. Incident needs to be saved first.</div></body></html>");
			Response.End();
		}

		private void PrintRequestedIncidentNotAvailable()
		{
			Response.Clear();
			Response.Write("<html><body><div align='center'>Requested incident is not available.</div></body></html>");
			Response.End();
		}

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent must run before base.OnInit, so that the Init handler is
			// attached when base.OnInit raises the Init event.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.ViewArticleBodyFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// The handler is named ViewArticleBodyFrame_Init but checks the Incident permission. A
        /// user without read access is redirected, and the redirect ends the response before
        /// Page_Load runs.
        /// </summary>
        private void ViewArticleBodyFrame_Init(object sender, System.EventArgs e)
        {
			PermissionsEntry entry = Permissions.Get(ItemsEnum.Incident);
			if(false == entry.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}
		}
	}
}
