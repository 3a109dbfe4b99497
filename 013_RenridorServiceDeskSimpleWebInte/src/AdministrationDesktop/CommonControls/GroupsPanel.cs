/*
 * Shows every group in a general desktop data grid under a single tab, and exports or prints that
 * list. OnInit configures the grid on every request: the pages used for new and edit, hidden
 * filter and find, the group entity manager, two bound columns, GroupID as the data key, and the
 * print and export handlers. Both handlers render the list through Export. Export runs a search
 * with an empty entity and an empty mask and passes the found ids to the exporter, so the output
 * does not follow the grid's paging or sort.
 */
using System;

using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for GroupsPanel.
    /// </summary>
    public class GroupsPanel : ControlBase
    {
        protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
        protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
        protected DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The tab strip is set up on every request, while its first tab's caption is set only
            // on the first load.
            SetupTabStrip( TabStrip );

            if ( !IsPostBack )
            {
                TabStrip.Items[ 0 ].Text = GetLanguageLabel( LanguageLabelEnum.TabHeaderGroup0004 );
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit( EventArgs e )
        {
            //
            // Data grid contents
            //
            InitDesktopGeneralDataGrid();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

            base.OnInit( e );
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Load += new System.EventHandler( this.Page_Load );
        }

        #endregion

        public void InitDesktopGeneralDataGrid()
        {
            // The new-item URL is relative to this control's folder, while the path for existing
            // rows is the bare page name.
            PageViewDesktopGeneralDataGrid.NewPopupUrl = "../AdministrationDesktop/GroupEdit.aspx";
            PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid = "GroupEdit.aspx";
            PageViewDesktopGeneralDataGrid.FilterVisible = false;
            PageViewDesktopGeneralDataGrid.FindVisible = false;
            PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum = EntityManagerEnum.GroupEntityManager;
            PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.GroupDesktop;

            // Define data grid columns for entity

            BoundColumn boundColumn = new BoundColumn();
            boundColumn.HeaderText = GetLanguageLabel( LanguageLabelEnum.GroupName0270 );
            boundColumn.DataField = "GroupName";
            boundColumn.SortExpression = "GroupName";
            PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add( boundColumn );

            boundColumn = new BoundColumn();
            boundColumn.HeaderText = GetLanguageLabel( LanguageLabelEnum.Description0271 );
            boundColumn.DataField = "Description";
            boundColumn.SortExpression = "Description";
            PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add( boundColumn );

            // Define the primary key for this entity

            PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField = "GroupID";

            // Set up local gris tool bar event handlers

            PageViewDesktopGeneralDataGrid.GridToolbarPrint += new DesktopGeneralDataGridEventHandler( OnDataGridToolbarPrint );
            // The grid raises these events from its toolbar; this control handles print and export
            // itself.
            PageViewDesktopGeneralDataGrid.GridToolbarExport += new DesktopGeneralDataGridEventHandler( OnDataGridToolbarExport );
        }

        /// <summary>
        /// Both the entity and the mask are empty, so the search carries no criteria.
        /// </summary>
        private FindEntityData CreateDataGridFindEntity()
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );

            GroupEntity entity = ( GroupEntity )entityManager.CreateEmptyEntity();
            GroupEntity mask = ( GroupEntity )entityManager.CreateEmptyEntity();

            FindEntityData findEntityData = new FindEntityData();
            findEntityData.Entity = entity;
            findEntityData.EntityMask = mask;

            return( findEntityData );
        }

        private byte[] Export( string format )
        {
            FindEntityData findEntityData = CreateDataGridFindEntity();

            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );

            // The find uses only the criteria built above, so it ignores whatever page or sort the
            // grid is showing.
            IEntity entity = entityManager.FindEntity( findEntityData );
                
            // Here ExportEntity receives the found entity's id collection rather than a
            // FindEntityData.
            byte[] Data = entityManager.ExportEntity( entity.GetEntityID(), ExportReportEnum.AdministrationDesktop_Groups, format );

            return( Data );
        }

        private void ContinueExportProcess()
        {
            // Attempt to get the returned popup data.

            PopupDataReader popupDataReader = new PopupDataReader( ( ( PageBase )Page ).UniquePageSessionId );

            // The export waits until the export popup has left its chosen format in session for
            // this page under the Groups export name.
            if ( popupDataReader.LoadDataFromSession( ExportPopupNamesEnum.AdministrationDesktop_Groups.ToString() ) )
            {
                string Format = ( string )popupDataReader.Data[ ModalPopup.PopupDataEnum.ExportFormat.ToString() ];
                byte[] Data = Export( Format );
                string Name = string.Format( "export.{0}", ExportHelper.GetExportFormatExtension( Format ) );
                                            
                // Will add the dynamic frame to attach the browse file(s)
                AttachBufferToDownloadFrame( Name, Data, "../CommonDialogs/" );
            }
        }

        public void OnDataGridToolbarPrint( object sender, EventArgs e )
        {
            // Print always renders HTML40 and shows the buffer in a print-preview popup.
            byte[] Data = Export( ExportFormatTypeEnum.HTML40.ToString() );
            ShowPrintPreviewPopup( "../CommonDialogs/", Data );
        }

        public void OnDataGridToolbarExport( object sender, EventArgs e )
        {
            ContinueExportProcess();

            // Base export handling runs after the download frame is attached; the print handler
            // does not call any base method.
            base.OnGridToolbarExport (sender, e);
        }
    }
}
