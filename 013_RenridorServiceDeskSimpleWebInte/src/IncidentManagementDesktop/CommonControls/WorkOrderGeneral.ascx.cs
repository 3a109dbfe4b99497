/*
 * Drives a work order edit panel inside a popup page. On first load it localizes the labels and
 * fills the status, priority and group lists. It then shows either the work order already held by
 * the popup page, or a new one built from a template named in the query string. The popup page's
 * SaveData event triggers SaveData, which packs the form into a WorkOrderEntity with one work
 * order row and one history row and hands it back through PopupEntity. SaveCompleted may then post
 * the saved ID back to the opener window, and the group list's choice filters the
 * support-representative chooser.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// The hosting page must be a PopupBase: OnInit casts Page directly, so any other host throws
	/// InvalidCastException during init.
	/// </summary>
	public class WorkOrderGeneral : ControlBase 
    {
        /// <summary>
        /// Member names are used as strings through ToString(). Three of them are query string keys
        /// read by this control, and WorkOrderParentAddEntity is the event target passed to the
        /// opener's __doPostBack.
        /// </summary>
        public enum PopupParameteresEnum
        {
            WorkOrderTemplateID,
            WorkOrderParentAddEntity,
            WorkOrderReturnEntityID,
            WorkOrderIncidentID

        }

		/// <summary>
		/// ASP.NET binds these fields to the server controls whose IDs match their names, so
		/// renaming one needs the same change to the control ID.
		/// </summary>
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label RelatedToIncidentTitleLabel;
		protected System.Web.UI.WebControls.Label RelatedToIncidentLabel;
		protected System.Web.UI.WebControls.Label RelatedToIncidentIDLabel;
		protected System.Web.UI.WebControls.TextBox RelatedToIncidentIDTextBox;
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
        protected ChooseDateTime DeadlineOnChooseDateTime;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label PriorityLabel;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Labels are set on every request, postbacks included, so their text always comes from
            // the current language lookup.
            TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_Title);
            StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_Status);
            PriorityLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_Priority);
            DeadlineOnLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_DeadlineOn);
            CreatedOnLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_CreatedOn);
            ModifiedOnLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_ModifiedOn);
            ResolutionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_Resolution);
            RelatedToIncidentTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncidentTitle);
            RelatedToIncidentIDLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncidentID);
            AssignmentSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_Assignment);
            RelatedToIncidentLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncident);
            ToGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_ToGroup);
            ToPersonLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentManagementDesktop_WorkOrderGeneral_ToPerson);
            
            // Everything below runs only on the first request. On postbacks the lists, choosers
            // and field values are left to view state rather than rebuilt, so user edits are not
            // overwritten.
            if (!IsPostBack)
			{
                // This is the default deadline. Display replaces it only when the entity carries a
                // deadline other than DateTime.MinValue, so a template-built work order, which
                // passes MinValue, keeps the current time.
                DeadlineOnChooseDateTime.SelectedDate = DateTime.Now;

                // The lists are bound without a blank first item, so with no explicit selection
                // the first bound row is the one shown and the one later read by SaveData.
                DropDownListHelper(StatusDropDownList, EntityManagerEnum.WorkOrderStatusEntityManager, null, "WorkOrderStatusID", "WorkOrderStatusName", false);
                DropDownListHelper(PriorityDropdownList, EntityManagerEnum.PriorityEntityManager, null, "PriorityID", "PriorityName", false);
                DropDownListHelper(GroupDropdownList, EntityManagerEnum.GroupEntityManager, null, "GroupID", "GroupName", false);
                
                // The incident chooser is set up with the incident edit page path; its Updated
                // event is what fills RelatedToIncidentIDTextBox.
                RelatedToIncidentFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindIncident,
                                                                "../IncidentManagementDesktop/IncidentEdit.aspx",
                                                                true,
                                                                true);

                SupportRepresentativeFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,
                                                                    "../AdministrationDesktop/UserEdit.aspx",
                                                                    true,
                                                                    true);

                //remove admin and system groups
                System.Collections.ArrayList itemsToDelete = new System.Collections.ArrayList();
                // Matches are gathered first and removed in a second loop, because removing from
                // Items while enumerating it would invalidate the foreach enumerator. Each item
                // value must parse as a long, or long.Parse throws.
                foreach (ListItem listItem in GroupDropdownList.Items)
                {
                    if (1L == long.Parse(listItem.Value) ||
                        2L == long.Parse(listItem.Value))
                    {
                        itemsToDelete.Add(listItem);
                    }
                }
                foreach (ListItem listItem in itemsToDelete)
                {
                    GroupDropdownList.Items.Remove(listItem);
                }
                // The incident ID box is shown but read-only; only
                // RelatedToIncidentFindSingleEntity_Updated sets its text.
                RelatedToIncidentIDTextBox.Visible = true;
                RelatedToIncidentIDLabel.Visible = true;
                RelatedToIncidentIDTextBox.ReadOnly = true;

                // An entity already held by the popup page is shown as it is; otherwise a new work
                // order is built from the template.
                PopupBase popupBase = this.Page as PopupBase;

                if (popupBase.PopupEntity != null)
                {
                    Display(popupBase.PopupEntity as WorkOrderEntity);
                }
                else
                {
                    // The query string must hold a WorkOrderTemplateID that parses as a long. The
                    // template is looked up by a one-element key list, and its first row supplies
                    // the defaults below.
                    long nTemplateID = long.Parse(Request.QueryString[PopupParameteresEnum.WorkOrderTemplateID.ToString()]);
                    System.Collections.ArrayList alFind = new System.Collections.ArrayList();
                    alFind.Add(nTemplateID);

                    IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
                    WorkOrderTemplateEntity entity = entityManager.FindEntity(alFind) as WorkOrderTemplateEntity;

                    long incidentID = 0;
                    // The incident ID is optional. A missing or empty value leaves incidentID at
                    // 0, which skips the incident lookup below and leaves the incident fields
                    // empty.
                    string incidentIDStr = Request.QueryString[PopupParameteresEnum.WorkOrderIncidentID.ToString()];
                    if (null != incidentIDStr && "" != incidentIDStr)
                    {
                        incidentID = long.Parse(incidentIDStr);
                    }


                    // Create Entity
                    WorkOrderEntity newEntity = new WorkOrderEntity();
                    // The new row has key 0 and empty text slots. Title, status, priority, group
                    // and assignee come from the template row. The deadline is DateTime.MinValue
                    // so that Display keeps the default date, and the created and modified times
                    // are both the current time.
                    newEntity.AddWorkOrderRow(0
                                            , 0
                                            , ""

                                            , entity.WorkOrderTemplate[0].WorkOrderTitle
                                            , entity.WorkOrderTemplate[0].WorkOrderStatusID
                                            , entity.WorkOrderTemplate[0].WorkOrderStatusName

                                            , entity.WorkOrderTemplate[0].PriorityID
                                            , entity.WorkOrderTemplate[0].PriorityName

                                            // Deadline						
                                            , DateTime.MinValue
                                            // ToGroup Identifier
                                            , entity.WorkOrderTemplate[0].AssigeeGroupID

                                            , ""
                                            // ToPerson Identifier
                                            , entity.WorkOrderTemplate[0].AssigneeID
                                            , entity.WorkOrderTemplate[0].AssigneeName

                                            // Incident Identifier
                                            , incidentID
                                            , ""
                                            , ""
                                            , ""
						, DateTime.Now   //CreatedOn
						, DateTime.Now	//ModifiedOn
						);
                    {
                        //Related to incident
                        if (0 != incidentID)
                        {
                            // For a linked incident, its title is read by ID and copied into the
                            // row, so the incident chooser shows a title and not only an ID.
                            entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
                            System.Collections.ArrayList alFindIncidentFind = new System.Collections.ArrayList();
                            alFindIncidentFind.Add(incidentID);

                            IncidentEntity entityIncident = entityManager.FindEntity(alFindIncidentFind) as IncidentEntity;
                            newEntity.WorkOrder[0].IncidentTitle = entityIncident.Incident[0].Title;
                        }

                        Display(newEntity);
                        // This runs after Display, so the template's description replaces whatever
                        // Display may have put in the resolution box.
                        this.ResolutionTextArea.Value = entity.WorkOrderTemplate[0].Description;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first WorkOrder row into the form. Zero IDs leave the list selections as
        /// bound. The resolution box gets the description of the last history key in the entity's
        /// child list; for example, keys [11, 14, 20] load history entry 20.
        /// </summary>
        private void Display(WorkOrderEntity entity)
        {
            TitleTextBox.Text = entity.WorkOrder[0].WorkOrderTitle;

            if (0 != entity.WorkOrder[0].WorkOrderStatusID)
            {
                this.StatusDropDownList.SelectedValue = entity.WorkOrder[0].WorkOrderStatusID.ToString();
            }
            
            if (0 != entity.WorkOrder[0].PriorityID)
            {
                this.PriorityDropdownList.SelectedValue = entity.WorkOrder[0].PriorityID.ToString();
            }

            if (0 != entity.WorkOrder[0].AssigeeGroupID)
            {
                this.GroupDropdownList.SelectedValue = entity.WorkOrder[0].AssigeeGroupID.ToString();
            }

            CreatedOnTextbox.Text = entity.WorkOrder[0].CreatedOn.ToString();
            
            if (System.DateTime.MinValue != entity.WorkOrder[0].Deadline)
            {
                DeadlineOnChooseDateTime.SelectedDate = entity.WorkOrder[0].Deadline;
            }
            
            ModifiedOnTextbox.Text = entity.WorkOrder[0].ModifiedOn.ToString();

            SupportRepresentativeFindSingleEntity.Text = entity.WorkOrder[0].AssigneeName;
            SupportRepresentativeFindSingleEntity.EntityID = entity.WorkOrder[0].AssigneeID;

            // Filters the support-representative chooser by the selected group. This parses the
            // list's selected value, so the group list must have a numeric selection at this
            // point.
            SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(this.GroupDropdownList.SelectedValue);


            RelatedToIncidentFindSingleEntity.Text = entity.WorkOrder[0].IncidentTitle;
            RelatedToIncidentFindSingleEntity.EntityID = entity.WorkOrder[0].IncidentID;

            IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);
            // The child list holds the keys of this work order's history entries; when it is
            // empty, the resolution box is left unchanged.
            System.Collections.ArrayList alFind = entity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
            if (0 != alFind.Count)
            {
                System.Collections.ArrayList historyKey = new System.Collections.ArrayList();
                historyKey.Add(alFind[alFind.Count - 1]);
                WorkOrderHistoryEntity historyEntity = entityManager.FindEntity(historyKey) as WorkOrderHistoryEntity;
                this.ResolutionTextArea.Value = historyEntity.WorkOrderHistory[0].Description;
            }
		}

        /// <summary>
        /// Binds a list to the rows its entity manager finds for the search data. When no filter is
        /// supplied, two empty entities are passed as that data. strID and strName name the value
        /// and text columns. When fAddFirstBlankItem is set, an empty item with value 0 goes first,
        /// which HelperForGetIDFormDropDownList reads as 0.
        /// </summary>
        private void DropDownListHelper(DropDownList dropDownList,
                                        EntityManagerEnum entityManagerEnum,
                                        FindEntityData findEntityData,
                                        string strID,
                                        string strName,
                                        bool fAddFirstBlankItem)
        {
            IBusinessService bs = BusinessFactory.CreateService();
            IEntityManager entityManager = bs.CreateEntityManager(entityManagerEnum);
            if (null == findEntityData)
            {
                findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
            }
            IEntity entity = entityManager.FindEntity(findEntityData);
            dropDownList.DataSource = entity.GetTable();
            dropDownList.DataTextField = strName;
            dropDownList.DataValueField = strID;
            dropDownList.DataBind();

            if (fAddFirstBlankItem)
            {
                ListItem blankListItem = new ListItem("", "0");
                dropDownList.Items.Insert(0, blankListItem);
            }
        }
		#region Web Form Designer generated code
		/// <summary>
		/// Subscribes to the popup page's SaveData and SaveCompleted events and to the incident
		/// chooser's Updated event before base.OnInit runs, so the handlers are in place before any
		/// of these can fire during the request.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
            PopupBase popupBase = (PopupBase)Page;
            popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
            popupBase.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);
            RelatedToIncidentFindSingleEntity.Updated += new EventHandler(RelatedToIncidentFindSingleEntity_Updated);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            GroupDropdownList.SelectedIndexChanged += new EventHandler(GroupDropdownList_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Reads a list's selected value as an ID. It returns 0 for an empty list, an empty value,
        /// the value -1, or anything that fails to convert. For example, "7" gives 7, "-1" gives 0,
        /// and "abc" gives 0 through the catch.
        /// </summary>
        private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
        {
            try
            {
                if (dropDownList.Items.Count == 0)
                { 
                    // there is no data in the dropdownlist 
                    return 0;
                }
                if (dropDownList.SelectedItem.Value == "")
                {
                    // SelectedItem value is empty, because it is a dummy "All" record for filtering purposes
                    return 0;
                }
                long lRet = Convert.ToInt64(dropDownList.SelectedItem.Value);
                if (lRet == -1)
                {
                    // do not change the value
                    return 0;
                }
                return lRet;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds the entity to save without writing it. It holds a history row recording who
        /// changed what along with the resolution text, and a work order row with the same form
        /// values; both are stamped with one modifiedOn.
        /// </summary>
        private void SaveData()
        {
            IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderEntityManager);
            WorkOrderEntity entity = entityManager.CreateEmptyEntity() as WorkOrderEntity;
            PopupBase popupBase = (PopupBase)this.Page; 
            

            long sessionUserID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
            string sessionUserName = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;

            long statusID = HelperForGetIDFormDropDownList(this.StatusDropDownList);

            long modifiedUserID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;

            System.DateTime createdOn = new System.DateTime();
            System.DateTime modifiedOn = new System.DateTime();
            modifiedOn = System.DateTime.Now;

            // PrimaryKey 0 means a new work order, so its creation time is now. An existing one
            // keeps its stored CreatedOn, falling back to now if the lookup returns null.
            if (0 == popupBase.PrimaryKey)
            {
                createdOn = System.DateTime.Now;
            }
            else
            {
                // Get Entity
                System.Collections.ArrayList alParameters = new System.Collections.ArrayList();
                alParameters.Add(popupBase.PrimaryKey);
                WorkOrderEntity currentEntity = (WorkOrderEntity)entityManager.FindEntity(alParameters);
                if (null != currentEntity)
                {
                    createdOn = currentEntity.WorkOrder[0].CreatedOn;
                }
                else
                {
                    createdOn = System.DateTime.Now;
                }
            }
            // The history row is linked to the work order by popupBase.PrimaryKey, which is 0 for
            // a new one, and credits the logged-in user; the work order row below credits the same
            // user through modifiedUserID.
            WorkOrderHistoryEntity entityHistory = (WorkOrderHistoryEntity)entity.GetFullChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
            entityHistory.AddWorkOrderHistoryRow(0
                                                , popupBase.PrimaryKey
                                                , sessionUserID, sessionUserName

                                                , TitleTextBox.Text
                                                , statusID
                                                , StatusDropDownList.SelectedItem.Text

                                                , HelperForGetIDFormDropDownList(this.PriorityDropdownList)
                                                , this.PriorityDropdownList.SelectedItem.Text

                                                //Deadline	
                                                , DeadlineOnChooseDateTime.SelectedDate

                                                //AssigneeGroupID
                                                , HelperForGetIDFormDropDownList(this.GroupDropdownList)
                                                , this.GroupDropdownList.SelectedItem.Text

                                                //AssigneeID	
                                                , this.SupportRepresentativeFindSingleEntity.EntityID
                                                , this.SupportRepresentativeFindSingleEntity.Text

                                                //IncidentID
                                                , RelatedToIncidentFindSingleEntity.EntityID
                                                , RelatedToIncidentFindSingleEntity.Text

                                                , createdOn
                                                , modifiedOn
                                                , this.ResolutionTextArea.Value
                                                , "");

            // Takes the same form values as the history row. The ID helpers are called again
            // rather than reused, which gives the same results because the selections do not
            // change in between.
            entity.AddWorkOrderRow(popupBase.PrimaryKey,
                                    modifiedUserID, "",
                                    TitleTextBox.Text,
                                    statusID,
                                    this.StatusDropDownList.SelectedItem.Text,
                                    HelperForGetIDFormDropDownList(this.PriorityDropdownList),
                                    this.PriorityDropdownList.SelectedItem.Text,
                                    DeadlineOnChooseDateTime.SelectedDate,
                                    HelperForGetIDFormDropDownList(this.GroupDropdownList),
                                    this.GroupDropdownList.SelectedItem.Text,
                                    this.SupportRepresentativeFindSingleEntity.EntityID,
                                    this.SupportRepresentativeFindSingleEntity.Text,
                                    RelatedToIncidentFindSingleEntity.EntityID,
                                    RelatedToIncidentFindSingleEntity.Text,
                                    this.ResolutionTextArea.Value,
                                    "",
                                    createdOn, 
                                    modifiedOn);

            // Hands the entity to the popup page and sets SaveingPopupEntity; this method writes
            // nothing to storage itself.
            popupBase.PopupEntity = entity;
            popupBase.SaveingPopupEntity = true;

            
        }
		
		/// <summary>
		/// A new group changes the chooser's filter and clears the chosen person, so a
		/// representative picked under the previous group is not kept.
		/// </summary>
		private void GroupDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            this.SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse((sender as DropDownList).SelectedValue);
            this.SupportRepresentativeFindSingleEntity.EntityID = 0;
            this.SupportRepresentativeFindSingleEntity.Text = "";
        }

        /// <summary>
        /// Acts only when the query string's WorkOrderReturnEntityID parses as true. It then builds
        /// a script such as window.opener.__doPostBack('WorkOrderParentAddEntity', '42'); for saved
        /// ID 42, letting the opener page react to the ID. A missing value skips this step; a value
        /// other than true or false makes bool.Parse throw.
        /// </summary>
        private void PopupBase_SaveCompleted(long lEntityID)
        {
            PopupBase popupBase = this.Page as PopupBase;

            string returnEntityID = Request.QueryString[PopupParameteresEnum.WorkOrderReturnEntityID.ToString()];
            if (null != returnEntityID &&
                true == bool.Parse(returnEntityID))
            {
                //find the refresh URL and create the full URL
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("window.opener.__doPostBack('");
                sb.Append(PopupParameteresEnum.WorkOrderParentAddEntity);
                sb.Append("', '");
                sb.Append(lEntityID);
                sb.Append("');");

                popupBase.RefreshEventManager.CustomRefreshParentWindow(sb.ToString());
            }
        }

        private void RelatedToIncidentFindSingleEntity_Updated(object sender, System.EventArgs e)
        {
            // Mirrors the chosen incident's ID into the read-only ID box; for example, choosing
            // incident 42 shows 42.
            RelatedToIncidentIDTextBox.Text = ((FindSingleEntity)sender).EntityID.ToString();
        }
	}
}
