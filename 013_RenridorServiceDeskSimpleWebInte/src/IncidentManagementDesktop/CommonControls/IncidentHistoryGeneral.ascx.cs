/*
 * Displays one incident history record in a popup. On the first request it hides every optional
 * field, then shows and enables each one according to the logged-in user's permissions and, for
 * some fields, a Professional licence, binds the lookup dropdowns through entity managers, and
 * finally copies the record's values into the controls. Page_Load calls Display only after all
 * lists are bound, because Display selects values inside them. Display then passes the selected
 * service and business unit to FillServiceLevelAgreementFields, which looks up the matching SLA
 * and service level. On postbacks only the handlers attached during Init run: a new group clears
 * the support representative, and a new service or business unit recomputes the SLA fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// Keeps no state beyond the controls declared below. Setup runs only on the first request, so
	/// later requests depend on what the controls themselves keep between postbacks.
	/// </summary>
	public class IncidentHistoryGeneral : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		//*************************
		//* User interface define *
		//*************************

		#region User interface define

		protected System.Web.UI.WebControls.Label	IncidentModifedByLabel;
		protected System.Web.UI.WebControls.TextBox IncidentModifedByTextBox;
		protected System.Web.UI.WebControls.Label	TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label	BusinessUnitLabel;
		protected System.Web.UI.WebControls.Label	ServiceLabel;
		protected System.Web.UI.WebControls.Label	ServiceLevelLabel;
		protected System.Web.UI.WebControls.DropDownList BusinessUnitDropdownList;
		protected System.Web.UI.WebControls.DropDownList ServiceDropdownList;
		protected System.Web.UI.WebControls.DropDownList GroupDropdownList;
		protected System.Web.UI.WebControls.DropDownList StatusDropDownList;	
		protected System.Web.UI.WebControls.DropDownList PriorityDropdownList;
		protected System.Web.UI.WebControls.DropDownList OriginDropdownlist;
		protected System.Web.UI.WebControls.DropDownList IncidentCategoryDropdownList;
		protected System.Web.UI.WebControls.DropDownList ClosureClassificationDropdownlist;
		protected System.Web.UI.WebControls.Label	ToGroupLabel;
		protected System.Web.UI.WebControls.Label	ToPersonLabel;
		
		/// <summary>
		/// Picker controls. Display fills their Text and EntityID. EntityFilterID narrows the
		/// service user and support representative pickers to the selected business unit and group.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceUserFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SupportRepresentativeFindSingleEntity;
		/// <summary>
		/// Its attachment ID list is rebuilt by Display from the record. Uploading is turned off on
		/// the first load.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.AttachementStrip IncidentAttachementStrip;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SLAFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceLevelFindSingleEntity;
				
		protected System.Web.UI.WebControls.Label	ServiceUserLabel;
		protected System.Web.UI.WebControls.Label	StatusLabel;
		protected System.Web.UI.WebControls.Label	PriorityLabel;
		protected System.Web.UI.WebControls.Label	SLALabel;
		protected System.Web.UI.WebControls.Label	IncidentCategoryLabel;
		protected System.Web.UI.WebControls.Label	OriginLabel;
		protected System.Web.UI.WebControls.Label	ClosureClassificationLabel;
		protected System.Web.UI.WebControls.Label	DescriptionLabel;
		protected System.Web.UI.WebControls.Label	ResolutionLabel;
		/// <summary>
		/// The two text areas are HTML controls, so their content is set through Value, not Text.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
		protected System.Web.UI.HtmlControls.HtmlTextArea DescriptionTextArea;
		/// <summary>
		/// Display always makes this div visible.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl ResolutionDiv;

		#endregion

		//****************
		//* Member fileds *
		//****************

		#region member fileds
		#endregion

		//***************************
		//* Event handlers/Delegates *
		//***************************

		#region Event handlers/Delegates

		//************
		//* Handlers *
		//************

		#region handlers

		#endregion

		#region OnLoad

		private void Page_Load(object sender, System.EventArgs e)
		{
			Page page =  this.Page;
			// Everything below runs only on the first request. On postback the controls keep their
			// bound lists and selections, and only the change handlers act.
			if (!IsPostBack)
			{
				this.IncidentAttachementStrip.EnableAttachmentUpload = false;
				// Every optional field starts hidden. Each permission block below shows again only
				// the label and control pairs the user may read. The service level and service
				// controls are not in this list, so their blocks hide them explicitly.
				GroupDropdownList.Visible						=	false;
				SupportRepresentativeFindSingleEntity.Visible	=	false;
				ToPersonLabel.Visible							=	false;
				ToGroupLabel.Visible							=	false;
				IncidentCategoryLabel.Visible					=	false;
				IncidentCategoryDropdownList.Visible			=	false;
				ClosureClassificationLabel.Visible				=	false;
				ClosureClassificationDropdownlist.Visible		=	false;
				OriginLabel.Visible								=	false;
				OriginDropdownlist.Visible						=	false;
				StatusLabel.Visible								=	false;
				StatusDropDownList.Visible						=	false;
				PriorityLabel.Visible							=	false;
				PriorityDropdownList.Visible					=	false;
				ServiceUserFindSingleEntity.Visible				=	false;
				ServiceUserLabel.Visible						=	false;
				BusinessUnitDropdownList.Visible				=	false;
				SLAFindSingleEntity.Visible						=	false;
				BusinessUnitLabel.Visible						=	false;
				SLALabel.Visible								=	false;

				// A single Permissions object for the logged-in user answers every Get call below.
				// Each entry exposes Read, Update and Delete flags.
				Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

				//**************
				//* Group		*
				//**************
				PermissionsEntry PermissionsEntry = permissions.Get(ItemsEnum.AssigneeGroup);
				// Read makes the group pair visible and Update decides whether the list can be
				// changed. Without Read, both stay hidden as set above.
				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						GroupDropdownList.Enabled =	true;
					}
					else
					{
						GroupDropdownList.Enabled =	false;
					}

					GroupDropdownList.Visible	=	true;
					ToGroupLabel.Visible		=	true;
				}


				//********************
				//* Support  Representative		*
				//********************
				PermissionsEntry = permissions.Get(ItemsEnum.AssigneePerson);
				if (PermissionsEntry.Read)
				{
					// The picker is pointed at the user edit page before it is shown.
					this.SupportRepresentativeFindSingleEntity.SetEntityType(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/UserEdit.aspx", false, false);
					SupportRepresentativeFindSingleEntity.Visible	=	true;
					
					ToPersonLabel.Visible							=	true;
				}

				//********************
				//* SLA				*
				//********************
				PermissionsEntry = permissions.Get(ItemsEnum.SLA);
				// The SLA pair needs both a Professional licence and Read permission. Otherwise it
				// stays hidden from the block at the top.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					if (PermissionsEntry.Read)
					{
						this.SLAFindSingleEntity.SetEntityType(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/SLAEdit.aspx", false, false);
						SLAFindSingleEntity.Visible			=	true;
						SLALabel.Visible					=	true;
					}
				}


				//********************
				//* ServiceLevel		*
				//********************
				PermissionsEntry = permissions.Get(ItemsEnum.ServiceLevel);
				// This block has an explicit else because the service level pair was not hidden at
				// the start, so without the else it would stay visible.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && PermissionsEntry.Read)
				{
					this.ServiceLevelFindSingleEntity.SetEntityType(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/ServiceLevelEdit.aspx", false, false);
					ServiceLevelFindSingleEntity.Visible	=	true;
					ServiceLevelLabel.Visible				=	true;
				}
				else
				{
					ServiceLevelFindSingleEntity.Visible	=	false;
					ServiceLevelLabel.Visible				=	false;
				}
				

				//*************************
				//* IncidentCategory		*
				//*************************
				PermissionsEntry = permissions.Get(ItemsEnum.IncidentCategory);

				// Category, business unit, closure classification and origin follow the same
				// pattern. An entity manager builds two empty entities, each gets one row, and the
				// pair becomes the FindEntityData passed to DropDownListHelper.
				IncidentCategoryEntityManager  incidentCategoryEntityManager = (IncidentCategoryEntityManager) BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentCategoryEntityManager);
			
				IncidentCategoryEntity		KeyIncidentCategoryEntity = (IncidentCategoryEntity) incidentCategoryEntityManager.CreateEmptyEntity();;
				// Each key and source entity gets one row with ID 0, an empty name and true. The
				// pair is used as the search criteria for FindEntity.
				KeyIncidentCategoryEntity.AddIncidentCategoryRow(0, "", true);

				IncidentCategoryEntity		SourceIncidentCategoryEntity =  (IncidentCategoryEntity) incidentCategoryEntityManager.CreateEmptyEntity();;
				SourceIncidentCategoryEntity.AddIncidentCategoryRow(0, "", true);

				FindEntityData findEntityData = new FindEntityData(KeyIncidentCategoryEntity, SourceIncidentCategoryEntity);
				// With Read, Update sets Enabled and Delete decides the blank item. With Delete, a
				// blank item of value 0 is inserted first; without it, the list holds only bound
				// rows.
				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						IncidentCategoryDropdownList.Enabled=	true;
					}
					else
					{
						this.IncidentCategoryDropdownList.Enabled=	false;
					}

					if (PermissionsEntry.Delete)
					{
						DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findEntityData, 
							"IncidentCategoryID", "IncidentCategoryName", true);
					}
					else
					{
						DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findEntityData, 
							"IncidentCategoryID", "IncidentCategoryName", false);
					}

					IncidentCategoryLabel.Visible	=	true;
					IncidentCategoryDropdownList.Visible	=	true;
				}
				else
				{
					// Without Read the list stays hidden but is still bound with a blank first
					// item, so Display can still select the record's category in it.
					DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findEntityData, 
						"IncidentCategoryID", "IncidentCategoryName", true);
				}



				//****************
				//* Service		*
				//****************
				PermissionsEntry = permissions.Get(ItemsEnum.Service);
			
				ServiceEntityManager			serviceEntityManager = (ServiceEntityManager) BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
			
				ServiceEntity					keyServiceEntity = (ServiceEntity) serviceEntityManager.CreateEmptyEntity();
				keyServiceEntity.AddServiceRow(0, "", 0, "", 0, "", "", true);

				ServiceEntity					sourceServiceEntity =  (ServiceEntity) serviceEntityManager.CreateEmptyEntity();
				sourceServiceEntity.AddServiceRow(0, "", 0, "", 0, "", "", true);

				// The same local is reused for each lookup, so each block must assign it before
				// calling DropDownListHelper.
				findEntityData = new FindEntityData(keyServiceEntity, sourceServiceEntity);

				// Service has no Delete check. Visibility and Enabled depend only on the licence
				// and Read, and the list is bound with a blank first item in every case.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						ServiceDropdownList.Enabled=	true;
					}
					else
					{
						ServiceDropdownList.Enabled=	false;
					}
				}
				else
				{
					// Service controls were not in the initial hide list, so they are hidden here.
					ServiceDropdownList.Visible =	false;
					ServiceLabel.Visible		=	false;
				}

				// Overide the read control of Service
				DropDownListHelper(ServiceDropdownList, EntityManagerEnum.ServiceEntityManager, findEntityData, 
					"ServiceID", "ServiceName", true);

				//***********************
				//* BusinessUnit		*
				//***********************
				PermissionsEntry = permissions.Get(ItemsEnum.BusinessUnit);
				// Business unit repeats the category pattern, with the extra licence condition.
				BusinessUnitEntityManager  businessUnitEntityManager = (BusinessUnitEntityManager) BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

				BusinessUnitEntity	KeyBusinessUnitEntity = (BusinessUnitEntity) businessUnitEntityManager.CreateEmptyEntity();
				// Every column of the key row is filled with 0, an empty string or
				// DateTime.MinValue, and the final flag is true, like the single-row keys used for
				// the other lookups.
				KeyBusinessUnitEntity.AddBusinessUnitRow(0, "", "", "", "", "", "", "", "", "", "", "", 0, "", 0,"", "", 0, "", DateTime.MinValue, DateTime.MinValue, true);

				BusinessUnitEntity	SourceBusinessUnitEntity =  (BusinessUnitEntity) businessUnitEntityManager.CreateEmptyEntity();
				SourceBusinessUnitEntity.AddBusinessUnitRow(0, "", "", "", "", "", "", "", "", "", "", "", 0, "", 0,"", "", 0, "", DateTime.MinValue, DateTime.MinValue, true);

				findEntityData = new FindEntityData(KeyBusinessUnitEntity, SourceBusinessUnitEntity);
				// Both a Professional licence and Read are needed. Otherwise the list stays hidden
				// but is still bound with a blank item.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						BusinessUnitDropdownList.Enabled=	true;
					}
					else
					{
						this.BusinessUnitDropdownList.Enabled=	false;
					}
					
					if (PermissionsEntry.Delete)
					{
						DropDownListHelper(BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findEntityData, 
							"BusinessUnitID", "BusinessUnitName", true);
					}
					else
					{
						DropDownListHelper(BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findEntityData, 
							"BusinessUnitID", "BusinessUnitName", false);
					}
					BusinessUnitLabel.Visible				=	true;
					BusinessUnitDropdownList.Visible		=	true;
				}
				else
				{
					DropDownListHelper(BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findEntityData, 
						"BusinessUnitID", "BusinessUnitName", true);
				}
				//****************************
				//* ClosureClassification	 *
				//****************************
				PermissionsEntry = permissions.Get(ItemsEnum.ClosureClassification);
				// Closure classification follows the same Read, Update and Delete pattern as the
				// category.
				ClosureClassificationEntityManager  closureClassificationEntityManager = (ClosureClassificationEntityManager) BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);

				ClosureClassificationEntity			KeyClosureClassificationEntity = (ClosureClassificationEntity) closureClassificationEntityManager.CreateEmptyEntity();
				KeyClosureClassificationEntity.AddClosureClassificationRow(0, "", true);

				ClosureClassificationEntity			SourceClosureClassificationEntity =  (ClosureClassificationEntity) closureClassificationEntityManager.CreateEmptyEntity();
				SourceClosureClassificationEntity.AddClosureClassificationRow(0, "", true);

				findEntityData = new FindEntityData(KeyClosureClassificationEntity, SourceClosureClassificationEntity);
				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						ClosureClassificationDropdownlist.Enabled=	true;
					}
					else
					{
						ClosureClassificationDropdownlist.Enabled=	false;
					}

					if (PermissionsEntry.Delete)
					{
						DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findEntityData, 
							"ClosureClassificationID", "ClosureClassificationName", true);
					}
					else
					{
						DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findEntityData, 
							"ClosureClassificationID", "ClosureClassificationName", false);
					}

					ClosureClassificationLabel.Visible	=	true;
					ClosureClassificationDropdownlist.Visible	=	true;
				}
				else
				{
					DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findEntityData, 
						"ClosureClassificationID", "ClosureClassificationName", true);
				}


				//***********************
				//* Incident Origin		*
				//***********************
				PermissionsEntry = permissions.Get(ItemsEnum.IncidentOrigin);
				// Incident origin follows the same pattern. Without Read it is still bound so
				// Display can select the stored origin.
				IncidentOriginEntityManager incidentOriginEntityManager = (IncidentOriginEntityManager) BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);

				IncidentOriginEntity	KeyIncidentOriginEntity = (IncidentOriginEntity) incidentOriginEntityManager.CreateEmptyEntity();
				KeyIncidentOriginEntity.AddIncidentOriginRow(0, "", true);

				IncidentOriginEntity	SourceIncidentOriginEntity =  (IncidentOriginEntity) incidentOriginEntityManager.CreateEmptyEntity();
				SourceIncidentOriginEntity.AddIncidentOriginRow(0, "", true);

				findEntityData = new FindEntityData(KeyIncidentOriginEntity, SourceIncidentOriginEntity);

				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						OriginDropdownlist.Enabled	=	true;
					}
					else
					{
						OriginDropdownlist.Enabled	=	false;
					}

					if (PermissionsEntry.Delete)
					{
						DropDownListHelper(OriginDropdownlist, EntityManagerEnum.IncidentOriginEntityManager, findEntityData, 
							"IncidentOriginID", "IncidentOriginName", true);
					}
					else
					{
						DropDownListHelper(OriginDropdownlist,  EntityManagerEnum.IncidentOriginEntityManager, findEntityData, 
							"IncidentOriginID", "IncidentOriginName", false);
					}

					OriginLabel.Visible					= true;
					OriginDropdownlist.Visible			= true;
				}
				else
				{
					DropDownListHelper(OriginDropdownlist,  EntityManagerEnum.IncidentOriginEntityManager, findEntityData, 
						"IncidentOriginID", "IncidentOriginName", true);
				}

				
				//********************
				//* Status			*
				//********************

				PermissionsEntry = permissions.Get(ItemsEnum.IncidentStatus);
				// Status and priority only get visibility and Enabled here. Their lists are filled
				// further down, after the captions are set.
				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						StatusDropDownList.Enabled		=	true;
					}
					else
					{
						StatusDropDownList.Enabled		=	false;
					}
					
					StatusLabel.Visible					=	true;
					StatusDropDownList.Visible			=	true;
				}

				//*************************
				//* Priority				*
				//*************************
				PermissionsEntry = permissions.Get(ItemsEnum.Priority);
			
				if (PermissionsEntry.Read)
				{
					if (PermissionsEntry.Update)
					{
						this.PriorityDropdownList.Enabled =	true;
					}
					else
					{
						PriorityDropdownList.Enabled =	false;
					}

					PriorityLabel.Visible							=	true;
					PriorityDropdownList.Visible					=	true;
				}
				
				//********************
				//* Service User		*
				//********************
				PermissionsEntry = permissions.Get(ItemsEnum.ServiceUser);
				// The service user picker is configured and shown only with Read. Display still
				// fills it even when it stays hidden.
				if (PermissionsEntry.Read)
				{
					ServiceUserFindSingleEntity.SetEntityType(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/UserEdit.aspx", false, false);
					ServiceUserFindSingleEntity.Visible	=	true;
					ServiceUserLabel.Visible			=	true;
				}


				//*********************
				//* Set every label	  *
				//*********************
				IncidentModifedByLabel.Text		= GetLanguageLabel(LanguageLabelEnum.IncidentModifedBy_4_9_0);
				// Captions are assigned whether or not the label is visible.
				TitleLabel.Text					=	GetLanguageLabel(LanguageLabelEnum.Title_4_9_0);
				ServiceUserLabel.Text			=	GetLanguageLabel(LanguageLabelEnum.Service_User_4_9_0);
				StatusLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.Status_4_9_0);
				PriorityLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.Priority_4_9_0);
				IncidentCategoryLabel.Text		=	GetLanguageLabel(LanguageLabelEnum.IncidentCategory_4_9_0);
				OriginLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.Origin_4_9_0);
				ClosureClassificationLabel.Text	=	GetLanguageLabel(LanguageLabelEnum.ClosureClassification_4_9_0);
				DescriptionLabel.Text			=	GetLanguageLabel(LanguageLabelEnum.Description_4_9_0);
				ResolutionLabel.Text			=	GetLanguageLabel(LanguageLabelEnum.Resolution_4_9_0);
				ToGroupLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.ToGroup_4_9_0);
				ToPersonLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.ToPerson_4_9_0);
				ServiceLabel.Text				=	GetLanguageLabel(LanguageLabelEnum.ServiceLabel_4_9_0);
				ServiceLevelLabel.Text			=	GetLanguageLabel(LanguageLabelEnum.ServiceLevelLabel_4_9_0);
				SLALabel.Text					=	GetLanguageLabel(LanguageLabelEnum.SLALabel_4_9_0);




			
				//***************************************
				//* Fill drop down list with data		*
				//***************************************
		
				// *** Priority ***
				IEntityManager PriorityEntityManager   = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
				// FindEntity gets a pair of empty priority entities, as DropDownListHelper builds
				// when given null. The returned rows are renamed before they are bound.
				PriorityEntity PriorityEntityManagerIn = (PriorityEntity) PriorityEntityManager.FindEntity(new FindEntityData(PriorityEntityManager.CreateEmptyEntity(), PriorityEntityManager.CreateEmptyEntity()));
				foreach ( PriorityDataSet.PriorityRow PriorityRow in PriorityEntityManagerIn.Priority.Rows)
				{
					long lPriorityID = PriorityRow.PriorityID;
					// Only priority IDs 1 to 5 get new captions. Any other ID keeps the name it
					// was loaded with. For example, a row with PriorityID 3 is shown with the
					// Medium_4_9_0 label text.
					switch (lPriorityID)
					{
						case 1:
							PriorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Urgent_4_9_0);
							break;
						case 2:
							PriorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.High_4_9_0);
							break;
						case 3:
							PriorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Medium_4_9_0);
							break;
						case 4:
							PriorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Low_4_9_0);
							break;
						case 5:
							PriorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Trivial_4_9_0);
							break;
					}

				}
				// Binding happens after the renaming, so the list shows the label text while each
				// value stays the numeric ID. Display matches that ID with ToString. No blank item
				// is added, so the first priority is the default.
				this.PriorityDropdownList.DataSource		=	PriorityEntityManagerIn.GetTable();
				this.PriorityDropdownList.DataTextField	=	"PriorityName";
				this.PriorityDropdownList.DataValueField	=	"PriorityID";
				this.PriorityDropdownList.DataBind();


				// *** IncidentStatus ***
				IEntityManager IncidentStatusEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);
				IncidentStatusEntity IncidentStatusEntityData = (IncidentStatusEntity) IncidentStatusEntityManager.FindEntity(new FindEntityData(IncidentStatusEntityManager.CreateEmptyEntity(), IncidentStatusEntityManager.CreateEmptyEntity()));
			
				foreach ( IncidentStatusDataSet.IncidentStatusRow IncidentStatusRow in IncidentStatusEntityData.IncidentStatus.Rows)
				{
					long lIncidentStatusID = IncidentStatusRow.IncidentStatusID;
					// Status IDs 1 to 6 are mapped the same way. Other IDs keep their loaded
					// names.
					switch (lIncidentStatusID)
					{
						case 1:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Open_4_9_0);
							break;
						case 2:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Assigned_4_9_0);
							break;
						case 3:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Closed_4_9_0);
							break;
						case 4:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Reopened_4_9_0);
							break;
						case 5:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Recalled_4_9_0);
							break;
						case 6:
							IncidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Escalated_4_9_0);
							break;
					}

				}
				
				// Bound with no blank item. Display selects the record's status by its numeric ID
				// string.
				this.StatusDropDownList.DataSource		=	IncidentStatusEntityData.GetTable();
				this.StatusDropDownList.DataTextField	=	"IncidentStatusName";
				this.StatusDropDownList.DataValueField	=	"IncidentStatusID";
				this.StatusDropDownList.DataBind();

				//*************************
				//* Group				  *
				//*************************
				DropDownListHelper(GroupDropdownList, EntityManagerEnum.GroupEntityManager, null, 
					"GroupID", "GroupName", false);

				// *** group exception ***
				ArrayList group_exceptions = new ArrayList();
				// The group list was bound just above with null find data and no blank item.
				// Matching items are collected here and removed in a second loop, because removing
				// from Items while enumerating it would break the enumeration.
				foreach (ListItem  dli in GroupDropdownList.Items)
				{
					// Group IDs are parsed with long.Parse, so every Group list value must be
					// numeric or the page load throws. Items matching the two system groups (all users,
					// system users) are dropped from the list.
					if (((long)GroupEntityEnum.AllUsers == long.Parse(dli.Value))
						|| ((long)GroupEntityEnum.SystemUsers == long.Parse(dli.Value)))
					{
						group_exceptions.Add(dli);
					}
				}

				// After removal, the first group left becomes the default selection. Display
				// parses that selection, so at least one group must remain.
				foreach (ListItem  dli in group_exceptions)
				{
					GroupDropdownList.Items.Remove(dli);
				}

				// fill all fields according to its value of event history
				PopupBase tPage = (PopupBase) Page;
				// The host page is cast to PopupBase, and the cast throws if it is another page
				// type. Without a PopupEntity, the bound lists stay at their defaults and no
				// record is shown.
				if (tPage.PopupEntity != null)
				{
					// The popup entity must be an IncidentHistoryEntity, or the cast throws.
					IncidentHistoryEntity eventHistoryEntity =  (IncidentHistoryEntity)tPage.PopupEntity;
					Display(eventHistoryEntity);
				}
            
			}
		}

		#endregion

		#endregion
        
		//**********************
		//* Interface overides *
		//**********************

		#region Interface overides
		#endregion

		//*********************
		//* Public members	  *
		//*********************

		#region Public members

		#endregion

		//*********************
		//* protected members *
		//*********************

		#region protected
		#endregion

		//*********************
		//* private members	  *
		//*********************

		#region private 
		private void Display(IncidentHistoryEntity entity)
		{
			Renridor.ServiceDesk.BusinessProcesses.Permissions permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

			int intUserType = (int)permissions.GetUserType();

			// *** Set up attachments ***
			ArrayList arrayList = entity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
			this.IncidentAttachementStrip.AttachmentsArrayList.Clear();
			foreach ( long lIncidentAttachementID in arrayList)
			{                
				IncidentAttachementStrip.AttachmentsArrayList.Add(lIncidentAttachementID);
			}

			// Every value below is read from row 0 of IncidentHistory, so the entity must hold at
			// least one row.
			IncidentModifedByTextBox.Text	= entity.IncidentHistory[0].CreatedByUser;
			TitleTextBox.Text				= entity.IncidentHistory[0].Title;
			TitleTextBox.Text				= entity.IncidentHistory[0].Title;

			// A nonzero ServiceUserID shows the stored name, or a single space when that name is
			// empty. ID 0 falls back to the logged-in user, whose first and last name are joined
			// with one space.
			if (0 != entity.IncidentHistory[0].ServiceUserID)
			{
				string subText = entity.IncidentHistory[0].ServiceUser;
				if (subText.Length != 0) 
				{
					ServiceUserFindSingleEntity.Text = subText;
				}
				else 
				{
					ServiceUserFindSingleEntity.Text = " ";
				}
				ServiceUserFindSingleEntity.EntityID				=	entity.IncidentHistory[0].ServiceUserID;
			}
			else
			{

				UserEntity  newUserEntity = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
				ServiceUserFindSingleEntity.Text = newUserEntity.Users[0].FirstName + " " + newUserEntity.Users[0].LastName;
				ServiceUserFindSingleEntity.EntityID = newUserEntity.Users[0].UserID;
			}

			// The assignee name is copied even when empty. Its ID is set after the group is
			// selected.
			SupportRepresentativeFindSingleEntity.Text			=	entity.IncidentHistory[0].Assignee;

			// ID 0 means no value, so the list keeps its first item. Status and priority are set
			// without FindByValue, so the stored ID must be present in the bound list.
			if (0 != entity.IncidentHistory[0].IncidentStatusID)
			{
				StatusDropDownList.SelectedValue = entity.IncidentHistory[0].IncidentStatusID.ToString();
			}

			if (0 != entity.IncidentHistory[0].PriorityID)
			{
				PriorityDropdownList.SelectedValue = entity.IncidentHistory[0].PriorityID.ToString();
			}

			// Origin, category, closure classification and group are checked with FindByValue
			// first. An ID missing from the list, such as a removed system group, leaves the
			// current selection in place.
			if (0 != entity.IncidentHistory[0].IncidentOriginID)
			{
				if (OriginDropdownlist.Items.FindByValue(entity.IncidentHistory[0].IncidentOriginID.ToString()) != null)
				{
					OriginDropdownlist.SelectedValue = entity.IncidentHistory[0].IncidentOriginID.ToString();
				}
			}

			if (0 != entity.IncidentHistory[0].IncidentCategoryID)
			{
				if (IncidentCategoryDropdownList.Items.FindByValue(entity.IncidentHistory[0].IncidentCategoryID.ToString()) != null)
				{
					IncidentCategoryDropdownList.SelectedValue = entity.IncidentHistory[0].IncidentCategoryID.ToString();
				}
			}

			if (0 != entity.IncidentHistory[0].ClosureClassificationID)
			{
				if (ClosureClassificationDropdownlist.Items.FindByValue(entity.IncidentHistory[0].ClosureClassificationID.ToString()) != null)
				{
					ClosureClassificationDropdownlist.SelectedValue = entity.IncidentHistory[0].ClosureClassificationID.ToString();
				}
			}

			if (0 != entity.IncidentHistory[0].GroupID)
			{
				if (GroupDropdownList.Items.FindByValue(entity.IncidentHistory[0].GroupID.ToString()) != null)
				{
					GroupDropdownList.SelectedValue = entity.IncidentHistory[0].GroupID.ToString();
				}
			}

			// The representative picker is filtered by whichever group is now selected: the
			// record's group, or the first group left after the system groups were removed. That
			// value must be a non-empty number for the parse.
			SupportRepresentativeFindSingleEntity.EntityID		= entity.IncidentHistory[0].AssigneeID;
			SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(GroupDropdownList.SelectedValue);


			// Service is selected directly, without a FindByValue check.
			if (0 != entity.IncidentHistory[0].ServiceID)
			{
				ServiceDropdownList.SelectedValue = entity.IncidentHistory[0].ServiceID.ToString();
			}


			//*******************************************************
			//* Since the username is derviated from BusinessUnit,  *
			//* BusinessUnit must be fill befor UserName            *
			//*******************************************************
			if (0 == entity.IncidentHistory[0].BusinessUnitID)
			{
				// With no stored business unit, the unit comes from the service user's first
				// business unit membership. A user with no membership, or a unit ID of 0, leaves
				// the list's current selection.
				if (0 != ServiceUserFindSingleEntity.EntityID)
				{
					// Get Business Unit id from User's Profile
					IEntityManager	userEntityManager	=	BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
					ArrayList arrayUserSearchCondiction 	= new ArrayList();
					arrayUserSearchCondiction.Add(ServiceUserFindSingleEntity.EntityID);
					// FindEntity is given a list holding one user ID and returns that user's
					// entity with its child memberships.
					UserEntity userEntity = (UserEntity)userEntityManager.FindEntity(arrayUserSearchCondiction);
				
					ArrayList arrayBusinessUnitList = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
					if (arrayBusinessUnitList.Count != 0)
					{
						IEntityManager	businessUnitEntityManager	=	BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
						arrayUserSearchCondiction 					= new ArrayList();
						// Only the first membership is used, even if the user belongs to several
						// units.
						arrayUserSearchCondiction.Add(arrayBusinessUnitList[0]);
						BusinessUnitEntity businessUnitEntity 		= (BusinessUnitEntity)businessUnitEntityManager.FindEntity(arrayUserSearchCondiction);
				
						if (0 != businessUnitEntity.BusinessUnit[0].BusinessUnitID)
						{
							BusinessUnitDropdownList.SelectedValue = businessUnitEntity.BusinessUnit[0].BusinessUnitID.ToString();
						}
					}
				}
				
			}
			else
			{
				BusinessUnitDropdownList.SelectedValue = entity.IncidentHistory[0].BusinessUnitID.ToString();
			}


			// The service user picker is filtered by the business unit now selected. The helper
			// turns a blank, -1 or non-numeric value into 0.
			ServiceUserFindSingleEntity.EntityFilterID			=  HelperForGetIDFormDropDownList(BusinessUnitDropdownList);


			// This derives the SLA and service level fields from the final service and business
			// unit selections, the same computation the two change handlers run.
			FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList),
				HelperForGetIDFormDropDownList(BusinessUnitDropdownList));

			DescriptionTextArea.Value							= entity.IncidentHistory[0].Description;
			ResolutionTextArea.Value							= entity.IncidentHistory[0].Resolution;
			// I want this dive to be visible even if it is empty
			
			ResolutionDiv.Visible = true; 
			
		}

		#endregion

		//*********************
		//* rendering members *
		//*********************

		#region rendering members
		protected override void Render(HtmlTextWriter writer)
		{
			// Rendering is left entirely to the base control.
			base.Render (writer);
		}
		#endregion

		//*****************
		//* Helper method *
		//*****************

		#region Helper pathod  

	
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum , FindEntityData findEntityData, 
			String strID, String strName, Boolean fAddFirstBlankItem)
		{
			// Each call creates its own business service and entity manager. A null findEntityData
			// is replaced by a pair of empty entities before FindEntity runs.
			IBusinessService	businessService		=	BusinessFactory.CreateService();
			IEntityManager		entityManager		=	businessService.CreateEntityManager(entityManagerEnum);
			if (findEntityData==null)
			{
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}
			IEntity				find				=	entityManager.FindEntity(findEntityData);
			
			// strName becomes the displayed text and strID the value. Display later selects items
			// by the ID's ToString form.
			dropDownList.DataSource						=	find.GetTable();
			dropDownList.DataTextField					=	strName;
			dropDownList.DataValueField					=	strID;
			dropDownList.DataBind();

			// The blank item is inserted after DataBind because binding replaces the list's items.
			// Its value "0" is read as 0 by HelperForGetIDFormDropDownList, the same as "nothing
			// chosen".
			if (fAddFirstBlankItem)
			{
				ListItem itemBlank = new  ListItem("", "0");
				dropDownList.Items.Insert(0, itemBlank);
			}
		}

		#endregion

		/// <summary>
		/// The service and business unit change handlers are attached here. Load and the group
		/// handler are attached in InitializeComponent. All of this happens during Init, so the
		/// handlers are in place before Load and this request's change events.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			Page page =  this.Page;

			this.ServiceDropdownList.SelectedIndexChanged += new System.EventHandler(this.ServiceDropdownList_SelectedIndexChanged);
			this.BusinessUnitDropdownList.SelectedIndexChanged += new System.EventHandler(this.BusinessUnitDropdownList_SelectedIndexChanged);
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		#region Web Form Designer generated code

		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			GroupDropdownList.SelectedIndexChanged += new System.EventHandler(this.GroupDropdownList_SelectedIndexChanged);
			

		}
		#endregion

		/// <summary>
		/// Turns the selected item's value into an ID. An empty list, an empty value, -1 or any
		/// conversion failure all give 0. For example, "12" gives 12, the blank item's "0" gives 0,
		/// and "-1" gives 0.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if (dropDownList.Items.Count == 0)
				{
					return 0;
				}

				if (dropDownList.SelectedItem.Value == "")
				{
					return 0;
				}
				
				long lTemp = Convert.ToInt64(dropDownList.SelectedItem.Value);
				if (-1 == lTemp)
				{
					return 0;
				}
				else
				{
					return lTemp;
				}

			}
			catch
			{
				return 0;
			}
		}

		private void GroupDropdownList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The newly chosen group becomes the representative filter. The previous
			// representative is cleared so that no choice from the old filter stays selected. The
			// value must be numeric for the parse.
			SupportRepresentativeFindSingleEntity.EntityFilterID	=	long.Parse(((DropDownList) sender).SelectedValue);
			SupportRepresentativeFindSingleEntity.EntityID			=	0;
			SupportRepresentativeFindSingleEntity.Text				=	"";
		}

		
		/// <summary>
		/// When both IDs are nonzero, it walks the service's SLA IDs in order and, for each one,
		/// the SLA's business unit IDs. The first SLA linked to lBusinessUnitID fills both pickers
		/// and ends the search. For example, if service 7 has SLAs 3 and 5 and only SLA 5 lists
		/// unit 2, then with unit 2 SLA 3 is skipped and SLA 5 is used. If nothing matches, the
		/// pickers keep their earlier values.
		/// </summary>
		private void FillServiceLevelAgreementFields(long lServiceID, long lBusinessUnitID)
		{
			if (0 != lBusinessUnitID && 0 != lServiceID)
			{
				IEntityManager			serviceEntityManager	= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
				IEntityManager			SLAEntityManager		= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.SLAEntityManager);

				ArrayList arrayServiceSearchCondiction 	= new ArrayList();
				arrayServiceSearchCondiction.Add(lServiceID);
			
				ServiceEntity serviceEntityManagerIn = (ServiceEntity) serviceEntityManager.FindEntity(arrayServiceSearchCondiction);
				ArrayList arrayArraySLA = serviceEntityManagerIn.GetChildEntity(ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
				long lSLAID = 0;
				// lService holds each SLA ID from the service's child list.
				foreach (long lService in arrayArraySLA)
				{
					// The search list is reused: it is cleared and refilled with one SLA ID for
					// each lookup.
					arrayServiceSearchCondiction.Clear();
					arrayServiceSearchCondiction.Add(lService);
					SLAEntity entityManagerIn = (SLAEntity) SLAEntityManager.FindEntity(arrayServiceSearchCondiction);
					ArrayList arrayArrayBusinessUnit = entityManagerIn.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
					foreach (long lBusinessUnit in arrayArrayBusinessUnit)
					{
						if (lBusinessUnitID == lBusinessUnit)
						{
							// The inner loop does not break, so a unit listed twice just writes
							// the same values again. Setting lSLAID stops the outer loop below.
							lSLAID = lService;
							SLAFindSingleEntity.EntityID					=	entityManagerIn.SLA[0].SLAID;
							SLAFindSingleEntity.Text						=	entityManagerIn.SLA[0].SLAName;
							ServiceLevelFindSingleEntity.EntityID			=	entityManagerIn.SLA[0].ServiceLevelID;
							ServiceLevelFindSingleEntity.Text				=	entityManagerIn.SLA[0].ServiceLevelName;
						}
					}
					// The outer loop stops after the first SLA that matched. Later SLAs for the
					// same unit are never examined.
					if (0 != lSLAID)
					{
						break;
					}
				}
            

			}
			else
			{
				IEntityManager			serviceLevelEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);

				ArrayList searchCondiction 	= new ArrayList();
				// When the service or business unit is 0, the service level found with the long
				// key 1 is shown and the SLA picker is cleared.
				searchCondiction.Add(1L);
			
				ServiceLevelEntity entityManagerIn = (ServiceLevelEntity) serviceLevelEntityManager.FindEntity(searchCondiction);

				ServiceLevelFindSingleEntity.EntityID			=	entityManagerIn.ServiceLevel[0].ServiceLevelID;
				ServiceLevelFindSingleEntity.Text				=	entityManagerIn.ServiceLevel[0].ServiceLevelName;
				SLAFindSingleEntity.EntityID					=	0;
				SLAFindSingleEntity.Text						=	"";
			}
		}
		/// <summary>
		/// Both change handlers rerun the same computation with the current selections of both
		/// lists, so the result does not depend on which list changed.
		/// </summary>
		private void BusinessUnitDropdownList_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList),
				HelperForGetIDFormDropDownList(BusinessUnitDropdownList));
		}

		/// <summary>
		/// Same computation as the business unit handler, triggered by a new service selection.
		/// </summary>
		private void ServiceDropdownList_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList),
				HelperForGetIDFormDropDownList(BusinessUnitDropdownList));
		}

	}
}
