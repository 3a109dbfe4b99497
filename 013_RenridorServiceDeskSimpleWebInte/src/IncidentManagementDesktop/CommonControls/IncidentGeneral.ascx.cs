/*
 * Builds the general tab of an incident popup. On the first request it hides every field, then
 * shows and enables each one only as the logged user's permissions and the license type allow, and
 * fills the lookup drop-downs. It then either displays the incident the page already holds or
 * seeds a new one from the incident template named in the query string. Display copies an incident
 * row into the controls and derives the SLA and service level from the selected service and
 * business unit through FillServiceLevelAgreementFields. The host page must be a PopupBase: OnInit
 * subscribes to its SaveData and SaveCompleted events, SaveData packs the controls into a fresh
 * incident entity and hands it to the page, and SaveCompleted redisplays the stored incident when
 * the popup stays open.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using JaltaZo;
using Renridor.ServiceDesk;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// Holds no data of its own besides bSetServiceUser; values pass between the methods through
	/// the child controls' selections, texts and EntityID fields.
	/// </summary>
	public class IncidentGeneral : ControlBase
	{
		#region Variables
		/// <summary>
		/// The member name, taken through ToString, is the query-string key Page_Load reads for a
		/// new incident, so renaming the member changes the expected URL parameter.
		/// </summary>
		public enum ParameteresEnum
		{
			IncidentTemplateID
		}

		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.TextBox TimeToResolveTextBox;

		protected System.Web.UI.WebControls.Label BusinessUnitLabel;
		protected System.Web.UI.WebControls.Label ServiceLabel;
		protected System.Web.UI.WebControls.Label ServiceLevelLabel;
		protected System.Web.UI.WebControls.Label TimeToResolveLabel;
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
		/// <summary>
		/// Its EntityFilterID follows the selected business unit, and SaveData reads its EntityID
		/// as the service user for users who are not of the Service type.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceUserFindSingleEntity;
		/// <summary>
		/// Its EntityFilterID follows the selected group; a group change resets its EntityID to 0
		/// and its Text to empty.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SupportRepresentativeFindSingleEntity;
		/// <summary>
		/// AttachmentsArrayList gathers attachment IDs: template attachments for a new incident,
		/// copied into the history row at save, and emptied after a save that keeps the popup open.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.AttachementStrip IncidentAttachementStrip;
		/// <summary>
		/// Filled by FillServiceLevelAgreementFields and cleared by DisplayDefaultServiceLevel;
		/// SaveData stores its EntityID and Text as the incident's SLA.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SLAFindSingleEntity;
		/// <summary>
		/// Set from the matching SLA's service level or from the first default service level;
		/// SaveData stores its EntityID and Text.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceLevelFindSingleEntity;

		protected	Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ConversationHistory CH;

		protected System.Web.UI.WebControls.Label ServiceUserLabel;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label PriorityLabel;
		protected System.Web.UI.WebControls.Label SLALabel;
		protected System.Web.UI.WebControls.Label IncidentCategoryLabel;
		protected System.Web.UI.WebControls.Label OriginLabel;
		protected System.Web.UI.WebControls.Label HistoryLabel;
		protected System.Web.UI.WebControls.Label ClosureClassificationLabel;

		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label ResolutionLabel;
		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
		protected System.Web.UI.HtmlControls.HtmlTextArea DescriptionTextArea;
		/// <summary>
		/// Hidden in Display for Service-type users, which takes the resolution area out of the
		/// page for them.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl ResolutionDiv;

		/// <summary>
		/// Cleared by SetBusinessUnitDropdownList when the incident's business unit is not in the
		/// list. Page_Load calls Display before checking the UserID query value, so a flag cleared
		/// during that Display already stops the service user from being replaced in the same
		/// request.
		/// </summary>
		protected bool bSetServiceUser = true; // used for templates
		#endregion

		#region Event Handlers
		/// <summary>
		/// All setup runs only on the first request; on postbacks the only work done here is the
		/// TitleLabel text, and the handlers wired in OnInit react to the user's changes.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (! IsPostBack)
			{
				// Every permission-controlled field starts hidden; each block below turns its
				// field back on only when the matching permission entry grants Read.
				GroupDropdownList.Visible = false;
				SupportRepresentativeFindSingleEntity.Visible = false;

				ToPersonLabel.Visible = false;
				ToGroupLabel.Visible = false;

				IncidentCategoryLabel.Visible = false;
				IncidentCategoryDropdownList.Visible = false;

				ClosureClassificationLabel.Visible = false;
				ClosureClassificationDropdownlist.Visible = false;

				OriginLabel.Visible = false;
				OriginDropdownlist.Visible = false;

				StatusLabel.Visible = false;
				StatusDropDownList.Visible = false;

				PriorityLabel.Visible = false;
				PriorityDropdownList.Visible = false;

				ServiceUserFindSingleEntity.Visible = false;
				ServiceUserLabel.Visible = false;

				HistoryLabel.Visible = false;

				BusinessUnitDropdownList.Visible = false;

				SLAFindSingleEntity.Visible	= false;

				BusinessUnitLabel.Visible = false;
				SLALabel.Visible = false;

				// One Permissions object built from the logged user answers every Get below; each
				// PermissionsEntry is checked for Read to show a field, Update to enable it and
				// Delete to add a blank first item.
				Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
				PermissionsEntry permission = permissions.Get( ItemsEnum.AssigneeGroup );

				// Read shows the group list and its label, and Update alone decides whether the
				// list can be changed.
				if ( permission.Read )
				{
					if ( permission.Update )
						GroupDropdownList.Enabled = true;
					else
						GroupDropdownList.Enabled = false;

					GroupDropdownList.Visible = true;

					ToGroupLabel.Visible = true;
				}

				permission = permissions.Get( ItemsEnum.AssigneePerson );

				if ( permission.Read )
				{
					// The Delete flag is passed as the last argument; only with Update does the
					// picker also get the user edit page and true as its third argument.
					bool bDelete = permission.Delete;

					if ( ! permission.Update )
						SupportRepresentativeFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.FindUser, "" , false, bDelete );
					else
						SupportRepresentativeFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.FindUser, "../AdministrationDesktop/UserEdit.aspx" , true, bDelete );

					SupportRepresentativeFindSingleEntity.Visible = true;

					ToPersonLabel.Visible = true;
				}

				permission = permissions.Get(ItemsEnum.SLA);

				// The SLA picker needs both a Professional license and Read; in any other case it
				// stays hidden from the first block above.
				if( LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType )
				{
					if( permission.Read )
					{
						SLAFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/SLAEdit.aspx", false, false);
						SLAFindSingleEntity.Visible = true;

						SLALabel.Visible = true;
					}
				}

				permission = permissions.Get(ItemsEnum.ServiceLevel);

				// Unlike the SLA block, this one hides the service level picker and label
				// explicitly in the else branch.
				if(LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && permission.Read)
				{
					ServiceLevelFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.None, "../AdministrationDesktop/ServiceLevelEdit.aspx", false, false);
					ServiceLevelFindSingleEntity.Visible = true;

					ServiceLevelLabel.Visible = true;
				}
				else
				{
					ServiceLevelFindSingleEntity.Visible = false;
					ServiceLevelLabel.Visible = false;
				}

				// The time-to-resolve field depends on the license type alone; no permission entry
				// is consulted for it.
				if(LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					TimeToResolveTextBox.Visible = true;
					TimeToResolveLabel.Visible = true;
				}
				else
				{
					TimeToResolveTextBox.Visible = false;
					TimeToResolveLabel.Visible = false;
				}

				permission = permissions.Get(ItemsEnum.IncidentCategory);

				// The all and empty entities each get one row of zeros and empty strings and are
				// passed together as the FindEntityData; DropDownListHelper adds name ordering to
				// it and runs the query.
				IncidentCategoryEntityManager entityIncidentCategoryManager = (IncidentCategoryEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentCategoryEntityManager);
				IncidentCategoryEntity allIncidentCategoryEntity = (IncidentCategoryEntity)entityIncidentCategoryManager.CreateEmptyEntity();
				allIncidentCategoryEntity.AddIncidentCategoryRow(0, "", true);
				IncidentCategoryEntity emptyIncidentCategoryEntity = (IncidentCategoryEntity)entityIncidentCategoryManager.CreateEmptyEntity();
				emptyIncidentCategoryEntity.AddIncidentCategoryRow(0, "", true);
				FindEntityData findIncidentCategoryEntity = new FindEntityData(allIncidentCategoryEntity, emptyIncidentCategoryEntity);

				// Without Read the list is still filled, with a blank first item, and stays
				// hidden; Display can still select the incident's value in it and SaveData still
				// reads its selection.
				if (permission.Read)
				{
					if (permission.Update)
						IncidentCategoryDropdownList.Enabled = true;
					else
						IncidentCategoryDropdownList.Enabled = false;

					// With Delete, a blank item with value "0" is placed first, which
					// HelperForGetIDFormDropDownList turns into ID 0 at save.
					if (permission.Delete)
						DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findIncidentCategoryEntity, "IncidentCategoryID", "IncidentCategoryName", true);
					else
						DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findIncidentCategoryEntity, "IncidentCategoryID", "IncidentCategoryName", false);

					IncidentCategoryLabel.Visible = true;
					IncidentCategoryDropdownList.Visible = true;
				}
				else
				{
					DropDownListHelper(IncidentCategoryDropdownList, EntityManagerEnum.IncidentCategoryEntityManager, findIncidentCategoryEntity, "IncidentCategoryID", "IncidentCategoryName", true);
				}
				
				permission = permissions.Get(ItemsEnum.Service);

				ServiceEntityManager entityServiceManager = (ServiceEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
				ServiceEntity allServiceEntity = (ServiceEntity)entityServiceManager.CreateEmptyEntity();
				allServiceEntity.AddServiceRow(0, "", 0, "", 0, "", "", true);
				ServiceEntity emptyServiceEntity = (ServiceEntity)entityServiceManager.CreateEmptyEntity();
				emptyServiceEntity.AddServiceRow(0, "", 0, "", 0, "", "", true);
				// The findIncidentCategoryEntity variable is reused for services, business units,
				// closure classifications and origins; each assignment replaces the previous find
				// data before the next DropDownListHelper call.
				findIncidentCategoryEntity = new FindEntityData(allServiceEntity, emptyServiceEntity);

				// For services, Enabled follows Update alone, visibility needs a Professional
				// license together with Read, and the list is filled on every first load without a
				// blank item.
				if(permission.Update)
					ServiceDropdownList.Enabled = true;
				else
					ServiceDropdownList.Enabled = false;

				if(LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType && permission.Read)
				{
					ServiceDropdownList.Visible = true;
					ServiceLabel.Visible = true;
				}
				else
				{
					ServiceDropdownList.Visible = false;
					ServiceLabel.Visible = false;
				}

				DropDownListHelper(ServiceDropdownList, EntityManagerEnum.ServiceEntityManager, findIncidentCategoryEntity, "ServiceID", "ServiceName", false);

				permission = permissions.Get( ItemsEnum.BusinessUnit );

				BusinessUnitEntityManager entityBusinessUnitEntityManager = (BusinessUnitEntityManager)BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.BusinessUnitEntityManager );
				BusinessUnitEntity allBusinessUnitEntity = (BusinessUnitEntity)entityBusinessUnitEntityManager.CreateEmptyEntity();
				allBusinessUnitEntity.AddBusinessUnitRow(0,"","","","","","","","","","","",0,"",0,"","",0,"",DateTime.MinValue,DateTime.MinValue,true);
				BusinessUnitEntity emptyBusinessUnitEntity = (BusinessUnitEntity)entityBusinessUnitEntityManager.CreateEmptyEntity();
				emptyBusinessUnitEntity.AddBusinessUnitRow(0,"","","","","","","","","","","",0,"",0,"","",0,"",DateTime.MinValue,DateTime.MinValue,true);
				findIncidentCategoryEntity = new FindEntityData(allBusinessUnitEntity, emptyBusinessUnitEntity);

				// Business units follow the same Read, Update and Delete pattern as categories;
				// the hidden list still gets a blank item with value "0", which
				// SetBusinessUnitDropdownList can select for ID 0.
				if ( permission.Read )
				{
					if ( permission.Update )
						BusinessUnitDropdownList.Enabled = true;
					else
						BusinessUnitDropdownList.Enabled = false;

					if ( permission.Delete )
						DropDownListHelper( BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findIncidentCategoryEntity, "BusinessUnitID", "BusinessUnitName", true );
					else
						DropDownListHelper( BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findIncidentCategoryEntity, "BusinessUnitID", "BusinessUnitName", false );

					BusinessUnitLabel.Visible = true;
					BusinessUnitDropdownList.Visible = true;
				}
				else
				{
					DropDownListHelper(BusinessUnitDropdownList, EntityManagerEnum.BusinessUnitEntityManager, findIncidentCategoryEntity, "BusinessUnitID", "BusinessUnitName", true);
				}
			
				// Closure classifications follow the same pattern: the hidden list gets a blank
				// first item, and the visible one gets it only with Delete.
				permission = permissions.Get(ItemsEnum.ClosureClassification);

				ClosureClassificationEntityManager entityClosureClassificationManager = (ClosureClassificationEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);
				ClosureClassificationEntity allClosureClassificationEntity = (ClosureClassificationEntity)entityClosureClassificationManager.CreateEmptyEntity();
				allClosureClassificationEntity.AddClosureClassificationRow(0, "", true);
				ClosureClassificationEntity emptyClosureClassificationEntity = (ClosureClassificationEntity)entityClosureClassificationManager.CreateEmptyEntity();
				emptyClosureClassificationEntity.AddClosureClassificationRow(0, "", true);
				findIncidentCategoryEntity = new FindEntityData(allClosureClassificationEntity, emptyClosureClassificationEntity);

				if (permission.Read)
				{

					if (permission.Update)
						ClosureClassificationDropdownlist.Enabled = true;
					else
						ClosureClassificationDropdownlist.Enabled = false;

					if (permission.Delete)
						DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findIncidentCategoryEntity, "ClosureClassificationID", "ClosureClassificationName", true);
					else
						DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findIncidentCategoryEntity, "ClosureClassificationID", "ClosureClassificationName", false);

					ClosureClassificationLabel.Visible = true;
					ClosureClassificationDropdownlist.Visible = true;
				}
				else
				{
					DropDownListHelper(ClosureClassificationDropdownlist, EntityManagerEnum.ClosureClassificationEntityManager, findIncidentCategoryEntity, "ClosureClassificationID", "ClosureClassificationName", true);
				}

				// Incident origins follow the same pattern as closure classifications.
				permission = permissions.Get(ItemsEnum.IncidentOrigin);

				IncidentOriginEntityManager entityIncidentOriginManager = (IncidentOriginEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);
				IncidentOriginEntity allIncidentOriginEntity = (IncidentOriginEntity)entityIncidentOriginManager.CreateEmptyEntity();
				allIncidentOriginEntity.AddIncidentOriginRow(0, "", true);
				IncidentOriginEntity emptyIncidentOriginEntity = (IncidentOriginEntity)entityIncidentOriginManager.CreateEmptyEntity();
				emptyIncidentOriginEntity.AddIncidentOriginRow(0, "", true);
				findIncidentCategoryEntity = new FindEntityData(allIncidentOriginEntity, emptyIncidentOriginEntity);

				if (permission.Read)
				{

					if (permission.Update)
						OriginDropdownlist.Enabled = true;
					else
						OriginDropdownlist.Enabled = false;

					if (permission.Delete)
						DropDownListHelper(OriginDropdownlist, EntityManagerEnum.IncidentOriginEntityManager, findIncidentCategoryEntity, "IncidentOriginID", "IncidentOriginName", true);
					else
						DropDownListHelper(OriginDropdownlist, EntityManagerEnum.IncidentOriginEntityManager, findIncidentCategoryEntity, "IncidentOriginID", "IncidentOriginName", false);

					OriginLabel.Visible = true;
					OriginDropdownlist.Visible = true;
				}
				else
				{
					DropDownListHelper(OriginDropdownlist, EntityManagerEnum.IncidentOriginEntityManager, findIncidentCategoryEntity, "IncidentOriginID", "IncidentOriginName", true);
				}

				// Status and priority are only shown and enabled here; both lists are filled
				// further down whether or not Read was granted.
				permission = permissions.Get(ItemsEnum.IncidentStatus);

				if (permission.Read)
				{
					if (permission.Update)
						StatusDropDownList.Enabled = true;
					else
						StatusDropDownList.Enabled = false;

					StatusLabel.Visible = true;
					StatusDropDownList.Visible = true;
				}

				permission = permissions.Get(ItemsEnum.Priority);

				if (permission.Read)
				{
					if (permission.Update)
						PriorityDropdownList.Enabled = true;
					else
						PriorityDropdownList.Enabled = false;

					PriorityLabel.Visible = true;
					PriorityDropdownList.Visible = true;
				}

				// The general Incident entry governs the service user picker, which searches users
				// by business unit; its EntityFilterID is set later from the selected business
				// unit.
				permission = permissions.Get(ItemsEnum.Incident);

				if (permission.Read)
				{
					if (! permission.Update)
						ServiceUserFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.FindUserByBusinessUnit, "" , false, false);
					else
						ServiceUserFindSingleEntity.SetEntityType( GeneralFindSingleEntity.DisplayTypeEnum.FindUserByBusinessUnit, "../AdministrationDesktop/UserEdit.aspx" , true, false);

					ServiceUserFindSingleEntity.Visible = true;
					ServiceUserLabel.Visible = true;
				}

				// Passing two empty entities as the find data fetches the priority rows; names for
				// PriorityID 1 to 5 are then replaced by language labels, while rows with any
				// other ID keep their stored name.
				IEntityManager priorityEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
				PriorityEntity allPriorityEntity = priorityEntityManager.FindEntity(new FindEntityData(priorityEntityManager.CreateEmptyEntity(), priorityEntityManager.CreateEmptyEntity())) as PriorityEntity;

				foreach(PriorityDataSet.PriorityRow priorityRow in allPriorityEntity.Priority)
				{
					switch(priorityRow.PriorityID)
					{
						case 1:
							priorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.PriorityHighLabel);
							break;
						case 2:
							priorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.PriorityMediumLabel);
							break;
						case 3:
							priorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.PriorityLowLabel);
							break;
						case 4:
							priorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.PriorityNotSpecifiedLabel);
							break;
						case 5:
							priorityRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.PriorityEscalatedLabel);
							break;
					}
				}

				// Binding uses the renamed rows, so the visible texts are the language labels and
				// the values are the numeric IDs.
				PriorityDropdownList.DataSource = allPriorityEntity.GetTable();

				PriorityDropdownList.DataTextField = "PriorityName";
				PriorityDropdownList.DataValueField = "PriorityID";
				PriorityDropdownList.DataBind();

				// Statuses are loaded the same way; IDs 1 to 6 get language labels, and other IDs
				// keep their stored names.
				IEntityManager incidentStatusManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);
				IncidentStatusEntity allIncidentStatusEntity = incidentStatusManager.FindEntity(new FindEntityData(incidentStatusManager.CreateEmptyEntity(), incidentStatusManager.CreateEmptyEntity())) as IncidentStatusEntity;

				foreach(IncidentStatusDataSet.IncidentStatusRow incidentStatusRow in allIncidentStatusEntity.IncidentStatus)
				{
					switch(incidentStatusRow.IncidentStatusID)
					{
						case 1:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentOpenLabel);
							break;
						case 2:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentPendingLabel);
							break;
						case 3:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentCloseLabel);
							break;
						case 4:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentResolveLabel);
							break;
						case 5:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentCancelLabel);
							break;
						case 6:
							incidentStatusRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.IncidentEscalatedLabel);
							break;
					}
				}

				StatusDropDownList.DataSource = allIncidentStatusEntity.GetTable();

				StatusDropDownList.DataTextField = "IncidentStatusName";
				StatusDropDownList.DataValueField = "IncidentStatusID";
				StatusDropDownList.DataBind();

				// Groups are loaded with null find data, so DropDownListHelper builds it from two
				// empty entities; no blank item is added, which leaves a real group selected by
				// default.
				DropDownListHelper(GroupDropdownList, EntityManagerEnum.GroupEntityManager, null, "GroupID", "GroupName", false);

				// Items are collected first and removed in a second loop, because removing from
				// Items inside the first foreach would break its enumeration; long.Parse throws if
				// any group value is not numeric.
				ArrayList hideArray = new ArrayList();
				foreach (ListItem group in GroupDropdownList.Items)
				{
					if (1 == long.Parse(group.Value) || 2 == long.Parse(group.Value)) // tree info
					{
						hideArray.Add(group);
					}
				}
				foreach (ListItem group in hideArray)
				{
					GroupDropdownList.Items.Remove(group);
				}							
				
				// The page must be a PopupBase. A non-null PopupEntity means an existing incident
				// is shown; otherwise a new incident is seeded from a template.
				PopupBase popupBase = this.Page as PopupBase;

				if (null != popupBase.PopupEntity)
				{
					ResolutionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentResolutionLabel);
					permission = permissions.Get(ItemsEnum.Incident_GeneralTab_Resolution);

					// Read decides whether the resolution label and box are shown; Create, not
					// Update, decides below whether the box is editable.
					if (permission.Read)
					{	
						ResolutionLabel.Visible = true;
						ResolutionTextArea.Visible = true;
					}
					else
					{
						ResolutionLabel.Visible = false;
						ResolutionTextArea.Visible = false;
					}

					// If the logged user permission doesnt give him write permissions then set the resolution text area to readonly.
					if(! permission.Create)
					{
						ResolutionTextArea.Attributes["readonly"] = "readonly";
					}

					IncidentEntity popupIncidentEntity = popupBase.PopupEntity as IncidentEntity;

					Display(popupIncidentEntity);
				}
				else
				{
					// Set Default Values
					long lIncidentTemplateID = long.Parse(Request.QueryString[ParameteresEnum.IncidentTemplateID.ToString()]);
					// The IncidentTemplateID value parsed above must be present and numeric, since
					// long.Parse throws otherwise; the template is then looked up by that single
					// key.
					IEntityManager incidentTemplateManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
                    ArrayList arrayAtt = new ArrayList();
					arrayAtt.Add(lIncidentTemplateID);
					IncidentTemplateEntity incidentTemplateEntity = incidentTemplateManager.FindEntity(arrayAtt) as IncidentTemplateEntity;

					IEntityManager incidentManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
					// The new incident row is built from the first template row, with zeros and
					// empty strings for the leading fields and the current time for both dates; it
					// is only passed to Display, not to the page or a manager.
					IncidentEntity popupIncidentEntity = incidentManager.CreateEmptyEntity() as IncidentEntity;

					popupIncidentEntity.AddIncidentRow
						(
						0,
						0,
						"",
						incidentTemplateEntity.IncidentTemplate[0].Title,
						incidentTemplateEntity.IncidentTemplate[0].ServiceUserID,
						incidentTemplateEntity.IncidentTemplate[0].ServiceUserName,
						incidentTemplateEntity.IncidentTemplate[0].IncidentStatusID,
						incidentTemplateEntity.IncidentTemplate[0].IncidentStatusName,
						incidentTemplateEntity.IncidentTemplate[0].PriorityID,
						incidentTemplateEntity.IncidentTemplate[0].PriorityName,
						incidentTemplateEntity.IncidentTemplate[0].GroupID,
						incidentTemplateEntity.IncidentTemplate[0].GroupName,
						incidentTemplateEntity.IncidentTemplate[0].AssigneeID,
						incidentTemplateEntity.IncidentTemplate[0].AssigneeName,
						incidentTemplateEntity.IncidentTemplate[0].ClosureClassificationID,
						incidentTemplateEntity.IncidentTemplate[0].ClosureClassificationName,
						incidentTemplateEntity.IncidentTemplate[0].ServiceLevelID,
						incidentTemplateEntity.IncidentTemplate[0].ServiceLevelName,
						incidentTemplateEntity.IncidentTemplate[0].IncidentCategoryID,
						incidentTemplateEntity.IncidentTemplate[0].IncidentCategoryName,
						incidentTemplateEntity.IncidentTemplate[0].IncidentOriginID,
						incidentTemplateEntity.IncidentTemplate[0].IncidentOriginName,
						incidentTemplateEntity.IncidentTemplate[0].BusinessUnitID,
						incidentTemplateEntity.IncidentTemplate[0].BusinessUnitName,
						incidentTemplateEntity.IncidentTemplate[0].ServiceID,
						incidentTemplateEntity.IncidentTemplate[0].ServiceName,
						incidentTemplateEntity.IncidentTemplate[0].SLAID,
						incidentTemplateEntity.IncidentTemplate[0].SLAName,
						incidentTemplateEntity.IncidentTemplate[0].IncidentDescription,
						incidentTemplateEntity.IncidentTemplate[0].IncidentResolution,
						"",
						DateTime.Now,
						DateTime.Now);

					// Initialize the hidden resolution and Description textarea's.
					ResolutionTextArea.Value = incidentTemplateEntity.IncidentTemplate[0].IncidentResolution;
					DescriptionTextArea.Value = incidentTemplateEntity.IncidentTemplate[0].IncidentDescription;
					
					// Load IncidentAttachment
					ArrayList incidentAttachmentIDs = incidentTemplateEntity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);

					// Template attachments are queued in the strip, so the first save copies them
					// into the history row of the new incident.
					foreach(long lIncidentAttachmentID in incidentAttachmentIDs)
					{
						IncidentAttachementStrip.AttachmentsArrayList.Add(lIncidentAttachmentID);
					}

					// Display runs before the UserID check because it may clear bSetServiceUser
					// when the template's business unit is missing from the list.
					Display(popupIncidentEntity);

					string userID = Request.QueryString["UserID"];

					// A non-empty UserID replaces the service user set by Display unless it is 0
					// or the flag was cleared; long.Parse throws on a value that is not numeric.
					if(null != userID && string.Empty != userID)
					{
						long lUserID = long.Parse(userID);

						if(0 != lUserID && true == bSetServiceUser)
						{
							arrayAtt.Clear();
							arrayAtt.Add(lUserID);
							IEntityManager userManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
							UserEntity user = userManager.FindEntity(arrayAtt) as UserEntity;

							ServiceUserFindSingleEntity.Text = user.Users[0].FirstName + " " + user.Users[0].LastName;
							ServiceUserFindSingleEntity.EntityID = user.Users[0].UserID;
						}
					}
				}

				// Labels are translated only after all visibility decisions, because
				// InitializeLabel sets text only on labels that are visible at that point.
				InitializeLabel();
			}

			// This line runs on every request, postbacks included.
			TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.DetailsLabel);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Gives each visible label its language text; hidden labels keep their markup text, and
		/// ResolutionLabel, already set for an existing incident, gets the same text again here
		/// when visible.
		/// </summary>
		private void InitializeLabel()
		{
			if( ServiceUserLabel.Visible )
			{
				ServiceUserLabel.Text = GetLanguageLabel(LanguageLabelEnum.FromLabel);
			}

			if( StatusLabel.Visible )
			{
				StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.StatusLabel);
			}

			if( PriorityLabel.Visible )
			{
				PriorityLabel.Text = GetLanguageLabel(LanguageLabelEnum.PriorityLabel);
			}

			if( IncidentCategoryLabel.Visible )
			{
				IncidentCategoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.Incident_CategoryLabel);
			}

			if( OriginLabel.Visible )
			{
				OriginLabel.Text = GetLanguageLabel(LanguageLabelEnum.Incident_OriginLabel);
			}

			if( ClosureClassificationLabel.Visible )
			{
				ClosureClassificationLabel.Text = GetLanguageLabel(LanguageLabelEnum.Incident_ClosureClassificationLabel);
			}

			if( ToGroupLabel.Visible )
			{
				ToGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.ReferToGroupLabel);
			}

			if( ToPersonLabel.Visible )
			{
				ToPersonLabel.Text = GetLanguageLabel(LanguageLabelEnum.ReferToPersonLabel);
			}

			if( BusinessUnitLabel.Visible )
			{
				BusinessUnitLabel.Text = GetLanguageLabel(LanguageLabelEnum.BusinessUnitLabel);
			}

			if( ServiceLabel.Visible )
			{
				ServiceLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLabel);
			}

			if( ServiceLevelLabel.Visible )
			{
				ServiceLevelLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLevelLabel);
			}

			if( SLALabel.Visible )
			{
				SLALabel.Text = GetLanguageLabel(LanguageLabelEnum.SLALabel);
			}

			if( HistoryLabel.Visible )
			{
				HistoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentHistoryLabel);
			}

			if( DescriptionLabel.Visible )
			{
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentDescriptionLabel);
			}

			if( ResolutionLabel.Visible )
			{
				ResolutionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentResolutionLabel);
			}
		}

		/// <summary>
		/// Copies the first Incident row of the entity into the controls. The drop-downs must
		/// already be bound, since selections are set by value; IDs missing from a list are skipped
		/// through FindByValue checks or ignored in empty catch blocks.
		/// </summary>
		private void Display(IncidentEntity entity)
		{
			Permissions permissions		 = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum userTypeEnum	 = permissions.GetUserType();

			TitleTextBox.Text = entity.Incident[0].Title;

			// ServiceUserID 0 shows the logged user instead; a stored empty name is replaced by a
			// single space, while the ID is still copied.
			if(0 != entity.Incident[0].ServiceUserID)
			{
				string str = entity.Incident[0].ServiceUser;

				if(str.Length != 0)
				{
					ServiceUserFindSingleEntity.Text = str;
				}
				else
				{
					ServiceUserFindSingleEntity.Text = " ";
				}
				ServiceUserFindSingleEntity.EntityID = entity.Incident[0].ServiceUserID;
			}
            else // right now loggin user is always service user
			{
				UserEntity loggedUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
				ServiceUserFindSingleEntity.Text = loggedUser.Users[0].FirstName + " " + loggedUser.Users[0].LastName;
				ServiceUserFindSingleEntity.EntityID = loggedUser.Users[0].UserID;
			}

			SupportRepresentativeFindSingleEntity.Text = entity.Incident[0].Assignee;

			// ID 0 keeps the list's default selection; an ID missing from the list makes the
			// SelectedValue setter throw, and the empty catch leaves the earlier selection in
			// place.
			if(0 != entity.Incident[0].IncidentStatusID)
			{
				try
				{
					StatusDropDownList.SelectedValue = entity.Incident[0].IncidentStatusID.ToString();
				}
				catch
				{
				}
			}

			if(0 != entity.Incident[0].PriorityID)
			{
				try
				{
					PriorityDropdownList.SelectedValue = entity.Incident[0].PriorityID.ToString();
				}
				catch
				{
				}
			}

			// For origin, category, closure classification and group, FindByValue checks the value
			// first, so the try block only covers any other failure of the setter.
			if (0 != entity.Incident[0].IncidentOriginID)
			{
				if (null != OriginDropdownlist.Items.FindByValue(entity.Incident[0].IncidentOriginID.ToString()))
				{
					try
					{
						OriginDropdownlist.SelectedValue = entity.Incident[0].IncidentOriginID.ToString();
					}
					catch
					{
					}
				}
			}

			if (0 != entity.Incident[0].IncidentCategoryID)
			{
				if (null != IncidentCategoryDropdownList.Items.FindByValue(entity.Incident[0].IncidentCategoryID.ToString()))
				{
					try
					{
						IncidentCategoryDropdownList.SelectedValue = entity.Incident[0].IncidentCategoryID.ToString();
					}
					catch
					{
					}
				}
			}

			if (0 != entity.Incident[0].ClosureClassificationID)
			{
				if (null != ClosureClassificationDropdownlist.Items.FindByValue(entity.Incident[0].ClosureClassificationID.ToString()))
				{
					try
					{
						ClosureClassificationDropdownlist.SelectedValue = entity.Incident[0].ClosureClassificationID.ToString();
					}
					catch
					{
					}
				}
			}

			if(0 != entity.Incident[0].GroupID)
			{
				if (null != GroupDropdownList.Items.FindByValue(entity.Incident[0].GroupID.ToString()))
				{
					try
					{
						GroupDropdownList.SelectedValue = entity.Incident[0].GroupID.ToString();
					}
					catch
					{
					}
				}
			}

			SupportRepresentativeFindSingleEntity.EntityID = entity.Incident[0].AssigneeID;
			// The assignee search is filtered by the selected group; long.Parse throws if the
			// group list has no items, since SelectedValue is then an empty string.
			SupportRepresentativeFindSingleEntity.EntityFilterID = long.Parse(GroupDropdownList.SelectedValue);

			if(0 != entity.Incident[0].ServiceID)
			{
				try
				{
					ServiceDropdownList.SelectedValue = entity.Incident[0].ServiceID.ToString();
				}
				catch
				{}
			}

			// Besides selecting the unit, this sets the service user filter, or shows a warning
			// and clears bSetServiceUser when the unit is not in the list.
			if(0 != entity.Incident[0].BusinessUnitID)
			{
				SetBusinessUnitDropdownList(entity.Incident[0].BusinessUnitID);
			}

			// The SLA and service level shown are derived from the selected service and business
			// unit, not copied from the entity's stored SLAID and ServiceLevelID.
			FillServiceLevelAgreementFields( HelperForGetIDFormDropDownList(ServiceDropdownList), HelperForGetIDFormDropDownList(BusinessUnitDropdownList));

			// This knowledge base editing entry, not an incident entry, is what decides below
			// whether the history is displayed.
			PermissionsEntry permission = permissions.Get(ItemsEnum.KnowledgeBaseDesktop_Editing);

			// Service-type users get no resolution area. Focus goes to the title while it is
			// empty, otherwise to the description for them and to the resolution for everyone
			// else.
			if(UserEntityEnum.Service == userTypeEnum)
			{
				ResolutionDiv.Visible = false;

				if("" == TitleTextBox.Text)
					((PopupBase)this.Page).ClientScriptingManager.SetFocus(TitleTextBox.UniqueID);
				else
					((PopupBase)this.Page).ClientScriptingManager.SetFocus(DescriptionTextArea.UniqueID);
			}
			else
			{
				ResolutionDiv.Visible = true;

				if("" == TitleTextBox.Text)
					((PopupBase)this.Page).ClientScriptingManager.SetFocus(TitleTextBox.UniqueID);
				else
					((PopupBase)this.Page).ClientScriptingManager.SetFocus(ResolutionTextArea.UniqueID);
			}

			// History Conversation Control
			entity.GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);

			// Without Read, HistoryLabel keeps the visibility and text Page_Load gave it; with
			// Read, a false result from CH.SetDataSource hides it, and any other result sets its
			// text.
			if(permission.Read)
			{
				if(false == CH.SetDataSource(entity))
				{
					HistoryLabel.Visible = false;
				}
				else
					HistoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentHistoryLabel);
			}
		}

		/// <summary>
		/// Overload that always orders the rows by the display field.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem)
		{
			DropDownListHelper(dropDownList, entityManagerEnum, findEntityData, strID, strName, fAddFirstBlankItem, true);
		}

		/// <summary>
		/// Binds the list to the table returned for the find data. When orderByName is true, an
		/// ascending OrderBy on strName is added to the FindFilter of the passed FindEntityData
		/// itself, so a caller reusing that object carries the filter along.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem, bool orderByName)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(entityManagerEnum);

			// With null find data, two empty entities from the same manager are used instead.
			if(null == findEntityData)
			{
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}

			if (orderByName)
			{
				Hashtable orderByInfo = new Hashtable();
				orderByInfo.Add(strName, enumOrderBy.Asc);
				findEntityData.FindFilter.Add(enumFindEntity.OrderBy, orderByInfo);
			}

			IEntity entity = entityManager.FindEntity(findEntityData);

			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			// The blank item is inserted after DataBind, because binding replaces the list's items
			// and would drop one inserted earlier.
			if(fAddFirstBlankItem)
			{
				// Value "0" matches the ID-0 convention used elsewhere:
				// HelperForGetIDFormDropDownList returns 0 for it and Display leaves the list
				// alone when an ID is 0.
				ListItem item = new ListItem("","0");
				dropDownList.Items.Insert(0, item);
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Wiring happens in OnInit so the handlers exist before Load runs and before postback
		/// change events are raised; the page must be a PopupBase, because popupBase is used
		/// without a null check.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// Register for the PopupBase Events.
			PopupBase popupBase = this.Page as PopupBase;
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.SaveCompleted +=new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);			

			ServiceDropdownList.SelectedIndexChanged += new System.EventHandler(this.ServiceDropdownList_SelectedIndexChanged);

			BusinessUnitDropdownList.SelectedIndexChanged += new System.EventHandler(this.BusinessUnitDropdownList_SelectedIndexChanged);

			ServiceUserFindSingleEntity.Updated += new EventHandler(ServiceUserFindSingleEntity_Updated);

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

		#region PopUp_Events
		/// <summary>
		/// SaveData only builds an entity and hands it to the page; storing it is not done in this
		/// control.
		/// </summary>
		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			SaveData();
		}
		#endregion

		/// <summary>
		/// Turns a selection into an ID, giving 0 for an empty list, an empty value, -1 or any
		/// conversion failure. For example, "42" gives 42, "" gives 0, "-1" gives 0, and "abc"
		/// makes Convert.ToInt64 throw, so the catch returns 0; a null SelectedItem also lands in
		/// the catch.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if(0 == dropDownList.Items.Count)
					return 0;

				if("" == dropDownList.SelectedItem.Value)
					return 0;

				long lID = Convert.ToInt64(dropDownList.SelectedItem.Value);
				if(-1 == lID)
					return 0;

				return lID;

			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Builds a fresh IncidentEntity with one incident row keyed by popupBase.PrimaryKey and
		/// one history row holding the description, resolution and attachments. SelectedItem.Text
		/// is read directly for every list except the category list, so each of those lists needs a
		/// selected item when this runs.
		/// </summary>
		private void SaveData()
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			IncidentEntity popupEntity = (IncidentEntity)entityManager.CreateEmptyEntity();

			PopupBase popupBase = (PopupBase)this.Page;

			// The history entity comes from the new incident entity, so the history row added
			// below travels with popupEntity to the page.
			IncidentHistoryEntity incidentHistoryEntity = (IncidentHistoryEntity)popupEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);

			long lFromID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;

			Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum userTypeEnum = permissions.GetUserType();

			long lServiceUserID		 = 0;
			long lIncidentStatusID	 = HelperForGetIDFormDropDownList(StatusDropDownList);
			string strIncidentStatus = StatusDropDownList.SelectedItem.Text;

			// A Service-type user is always saved as the service user. Without Update on status, a
			// selected status whose category is Closed is replaced by status 1 with that row's
			// stored name; for example, a closed status with ID 3 saves as 1.
			if(UserEntityEnum.Service == userTypeEnum)
			{
				lServiceUserID			= lFromID;
				PermissionsEntry perID  = permissions.Get(ItemsEnum.IncidentStatus);

				if(!perID.Update)
				{
					IEntityManager incidentStatusEntityManager = service.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);
					ArrayList arrayAtt = new ArrayList();
					arrayAtt.Add(lIncidentStatusID);
					IncidentStatusEntity incistatus = incidentStatusEntityManager.FindEntity(arrayAtt) as IncidentStatusEntity;

					if(incistatus.IncidentStatus[0].IncidentStatusCategoryID == Convert.ToInt64(IncidentStatusCategoryEnum.Closed))
					{
						lIncidentStatusID = 1;//For Open Status Entities And Its ID 1

						ArrayList openarray = new ArrayList();
						openarray.Add(lIncidentStatusID);
						incistatus = incidentStatusEntityManager.FindEntity(openarray) as IncidentStatusEntity;
						strIncidentStatus = incistatus.IncidentStatus[0].IncidentStatusName;
					}
				}
			}
			else
			{
				// Other user types save whatever service user the picker holds, which can be 0 if
				// it was cleared.
				lServiceUserID = ServiceUserFindSingleEntity.EntityID;
			}

			// The trimmed texts go both into the history row and into the incident row below.
			string description = DescriptionTextArea.Value.Trim();
			string resolution  = ResolutionTextArea.Value.Trim();

			incidentHistoryEntity.AddIncidentHistoryRow(lFromID, description, resolution, "");
			ArrayList IncidentAttachementsArrayList									  = incidentHistoryEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);

			// Each attachment ID in the strip is added to the history row's attachment child list.
			foreach (long AttachementID in IncidentAttachementStrip.AttachmentsArrayList)
			{
				IncidentAttachementsArrayList.Add(AttachementID);
			}

			string incidentCategoryText;

			// The category list is the only one whose SelectedItem is checked for null; an empty
			// selection saves an empty name together with ID 0.
			if (null == IncidentCategoryDropdownList.SelectedItem)
			{
				incidentCategoryText = "";
			}
			else
			{
				incidentCategoryText = IncidentCategoryDropdownList.SelectedItem.Text;
			}

			// IDs pass through HelperForGetIDFormDropDownList, so blank or -1 items are saved as
			// 0, while names are the visible item texts; the creator is the logged user ID.
			popupEntity.AddIncidentRow
				(
				popupBase.PrimaryKey,
				lFromID,
				"",
				TitleTextBox.Text,
				lServiceUserID,
				ServiceUserFindSingleEntity.Text,
				lIncidentStatusID,
				strIncidentStatus,
				HelperForGetIDFormDropDownList(PriorityDropdownList),
				PriorityDropdownList.SelectedItem.Text,
				HelperForGetIDFormDropDownList(GroupDropdownList),
				GroupDropdownList.SelectedItem.Text,
				SupportRepresentativeFindSingleEntity.EntityID,
				SupportRepresentativeFindSingleEntity.Text,
				HelperForGetIDFormDropDownList(ClosureClassificationDropdownlist),
				ClosureClassificationDropdownlist.SelectedItem.Text,
				ServiceLevelFindSingleEntity.EntityID,
				ServiceLevelFindSingleEntity.Text,
				HelperForGetIDFormDropDownList(IncidentCategoryDropdownList),
				incidentCategoryText,
				HelperForGetIDFormDropDownList(OriginDropdownlist),
				OriginDropdownlist.SelectedItem.Text,
				HelperForGetIDFormDropDownList(BusinessUnitDropdownList),
				BusinessUnitDropdownList.SelectedItem.Text,
				HelperForGetIDFormDropDownList(ServiceDropdownList),
				ServiceDropdownList.SelectedItem.Text,
				SLAFindSingleEntity.EntityID,
				SLAFindSingleEntity.Text,
				description,
				resolution,
				"",
				DateTime.Now,
				DateTime.Now);

			// Setting PopupEntity and then SaveingPopupEntity is the whole handover of the built
			// entity to the page.
			popupBase.PopupEntity = popupEntity;

			popupBase.SaveingPopupEntity = true;
		}

		/// <summary>
		/// Restricts the assignee search to the new group and drops the chosen assignee; long.Parse
		/// throws if the selected value is not numeric.
		/// </summary>
		private void GroupDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DropDownList dropDownList = (DropDownList)sender;
			long lGroupID = long.Parse(dropDownList.SelectedValue);

			SupportRepresentativeFindSingleEntity.EntityFilterID = lGroupID;
			SupportRepresentativeFindSingleEntity.EntityID = 0;
			SupportRepresentativeFindSingleEntity.Text = "";
		}

		/// <summary>
		/// Both IDs must be non-zero. Each SLA of the service is loaded in turn, and the first one
		/// whose business units include lBusinessUnitID fills the SLA and service level pickers.
		/// For example, with service SLAs 10 and 11 and unit 3, if SLA 10 lists units 1 and 2 and
		/// SLA 11 lists 3, SLA 11 is shown; with no match, no SLAs or a zero ID, the default
		/// service level is shown and the SLA is cleared.
		/// </summary>
		private void FillServiceLevelAgreementFields(long lServiceID, long lBusinessUnitID)
		{
			if(0 != lBusinessUnitID && 0 != lServiceID)
			{
				IEntityManager serviceManager			= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
				IEntityManager serviceLevelAgreementManager	= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.SLAEntityManager);

				ArrayList arrayAtt = new ArrayList();
				arrayAtt.Add(lServiceID);
				ServiceEntity serviceEntity	 = serviceManager.FindEntity(arrayAtt) as ServiceEntity;
				ArrayList servicelevelarray = serviceEntity.GetChildEntity(ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
				long lSLA = 0;

				if(servicelevelarray.Count > 0)
				{
					bool slafield = false;

					foreach(long lSLAID in servicelevelarray)
					{
						arrayAtt.Clear();
						arrayAtt.Add(lSLAID);
						SLAEntity slaEntity = serviceLevelAgreementManager.FindEntity(arrayAtt) as SLAEntity;

						ArrayList businessUnitArray = slaEntity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);

						foreach(long lBusinessUnitIDFromSLA in businessUnitArray)
						{				
							// The inner loop does not stop at a match, so a unit listed twice just
							// sets the same values again; the break below stops the outer loop
							// after the first SLA that matched.
							if(lBusinessUnitID == lBusinessUnitIDFromSLA)
							{
								lSLA = lSLAID;					
								SLAFindSingleEntity.EntityID = slaEntity.SLA[0].SLAID;
								SLAFindSingleEntity.Text = slaEntity.SLA[0].SLAName;

								ServiceLevelFindSingleEntity.EntityID = slaEntity.SLA[0].ServiceLevelID;
								ServiceLevelFindSingleEntity.Text = slaEntity.SLA[0].ServiceLevelName;

								slafield = true;
							}
						}

						if(lSLA != 0)
							break;
					}

					if(slafield == false)
					{
						DisplayDefaultServiceLevel();						
					}
				}
				else
				{
					DisplayDefaultServiceLevel();					
				}
			}
			else
			{
				DisplayDefaultServiceLevel();
			}
		}

		/// <summary>
		/// Queries service levels with an all entity of zeros and empty strings and an empty entity
		/// whose text fields hold false.ToString(). The first returned row, if any, becomes the
		/// displayed service level; with no rows the picker keeps its previous value, while the SLA
		/// picker is cleared in every case.
		/// </summary>
		private void DisplayDefaultServiceLevel()
		{
			IEntityManager serviceLevelManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);

			ServiceLevelEntity allServiceLevelEntity = (ServiceLevelEntity)serviceLevelManager.CreateEmptyEntity();
			ServiceLevelEntity emptyServiceLevelEntity = (ServiceLevelEntity)serviceLevelManager.CreateEmptyEntity();

			allServiceLevelEntity.AddServiceLevelRow(0, "", true, 0, "", "");
			emptyServiceLevelEntity.AddServiceLevelRow(0, false.ToString(), true , 0, false.ToString() , false.ToString());

			FindEntityData findServiceLevelEntity = new FindEntityData(allServiceLevelEntity, emptyServiceLevelEntity);

			allServiceLevelEntity = (ServiceLevelEntity)serviceLevelManager.FindEntity(findServiceLevelEntity);

			if (allServiceLevelEntity.ServiceLevel.Rows.Count != 0)
			{
				ServiceLevelFindSingleEntity.EntityID = allServiceLevelEntity.ServiceLevel[0].ServiceLevelID;
				ServiceLevelFindSingleEntity.Text = allServiceLevelEntity.ServiceLevel[0].ServiceLevelName;
			}

			SLAFindSingleEntity.EntityID = 0;
			SLAFindSingleEntity.Text = "";
		}

		/// <summary>
		/// Restricts the service user search to the new unit, recomputes the SLA fields, and clears
		/// the service user when the unit's member list does not contain them. With unit 0 the
		/// filter becomes 0 and the service user is kept.
		/// </summary>
		private void BusinessUnitDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			long lBusinessUnitID = HelperForGetIDFormDropDownList(BusinessUnitDropdownList);

			ServiceUserFindSingleEntity.EntityFilterID =lBusinessUnitID;
			FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList), lBusinessUnitID);
			if(lBusinessUnitID != 0)
			{
				IEntityManager businessUnitManager	= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
				ArrayList arrayAtt = new ArrayList();
				arrayAtt.Add(lBusinessUnitID);
				BusinessUnitEntity businessUnitEntity	 = businessUnitManager.FindEntity(arrayAtt) as BusinessUnitEntity;
				ArrayList businessUnitArray = businessUnitEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);

				if(!businessUnitArray.Contains(ServiceUserFindSingleEntity.EntityID))
				{					
					ServiceUserFindSingleEntity.EntityID =0;
					ServiceUserFindSingleEntity.Text = "";
				}
			}			
		}

		/// <summary>
		/// Only the SLA and service level fields depend on the service, so they are recomputed with
		/// the current business unit.
		/// </summary>
		private void ServiceDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList), HelperForGetIDFormDropDownList(BusinessUnitDropdownList));
		}

		/// <summary>
		/// Selects the unit and filters the service user search when the ID is in the list.
		/// Otherwise it leaves the selection as it was, clears bSetServiceUser and queues a warning
		/// popup script on the page; for ID 0 this depends on whether the list has the blank "0"
		/// item.
		/// </summary>
		private void SetBusinessUnitDropdownList(long id)
		{
			if (null != BusinessUnitDropdownList.Items.FindByValue(id.ToString()))
			{
				BusinessUnitDropdownList.SelectedValue = id.ToString();
				ServiceUserFindSingleEntity.EntityFilterID = id;
				return;
			}

			bSetServiceUser = false;
			PopupBase myPage = this.Page as PopupBase;
			string script = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.BuildShowPopup
				(
				GetLanguageLabel(LanguageLabelEnum.WarningLabel),
				GetLanguageLabel(LanguageLabelEnum.UpdateBusinessUnitDefaultTemplateMsg),
				Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.PopupTypeEnum.Standard
				);
			myPage.ClientScriptingManager.AddScriptCode(script);
		}

		/// <summary>
		/// Runs only for a non-zero user. The user's first business unit membership is looked up;
		/// ListItem equality compares both text and value, so a unit whose name differs from the
		/// list item counts as absent, and SetBusinessUnitDropdownList(0) then selects the blank
		/// item or shows the warning. The SLA fields are recomputed afterwards in every branch.
		/// </summary>
		private void ServiceUserFindSingleEntity_Updated(object sender, EventArgs e)
		{
			if(0 != ServiceUserFindSingleEntity.EntityID)
			{
				IEntityManager userManager			= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
				ArrayList arrayAtt = new ArrayList();
				arrayAtt.Add(ServiceUserFindSingleEntity.EntityID);
				UserEntity userEntity				= userManager.FindEntity(arrayAtt) as UserEntity;
				ArrayList userEntityArray			= userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);

				if(userEntityArray.Count != 0)
				{
					IEntityManager businessUnitManager	= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
					arrayAtt = new ArrayList();
					arrayAtt.Add(userEntityArray[0]);
					BusinessUnitEntity businessUnitEntity	 = businessUnitManager.FindEntity(arrayAtt) as BusinessUnitEntity;

					ListItem listItem = new ListItem(businessUnitEntity.BusinessUnit[0].BusinessUnitName, businessUnitEntity.BusinessUnit[0].BusinessUnitID.ToString());
					
					if(BusinessUnitDropdownList.Items.Contains(listItem))
					{
						SetBusinessUnitDropdownList(businessUnitEntity.BusinessUnit[0].BusinessUnitID);
					}
					else
					{
						SetBusinessUnitDropdownList(0);
					}
				}
				else
				{					
					SetBusinessUnitDropdownList(0);
				}

				FillServiceLevelAgreementFields(HelperForGetIDFormDropDownList(ServiceDropdownList), HelperForGetIDFormDropDownList(BusinessUnitDropdownList));
			}		
		}

		/// <summary>
		/// Runs only when ClosePopupWindow is false: the saved incident is reloaded by lEntityID
		/// and redisplayed, and the entry fields and attachments, now held by the stored history
		/// entry, are emptied for the next save.
		/// </summary>
		private void PopupBase_SaveCompleted(long lEntityID)
		{
			PopupBase popupThisPage = this.Page as PopupBase;
			if (! popupThisPage.ClosePopupWindow)
			{
				IEntityManager incidentManager	= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

				ArrayList arrayAtt = new ArrayList();
				arrayAtt.Add(lEntityID);
				IncidentEntity incidentEntity		= incidentManager.FindEntity(arrayAtt) as IncidentEntity;

				Display(incidentEntity);

				// Clear the resolution text
				ResolutionTextArea.Value = "";

				// Clear the description text
				DescriptionTextArea.Value = "";

				// Clear the attachments, which the saved entry holds
				IncidentAttachementStrip.AttachmentsArrayList.Clear();
			}
		}
	}
}
