/*
 * Edits one report record inside a popup page. On first load it fills a group drop-down from the
 * report group store and preloads the name, file path and group from the popup's entity; an
 * uploaded definition file can be stored and its name put into the path box. The hosting page must
 * be a PopupBase, and its save, export and print events are wired in OnInit to SaveData,
 * ContinueExportProcess and Print. SaveData builds a report row and hands it back through the
 * popup's PopupEntity instead of writing it here. Export and print both go through Export, which
 * looks the report up by the popup's primary key.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using JaltaZo;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	///		Summary description for ReportGeneral.
	/// </summary>
	public class ReportGeneral : ControlBase
	{
        protected System.Web.UI.WebControls.Label ReportNameLabel;
        protected System.Web.UI.WebControls.Label ReportPathLabel;
        protected System.Web.UI.WebControls.Label ReportGroupLabel;
        protected System.Web.UI.WebControls.TextBox ReportPathTextBox;
        protected System.Web.UI.WebControls.TextBox ReportNameTextBox;
        protected System.Web.UI.WebControls.DropDownList SelectReportGroupDropDownList;
        protected System.Web.UI.WebControls.Button ImportReportDefinitionButton;
        protected System.Web.UI.HtmlControls.HtmlInputFile FileInput;


		/// <summary>
		/// Runs on every request but does its work on the first load only, so a postback does not
		/// reset the labels, the group list or the values the user has typed.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
                ReportNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.NameLabel);
                ReportPathLabel.Text = GetLanguageLabel(LanguageLabelEnum.ReportPathLabel);
                ReportGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.ReportGroupLabel);
                ImportReportDefinitionButton.Text = GetLanguageLabel(LanguageLabelEnum.ImportReportDefinitionButton);
                ImportReportDefinitionButton.ToolTip = GetLanguageLabel(LanguageLabelEnum.ImportReportDefinitionButton_ToolTip);
			
                IBusinessService businessService = BusinessFactory.CreateService();
                IEntityManager reportGroupEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportGroupEntityManager);
                ReportGroupEntity filterReportGroup = (ReportGroupEntity)reportGroupEntityManager.CreateEmptyEntity();
                ReportGroupEntity filterMaskReportGroup = (ReportGroupEntity)reportGroupEntityManager.CreateEmptyEntity();
                // The filter and the mask are both empty entities, so the find carries no
                // criteria, and each group it returns becomes one drop-down entry.
                FindEntityData findReportGroupData = new FindEntityData(filterReportGroup,filterMaskReportGroup);
                ReportGroupEntity resultReportGroupEntity = (ReportGroupEntity)reportGroupEntityManager.FindEntity(findReportGroupData);
                for (int i = 0; i < resultReportGroupEntity.ReportGroup.Count; i++)
                {
                    string listItem = resultReportGroupEntity.ReportGroup[i].ReportGroupName;
                    // Adding a plain string makes the group name both the item text and its value,
                    // which is what SelectedValue is matched against below and what SaveData reads
                    // back.
                    SelectReportGroupDropDownList.Items.Add(listItem);
                }
                

                PopupBase popup = (PopupBase)Page;
                // When PopupEntity is null, the text boxes stay empty and the drop-down keeps its
                // default first item.
                if (popup.PopupEntity != null)
                {
                    ReportEntity dataEntity = (ReportEntity)popup.PopupEntity;
                    // Only the first Report row of the entity is read.
                    ReportNameTextBox.Text = dataEntity.Report[0].ReportName;                

                    ReportPathTextBox.Text = dataEntity.Report[0].ReportFile;
                    // This must come after the loop above, because the stored group name is
                    // matched against items that are already in the list.
                    SelectReportGroupDropDownList.SelectedValue = dataEntity.Report[0].ReportGroupName;                    

                }
			}			
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeEvents subscribes to the hosting popup's events before base.OnInit runs; its
		/// cast fails unless the page derives from PopupBase.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			InitializeEvents();
            base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.ImportReportDefinitionButton.Click += new System.EventHandler(this.ImportReportDefinitionButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void InitializeEvents()
		{
			PopupBase popupBase = (PopupBase)Page;
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
            popupBase.ExportData += new PopupBaseEventHandler(PopupBase_ExportData);
			popupBase.PrintData += new PopupBaseEventHandler(PopupBase_PrintData);
		}

		#endregion

		#region PopupBase Events
		
		/// <summary>
		/// The three popup event handlers only forward to the private methods below.
		/// </summary>
		private void PopupBase_SaveData(object sender,EventArgs e)
		{
			SaveData();
		}

		private void PopupBase_ExportData(object sender,EventArgs e)
		{
			ContinueExportProcess();
		}

		private void PopupBase_PrintData(object sender,EventArgs e)
		{
			Print();
		}

		/// <summary>
		/// Resolves the selected group name to its ID and builds a new report entity with one row.
		/// The control stores nothing itself: it only sets PopupEntity and the SaveingPopupEntity
		/// flag on the page.
		/// </summary>
		private void SaveData()
		{
			IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager reportManager = businessService.CreateEntityManager(EntityManagerEnum.ReportEntityManager);
			IEntityManager reportGroupManager = businessService.CreateEntityManager(EntityManagerEnum.ReportGroupEntityManager);

            ReportGroupEntity reportGroupFilter = (ReportGroupEntity)reportGroupManager.CreateEmptyEntity();
            ReportGroupDataSet.ReportGroupRow reportGroupRow = reportGroupFilter.ReportGroup.AddReportGroupRow(0, SelectReportGroupDropDownList.SelectedValue, 0);

            ReportGroupEntity reportGroupFilterMask = (ReportGroupEntity)reportGroupManager.CreateEmptyEntity();
            // The filter row carries the drop-down's group name with zeros elsewhere, and this
            // mask row puts bool.TrueString in that same name position.
            ReportGroupDataSet.ReportGroupRow reportGroupRowMask = reportGroupFilterMask.ReportGroup.AddReportGroupRow(0, bool.TrueString, 0);
            

            FindEntityData findReportGroupData = new FindEntityData(reportGroupFilter,reportGroupFilterMask);
            ReportGroupEntity reportGroupResult = (ReportGroupEntity)reportGroupManager.FindEntity(findReportGroupData);
            // Takes the first matching group; if the selected name matches none, ReportGroup[0]
            // has no row and the save stops with an exception.
            long reportGroupID = reportGroupResult.ReportGroup[0].ReportGroupID;
			
            ReportEntity dataEntity = (ReportEntity)reportManager.CreateEmptyEntity();

            PopupBase popup = (PopupBase)Page;

            // The key comes from the popup, so an edited report keeps its ID; the name and file
            // path come straight from the text boxes.
            dataEntity.Report.AddReportRow(popup.PrimaryKey, ReportNameTextBox.Text, reportGroupID, "", ReportPathTextBox.Text, (short)1);
            popup.PopupEntity = dataEntity;
            popup.SaveingPopupEntity = true;
		}

    /// <summary>
    /// Stores an uploaded file as a report definition named after the file, then writes that name
    /// into the path box so the next SaveData writes it as the report's file.
    /// </summary>
    private void ImportReportDefinitionButton_Click(object sender, System.EventArgs e)
    {
        if (FileInput != null)
        {
            // For an upload named C:\Reports\Sales.rdl this gives Sales, with the folder and
            // extension dropped.
            string nameOfTheFile = System.IO.Path.GetFileNameWithoutExtension(FileInput.PostedFile.FileName);
            
            // The buffer is sized from ContentLength and filled by a single Read from the posted
            // stream.
            byte[] bufer = new byte[FileInput.PostedFile.ContentLength];
            FileInput.PostedFile.InputStream.Read(bufer, 0, FileInput.PostedFile.ContentLength);

            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager reportDefinitionManager = businessService.CreateEntityManager(EntityManagerEnum.ReportDefinitionEntityManager);
            ReportDefinitionEntity reportDefinitionEntity = (ReportDefinitionEntity)reportDefinitionManager.CreateEmptyEntity();
            reportDefinitionEntity.ReportName = nameOfTheFile;
            reportDefinitionEntity.ReprotDefinition = bufer;
            // The definition is created in the store at once, whether or not the report itself is
            // saved later.
            reportDefinitionManager.CreateEntity(reportDefinitionEntity);

            string reportsSummaryPath = System.Configuration.ConfigurationSettings.AppSettings["ReportsSummaryPath"];
            ReportPathTextBox.Text = nameOfTheFile;
        }
    }

	#endregion

    /// <summary>
    /// Returns the current report exported in the requested format with the
    /// AdministrationDesktop_ReportEdit layout, found by the popup's primary key.
    /// </summary>
    private byte[] Export(string format)
    {
        PopupBase popup = (PopupBase)Page;

        ReportEntity objectEntity = (ReportEntity)popup.PopupEntity;

        IBusinessService businessService = BusinessFactory.CreateService();
        IEntityManager reportEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportEntityManager);

        ReportEntity reportEntityFilter = (ReportEntity)reportEntityManager.CreateEmptyEntity();

        reportEntityFilter.AddReportRow((int)popup.PrimaryKey, string.Empty, 0, string.Empty, string.Empty, 0);

        ReportEntity reportEntityMask = (ReportEntity)reportEntityManager.CreateEmptyEntity();
        // The mask mirrors the filter row: 1 in the key position, false strings in the text
        // positions and zeros elsewhere.
        reportEntityMask.AddReportRow(1, false.ToString(), 0, false.ToString(), false.ToString(), 0);
        
        FindEntityData findReportData = new FindEntityData(reportEntityFilter,reportEntityMask);
        
        byte[] bufer = reportEntityManager.ExportEntity(findReportData, ExportReportEnum.AdministrationDesktop_ReportEdit, format);
        return bufer;
    }

    /// <summary>
    /// Continues only if session data exists for this page's unique session ID under the ReportEdit
    /// export name; otherwise nothing is sent.
    /// </summary>
    private void ContinueExportProcess()
    {
        PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
        if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_ReportEdit.ToString()))
        {
            string format = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
            byte[] bufer = Export(format);

            // The download is always named export. followed by the extension ExportHelper gives
            // for the chosen format.
            string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
            AttachBufferToDownloadFrame(filename, bufer, @"../CommonDialogs/");
        }
    }

    /// <summary>
    /// Printing is a PDF export shown in the common print preview popup.
    /// </summary>
    private void Print()
    {
        byte[] bufer = Export(ExportFormatTypeEnum.PDF.ToString());
        ShowPrintPreviewPopup(@"../CommonDialogs/", bufer);
    }

    }
}
