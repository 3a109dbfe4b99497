/*
 * An ASP.NET user control for editing the general fields of an incident template inside a popup
 * page. On the first request it hides the optional fields, then shows and enables each one from
 * the logged user's read, update and delete permissions and the license type, fills the drop-down
 * lists through entity managers, and shows the popup page's entity if there is one. When the host
 * page raises SaveData, the control builds a new template entity from the field values and hands
 * it to the page through PopupEntity and SaveingPopupEntity. After a save that keeps the window
 * open, OnPreRender reloads the stored template by primary key and shows it again. Event handlers
 * keep the assignee picker filtered by group and the service-user picker filtered by business
 * unit, and a menu command copies another template's values into the fields.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using skmMenu;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Requires a host page derived from PopupBase: Page_Load, OnInit, OnPreRender and the handlers
	/// all cast Page to it, and OnInit subscribes to its SaveData event and its main menu.
	/// </summary>
	public class IncidentTemplateGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label IncidentTemplateNameLabel;
		protected System.Web.UI.WebControls.TextBox IncidentTemplateNameTextBox;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label BusinessUnitLabel;
		protected System.Web.UI.WebControls.Label ServiceLabel;
		protected System.Web.UI.WebControls.Label ServiceLevelLabel;
		protected System.Web.UI.WebControls.DropDownList BusinessUnitDropdownList;
		protected System.Web.UI.WebControls.DropDownList ServiceDropdownList;
		protected System.Web.UI.WebControls.DropDownList GroupDropdownList;
		protected System.Web.UI.WebControls.DropDownList StatusDropDownList;
		protected System.Web.UI.WebControls.DropDownList PriorityDropdownList;
		protected System.Web.UI.WebControls.DropDownList OriginDropdownlist;
		protected System.Web.UI.WebControls.DropDownList IncidentCategoryDropdownList;
		protected System.Web.UI.WebControls.DropDownList ClosureClassificationDropdownlist;
		protected System.Web.UI.WebControls.Label ToGroupLabel;
		protected System.Web.UI.WebControls.Label ToPersonLabel;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.RichItemList HistoryRichItemList;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceUserFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SupportRepresentativeFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.AttachementStrip IncidentAttachementStrip;
		protected System.Web.UI.WebControls.Label ServiceUserLabel;
		protected System.Web.UI.WebControls.Label StatusLabel ;
		protected System.Web.UI.WebControls.Label PriorityLabel;
		protected System.Web.UI.WebControls.Label IncidentCategoryLabel;
		protected System.Web.UI.WebControls.Label OriginLabel;
		protected System.Web.UI.WebControls.Label HistoryLabel;
		protected System.Web.UI.WebControls.Label ClosureClassificationLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label ResolutionLabel;
		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
		protected System.Web.UI.HtmlControls.HtmlTextArea DescriptionTextArea;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ResolutionDiv;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			Page oPage =this.Page;
			
			// All setup runs only on the first request; on postbacks the visibility, enabled state
			// and list contents come back from view state, so changes here do not repeat.
			if(!(IsPostBack))
			{
				// Every permission-controlled field starts hidden, and each block below turns its
				// field back on only when the user has Read permission for it.
				GroupDropdownList.Visible=false;
				SupportRepresentativeFindSingleEntity.Visible=false;
				ToPersonLabel.Visible=false;
				ToGroupLabel.Visible=false;
				//начало блока деактивации
				IncidentCategoryLabel.Visible=false;
				IncidentCategoryDropdownList.Visible=false;
				ClosureClassificationLabel.Visible=false;
				ClosureClassificationDropdownlist.Visible=false;
				OriginLabel.Visible=false;
				OriginDropdownlist.Visible=false;
				StatusLabel.Visible=false;
				StatusDropDownList.Visible=false;
				PriorityLabel.Visible=false;
				PriorityDropdownList.Visible=false;
				ServiceUserFindSingleEntity.Visible=false;			
				ServiceUserLabel.Visible=false;
				HistoryRichItemList.Visible=false;			
				HistoryLabel.Visible=false;
				BusinessUnitDropdownList.Visible=false;			
				BusinessUnitLabel.Visible=false;	
				
				// One Permissions object for the logged user feeds every block below; each Get
				// returns an entry whose Read flag controls visibility, Update controls whether
				// the field can be changed, and Delete (for lists) controls whether a blank item
				// is offered.
				Permissions permissions=new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
				PermissionsEntry permissionsEntry=null;			

				// The group list is shown only with Read and can be changed only with Update; it
				// is filled further down whatever the permissions are.
				permissionsEntry=permissions.Get(ItemsEnum.AssigneeGroup);
				if(true==permissionsEntry.Read)
				{
					if(true==permissionsEntry.Update)
					{
						GroupDropdownList.Enabled=true;
					}
					else
					{
						GroupDropdownList.Enabled=false;
					}
					GroupDropdownList.Visible=true;
					ToGroupLabel.Visible=true;
				}

				// For the assignee picker, Update chooses between a read-only picker and one
				// linked to the user edit page; the Delete flag is passed through as the last
				// argument in both cases.
				permissionsEntry=permissions.Get(ItemsEnum.AssigneePerson);
				if(true==permissionsEntry.Read)
				{
					bool deleteAllowed=permissionsEntry.Delete;
					if(false==permissionsEntry.Update)
					{
						SupportRepresentativeFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,"",false,deleteAllowed);
					}
					else
					{
						SupportRepresentativeFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser,"../AdministrationDesktop/UserEdit.aspx",true,deleteAllowed);
					}
					SupportRepresentativeFindSingleEntity.Visible=true;
					ToPersonLabel.Visible=true;
				}

				permissionsEntry=permissions.Get(ItemsEnum.IncidentCategory);
				// Both entities given to FindEntityData hold one row of zero and empty values; the
				// same pattern is repeated below for services, business units, closure
				// classifications and origins.
				IncidentCategoryEntityManager incidentCategoryEntityManagerRequestCategory=(IncidentCategoryEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentCategoryEntityManager);
				IncidentCategoryEntity entityIncidentCategory=(IncidentCategoryEntity)incidentCategoryEntityManagerRequestCategory.CreateEmptyEntity();
				entityIncidentCategory.AddIncidentCategoryRow(0,"",true);
				IncidentCategoryEntity entityAllIncidentCategory=(IncidentCategoryEntity)incidentCategoryEntityManagerRequestCategory.CreateEmptyEntity();
				entityAllIncidentCategory.AddIncidentCategoryRow(0,"",true);
				FindEntityData findDataRequestCategory=new FindEntityData(entityIncidentCategory,entityAllIncidentCategory);
				if(true==permissionsEntry.Read)
				{
					if(true==permissionsEntry.Update)
					{
						IncidentCategoryDropdownList.Enabled=true;
					}
					else
					{
						IncidentCategoryDropdownList.Enabled=false;
					}
					// With Delete the list gets a blank first item with value "0", so the category
					// can be cleared; without it the user must keep one of the stored categories.
					if(true==permissionsEntry.Delete)
					{
						DropDownListHelper(IncidentCategoryDropdownList,EntityManagerEnum.IncidentCategoryEntityManager,findDataRequestCategory,"IncidentCategoryID","IncidentCategoryName",true);
					}
					else
					{
						DropDownListHelper(IncidentCategoryDropdownList,EntityManagerEnum.IncidentCategoryEntityManager,findDataRequestCategory,"IncidentCategoryID","IncidentCategoryName",false);
					}
					IncidentCategoryLabel.Visible=true;
					IncidentCategoryDropdownList.Visible=true;
				}
				else
				{
					// Without Read the list is still bound, hidden, with a blank first item;
					// Display can still select the template's value in it, and an unset hidden
					// list gives 0 when SaveData reads it.
					DropDownListHelper(IncidentCategoryDropdownList,EntityManagerEnum.IncidentCategoryEntityManager,findDataRequestCategory,"IncidentCategoryID","IncidentCategoryName",true);
				}
	
				permissionsEntry=permissions.Get(ItemsEnum.Service);
				ServiceEntityManager serviceManager=(ServiceEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
				ServiceEntity serviceEntity=(ServiceEntity)serviceManager.CreateEmptyEntity();
				serviceEntity.AddServiceRow(0,"",0,"",0,"","",true);
				ServiceEntity serviceAllEntity=(ServiceEntity)serviceManager.CreateEmptyEntity();
				serviceAllEntity.AddServiceRow(0,"",0,"",0,"","",true);
				findDataRequestCategory=new FindEntityData(serviceEntity,serviceAllEntity);
				// The service list's enabled state follows Update even when the list is hidden,
				// and the list is always bound without a blank item, so its first service is
				// selected by default.
				if(true==permissionsEntry.Update)
				{
					ServiceDropdownList.Enabled=true;
				}
				else
				{
					ServiceDropdownList.Enabled=false;
				}
				// Services and business units are shown only under the Professional license type;
				// under any other license both stay hidden but are still filled.
				if(LicenseTypeEnum.Professional==BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					if(true==permissionsEntry.Read)
					{
						ServiceLabel.Visible=true;
						ServiceDropdownList.Visible=true;
					}
					else
					{
						ServiceLabel.Visible=false;
						ServiceDropdownList.Visible=false;
					}
				}
				else
				{
					ServiceLabel.Visible=false;
					ServiceDropdownList.Visible=false;
				}
			
				DropDownListHelper(ServiceDropdownList,EntityManagerEnum.ServiceEntityManager,findDataRequestCategory,"ServiceID","ServiceName",false);

				permissionsEntry=permissions.Get(ItemsEnum.BusinessUnit);
				BusinessUnitEntityManager businessUnitEntityManager=(BusinessUnitEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
				BusinessUnitEntity entityBusinessUnit=(BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();
				entityBusinessUnit.AddBusinessUnitRow(0,"","","","","","","","","","","",0,"", 0,"","",0,"",DateTime.MinValue,DateTime.MinValue, true);
				BusinessUnitEntity entityAllBusinessUnit=(BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();
				entityAllBusinessUnit.AddBusinessUnitRow(0,"","","","","","","","","","","",0,"",0,"","",0,"",DateTime.MinValue,DateTime.MinValue, true);
				findDataRequestCategory=new FindEntityData(entityBusinessUnit,entityAllBusinessUnit);
				// Business units follow the category pattern for Professional licenses; otherwise
				// the list stays hidden with a blank first item.
				if(LicenseTypeEnum.Professional==BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					if(true==permissionsEntry.Read)
						{

						if(true==permissionsEntry.Update)
						{
							BusinessUnitDropdownList.Enabled=true;
						}
						else
						{
							BusinessUnitDropdownList.Enabled=false;
						}
						if(true==permissionsEntry.Delete)
						{
							DropDownListHelper(BusinessUnitDropdownList,EntityManagerEnum.BusinessUnitEntityManager,findDataRequestCategory,"BusinessUnitID","BusinessUnitName",true);
						}
						else
						{
							DropDownListHelper(BusinessUnitDropdownList,EntityManagerEnum.BusinessUnitEntityManager,findDataRequestCategory,"BusinessUnitID","BusinessUnitName",false);
						}
						BusinessUnitLabel.Visible=true;
						BusinessUnitDropdownList.Visible=true;
						}
					else
						{
						DropDownListHelper(BusinessUnitDropdownList,EntityManagerEnum.BusinessUnitEntityManager,findDataRequestCategory,"BusinessUnitID","BusinessUnitName",true);
						}
				}
				else
				{
					DropDownListHelper(BusinessUnitDropdownList,EntityManagerEnum.BusinessUnitEntityManager,findDataRequestCategory,"BusinessUnitID","BusinessUnitName",true);
				}

				permissionsEntry=permissions.Get(ItemsEnum.ClosureClassification);
				ClosureClassificationEntityManager closureClassificationEntityManager=(ClosureClassificationEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);
				ClosureClassificationEntity entityClosureClassification=(ClosureClassificationEntity)closureClassificationEntityManager.CreateEmptyEntity();
				entityClosureClassification.AddClosureClassificationRow(0,"",true);
				ClosureClassificationEntity entityAllClosureClassification=(ClosureClassificationEntity)closureClassificationEntityManager.CreateEmptyEntity();
				entityAllClosureClassification.AddClosureClassificationRow(0,"",true);
				findDataRequestCategory=new FindEntityData(entityClosureClassification,entityAllClosureClassification);
				if(true==permissionsEntry.Read)
					{
					if(true==permissionsEntry.Update)
					{
						ClosureClassificationDropdownlist.Enabled=true;
					}
					else
					{
						ClosureClassificationDropdownlist.Enabled=false;
					}
					if(true==permissionsEntry.Delete)
					{
						DropDownListHelper(ClosureClassificationDropdownlist,EntityManagerEnum.ClosureClassificationEntityManager,findDataRequestCategory,"ClosureClassificationID","ClosureClassificationName",true);
					}
					else
					{
						DropDownListHelper(ClosureClassificationDropdownlist,EntityManagerEnum.ClosureClassificationEntityManager,findDataRequestCategory,"ClosureClassificationID","ClosureClassificationName",false);
					}
					ClosureClassificationLabel.Visible=true;
					ClosureClassificationDropdownlist.Visible=true;
					}
				else
					{
					DropDownListHelper(ClosureClassificationDropdownlist,EntityManagerEnum.ClosureClassificationEntityManager,findDataRequestCategory,"ClosureClassificationID","ClosureClassificationName",true);
					}
				permissionsEntry=permissions.Get(ItemsEnum.IncidentOrigin);
				IncidentOriginEntityManager incidentOriginEntityManager=(IncidentOriginEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);
				IncidentOriginEntity entityIncidentOrigin=(IncidentOriginEntity)incidentOriginEntityManager.CreateEmptyEntity();
				entityIncidentOrigin.AddIncidentOriginRow(0,"",true);
				IncidentOriginEntity entityAllIncidentOrigin=(IncidentOriginEntity)incidentOriginEntityManager.CreateEmptyEntity();
				entityAllIncidentOrigin.AddIncidentOriginRow(0,"",true);
				findDataRequestCategory=new FindEntityData(entityIncidentOrigin,entityAllIncidentOrigin);
				if(true==permissionsEntry.Read)
				{
					if(true==permissionsEntry.Update)
					{
						OriginDropdownlist.Enabled=true;
					}
					else
					{
						OriginDropdownlist.Enabled=false;
					}
					if(true==permissionsEntry.Delete)
					{
						DropDownListHelper(OriginDropdownlist,EntityManagerEnum.IncidentOriginEntityManager,findDataRequestCategory,"IncidentOriginID","IncidentOriginName",true);
					}
					else
					{
						DropDownListHelper(OriginDropdownlist,EntityManagerEnum.IncidentOriginEntityManager,findDataRequestCategory,"IncidentOriginID","IncidentOriginName",false);
					}
					OriginLabel.Visible=true;
					OriginDropdownlist.Visible=true;
				}
				else
				{
					DropDownListHelper(OriginDropdownlist,EntityManagerEnum.IncidentOriginEntityManager,findDataRequestCategory,"IncidentOriginID","IncidentOriginName",true);
				}
				// Status and priority only get visibility and enabled state here; their lists are
				// bound further down in every case.
				permissionsEntry=permissions.Get(ItemsEnum.IncidentStatus);
				if(true==permissionsEntry.Read)
				{
					if(true==permissionsEntry.Update)
					{
						StatusDropDownList.Enabled=true;
					}
					else
					{
						StatusDropDownList.Enabled=false;
					}
					StatusLabel.Visible=true;
					StatusDropDownList.Visible=true;
				}
				permissionsEntry=permissions.Get(ItemsEnum.Priority);
				if(true==permissionsEntry.Read)
				{
					if(true==permissionsEntry.Update)
					{
						PriorityDropdownList.Enabled=true;
					}
					else
					{
						PriorityDropdownList.Enabled=false;
					}
					PriorityLabel.Visible=true;
					PriorityDropdownList.Visible=true;
				}

				// The service-user picker searches users by business unit; Update selects the
				// editable variant with the user edit page link and sets both flags, while without
				// Update both flags are false.
				permissionsEntry=permissions.Get(ItemsEnum.ServiceUser);
				if(true==permissionsEntry.Read)
				{
					if(false==permissionsEntry.Update)
						{
						ServiceUserFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUserByBusinessUnit,"",false,false);
						}
					else
						{
						ServiceUserFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUserByBusinessUnit,"../AdministrationDesktop/UserEdit.aspx",true,true);
						}
					ServiceUserFindSingleEntity.Visible=true;
					ServiceUserLabel.Visible=true;
				}
				
				//setting labels
				TitleLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageTemplateTitleLabel);//"Title:";
				ServiceUserLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPagePersonLabel);//"Service User:";
				StatusLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageStatusLabel);//"Status:";
				PriorityLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPagePriorityLabel);//"Priority:";
				IncidentCategoryLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageIncidentCategoryLabel);//"Request Category:";
				OriginLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageOriginLabel);//"Origin:";
				ClosureClassificationLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageClosureClassificationLabel);//"Closing Classification:";
				DescriptionLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageDescriptionLabel);//"Description:";
				ResolutionLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageResolutionLabel);//"Resolution:";
				ServiceLabel.Text=GetLanguageLabel(LanguageLabelEnum.EntityServiceLabel);
				BusinessUnitLabel.Text=GetLanguageLabel(LanguageLabelEnum.EntityOrganizationBusinessUnitLabel);
				
				
				ToGroupLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageToGroupLabel);//"To Group:";
				ToPersonLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageToPersonLabel);//"To Person:";
				IncidentTemplateNameLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestTemplatePageTemplateNameLabel);

				HistoryLabel.Text=GetLanguageLabel(LanguageLabelEnum.RequestBasicInformationPageHistoryLabel);//"History:";

				// Priorities are loaded without any filter, and rows with IDs 1 to 5 get localized
				// names in memory before binding; for example a row with PriorityID 3 shows the
				// text of RequestPriority3Label, while any other ID keeps its stored name.
				IEntityManager priorityManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
				PriorityEntity priorityEntity=priorityManager.FindEntity(new FindEntityData(priorityManager.CreateEmptyEntity(),priorityManager.CreateEmptyEntity())) as PriorityEntity;
				foreach(PriorityDataSet.PriorityRow priorityRow in priorityEntity.Priority.Rows)
				{
					switch(priorityRow.PriorityID)
					{
						case 1:
							priorityRow.PriorityName=GetLanguageLabel(LanguageLabelEnum.RequestPriority1Label);
							break;
						case 2:
							priorityRow.PriorityName=GetLanguageLabel(LanguageLabelEnum.RequestPriority2Label);
							break;
						case 3:
							priorityRow.PriorityName=GetLanguageLabel(LanguageLabelEnum.RequestPriority3Label);
							break;
						case 4:
							priorityRow.PriorityName=GetLanguageLabel(LanguageLabelEnum.RequestPriority4Label);
							break;
						case 5:
							priorityRow.PriorityName=GetLanguageLabel(LanguageLabelEnum.RequestPriority5Label);
							break;
					}
				}
				// The priority list has no blank item, so a new template starts with the first
				// priority selected.
				PriorityDropdownList.DataSource=priorityEntity.GetTable();
				PriorityDropdownList.DataTextField="PriorityName";
				PriorityDropdownList.DataValueField="PriorityID";
				PriorityDropdownList.DataBind();

				// Statuses follow the priority pattern, with localized names for IDs 1 to 6 and
				// stored names for any other ID.
				IEntityManager statusManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);
				IncidentStatusEntity statusEntity=statusManager.FindEntity(new FindEntityData(statusManager.CreateEmptyEntity(),statusManager.CreateEmptyEntity())) as IncidentStatusEntity;
				foreach(IncidentStatusDataSet.IncidentStatusRow statusRow in statusEntity.IncidentStatus.Rows)
				{
					switch(statusRow.IncidentStatusID)
					{
						case 1:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus1Label);
							break;
						case 2:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus2Label);
							break;
						case 3:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus3Label);
							break;
						case 4:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus4Label);
							break;
						case 5:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus5Label);
							break;
						case 6:
							statusRow.IncidentStatusName=GetLanguageLabel(LanguageLabelEnum.RequestStatus6Label);
							break;
					}
				}
				StatusDropDownList.DataSource=statusEntity.GetTable();
				StatusDropDownList.DataTextField="IncidentStatusName";
				StatusDropDownList.DataValueField="IncidentStatusID";
				StatusDropDownList.DataBind();

				{
				IncidentTemplateEntity iEntity=null;
				PopupBase page=(PopupBase)this.Page;
				
				// The group list is filled without a filter and ordered by name; groups with IDs 1
				// and 2 are then taken out of the choices.
				DropDownListHelper(GroupDropdownList,EntityManagerEnum.GroupEntityManager,null,"GroupID","GroupName",false);
				// Matching items are gathered first and removed in a second loop, because removing
				// items from Items while it is being enumerated would break the foreach.
				ArrayList itemsToDel=new ArrayList();
				foreach(ListItem item in GroupDropdownList.Items)
				{
					// Each item value must be numeric, because long.Parse throws on anything else.
					if( 1==long.Parse(item.Value)||2==long.Parse(item.Value))
					{
						itemsToDel.Add(item);
					}
				}
				foreach(ListItem item in itemsToDel)
				{
					GroupDropdownList.Items.Remove(item);
				}
				// An existing entity on the page is shown in the fields; for a new template the
				// assignee picker is filtered by the group selected by default, which requires at
				// least one group to remain, since an empty list gives an empty SelectedValue that
				// long.Parse rejects.
				if(null!= page.PopupEntity)
				{
					iEntity=(IncidentTemplateEntity)page.PopupEntity;
					Display(iEntity);
				}
				else
				{
					SupportRepresentativeFindSingleEntity.EntityFilterID=long.Parse(GroupDropdownList.SelectedValue);
				}
				}
			}			
		}

		/// <summary>
		/// Copies row 0 of the template into the controls, so the entity must hold at least one
		/// IncidentTemplate row; used on first load, after a save in OnPreRender and by the copy
		/// menu command, after the lists have been filled.
		/// </summary>
		private void Display(IncidentTemplateEntity entity)
		{

			Permissions permissions=new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum type=permissions.GetUserType();

			IncidentTemplateNameTextBox.Text=entity.IncidentTemplate[0].IncidentTemplateName;

			//Titles
			TitleTextBox.Text=entity.IncidentTemplate[0].Title;
			// A zero ServiceUserID leaves the picker as it was; an empty name is replaced by a
			// single space while the ID is still set.
			if (0!=entity.IncidentTemplate[0].ServiceUserID)
			{
				string serviceUserName=entity.IncidentTemplate[0].ServiceUserName;
				if(0!=serviceUserName.Length)
				{
					ServiceUserFindSingleEntity.Text=serviceUserName;
				}
				else
				{
					ServiceUserFindSingleEntity.Text=" ";
				}
				ServiceUserFindSingleEntity.EntityID=entity.IncidentTemplate[0].ServiceUserID;
			}
			SupportRepresentativeFindSingleEntity.Text=entity.IncidentTemplate[0].AssigneeName;
			// A zero ID keeps the list's default selection; setting SelectedValue to a value not
			// in the list throws in ASP.NET, and the empty catch keeps the previous selection
			// then.
			if (0!=entity.IncidentTemplate[0].IncidentStatusID)
			{
				try
				{
					StatusDropDownList.SelectedValue=entity.IncidentTemplate[0].IncidentStatusID.ToString();
				}
				catch
				{
				}
			}
			if (0!=entity.IncidentTemplate[0].PriorityID)
			{
				try
				{
					PriorityDropdownList.SelectedValue=entity.IncidentTemplate[0].PriorityID.ToString();
				}
				catch
				{
				}
			}
			// Origin, category, closure classification and group are first looked up with
			// FindByValue, so a stored ID that is missing from the list, such as one removed by a
			// filter, is skipped.
			if (0!=entity.IncidentTemplate[0].IncidentOriginID)
			{
				if(OriginDropdownlist.Items.FindByValue(entity.IncidentTemplate[0].IncidentOriginID.ToString())!=null)
				{
					try
					{
						OriginDropdownlist.SelectedValue=entity.IncidentTemplate[0].IncidentOriginID.ToString();
					}
					catch
					{
					}
				}
			}
			if (0!=entity.IncidentTemplate[0].IncidentCategoryID)
			{
				if(IncidentCategoryDropdownList.Items.FindByValue(entity.IncidentTemplate[0].IncidentCategoryID.ToString())!=null)
				{
					try
					{
						IncidentCategoryDropdownList.SelectedValue=entity.IncidentTemplate[0].IncidentCategoryID.ToString();
					}
					catch
					{
						
					}
				}
					
			}
			if (0!=entity.IncidentTemplate[0].ClosureClassificationID)
			{
				if(ClosureClassificationDropdownlist.Items.FindByValue(entity.IncidentTemplate[0].ClosureClassificationID.ToString())!=null)
				{
					try
					{
						ClosureClassificationDropdownlist.SelectedValue=entity.IncidentTemplate[0].ClosureClassificationID.ToString();
					}
					catch
					{
					}
				}
					
			}
			// Groups with IDs 1 and 2 were removed in Page_Load, so a template that stores one of
			// them keeps the default group selection here.
			if (0!=entity.IncidentTemplate[0].GroupID)
			{
				if(GroupDropdownList.Items.FindByValue(entity.IncidentTemplate[0].GroupID.ToString())!=null)
				{
					try
					{
						GroupDropdownList.SelectedValue=entity.IncidentTemplate[0].GroupID.ToString();
					}
					catch
					{
					}
				}
			}
			// This comes after the group selection so the assignee filter uses the template's
			// group rather than the default one.
			SupportRepresentativeFindSingleEntity.EntityID=entity.IncidentTemplate[0].AssigneeID;
			SupportRepresentativeFindSingleEntity.EntityFilterID=long.Parse(GroupDropdownList.SelectedValue);
			//Service
			if (0!=entity.IncidentTemplate[0].ServiceID)
			{
				try
				{
					ServiceDropdownList.SelectedValue=entity.IncidentTemplate[0].ServiceID.ToString();
				}
				catch
				{
				}
			}
			//BusinessUnitDropdownList

			if (0==entity.IncidentTemplate[0].BusinessUnitID)
			{
				//GetDefaultBusinessUnitByUserId 
				if(0!=ServiceUserFindSingleEntity.EntityID)
				{
					IEntityManager userManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
					ArrayList keys=new ArrayList() ;
					keys.Add(ServiceUserFindSingleEntity.EntityID);
					UserEntity userEntity=(UserEntity)userManager.FindEntity(keys);
					ArrayList	userChildEntitys=userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
					if(0!=userChildEntitys.Count)
					{
						IEntityManager businessManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
						keys=new ArrayList() ;
						keys.Add(userChildEntitys[0]);
						BusinessUnitEntity businessUnitEntity=(BusinessUnitEntity)businessManager.FindEntity(keys);
						// A zero ID leaves the selection unchanged; this assignment has no try, so
						// it throws if that business unit is not in the list.
						if(0!=businessUnitEntity.BusinessUnit[0].BusinessUnitID)
						{
							BusinessUnitDropdownList.SelectedValue=businessUnitEntity.BusinessUnit[0].BusinessUnitID.ToString();
						}
					}
				}
			}	
			else
			{
				// The stored business unit is assigned without a check, so it must be present in
				// the list.
				BusinessUnitDropdownList.SelectedValue=entity.IncidentTemplate[0].BusinessUnitID.ToString();
			}
			// The service-user picker is filtered by whatever business unit ends up selected;
			// HelperForGetIDFormDropDownList maps the blank item to 0.
			ServiceUserFindSingleEntity.EntityFilterID=HelperForGetIDFormDropDownList(BusinessUnitDropdownList);

			//Description and resolution
			DescriptionTextArea.Value=entity.IncidentTemplate[0].IncidentDescription;
			ResolutionTextArea.Value=entity.IncidentTemplate[0].IncidentResolution;
			// Attachment IDs are added to the strip's existing list, so callers that show a second
			// entity clear that list first.
			ArrayList attachmentsList=entity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
			foreach(long attID in attachmentsList)
			{
				IncidentAttachementStrip.AttachmentsArrayList.Add(attID);
			}

			PopupBase po=this.Page as PopupBase;
			//if User is serviceUser - don't .Show "Resolution" textbox

			if (UserEntityEnum.Service==type)
			{
				ResolutionDiv.Visible=false;
			}
			else
			{
				ResolutionDiv.Visible=true;
			}

			// Focus goes to the title box on every display, including after a save and after
			// copying another template.
			po.ClientScriptingManager.SetFocus(TitleTextBox.UniqueID);
		}

		/// <summary>
		/// Runs after the event handlers, so it sees SaveingPopupEntity as set by SaveData during
		/// this postback.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{

			PopupBase page=this.Page as PopupBase;
			// Reloading only happens when the template has a primary key, a save was requested and
			// the window stays open; a window that is about to close gets no reload.
			if (0!=page.PrimaryKey&&page.SaveingPopupEntity&&(false==page.ClosePopupWindow))
			{
				IEntityManager entityManager= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
				ArrayList keys=new ArrayList();
				keys.Add(page.PrimaryKey);

				// The template is read back by primary key and shown, so the fields reflect the
				// stored entity rather than the one built in SaveData.
				IncidentTemplateEntity entity=(IncidentTemplateEntity)entityManager.FindEntity(keys);
				// Clearing first stops Display from adding the attachment IDs a second time to the
				// list restored from the earlier display.
				IncidentAttachementStrip.AttachmentsArrayList.Clear();
				Display(entity);
				
				// Replaces the entity that SaveData put on the page with the one just read back.
				page.PopupEntity=entity;

			}
			base.OnPreRender (e);
		}

		protected override  void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
		}

		
		/// <summary>
		/// Every call in this file goes through this overload, so all lists filled here are ordered
		/// by their display column.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList,EntityManagerEnum entityManagerEnum,FindEntityData findEntityData,string strID,string strName,bool fAddFirstBlankItem)
		{	DropDownListHelper( dropDownList, entityManagerEnum, findEntityData, strID, strName, fAddFirstBlankItem, true);
		}
                //parameter "orderByName"  - for changing order from ordering by name to ordering by some othe parameter...
		private void DropDownListHelper(DropDownList dropDownList,EntityManagerEnum entityManagerEnum,FindEntityData findEntityData,string strID,string strName,bool fAddFirstBlankItem,bool orderByName)
		{
			IBusinessService businessService=BusinessFactory.CreateService();
			IEntityManager entityManagerRequestCategory=businessService.CreateEntityManager(entityManagerEnum);
			// A null find argument, as passed for groups, becomes a search with two empty
			// entities.
			if(null==findEntityData)
			{
				findEntityData=new FindEntityData(entityManagerRequestCategory.CreateEmptyEntity(),entityManagerRequestCategory.CreateEmptyEntity());
			}
			// The sort is added to the FindFilter of the object passed in, so the caller's
			// FindEntityData is changed by this call.
			if (orderByName)
			    {
			     Hashtable htOrder; 
       				htOrder= new  System.Collections.Hashtable();
       				htOrder.Add(strName, enumOrderBy.Asc);
       				findEntityData.FindFilter.Add(enumFindEntity.OrderBy,htOrder);			        
			    }
			IEntity e=entityManagerRequestCategory.FindEntity(findEntityData);
			dropDownList.DataSource=e.GetTable();
			dropDownList.DataTextField=strName;
			dropDownList.DataValueField=strID;
			dropDownList.DataBind();
			
			// The blank item goes in after DataBind, because binding replaces the items; its value
			// "0" is what HelperForGetIDFormDropDownList turns into the ID 0.
			if(true==fAddFirstBlankItem)
			{
				ListItem item=new ListItem("","0");
				dropDownList.Items.Insert(0,item);		
			}
		}
		/// <summary>
		/// Event wiring happens on every request, including postbacks, so handlers for list
		/// changes, picker updates, saving and the copy command are in place before those events
		/// fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			PopupBase oPopupBase = this.Page as PopupBase;

			oPopupBase.SaveData +=new PopupBaseEventHandler(PopupBase_SaveData);

			ServiceDropdownList.SelectedIndexChanged +=new EventHandler(ServiceDropdownList_SelectedIndexChanged);
			BusinessUnitDropdownList.SelectedIndexChanged +=new EventHandler(BusinessUnitDropdownList_SelectedIndexChanged);
			ServiceUserFindSingleEntity.Updated +=new EventHandler(ServiceUserFindSingleEntity_Updated);

			// The page's main menu is fetched from its control container by the MainMenu name and
			// cast to GeneralMenu; the copy-settings command is routed to this control.
			GeneralMenu menu=(GeneralMenu)oPopupBase.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			menu.CopySetingsFromIncidentTemplate+=new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.MenuEventHandler(GeneralMenu_CopySetingsFromIncidentTemplate);
		}
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.GroupDropdownList.SelectedIndexChanged+=new EventHandler(GroupDropdownList_SelectedIndexChanged);
		}

		/// <summary>
		/// The host page raises SaveData; this control only builds the entity and puts it on the
		/// page.
		/// </summary>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
		


		/// <summary>
		/// Turns a list selection into an ID with 0 meaning none: an empty list, an empty value,
		/// -1, or any failure, such as a non-numeric value or no selected item, all give 0; for
		/// example "17" gives 17, while "-1" or the blank item "0" give 0.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if(0==dropDownList.Items.Count)
				{
					return 0;
				}
				if(""==dropDownList.SelectedItem.Value)
				{
					return 0;
				}
				long ret=System.Convert.ToInt64(dropDownList.SelectedItem.Value);
				if(-1==ret)
				{
					return 0;
				}
				return ret;
			}
			catch
			{
			return 0;
			}

		}
		
		/// <summary>
		/// Builds a new template entity from the fields rather than changing the displayed one, and
		/// hands it to the page without writing it to storage itself.
		/// </summary>
		private void  SaveData()
		{
			PopupBase page=(PopupBase)this.Page;
			IEntityManager entityManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
			IncidentTemplateEntity entity=(IncidentTemplateEntity)entityManager.CreateEmptyEntity();
			// The attachment IDs currently in the strip become the child list of the new entity.
			ArrayList	attachmentList=entity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
			foreach(long attID in IncidentAttachementStrip.AttachmentsArrayList)
			{
				attachmentList.Add(attID);
			}
			// The row takes the page's primary key, so a saved template keeps its ID; hidden lists
			// are read as well, so values kept from Display are saved even when the user cannot
			// see them.
			entity.AddIncidentTemplateRow( page.PrimaryKey, 
				IncidentTemplateNameTextBox.Text, 
				DescriptionTextArea.Value,
				ResolutionTextArea.Value,
				HelperForGetIDFormDropDownList(GroupDropdownList),
				ServiceUserFindSingleEntity.EntityID,
				TitleTextBox.Text,
				HelperForGetIDFormDropDownList(StatusDropDownList),
				SupportRepresentativeFindSingleEntity.EntityID,
				HelperForGetIDFormDropDownList(ClosureClassificationDropdownlist),
				HelperForGetIDFormDropDownList(IncidentCategoryDropdownList),
				HelperForGetIDFormDropDownList(OriginDropdownlist),
				HelperForGetIDFormDropDownList(PriorityDropdownList),
				HelperForGetIDFormDropDownList(BusinessUnitDropdownList),
				HelperForGetIDFormDropDownList(ServiceDropdownList)
				,0);

			
			page.PopupEntity=entity;
			// This flag, together with a nonzero primary key and an open window, triggers the
			// reload in OnPreRender.
			page.SaveingPopupEntity=true;
		}

		/// <summary>
		/// Changing the group filters the assignee picker by the new group and clears the chosen
		/// assignee and its text; the group list has no blank item, so its value is always a parsed
		/// group ID.
		/// </summary>
		private void GroupDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SupportRepresentativeFindSingleEntity.EntityFilterID=long.Parse(((DropDownList)sender).SelectedValue);
			SupportRepresentativeFindSingleEntity.EntityID=0;
			SupportRepresentativeFindSingleEntity.Text="";
		}

		/// <summary>
		/// A nonzero business unit filters the service-user picker and clears the chosen service
		/// user unless that user is among the unit's members; choosing the blank item sets the
		/// filter to 0 and keeps the current user.
		/// </summary>
		private void BusinessUnitDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			long businessUnitID=HelperForGetIDFormDropDownList(BusinessUnitDropdownList);
			ServiceUserFindSingleEntity.EntityFilterID=businessUnitID;
			
			//test if served user blongs to this fu
			if(0!=businessUnitID)
			{
			IEntityManager entityManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			ArrayList keys=new ArrayList();
			keys.Add(businessUnitID);

			BusinessUnitEntity entity=(BusinessUnitEntity)entityManager.FindEntity(keys);
			ArrayList userIdList=entity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);
			if(false==userIdList.Contains(ServiceUserFindSingleEntity.EntityID))
			{
				ServiceUserFindSingleEntity.EntityID=0;
				ServiceUserFindSingleEntity.Text="";
			}
			}
		}

		private void ServiceDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Picking a service user selects that user's first business unit in the list and filters
		/// the picker by it; nothing changes when the picker's EntityID is 0.
		/// </summary>
		private void ServiceUserFindSingleEntity_Updated(object sender, System.EventArgs e)
		{
			if(0!=ServiceUserFindSingleEntity.EntityID)
			{
			IEntityManager entityManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
			ArrayList keys=new ArrayList();
			keys.Add(ServiceUserFindSingleEntity.EntityID);

			UserEntity entity=(UserEntity)entityManager.FindEntity(keys);
			ArrayList	userChildEntitys=entity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
			if(0!=userChildEntitys.Count)
			{
					IEntityManager bEntitiManager=BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
				keys=new ArrayList();
				keys.Add(userChildEntitys[0]);

				BusinessUnitEntity bEntity=(BusinessUnitEntity)bEntitiManager.FindEntity(keys);

						
						// ListItem equality compares both Text and Value, so the unit is selected
						// only when an item with the same name and ID is in the list; otherwise
						// the list is set to "0" and the filter is cleared.
						ListItem item=new ListItem(bEntity.BusinessUnit[0].BusinessUnitName,bEntity.BusinessUnit[0].BusinessUnitID.ToString());
						if(true==BusinessUnitDropdownList.Items.Contains(item))
						{
							BusinessUnitDropdownList.SelectedValue=bEntity.BusinessUnit[0].BusinessUnitID.ToString();
							ServiceUserFindSingleEntity.EntityFilterID=bEntity.BusinessUnit[0].BusinessUnitID;
						}
						else
						{
							BusinessUnitDropdownList.SelectedValue="0";
							ServiceUserFindSingleEntity.EntityFilterID=0;
						}
				}
			else
			{
						if(null!=BusinessUnitDropdownList.Items.FindByValue("0"))
						{
							BusinessUnitDropdownList.SelectedValue="0";
						}
						ServiceUserFindSingleEntity.EntityFilterID=0;
			}
			}
		}

		/// <summary>
		/// The copy command reads a template ID from the find-entity popup only while the page has
		/// no ImportingFromEntity; once loaded, the template stays on the page and later calls show
		/// it again without another lookup.
		/// </summary>
		private void GeneralMenu_CopySetingsFromIncidentTemplate(skmMenu.Menu menu)
		{
			PopupBase page=(PopupBase)this.Page ;
			long entityID=0;
			if(null==page.ImportingFromEntity)
			{
				entityID=GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindIncidentTemplate,this);
				// An ID of 0 means no template was picked, so nothing is loaded and the fields
				// stay as they are.
				if(0!=entityID)
				{
					IBusinessService businessService=BusinessFactory.CreateService();
					IEntityManager entityManager=businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
					ArrayList keys=new ArrayList();
					keys.Add(entityID);
					page.ImportingFromEntity=(IncidentTemplateEntity)entityManager.FindEntity(keys);	
				}
			}
			if(null!=page.ImportingFromEntity)
			{
				// Attachments are cleared before Display so the strip holds only the copied
				// template's attachments instead of adding them to the current ones.
				IncidentAttachementStrip.AttachmentsArrayList.Clear();
				Display((IncidentTemplateEntity)page.ImportingFromEntity);
			}
			
		}
		
	}
}
