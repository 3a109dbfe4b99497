/*
 * Shows incidents in a category tree and grid, with print and export of the same list. OnInit
 * configures the GeneralTreeViewDataGrid with its popup and preview URLs, seven bound columns, the
 * default sort and the toolbar print and export handlers, and it subscribes to the grid's
 * PreRenderUserControl event. That handler rebuilds the search criteria from the grid's current
 * state through GetGridFindEntityData before rendering. The criteria cover the time filter, the
 * find text, the chosen tree node and the signed-in user's groups. Export and print call the same
 * method, so their output follows the filters set in the grid.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	///		Summary description for IncidentsByCategory.
	/// </summary>
	public class IncidentsByCategory : ControlBase
	{
    #region Protected members

    protected GeneralTreeViewDataGrid GTVDG;

    #endregion

    #region Page_Load

    private void Page_Load(object sender, System.EventArgs e)
    {

    }

    #endregion

    #region OnInit

    /// <summary>
    /// Grid setup runs before InitializeComponent and before base.OnInit, on every request
    /// including postbacks.
    /// </summary>
    protected override void OnInit( EventArgs e )
    {
      InitDesktopGeneralDataGrid();

      InitializeComponent();
      InitializeUserControl();

      base.OnInit(e);
    }
    
    #endregion

    #region InitializeComponent

    private void InitializeComponent()
    {    
      this.Load += new System.EventHandler(this.Page_Load);
    }

    #endregion

    #region InitializeUserControl

    private void InitializeUserControl()
    {
      GTVDG.PreRenderUserControl += new UserControlEventHandler( GeneralTreeViewDataGrid1_PreRenderUserControl );
    }
    
    #endregion

    #region InitDesktopGeneralDataGrid

    public void InitDesktopGeneralDataGrid()
    {
      GTVDG.NewPopupUrl = "../IncidentManagementDesktop/IncidentEdit.aspx";
      GTVDG.PathSetupStandardDataGrid = "IncidentEdit.aspx";
      GTVDG.FilterVisible = true;
      GTVDG.FindVisible = true;
      GTVDG.DesktopEntityManagerEnum = EntityManagerEnum.IncidentEntityManager;
      GTVDG.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.IncidentDesktop;
      GTVDG.DesktopGeneralTreeViewEnum = GeneralTreeViewEnum.IncidentByCategory;
      GTVDG.DesktopDataGridBase.EnablePreviewFrameMode = true;
      GTVDG.DesktopDataGridBase.PreviewFrameURL = "IncidentPreviewFrame.aspx";

      // The first column shows an image in its header instead of text and binds the priority name.
      System.Web.UI.WebControls.BoundColumn bc = new BoundColumn();

      bc.HeaderText = "";
      bc.HeaderImageUrl = "../Images/ph.gif";
      bc.DataField = "PriorityName";
      bc.SortExpression = "PriorityName";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.IncidentID );
      bc.DataField = "IncidentID";
      bc.SortExpression = "IncidentID";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.Title );
      bc.DataField = "Title";
      bc.SortExpression = "Title";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.User );
      bc.DataField = "ServiceUser";
      bc.SortExpression = "ServiceUser";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.Status );
      bc.DataField = "IncidentStatusName";
      bc.SortExpression = "IncidentStatusName";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.Assignee );
      bc.DataField = "Assignee";
      bc.SortExpression = "Assignee";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      bc = new BoundColumn();

      bc.HeaderText = GetLanguageLabel( LanguageLabelEnum.ModifiedDate );
      bc.DataField = "ModifiedOn";
      bc.SortExpression = "ModifiedOn";
      GTVDG.DesktopDataGridBase.Columns.Add( bc );

      // Rows are keyed by IncidentID. The default grid sort of newest modification first matches
      // the OrderBy added to the search criteria.
      GTVDG.DesktopDataGridBase.DataKeyField = "IncidentID";
      GTVDG.DesktopDataGridBase.Sort = "ModifiedOn DESC";

      GTVDG.GridToolbarPrint += new GeneralTreeViewDataGridEventHandler( OnDataGridToolbarPrint );
      GTVDG.GridToolbarExport += new GeneralTreeViewDataGridEventHandler( OnDataGridToolbarExport );

      GTVDG.ColumnsHelper( GTVDG, 0, 10, false );
      GTVDG.ColumnsHelper( GTVDG, 1, 15, false );
    }
    
    #endregion

    #region Export

    private byte[] Export( string format )
    {
      FindEntityData findEntity = GetGridFindEntityData();

      IBusinessService bs = BusinessFactory.CreateService();

      IEntityManager em = bs.CreateEntityManager( EntityManagerEnum.IncidentEntityManager );

      byte[] outputContent = em.ExportEntity( findEntity, ExportReportEnum.IncidentManagementDesktop_Incidents, format );

      return outputContent;
    }

    #endregion

    #region ContinueExportProcess

    private void ContinueExportProcess()
    {
      PopupDataReader pdr = new PopupDataReader( ((PageBase)Page).UniquePageSessionId );

      if ( pdr.LoadDataFromSession( ExportPopupNamesEnum.IncidentManagementDesktop_Incidents.ToString() ) )
      {
        string format = (string)pdr.Data[ ModalPopup.PopupDataEnum.ExportFormat.ToString() ];

        byte[] outputContent = Export( format );

        string filename = string.Format( "export.{0}", ExportHelper.GetExportFormatExtension( format ) );

        AttachBufferToDownloadFrame( filename, outputContent, "../CommonDialogs/" );
      }
    }

    #endregion

    #region OnDataGridToolbarPrint

    public void OnDataGridToolbarPrint( object sender, EventArgs e )
    {
      byte[] outputContent = Export( ExportFormatTypeEnum.HTML40.ToString() );

      ShowPrintPreviewPopup( "../CommonDialogs/", outputContent );
    }
    
    #endregion

    #region OnDataGridToolbarExport

    /// <summary>
    /// The export file is attached first, then the base grid toolbar export handling runs.
    /// </summary>
    public void OnDataGridToolbarExport( object sender, EventArgs e )
    {
      ContinueExportProcess();

      base.OnGridToolbarExport( sender, e );
    }
    
    #endregion

    #region GetGridFindEntityData

    /// <summary>
    /// Builds a value row (Entity) and a mask row (EntityMask) of one incident each, plus filter
    /// entries. Paired positions in the two rows are meant to be read together. The method is
    /// virtual so derived panels can change the criteria.
    /// </summary>
    public virtual FindEntityData GetGridFindEntityData()
    {
      IBusinessService bs = BusinessFactory.CreateService();

      IEntityManager em = bs.CreateEntityManager( EntityManagerEnum.IncidentEntityManager );
      
      FindEntityData fed = new FindEntityData();

      fed.Entity = em.CreateEmptyEntity();

      fed.EntityMask = em.CreateEmptyEntity();

      // backwardDateTime is the lower time bound placed in the value row, and infinityDateTime is
      // its partner in the mask row. Every bounded filter sets the mask to 1 January of year 2,
      // while AllTime and unknown values keep year 1.
      DateTime currentDateTime = DateTime.Now;
      DateTime backwardDateTime = DateTime.Now;
      DateTime infinityDateTime = new DateTime( 1, 1, 1 );
      
      UserControlData uc_data = GTVDG.GetUserControlData();

      switch ( uc_data.TimeViewFilterEnum )
      {
        case TimeViewFilterEnum.Today:

          // Today means the last 24 hours from now, not since midnight, because no truncation
          // follows.
          backwardDateTime = currentDateTime.AddDays( -1 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.Last2Day:

          backwardDateTime = currentDateTime.AddDays( -2 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.ThisWeek:

          // DayOfWeek counts Sunday as 0. For a Wednesday at 15:30, dayOfWeek is 3, which steps
          // back to Sunday, and the next line sets the time to midnight.
          int dayOfWeek = (int)currentDateTime.DayOfWeek;

          backwardDateTime = currentDateTime.AddDays( -dayOfWeek );

          backwardDateTime = new DateTime( backwardDateTime.Year, backwardDateTime.Month, backwardDateTime.Day, 0, 0, 0, 0 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.Last7Day:

          backwardDateTime = currentDateTime.AddDays( -7 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.ThisMonth:

          // On the 17th of the month, AddDays(-16) lands on the 1st, and the next line sets the
          // time to midnight.
          backwardDateTime = currentDateTime.AddDays( -( currentDateTime.Day - 1 ) );

          backwardDateTime = new DateTime( backwardDateTime.Year, backwardDateTime.Month, backwardDateTime.Day, 0, 0, 0, 0 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.Last30Day:

          backwardDateTime = currentDateTime.AddDays( -30 );

          infinityDateTime = new DateTime( 2, 1, 1 );

          break;

        case TimeViewFilterEnum.AllTime:

          infinityDateTime = new DateTime( 1, 1, 1 );

          break;

        default:

          infinityDateTime = new DateTime( 1, 1, 1 );

          break;
      }

      // The flag is a string holding either false.ToString() or "parse". It is only ever compared
      // against false.ToString().
      string isFreeTextSearch = false.ToString();

      if ( uc_data.FindText != "" )
      {
        isFreeTextSearch = "parse";
      }

      long findIncidentID = 0;

      long findOnlyActive = 0;

      // long.Parse throws on empty, non-numeric or overflowing text, and the empty catch leaves
      // the ID at 0, so 0 means no ID search. For example, "1234" gives 1234, while "abc" gives 0.
      try
      {
        findIncidentID = long.Parse( uc_data.FindText );
      }
      catch
      {
      }

      // A lone number such as "1234" sets the value 1 in the mask's ID position and turns the
      // free-text search off. Text like "1234 printer" keeps both the ID and the free-text search.
      // Text with spaces around a number, such as " 1234 ", also parses, but splitting on spaces
      // yields three words, so free text stays on.
      if ( findIncidentID != 0 )
      {
        string[] words = uc_data.FindText.Split( ' ' );

        if ( words.Length == 1 )
        {
          findOnlyActive = 1;

          isFreeTextSearch = false.ToString();
        }
      }

      // The creation-date pair uses the current time in the value row and year 1 in the mask row.
      DateTime creationDateFrom = DateTime.Now;
      DateTime creationDateTo = new DateTime( 1, 1, 1 );
      
      ( fed.Entity as IncidentEntity ).AddIncidentRow( findIncidentID, 0, "", "", 0, "", 0, "", 0, "", 0, "", 0, "", 0, "", 0, "", uc_data.TreeEntityID, "", 0, "", 0, "", 0, "", 0, "", "", "", "", creationDateFrom, backwardDateTime );
      ( fed.EntityMask as IncidentEntity ).AddIncidentRow( findOnlyActive, 0, "", false.ToString(), 0, false.ToString(), 0, false.ToString(), 0, false.ToString(), 0, false.ToString(), 0, false.ToString(), 0, false.ToString(), 0, false.ToString(), 1, false.ToString(), 0, false.ToString(), 0, "", 0, "", 0, "", "", "", "", creationDateTo, infinityDateTime );
      

      // The filter entries added below are combined with And.
      fed.FindFilter.Add( enumFindEntity.InnerEntityOperator, enumLogicalOperator.And );

      if ( isFreeTextSearch != false.ToString() )
      {
        fed.FindFilter.Add( enumFindEntity.IncidentDesktopSearch, uc_data.FindText );
      }

      UserEntity user = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;

      // The list is limited to incidents of the signed-in user's groups, as the tree counts them.
      ArrayList alUsers = user.GetChildEntity( ChildEntityEnum.UserEntity_GroupEntity_Member );

      fed.FindFilter.Add( enumFindEntity.IncidentsOfMyGroups, alUsers );
      
      // Results are ordered by ModifiedOn descending, the same order as the grid's default sort.
      Hashtable orderByHashtable = new Hashtable();
      
      orderByHashtable.Add( "ModifiedOn", enumOrderBy.Desc );

      fed.FindFilter.Add( enumFindEntity.OrderBy, orderByHashtable );

      return fed;
    }

    #endregion

    #region MoveTreeEntityID

    /// <summary>
    /// Moves the chosen node's ID and its mask from the category to the given column of the
    /// incident, for the panels whose tree is by another field.
    /// </summary>
    protected static FindEntityData MoveTreeEntityID( FindEntityData fed, string column )
    {
      // Both rows are expected to have a row 0, as GetGridFindEntityData adds exactly one row to
      // each.
      IncidentDataSet.IncidentRow incident = ( fed.Entity as IncidentEntity ).Incident[0];
      IncidentDataSet.IncidentRow mask = ( fed.EntityMask as IncidentEntity ).Incident[0];

      // The category values are copied before they are zeroed; reversing these steps would copy 0
      // into the target column.
      incident[column] = incident.IncidentCategoryID;
      mask[column] = mask.IncidentCategoryID;
      incident.IncidentCategoryID = 0;
      mask.IncidentCategoryID = 0;

      return fed;
    }

    #endregion

    #region GeneralTreeViewDataGrid1_PreRenderUserControl

    private void GeneralTreeViewDataGrid1_PreRenderUserControl()
    {
      // The criteria are rebuilt just before rendering, so the filter and find changes made during
      // this postback's events take effect.
      GTVDG.GridFindEntityData = GetGridFindEntityData();
    }
    
    #endregion
  }
}
