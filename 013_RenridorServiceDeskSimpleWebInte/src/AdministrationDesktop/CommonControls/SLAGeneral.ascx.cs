/*
 * Edits the general fields of an SLA inside a popup page: name, description, service and service
 * level. On first load it fills both drop-down lists, preselects the first service level found,
 * and then applies the values of any SLA entity the popup already holds. If the query string says
 * the popup was opened to add a new service, the service list holds only a disabled placeholder,
 * and a view state flag records this for SaveData. The control subscribes to the host PopupBase's
 * save, save-completed, export and print events. On save it writes a new SLA entity back to the
 * popup, and after the save completes it can post the new ID to the opener window.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using System.Text;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class SLAGeneral : ControlBase
	{
		#region Inner Enums

		/// <summary>
		/// Holds the single flag telling SaveData whether the service choice came from the
		/// placeholder item.
		/// </summary>
		private enum ViewStateEnum
		{
			SLAOpenFromServiceFormViewState
		}

		#endregion

		#region Page Controls Tags
		
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.Label ServiceLabel;
		protected System.Web.UI.WebControls.Label ServiceLevelLabel;
		protected System.Web.UI.WebControls.DropDownList ServiceLevelDropdownlist;
		protected System.Web.UI.WebControls.DropDownList ServiceDropdownlist;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;

		#endregion

		#region Page Life Cycle Evants

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{	
				NameLabel.Text = GetLanguageLabel(LanguageLabelEnum.NameLabel);
				ServiceLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLabel);
				ServiceLevelLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLevelLabel);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.DescriptionLabel);

				// Is SLA opened from service form
				string SLAOpenedFromServiceFormAddNew = Request.QueryString[SLAEdit.PopupParameteresEnum.SLAOpenedFromServiceFormAddNew.ToString()];

				// bool.Parse accepts only "true" or "false" (case-insensitive), and any other
				// value throws; a missing parameter takes the else branch.
				if ((SLAOpenedFromServiceFormAddNew != null) && 
					(bool.Parse(SLAOpenedFromServiceFormAddNew) == true))
				{
					// The placeholder has value "0" and the list is disabled, so the user cannot
					// pick an existing service.
					ListItem newItemService = new ListItem("New Service","0");
					ServiceDropdownlist.Items.Insert(0, newItemService);
					ServiceDropdownlist.Enabled = false;
					ViewState[ViewStateEnum.SLAOpenFromServiceFormViewState.ToString()] = true;
				}
				else
				{
					DropDownListHelper(ServiceDropdownlist, EntityManagerEnum.ServiceEntityManager, null, "ServiceID", "ServiceName", false);
					ViewState[ViewStateEnum.SLAOpenFromServiceFormViewState.ToString()] = false;
				}
				DropDownListHelper(ServiceLevelDropdownlist, EntityManagerEnum.ServiceLevelEntityManager, null, "ServiceLevelID", "ServiceLevelName", false);
		
				// Select the first item form ServiceLevelDropDownList
				// Prepare find entity data
				IBusinessService businessService = BusinessFactory.CreateService();
				// A one-row condition and result entity are passed to FindEntity, and the first
				// row returned decides which service level is preselected.
				IEntityManager serviceLevelEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
				ServiceLevelEntity addCondition = (ServiceLevelEntity)serviceLevelEntityManager.CreateEmptyEntity();
				ServiceLevelEntity resultEntity = (ServiceLevelEntity)serviceLevelEntityManager.CreateEmptyEntity();
				addCondition.AddServiceLevelRow(0,"",true,0,"","");
				resultEntity.AddServiceLevelRow(0,"",true,0,"","");
				FindEntityData findEntityData = new FindEntityData(addCondition, resultEntity);
				addCondition = (ServiceLevelEntity)serviceLevelEntityManager.FindEntity(findEntityData);
			
				// Select first element in ServiceLevel DropDownList
				if (addCondition.ServiceLevel.Rows.Count != 0)
				{
					ServiceLevelDropdownlist.SelectedValue = addCondition.ServiceLevel[0].ServiceLevelID.ToString();
				}
				

				// Fill PopupEntity data
				PopupBase popupBase = this.Page as PopupBase;

				// Values from an existing SLA override the defaults above, but an ID is applied
				// only if it is non-zero and present in the list, because setting SelectedValue to
				// a missing value would throw.
				if (popupBase.PopupEntity != null)
				{
					SLAEntity slaEntity = (SLAEntity)popupBase.PopupEntity;

					NameTextBox.Text = slaEntity.SLA[0].SLAName;
					DescriptionTextBox.Text = slaEntity.SLA[0].Description;

					if (slaEntity.SLA[0].ServiceLevelID != 0)
					{
						if (ServiceLevelDropdownlist.Items.FindByValue(slaEntity.SLA[0].ServiceLevelID.ToString()) != null)
						{
							ServiceLevelDropdownlist.SelectedValue = slaEntity.SLA[0].ServiceLevelID.ToString();
						}
					}

					if (slaEntity.SLA[0].ServiceID != 0)
					{
						if (ServiceDropdownlist.Items.FindByValue(slaEntity.SLA[0].ServiceID.ToString()) != null)
						{
							ServiceDropdownlist.SelectedValue = slaEntity.SLA[0].ServiceID.ToString();
						}
					}
				}
			}		
		}
		#endregion

		#region Web Forms

		/// <summary>
		/// This call is required by the ASP.NET Web Form Designer.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs during Init, so the PopupBase handlers are attached before any save, export or
			// print event can reach this control; it also requires the page to be a PopupBase.
			InitializeEvents();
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

		#region Event Handlers

		void InitializeEvents()
		{
			PopupBase popupForEvents = (PopupBase)this.Page;
			popupForEvents.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			popupForEvents.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);
			popupForEvents.ExportData += new PopupBaseEventHandler(PopupBase_ExportData);
			popupForEvents.PrintData += new PopupBaseEventHandler(PopupBase_PrintData);
		}

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			this.SaveData();
		}

		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{
			this.ContinueExportProcess();
		}

		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{
			this.Print();
		}

		#endregion

		#region Business Logic

		/// <summary>
		/// Save data
		/// </summary>
		private void SaveData()
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager slaEntityManager = businessService.CreateEntityManager(EntityManagerEnum.SLAEntityManager);
			SLAEntity modifiedEntity = (SLAEntity)slaEntityManager.CreateEmptyEntity();
			
			PopupBase popupParameter = (PopupBase)this.Page;

			long serviceID;
			// The flag was stored on first load; when it is set, the fixed service ID 1 is written
			// instead of reading the disabled drop-down.
			bool isOpenFromServiceForm = (bool)ViewState[ViewStateEnum.SLAOpenFromServiceFormViewState.ToString()];
			if (isOpenFromServiceForm)
			{serviceID = 1;}
			else
			{serviceID = HelperForGetIDFormDropDownList(ServiceDropdownlist);}

			// The row takes the popup's PrimaryKey, and the new entity replaces PopupEntity, while
			// SaveingPopupEntity tells the popup to save it.
			modifiedEntity.SLA.AddSLARow(popupParameter.PrimaryKey, NameTextBox.Text, HelperForGetIDFormDropDownList(ServiceLevelDropdownlist),"", serviceID, "", 2, "", DescriptionTextBox.Text);

			popupParameter.PopupEntity = (IEntity)modifiedEntity;
			popupParameter.SaveingPopupEntity = true;
		}

		private void ContinueExportProcess()
		{

		}

		/// <summary>
		/// Print data
		/// </summary>
		private void Print()
		{

		}

		/// <summary>
		/// Without a FindEntityData, the find uses two empty entities and so applies no conditions.
		/// Binding replaces the items, and the optional blank item with value "0" is inserted at
		/// index 0 after binding.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string DataValueField, string DataTextField, bool fAddFirstBlankItem)
		{
			// Business logic 
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerEnum);
			
			if (findEntityData == null)
			{
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}

			IEntity statesAndTypesEntity = entityManager.FindEntity(findEntityData);


			dropDownList.DataSource = statesAndTypesEntity.GetTable();
			dropDownList.DataTextField = DataTextField;
			dropDownList.DataValueField = DataValueField;
			dropDownList.DataBind();

			if (fAddFirstBlankItem == true)
			{
				ListItem blankItem = new ListItem("","0");
				dropDownList.Items.Insert(0,blankItem);
			}
		}

		/// <summary>
		/// Turns the selected value into an ID, with 0 meaning none; for example "42" gives 42,
		/// while an empty list, an empty value, "-1" or a non-numeric value such as "abc" (caught
		/// from Convert) each give 0.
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

				long ID = Convert.ToInt64(dropDownList.SelectedItem.Value);


				if (ID == -1)
				{
					return 0;
				}
				return ID;
			}
			catch
			{
				return 0;
			}
		}
		#endregion

		/// <summary>
		/// Acts only when SLAReturnEntityID parses as true; for an entity ID of 15 the script reads
		/// window.opener.__doPostBack('SLAParentAddEntity', '15');, because Append writes the enum
		/// member's name.
		/// </summary>
		private void PopupBase_SaveCompleted(long lEntityID)
		{
			PopupBase popupBase = this.Page as PopupBase;

			string SLAReturnEntityID = Request.QueryString[SLAEdit.PopupParameteresEnum.SLAReturnEntityID.ToString()];

			if ((SLAReturnEntityID != null) && 
				(bool.Parse(SLAReturnEntityID) == true))
			{
				// Find parent opener
				StringBuilder returnID_HTML = new StringBuilder();
				returnID_HTML.Append("window.opener.__doPostBack('");
				returnID_HTML.Append(SLAEdit.PopupParameteresEnum.SLAParentAddEntity);
				returnID_HTML.Append("', '");
				returnID_HTML.Append(lEntityID);
				returnID_HTML.Append("');");

				popupBase.ClientScriptingManager.AddGlobalScriptCode(returnID_HTML.ToString());
			}
		}

	}
}
