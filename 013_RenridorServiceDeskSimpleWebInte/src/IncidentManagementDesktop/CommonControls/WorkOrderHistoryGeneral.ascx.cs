/*
 * Displays one work order history record inside a popup page. On the first request, Page_Load sets
 * the label texts and disables the status, priority and group lists. It then fills those lists
 * through DropDownListHelper, sets up the three finder controls, and drops group items with value
 * 1 or 2. Only after that does it call Display. Because the lists are bound first, the selections
 * that Display makes refer to items that already exist. Every value shown comes from row 0 of the
 * history entity held by the hosting PopupBase page.
 */
using System;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessEntities;

using Renridor.ServiceDesk.BusinessProcesses;
using System.Collections;
using JaltaZo;
namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for WorkOrderHistoryGeneral.
    /// </summary>
    public class WorkOrderHistoryGeneral : ControlBase
    {
		#region CONTROLS
		protected System.Web.UI.WebControls.Label ModifedByLabel;
		protected FindSingleEntity ModifedByFindSingleEntity;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label RelatedToIncidentTitleLabel;
		
		protected System.Web.UI.WebControls.Label RelatedToIncidentIDLabel;
		protected System.Web.UI.WebControls.TextBox RelatedToIncidentIDTextBox;
		protected System.Web.UI.WebControls.Label RelatedToIncidentLabel;
		protected System.Web.UI.WebControls.DropDownList StatusDropDownList;
		protected System.Web.UI.WebControls.Label ResolutionLabel;
		protected System.Web.UI.WebControls.DropDownList PriorityDropdownList;
		protected System.Web.UI.WebControls.DropDownList SLADropdownList;
		protected System.Web.UI.WebControls.DropDownList OriginDropdownlist;
		protected System.Web.UI.WebControls.DropDownList ClosureClassificationDropdownlist;
		protected System.Web.UI.WebControls.Label DeadlineOnLabel;
		protected System.Web.UI.WebControls.Label CreatedOnLabel;
		protected System.Web.UI.WebControls.TextBox CreatedOnTextbox;
		protected System.Web.UI.WebControls.Label ModifiedOnLabel;
		protected System.Web.UI.WebControls.TextBox ModifiedOnTextbox;
		protected System.Web.UI.WebControls.Label AssignmentSectionLabel;
		protected System.Web.UI.WebControls.Label ToGroupLabel;
		
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label ToPersonLabel;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.DropDownList GroupDropdownList;
		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
		protected FindSingleEntity RelatedToIncidentFindSingleEntity;
		protected FindSingleEntity SupportRepresentativeFindSingleEntity;
		protected AttachementStrip WorkingOrderAttachementStrip;
		protected ChooseDateTime DeadlineOnChooseDateTime;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label PriorityLabel;
		#endregion CONTROLS
		/// <summary>
		/// Members are numbered from 0: WorkOrderTemplateID is 0, WorkOrderParentAddEntity 1,
		/// WorkOrderReturnEntityID 2 and WorkOrderIncidentID 3.
		/// </summary>
		public enum PopupParameteresEnum
		{
			WorkOrderTemplateID = 0,
			WorkOrderParentAddEntity,
			WorkOrderReturnEntityID,
			WorkOrderIncidentID,
		}
		#region PageEvents
		/// <summary>
		/// Label texts are set on every request, postbacks included. List filling and Display run
		/// only on the first request. On later postbacks, view state brings back the list contents
		/// and their selections.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//--------------------------------------------------
			// Language label assignment
			this.ModifedByLabel.Text = GetLanguageLabel(LanguageLabelEnum.History_ModifiedBy);
			this.TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_Title);
			this.StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_Status);
			this.PriorityLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_Priority);
			this.DeadlineOnLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_DeadlineOn);
			this.CreatedOnLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_CreatedOn);
			this.ModifiedOnLabel.Text  = GetLanguageLabel(LanguageLabelEnum.General_ModifiedOn);
			this.ResolutionLabel.Text  = GetLanguageLabel(LanguageLabelEnum.General_Resolution);
			this.RelatedToIncidentTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderGeneral_RelatedIncidentTitle);
			this.RelatedToIncidentIDLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderGeneral_RelatedIncidentID);
			this.AssignmentSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrder_Assignment);
			this.RelatedToIncidentLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderGeneral_RelatedIncident);
			this.ToGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderGeneral_ToGroup);
			this.ToPersonLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderGeneral_Toperson);
			//--------------------------------------------------
			// Setting editable controls
			if(!this.IsPostBack)
			{
				this.StatusDropDownList.Enabled=false;
				this.PriorityDropdownList.Enabled=false;
				this.GroupDropdownList.Enabled=false;

				// The last argument is false, so no blank item is added and each list holds only
				// the fetched rows.
				DropDownListHelper(StatusDropDownList,EntityManagerEnum.WorkOrderStatusEntityManager,null,"WorkOrderStatusID","WorkOrderStatusName",false);
				DropDownListHelper(PriorityDropdownList,EntityManagerEnum.PriorityEntityManager,null,"PriorityID","PriorityName",false);
				DropDownListHelper(GroupDropdownList,EntityManagerEnum.GroupEntityManager,null,"GroupID","GroupName",false);

				this.ModifedByFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,"../AdministrationDesktop/UserEdit.aspx",false,false);
				this.RelatedToIncidentFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,"../IncidentManagementDesktop/IncidentEdit.aspx",false,false);
				this.SupportRepresentativeFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,"../AdministrationDesktop/UserEdit.aspx",false,false);

				this.DeadlineOnChooseDateTime.FindImageButton.Visible = false;
				
				// Matching items are gathered first and removed in a second loop, because removing
				// from Items during its own foreach would throw InvalidOperationException.
				// long.Parse throws on a non-numeric value. Example: values 1, 2, 3 leave only 3.
				ArrayList arrayList = new ArrayList();
				foreach(System.Web.UI.WebControls.ListItem listItem in this.GroupDropdownList.Items)
					if(1 == long.Parse(listItem.Value) || 2 == long.Parse(listItem.Value))
						arrayList.Add(listItem);
				foreach(System.Web.UI.WebControls.ListItem listItem in arrayList)
					this.GroupDropdownList.Items.Remove(listItem);
				

				// The page must be a PopupBase. Its PopupEntity is expected to be a
				// WorkOrderHistoryEntity, and Display is skipped when no entity is set.
				PopupBase popupBase = (this.Page as PopupBase);
				if(popupBase.PopupEntity!=null)
					Display(popupBase.PopupEntity as WorkOrderHistoryEntity);
			}
		}

		#endregion PageEvents
        /// <summary>
        /// Reads only row 0, so the entity must hold at least one history row. A zero status,
        /// priority or group ID counts as unset and is not selected. In that case the list keeps
        /// its default first item.
        /// </summary>
        private void Display(WorkOrderHistoryEntity entity)
        {
            // Title
            this.TitleTextBox.Text = entity.WorkOrderHistory[0].WorkOrderTitle;

            // Status
            if(entity.WorkOrderHistory[0].WorkOrderStatusID!=0)
                this.StatusDropDownList.SelectedValue = entity.WorkOrderHistory[0].WorkOrderStatusID.ToString();

            // Priority
            if(entity.WorkOrderHistory[0].PriorityID!=0)
                this.PriorityDropdownList.SelectedValue = entity.WorkOrderHistory[0].PriorityID.ToString();

			// Group
            if(entity.WorkOrderHistory[0].AssigeeGroupID!=0)
                this.GroupDropdownList.SelectedValue = entity.WorkOrderHistory[0].AssigeeGroupID.ToString();

            // Created by
            this.ModifedByFindSingleEntity.EntityID = entity.WorkOrderHistory[0].CreatedByUserID;
            // The record's creator fills the finder labelled as modified-by: CreatedByUserID is
            // its EntityID and CreatedByName its text.
            this.ModifedByFindSingleEntity.Text = entity.WorkOrderHistory[0].CreatedByName;
				
            // Created on
            this.CreatedOnTextbox.Text = entity.WorkOrderHistory[0].CreatedOn.ToString();
				
            // Deadline
            this.DeadlineOnChooseDateTime.SelectedDate = entity.WorkOrderHistory[0].Deadline;

            // Modified on
            this.ModifiedOnTextbox.Text = entity.WorkOrderHistory[0].ModifiedOn.ToString();

            // Related incident ID
            this.RelatedToIncidentIDTextBox.Text = entity.WorkOrderHistory[0].IncidentID.ToString();

            // Assignee
            this.SupportRepresentativeFindSingleEntity.Text = entity.WorkOrderHistory[0].AssigneeName;
            this.SupportRepresentativeFindSingleEntity.EntityID = entity.WorkOrderHistory[0].AssigneeID;

            // Related incident
            this.RelatedToIncidentFindSingleEntity.Text = entity.WorkOrderHistory[0].IncidentTitle;
            // Receives the same IncidentID that was written into RelatedToIncidentIDTextBox, so
            // both controls point at one incident.
            this.RelatedToIncidentFindSingleEntity.EntityID = entity.WorkOrderHistory[0].IncidentID;

            // Resolution
            this.ResolutionTextArea.Value = entity.WorkOrderHistory[0].Description;
        }

		/// <summary>
		/// Creates a new business service and entity manager on each call. When findEntityData is
		/// null, it builds the query from two freshly created empty entities of that manager. The
		/// found entity's table is bound with strName as the displayed text and strID as the value.
		/// Example: the status list shows WorkOrderStatusName and posts WorkOrderStatusID.
		/// </summary>
		private void DropDownListHelper(System.Web.UI.WebControls.DropDownList dropDownList,EntityManagerEnum entityManagerEnum,FindEntityData findEntityData,string strID,string strName,bool fAddFirstBlankItem)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerEnum);
			if(findEntityData==null)
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(),entityManager.CreateEmptyEntity());
			IEntity entity = entityManager.FindEntity(findEntityData);
			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();
			if(fAddFirstBlankItem)
			{
				// The blank item has value "0" and is inserted only after DataBind, since binding
				// replaces the list's items.
				System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem("","0");
				dropDownList.Items.Insert(0,item);
			}

			
		}	

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			// The direct cast throws InvalidCastException during Init if the control sits on a
			// page that is not a PopupBase.
			PopupBase popupBase = (PopupBase)this.Page;
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent wires Page_Load to Load before base.OnInit runs.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Turns the selected item's value into an ID and returns 0 for "no selection". That covers
		/// an empty list, an empty value, -1, and any value that fails to convert. Examples: "42"
		/// gives 42, "-1" gives 0, and "abc" throws inside the try and gives 0.
		/// </summary>
		private long HelperForGetIDFormDropDownList(System.Web.UI.WebControls.DropDownList dropDownList)
		{
			try
			{
				if(dropDownList.Items.Count==0)
					return 0;
				if(dropDownList.SelectedItem.Value=="")
					return 0;
				long l = System.Convert.ToInt64(dropDownList.SelectedItem.Value);
				if(l==-1)
					return 0;
				else
					return l;
			}
			catch
			{
				return 0;
			}
		}

    }
}
