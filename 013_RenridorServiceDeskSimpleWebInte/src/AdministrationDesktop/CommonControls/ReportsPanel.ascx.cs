/*
 * Hosts the report list tab of the administration desktop: a tab strip plus the shared
 * DesktopGeneralDataGrid, configured in OnInit to list reports and open ReportEdit.aspx. The
 * columns, key field and toolbar handlers are set up on every request, before the base
 * initialisation runs. Print and export both run Export, which finds reports with an empty filter
 * and mask and exports by the found entity's ID with the AdministrationDesktop_Reports layout.
 * Export also needs an export format found in session for this page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for ReportsPanel.
	/// </summary>
	public class ReportsPanel : ControlBase
	{
		#region HTML Controls
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
    protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;
		#endregion
		
	
	#region Page_Load
	/// <summary>
	/// SetupTabStrip runs on every request, while the tab's text is set only on the first load.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e)
	{
      SetupTabStrip(TabStrip);      

      if(!IsPostBack) 
      {
        TabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.ReportsLabel);
      }

  }
  #endregion

  #region Web Form Designer generated code
  override protected void OnInit(EventArgs e)
  {
    // The grid is configured before InitializeComponent and base.OnInit, so its added columns and
    // toolbar handlers exist on every request, postbacks included, before the page processes the
    // grid's events.
    InitDesktopGeneralDataGrid();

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
  }
  #endregion

  public void InitDesktopGeneralDataGrid()
  {
    // Both popup URLs are given relative to the desktop folder (the frame is in ServiceDeskDesktop).
    PageViewDesktopGeneralDataGrid.NewPopupUrl = "../AdministrationDesktop/ReportEdit.aspx";
    PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid = "../AdministrationDesktop/ReportEdit.aspx";
    PageViewDesktopGeneralDataGrid.FilterVisible = false;
    PageViewDesktopGeneralDataGrid.FindVisible = false;
    PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum = EntityManagerEnum.ReportEntityManager;

    PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.ReportDesktop;


    // Each bound column sorts by its own data field; the field names must match the columns of the
    // report data the grid binds to.
    BoundColumn boundNameColumn = new BoundColumn();
    boundNameColumn.HeaderText = GetLanguageLabel(LanguageLabelEnum.ReportNameLabel);
    boundNameColumn.DataField = "ReportName";
    boundNameColumn.SortExpression = boundNameColumn.DataField;
    PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(boundNameColumn);

    boundNameColumn = new BoundColumn();
    boundNameColumn.HeaderText = GetLanguageLabel(LanguageLabelEnum.ReportGroupNameLabel);
    boundNameColumn.DataField = "ReportGroupName";
    boundNameColumn.SortExpression = boundNameColumn.DataField;
    PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(boundNameColumn);

    PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField = "ReportID";

    // Print and export requests from the grid toolbar are routed to this control's handlers.
    PageViewDesktopGeneralDataGrid.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(OnDataGridToolbarPrint);
    PageViewDesktopGeneralDataGrid.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnDataGridToolbarExport);
		
  }

  public void OnDataGridToolbarPrint(object sender,EventArgs e)
  {
    byte[] bufer = Export(ExportFormatTypeEnum.PDF.ToString());
    ShowPrintPreviewPopup(@"../CommonDialogs/",bufer);
    
  }

  /// <summary>
  /// Sends the export first, then lets the base class finish its own export handling.
  /// </summary>
  public void OnDataGridToolbarExport(object sender,EventArgs e)
  {
    ContinueExportProcess();
    base.OnGridToolbarExport(sender,e);
  }

  /// <summary>
  /// Builds a find request from two empty report entities, so it carries no criteria.
  /// </summary>
  private FindEntityData CreateDataGridFindEntity()
  {
    IBusinessService businessService = BusinessFactory.CreateService();
    IEntityManager reportEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportEntityManager);

    ReportEntity reportEntityFilter = (ReportEntity)reportEntityManager.CreateEmptyEntity();

    ReportEntity reportEntityMask = (ReportEntity)reportEntityManager.CreateEmptyEntity();

    FindEntityData findReportData = new FindEntityData();
    findReportData.Entity = reportEntityFilter;
    findReportData.EntityMask = reportEntityMask;

    return findReportData;
  }

  /// <summary>
  /// Unlike the edit form, this exports by the ID of the entity the find returns, using the
  /// AdministrationDesktop_Reports layout.
  /// </summary>
  private byte[] Export(string format)
  {
    FindEntityData findReportData = CreateDataGridFindEntity();

    IBusinessService businessService = BusinessFactory.CreateService();
    IEntityManager reportEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportEntityManager);
    IEntity entity = reportEntityManager.FindEntity(findReportData);

    byte[] bufer = reportEntityManager.ExportEntity(entity.GetEntityID(), ExportReportEnum.AdministrationDesktop_Reports, format);
    return bufer;
  }

  /// <summary>
  /// Continues only when session data exists for this page's unique session ID under the
  /// AdministrationDesktop_Reports export name; the file is then named export. followed by the
  /// extension for the chosen format.
  /// </summary>
  private void ContinueExportProcess()
  {
    PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
    if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_Reports.ToString()))
    {
      string format = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
      byte[] bufer = Export(format);

      string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
      AttachBufferToDownloadFrame(filename, bufer, @"../CommonDialogs/");
    }
  }

  }
}
