/*
 * Edits one work order template inside a popup page. On first load it localizes captions and fills
 * the status, priority and group lists from entity managers. It then shows either the popup's
 * existing entity or blank defaults. The chosen group drives the support-representative picker,
 * whose filter and selection are reset whenever the group changes. When the host popup raises
 * SaveData, the field values are packed into a new template entity and handed back through the
 * popup's PopupEntity and SaveingPopupEntity members. A menu command can instead copy another
 * template, loaded once and cached on the popup, into the same fields.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for WorkOrderTemplateGeneral.
	/// </summary>
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
 
	public class WorkOrderTemplateGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label TemplateTitleLabel;
		protected System.Web.UI.WebControls.TextBox TemplateTitleTextbox;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.DropDownList StatusDropDownList;
		protected System.Web.UI.WebControls.Label ResolutionLabel;
		
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;


		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList PriorityDropdownList;


		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DropDownList SLADropdownList;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.DropDownList OriginDropdownlist;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.DropDownList ClosureClassificationDropdownlist;
		protected System.Web.UI.WebControls.Label AssignmentSectionLabel;
		protected System.Web.UI.WebControls.Label ToGroupLabel;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label ToPersonLabel;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.DropDownList GroupDropdownList;

		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
	
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SupportRepresentativeFindSingleEntity;	
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.AttachementStrip WorkingOrderAttachementStrip;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label PriorityLabel;

		/// <summary>
		/// All setup runs only on the first request. On postbacks the lists and fields keep their
		/// posted state, and rebinding here would reset the user's selections.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				TemplateTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkOrderTemplateTitle);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.WorkingOrderTitle);
				StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.Status);
				PriorityLabel.Text = GetLanguageLabel(LanguageLabelEnum.Priority);
				ResolutionLabel.Text = GetLanguageLabel(LanguageLabelEnum.Description2); 
				AssignmentSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.Assignment);
				ToGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.ToGroup);
				ToPersonLabel.Text = GetLanguageLabel(LanguageLabelEnum.ToPerson);

				// An empty entity paired with an empty mask is the same query DropDownListHelper
				// builds when given null. It is built inline here so the rows can be relabeled
				// before binding.
				IEntityManager priorityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
				PriorityEntity priorityEntity = (priorityManager.FindEntity(new  FindEntityData(priorityManager.CreateEmptyEntity(),priorityManager.CreateEmptyEntity()))) as PriorityEntity;
				foreach(PriorityEntity.PriorityRow item in priorityEntity.Priority.Rows)
				{
					// Replaces stored priority names with localized labels by ID. An ID not listed
					// here, for example 6, keeps the name it had in the data.
					switch(item.PriorityID)
					{
						case 5:
							item.PriorityName = GetLanguageLabel(LanguageLabelEnum.Undefined);
							break;
						case 4:
							item.PriorityName = GetLanguageLabel(LanguageLabelEnum.High);
							break;
						case 2:
							item.PriorityName = GetLanguageLabel(LanguageLabelEnum.Medium);
							break;
						case 3:
							item.PriorityName = GetLanguageLabel(LanguageLabelEnum.Low);
							break;
						case 1:
							item.PriorityName = GetLanguageLabel(LanguageLabelEnum.Neither);
							break;
					}
				}

				PriorityDropdownList.DataSource = priorityEntity.GetTable();
				PriorityDropdownList.DataTextField = "PriorityName";
				PriorityDropdownList.DataValueField = "PriorityID";
				PriorityDropdownList.DataBind();
			
				IEntityManager workOrderStatusManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderStatusEntityManager);
				WorkOrderStatusEntity workOrderStatusEntity = (workOrderStatusManager.FindEntity(new FindEntityData(workOrderStatusManager.CreateEmptyEntity(),workOrderStatusManager.CreateEmptyEntity()))) as WorkOrderStatusEntity;
				// Only status 1 gets a localized name; every other status keeps its stored text.
				foreach(WorkOrderStatusEntity.WorkOrderStatusRow item in workOrderStatusEntity.WorkOrderStatus.Rows)
				{
					if(item.WorkOrderStatusID == 1)
					{
						item.WorkOrderStatusName = GetLanguageLabel(LanguageLabelEnum.Open);
					}
				}

				StatusDropDownList.DataSource = workOrderStatusEntity.GetTable();
				StatusDropDownList.DataTextField = "WorkOrderStatusName";
				StatusDropDownList.DataValueField = "WorkOrderStatusID";
				StatusDropDownList.DataBind();

				// No blank first item is added, so after the removal below the first remaining
				// group becomes the default selection.
				DropDownListHelper(GroupDropdownList, EntityManagerEnum.GroupEntityManager, null, "GroupID", "GroupName", false);
			
				SupportRepresentativeFindSingleEntity.SetEntityType(
					GeneralFindSingleEntity.DisplayTypeEnum.FindUser,
					"../AdministrationDesktop/UserEdit.aspx",
					true, true);
			

				// Groups with IDs 1 and 2 are dropped from the list. They are collected first and
				// removed in a second loop, because removing items from the collection while a
				// foreach enumerates it would invalidate the enumerator.
				ArrayList itemsToRemove = new ArrayList();
				foreach(ListItem item in GroupDropdownList.Items) 
				{
					if(1 == long.Parse(item.Value)|| 2 == long.Parse(item.Value)) 
					{
						itemsToRemove.Add(item);
					}
				}

				foreach(ListItem item in itemsToRemove) 
				{
					GroupDropdownList.Items.Remove(item);
				}


				// A non-null PopupEntity means the popup opened an existing template. Otherwise
				// the text fields are cleared and each list selects its first item.
				PopupBase basePage = this.Page as PopupBase;
				if(basePage.PopupEntity != null)
				{
					Display(basePage.PopupEntity as WorkOrderTemplateEntity);
				}
				else
				{
					TemplateTitleTextbox.Text = "";
					TitleTextBox.Text = "";
					
					StatusDropDownList.SelectedIndex = 0;                      
					PriorityDropdownList.SelectedIndex = 0;
					GroupDropdownList.SelectedIndex = 0;
					SupportRepresentativeFindSingleEntity.Text = "";
					SupportRepresentativeFindSingleEntity.EntityID = 0;
					// The picker's filter follows the selected group ID, as it also does in
					// Display and in the group change handler.
					SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(GroupDropdownList.SelectedValue);
					ResolutionTextArea.Value = "";                 
				
				}
			}
		}

		
		/// <summary>
		/// Only the first template row is read. A zero status, priority or group ID leaves that
		/// list's current selection in place, so a copied template keeps those existing choices.
		/// The picker filter is read back from the group list after it is set. It therefore matches
		/// the group shown, even when the stored group ID was zero.
		/// </summary>
		private void Display(WorkOrderTemplateEntity entity)
		{
			TemplateTitleTextbox.Text = entity.WorkOrderTemplate[0].WorkOrderTemplateName;
			TitleTextBox.Text = entity.WorkOrderTemplate[0].WorkOrderTitle;


			if(entity.WorkOrderTemplate[0].WorkOrderStatusID != 0)
			{
				StatusDropDownList.SelectedValue = entity.WorkOrderTemplate[0].WorkOrderStatusID.ToString();
			}
			if(entity.WorkOrderTemplate[0].PriorityID != 0)
			{
				PriorityDropdownList.SelectedValue = entity.WorkOrderTemplate[0].PriorityID.ToString();
			}
			if(entity.WorkOrderTemplate[0].AssigeeGroupID != 0)
			{
				GroupDropdownList.SelectedValue = entity.WorkOrderTemplate[0].AssigeeGroupID.ToString();
			}
			SupportRepresentativeFindSingleEntity.Text = entity.WorkOrderTemplate[0].AssigneeName;
			SupportRepresentativeFindSingleEntity.EntityID = entity.WorkOrderTemplate[0].AssigneeID;
			SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(GroupDropdownList.SelectedValue);
			ResolutionTextArea.Value = entity.WorkOrderTemplate[0].Description; 
		}

		
		

		

		/// <summary>
		/// Binds a list to the table the given manager returns for findEntityData, or for an empty
		/// entity-and-mask query when findEntityData is null. With fAddFirstBlankItem set, a blank
		/// item valued "0" is inserted first, and HelperForGetIDFormDropDownList reads that item as
		/// ID 0.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, 
			string strID, string strName, bool fAddFirstBlankItem)
		{
			IBusinessService BusinessService = BusinessFactory.CreateService();
			IEntityManager entityManager = BusinessService.CreateEntityManager(entityManagerEnum);
			if(findEntityData == null)
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());

			IEntity entityOriginQA = entityManager.FindEntity(findEntityData);
			dropDownList.DataSource = entityOriginQA.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			if(fAddFirstBlankItem)
			{
				ListItem li = new ListItem("","0");
				dropDownList.Items.Insert(0, li);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The hard cast requires the host page to be a PopupBase. The save handlers and the
		/// copy-settings menu handler are subscribed during Init, so they are in place before any
		/// later stage of the request.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			PopupBase popup = (PopupBase)this.Page;
			popup.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
			popup.SaveCompleted += new PopupBaseSaveCompletedEventHandler(this.PopupBase_SaveCompleted);

			// The main menu is looked up by its enum name in the popup's control container and
			// cast to GeneralMenu.
			GeneralMenu menu = (GeneralMenu)popup.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			menu.CopySetingsFromWorkOrderTemplate += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.MenuEventHandler(this.GeneralMenu_CopySetingsFromWorkOrderTemplate);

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
			this.Load += new System.EventHandler(this.Page_Load);
			this.GroupDropdownList.SelectedIndexChanged += new System.EventHandler(this.GroupDropdownList_SelectedIndexChanged);
            
		}
		#endregion

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}

	

		/// <summary>
		/// Turns the selected value into an ID, with 0 meaning none. An empty list, an empty value
		/// and -1 all give 0. Any failure also gives 0 through the catch, for example "abc" failing
		/// Convert.ToInt64 or a missing selected item. A value of "7" gives 7.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if(0 == dropDownList.Items.Count)
				{
					return 0;
				}

				if(dropDownList.SelectedItem.Value == "")
				{
					return 0;
				}

				long itemSelected =  System.Convert.ToInt64(dropDownList.SelectedItem.Value);

				if(itemSelected == -1)
				{
					return 0;
				}
				return itemSelected;
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Builds a fresh entity with a single row instead of changing the loaded one. The row
		/// takes the popup's PrimaryKey, the text fields, each list's ID from
		/// HelperForGetIDFormDropDownList plus its displayed text, the picker's user, the
		/// description and the current time.
		/// </summary>
		private void SaveData()
		{
			IBusinessService services = BusinessFactory.CreateService();
			IEntityManager manager = services.CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
			WorkOrderTemplateEntity entity = (WorkOrderTemplateEntity)manager.CreateEmptyEntity();
			
			PopupBase basePopup = (PopupBase)this.Page;

			long userID = BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
			string userName = BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;


			
			entity.AddWorkOrderTemplateRow(
				basePopup.PrimaryKey,
				TemplateTitleTextbox.Text,
				TitleTextBox.Text,
				HelperForGetIDFormDropDownList(StatusDropDownList),
				StatusDropDownList.SelectedItem.Text,
				HelperForGetIDFormDropDownList(PriorityDropdownList),
				PriorityDropdownList.SelectedItem.Text,
				HelperForGetIDFormDropDownList(GroupDropdownList),
				GroupDropdownList.SelectedItem.Text,
				SupportRepresentativeFindSingleEntity.EntityID,
				SupportRepresentativeFindSingleEntity.Text,
				ResolutionTextArea.Value,
				System.DateTime.Now); 
 
			// The result goes back to the host page through these two assignments; nothing is
			// persisted in this method.
			basePopup.PopupEntity = entity;

			basePopup.SaveingPopupEntity = true;
		}

		/// <summary>
		/// A new group refilters the picker and clears the chosen representative, so a user picked
		/// under the old group is not kept with the new one.
		/// </summary>
		private void GroupDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(((DropDownList)sender).SelectedValue);
			SupportRepresentativeFindSingleEntity.EntityID = 0;
			SupportRepresentativeFindSingleEntity.Text = "";
		}

		private void PopupBase_SaveCompleted(long lEntityID)
		{
			
		}

		#region Menu Events
		/// <summary>
		/// On the first call, ReadDataIfAvailable asks the find dialog for a template ID. A nonzero
		/// result is loaded by primary key and cached in ImportingFromEntity. Later calls reuse the
		/// cached entity. Whenever an entity is present, Display shows its values and overwrites
		/// the current fields.
		/// </summary>
		private void GeneralMenu_CopySetingsFromWorkOrderTemplate(skmMenu.Menu menu)
		{
			PopupBase basePopup = (PopupBase)this.Page;

			long workOrderTemplateID = 0;
			if(basePopup.ImportingFromEntity == null)
			{
				workOrderTemplateID = GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindWorkOrderTemplate, this);

				if(workOrderTemplateID != 0)
				{
					IBusinessService BusinessService = BusinessFactory.CreateService();
					IEntityManager entityManager = BusinessService.CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
					ArrayList primaryKeys = new ArrayList();
					primaryKeys.Add(workOrderTemplateID);
					basePopup.ImportingFromEntity = (WorkOrderTemplateEntity)entityManager.FindEntity(primaryKeys);
				}
			}

			if(basePopup.ImportingFromEntity != null)
			{
				Display((WorkOrderTemplateEntity)basePopup.ImportingFromEntity);
			}
		}
		#endregion
	}
}
