using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class RoleIncidentTemplates : ControlBase
	{
		#region Controls
		protected GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected DataGridBase IncidentTemplatesDataGridBase;
		#endregion

		#region Private Properties
		private const string _SelectCheckBox = "SelectCheckBox";
		private enum ViewStateEnum
		{
			RoleIncidentTemplate,
			GridLastSortMode
		}
		#endregion

		#region Page Life Cycle
		
		#region Initialize Child Controls
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase pageBase = (PopupBase)this.Page;	
            StandardEditToolbarParam toolbarParam = new StandardEditToolbarParam();

			// Generate the global tools in GGT control.
			toolbarParam.AddPopupName="FindIncidentTemplates";
			toolbarParam.AddPopupUrl="RoleFindIncidentTemplates.aspx";
			toolbarParam.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_RoleEdit_RoleIncidentTemplates.ToString();
			
            //Generate The Toolbar
			if(null!=GGT)
			{
				GGT.Generate(GeneralGridToolbarEnum.RoleIncidentTemplatesPopUp, toolbarParam);
			}

			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				IncidentTemplatesDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.NameColumnLabelText);
				IncidentTemplatesDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.DescriptionColumnLabelText);
				IncidentTemplatesDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.PriorityColumnLabelText);

				// do not try to fill up the list box if this is  a new entity
				if (0 != pageBase.PrimaryKey)
					this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()] = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);
				else
					this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()] = new ArrayList();

				// Initial fill the  datagrid.
				Display(null, null );
			}
			else
			{
				// after the return from the find dialog.
				PopupDataReader popupData = new PopupDataReader(( this.Page as PageBase ).UniquePageSessionId);
				// On a postback the find dialog's result is read from the session under
				// FindIncidentTemplates, the name given to the toolbar as AddPopupName.
				if (popupData.LoadDataFromSession("FindIncidentTemplates"))
				{
					ArrayList selectedIncidentTemplate = (ArrayList)popupData.Data["SelectedIncidentTemplates"];
					if (null != selectedIncidentTemplate)
					{
						ArrayList roleIncidentTemplate = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];
						foreach (long Id in selectedIncidentTemplate)
						{
							// IDs already in the role are skipped, so returning from the find
							// dialog twice cannot add a template twice.
							if (!roleIncidentTemplate.Contains(Id))
							{
								roleIncidentTemplate.Add(Id);
							}
						}
						// Display the new template
						Display(null, null );
					}	
				}
			}

		}
        #endregion

        #region On Init
        protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeGeneralControl(GGT);
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}
		#endregion

        #region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			IncidentTemplatesDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.IncidentTemplatesDataGridBase_SortCommand);
			IncidentTemplatesDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler( this.IncidentTemplatesDataGridBase_PageIndexChanged );
			IncidentTemplatesDataGridBase.ItemDataBound += new DataGridItemEventHandler( this.IncidentTemplatesDataGridBase_ItemDataBound );
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion Web Form Designer generated code
		#endregion

		#region Initialize Events
		/// <summary>
		/// Initialize all events of the events
		/// </summary>
		private void InitializeEvents()
		{
			//subscribe to save event of popup
			PopupBase pageBase = (PopupBase)this.Page;	
			pageBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            pageBase.CopySettingsFromRole += new PopupBaseEventHandler(this.popupBase_CopySettingsFromRole);
		}                
		#endregion

        #region Events Methods
		// Save event of popup
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
        
		// save data and refresh the drop down list.
		private void SaveData()
		{
			//build popup entity to pass to parent page
			PopupBase pageBase = (PopupBase)this.Page;	
			ArrayList roleIncidentTemplate = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];
			ArrayList poupRoleIncidentTemplate = pageBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);

			// The IDs in view state are appended to the popup entity's child list and nothing is
			// cleared first, so the list is expected to be empty or refilled by the caller.
			foreach (long Id in roleIncidentTemplate)
				poupRoleIncidentTemplate.Add(Id);


			pageBase.SaveingPopupEntity = true;
        }
		#endregion

		#region GeneralGrid event handlers
		#region Display
		/// <summary>
		/// note : The parameters are null in the constructor
		/// </summary>
		/// <param name="page">The event parameter for data grid paging event.</param>
		/// <param name="sort">The event parameter for data grid soring event.</param>
		private void Display(DataGridPageChangedEventArgs page , DataGridSortCommandEventArgs sort)
		{
            IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager lEM = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
			PageBase pageBase = (this.Page as PageBase);
			IncidentTemplatesDataGridBase.PageSize = pageBase.Options.NumberOfRowInWebForm;
			ArrayList selectedEntities = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];

			// FindEntity is called only when there are IDs; an empty list binds an empty table
			// instead.
			if (0 != selectedEntities.Count)
			{
				IncidentTemplateEntity incidentTemplatesEntity = (IncidentTemplateEntity)lEM.FindEntity(selectedEntities);

				if (null != page)
					IncidentTemplatesDataGridBase.CurrentPageIndex = page.NewPageIndex;
				else
					IncidentTemplatesDataGridBase.CurrentPageIndex = 0;

				DataView dataView = new DataView(incidentTemplatesEntity.GetTable());
				if (null != sort)
					dataView.Sort = IncidentTemplatesDataGridBase.GetNewSortExpression(sort.SortExpression);
				else
					dataView.Sort = IncidentTemplatesDataGridBase.GetGridLastSortMode();
				IncidentTemplatesDataGridBase.DataSource = dataView;
			
				IncidentTemplatesDataGridBase.DataBind();
			}
			else
			{
				DataTable table = new DataTable();
				DataView view = new DataView(table);
				IncidentTemplatesDataGridBase.DataSource = view;
				IncidentTemplatesDataGridBase.DataBind();
			}
		}

		#endregion

		//this methods removes all selected incident templates from the grid
		public override void OnGridToolbarRemove (object sender, System.EventArgs e)
		{
			ArrayList selectedIncidentTamplates = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];
			ArrayList tmpSelectedItems = IncidentTemplatesDataGridBase.UpdateSelectedItems();
			foreach (long Id in tmpSelectedItems)
				selectedIncidentTamplates.Remove(Id);
			
			IncidentTemplatesDataGridBase.SelectedItems.Clear();
			Display(null ,null);
			
			
			// The base handler runs after the list and grid are updated.
			base.OnGridToolbarRemove (sender, e);
		}
		/// <summary>
		/// Export all incident templates to a specific format
		/// </summary>
		/// <param name="format">The export format.</param>
		/// <returns>The data buffer of incident templates list.</returns>
		private byte[] Export(string format)
		{
            IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager lEM = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
			ArrayList selectedIncidentTamplates = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];
			byte[] buffer = lEM.ExportEntity(selectedIncidentTamplates,ExportReportEnum.AdministrationDesktop_RoleEdit_RoleIncidentTemplates,format);
			return buffer;
		}
        /// <summary>
        /// Finish the export function. called after the export popup return
        /// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader popupHandle = new PopupDataReader(( this.Page as PageBase ).UniquePageSessionId);
			// Export goes ahead only when the export popup has left a format in the session under
			// this control's export popup name.
			if (popupHandle.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_RoleEdit_RoleIncidentTemplates.ToString()))
			{
				string format = (string)popupHandle.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] buffer = Export(format);
				// The file name is always "export" followed by the extension for the chosen
				// format.
				string exportFileName = string.Format("export.{0}",ExportHelper.GetExportFormatExtension(format));
				AttachBufferToDownloadFrame(exportFileName, buffer, "../CommonDialogs/");
			}        
		}

		/// <summary>
		/// print the incident templates
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnGridToolbarPrint (object sender, System.EventArgs e)
		{
			// Printing reuses the export path with HTML output, so the print preview and the
			// export show the same list.
			byte[] buffer = Export(ExportFormatTypeEnum.HTML40.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/", buffer);
			base.OnGridToolbarPrint (sender, e);
		}

		/// <summary>
		/// Export the incident template list.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnGridToolbarExport (object sender, System.EventArgs e)
		{
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		#endregion

        #region Extenal DataGrid events Handlers
        private void IncidentTemplatesDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e , null);
		}
		private void IncidentTemplatesDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null , e);
		}
		private void IncidentTemplatesDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
            IncidentTemplatesDataGridBase.SetupStandardDataGrid("IncidentTemplateEdit.aspx", "", GGT, e);
		}
		#endregion
        #region PopupBase events Handlers
		/// <summary>
		/// Copy settings from chosen role and update current GUI
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void popupBase_CopySettingsFromRole(object sender, System.EventArgs e)
		{
            PopupBase pageBase = (PopupBase)this.Page;	
			long roleId = 0;
            // A role that was already loaded for copying is reused; otherwise the role picked in
            // the find dialog is loaded, and an ID of 0 means nothing was picked.
            if (null == pageBase.ImportingFromEntity)
			{
                roleId = GeneralFindSingleEntity.ReadDataIfAvailable("",GeneralFindSingleEntity.DisplayTypeEnum.FindRole, this);
				if (0 != roleId)
				{
                    IBusinessService businessService = BusinessFactory.CreateService();
                    IEntityManager lEM = businessService.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
                    ArrayList al = new ArrayList();
                    al.Add(roleId);
                    //fill up the role entity
                    pageBase.ImportingFromEntity = (RoleEntity)lEM.FindEntity(al);
				}
			}

            if (null != pageBase.ImportingFromEntity)
			{
                RoleEntity roleEntity =(RoleEntity)pageBase.ImportingFromEntity;
				ArrayList incidentTemplateEntityList = roleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);
			// A source role with no template list is treated as empty, so copying from it clears
			// the current templates.
			if(null == incidentTemplateEntityList) 
				incidentTemplateEntityList = new ArrayList();
			ArrayList currntIncidentTemplateList = (ArrayList)this.ViewState[ViewStateEnum.RoleIncidentTemplate.ToString()];
			// Copying replaces the current templates; it does not merge with them.
			currntIncidentTemplateList.Clear();
			foreach(long incidentTemplateId in incidentTemplateEntityList)
				currntIncidentTemplateList.Add(incidentTemplateId);

			Display(null, null );
			}
		}
		#endregion

	}
}
