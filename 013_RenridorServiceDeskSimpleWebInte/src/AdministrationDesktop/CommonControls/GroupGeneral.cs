/*
 * Lets a user view and edit one group's name and description inside a popup page, and export or
 * print that group. On the first load it fills the two text boxes from the popup's entity, and
 * locks them when the primary key is 1, 2 or 3. On init it subscribes to the host page's save,
 * export and print events. Save builds a new one-row group entity from the text boxes and hands it
 * back to the page with a flag set; the page does the actual persisting. Export and print both go
 * through Export, which looks the group up again by primary key and renders a report into a byte
 * buffer.
 */
using System;
using System.Collections;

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
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;



namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for GroupGeneral.
    /// </summary>
    public class GroupGeneral : ControlBase
    {
        protected System.Web.UI.WebControls.Label NameLabel;
        protected System.Web.UI.WebControls.TextBox NameTextBox;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.WebControls.TextBox DescriptionTextBox;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if ( !IsPostBack )
            {
                // The cast requires the control to sit on a PopupBase page; any other host throws
                // InvalidCastException here.
                PopupBase popupBase = ( PopupBase )Page;

                // Only these three keys make the fields read-only; every other key, including 0,
                // leaves them editable.
                if ( ( 3L == popupBase.PrimaryKey ) ||
                     ( 1L == popupBase.PrimaryKey ) ||
                     ( 2L == popupBase.PrimaryKey ) )
                {
                    NameTextBox.ReadOnly = true;
                    DescriptionTextBox.ReadOnly = true;
                }

                NameLabel.Text = GetLanguageLabel( LanguageLabelEnum.Name0322 );
                DescriptionLabel.Text = GetLanguageLabel( LanguageLabelEnum.Description0323 );

                // Display current entity

                if ( popupBase.PopupEntity != null )
                {
                    // The group is read from row 0 of the entity's Groups table, so the entity is
                    // expected to hold that row.
                    GroupEntity groupEntity = ( GroupEntity )popupBase.PopupEntity;

                    NameTextBox.Text = groupEntity.Groups[ 0 ].GroupName;
                    DescriptionTextBox.Text = groupEntity.Groups[ 0 ].Description;
                }
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit( EventArgs e )
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Subscribing during OnInit attaches the handlers on every request, postbacks
            // included, before the page can raise its events.
            InitializeEvents();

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

        private void InitializeEvents()
        {
            PopupBase popupBasePage = ( PopupBase )Page;

            popupBasePage.SaveData += new PopupBaseEventHandler( PopupBase_SaveData );
            popupBasePage.ExportData += new PopupBaseEventHandler( PopupBase_ExportData );
            popupBasePage.PrintData += new PopupBaseEventHandler( PopupBase_PrintData );
        }

        #endregion

        private void PopupBase_SaveData( object sender, EventArgs e )
        {
            SaveData(); // Save database info
        }

        private void PopupBase_ExportData( object sender, EventArgs e )
        {
            ContinueExportProcess();
        }

        private void PopupBase_PrintData( object sender, EventArgs e )
        {
            Print();
        }

        private void SaveData()
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );
            // Starting from an empty entity means the entity handed back holds exactly the one row
            // added below.
            GroupEntity groupEntity = ( GroupEntity )entityManager.CreateEmptyEntity();

            PopupBase popupBase = ( PopupBase )Page;

            // The row is keyed by the popup's primary key and takes whatever text is currently in
            // the two boxes.
            groupEntity.Groups.AddGroupsRow( popupBase.PrimaryKey, NameTextBox.Text, DescriptionTextBox.Text );

            popupBase.PopupEntity = groupEntity;
            // This flag tells the page that PopupEntity now carries edits to persist; this control
            // writes nothing itself.
            popupBase.SaveingPopupEntity = true;
        }

        private byte[] Export( string format )
        {
            PopupBase popupBase = ( PopupBase )Page;

            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );

            ArrayList ItemClassIdList = new ArrayList();
            // FindEntity takes a list of ids; with only the popup's key in it, the result is this
            // single group.
            ItemClassIdList.Add( popupBase.PrimaryKey );

            IEntity entity = entityManager.FindEntity( ItemClassIdList );

            GroupEntity mask = ( GroupEntity )entityManager.CreateEmptyEntity();

            // The mask gets one row built from 1L and the string form of false, and it travels to
            // the exporter together with the found entity.
            mask.AddGroupsRow( 1L, false.ToString() );

            FindEntityData findEntityData = new FindEntityData();
            findEntityData.Entity = entity;
            findEntityData.EntityMask = mask;

            // The report id selects the layout and the format string selects the output; the
            // rendered report comes back as raw bytes.
            byte[] Data = entityManager.ExportEntity( findEntityData, ExportReportEnum.AdministrationDesktop_GroupEdit_General, format );

            return Data;
        }

        private void ContinueExportProcess()
        {
            // Attempt to get the returned popup data.

            PopupDataReader popupDataReader = new PopupDataReader( ( ( PageBase )Page ).UniquePageSessionId );
            
            // The export runs only when the reader finds data stored under this export popup's
            // name for this page's session id; otherwise the event does nothing.
            if ( popupDataReader.LoadDataFromSession( ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString() ) )
            {
                string Format = ( string )popupDataReader.Data[ ModalPopup.PopupDataEnum.ExportFormat.ToString() ];
                byte[] Data = Export( Format );
                // The file name is "export." plus the extension mapped to the chosen format, for
                // example "export.pdf" for a format whose extension is pdf.
                string Name = string.Format( "export.{0}", ExportHelper.GetExportFormatExtension( Format ) );
                                            
                // Will add the dynamic frame to attach the browse file(s)
                AttachBufferToDownloadFrame( Name, Data, "../CommonDialogs/" );
            }
        }

        private void Print()
        {
            // Print always renders HTML40, whatever format was last picked for export, and shows
            // that buffer in a print-preview popup.
            byte[] Data = Export( ExportFormatTypeEnum.HTML40.ToString() );
            ShowPrintPreviewPopup( "../CommonDialogs/", Data );
        }
    }
}
