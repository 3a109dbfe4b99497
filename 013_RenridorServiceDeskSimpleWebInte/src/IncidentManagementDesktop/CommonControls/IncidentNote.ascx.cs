/*
 * Shows the note history of the incident open in the hosting popup and takes a new note for it. In
 * OnInit the control hooks into the PopupBase page. On the page's SaveData event it writes the
 * textbox into the first history row, ExportData and PrintData build a history export, and
 * SaveCompleted clears the box and reloads the list for the saved incident. On the first request
 * it localizes the labels, hides its inputs when the user lacks read permission on incidents, and
 * fills the list from the page's PopupEntity when there is one. Every handler casts Page to
 * PopupBase, so the control works only on such a page.
 */
using System;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	///		Summary description for IncidentNote.
	/// </summary>
	public class IncidentNote : ControlBase
	{
    #region Protected members

    protected System.Web.UI.WebControls.Label NoteLabel;
    protected System.Web.UI.WebControls.Label NoteHistoryLabel;
    protected System.Web.UI.WebControls.TextBox NoteTextBox;
    protected RichItemList NoteRichItemList;

    #endregion

    #region Page_Load

    /// <summary>
    /// Labels are localized on every request, while the permission check, the list title and the
    /// first fill of the list run only on the initial request.
    /// </summary>
    private void Page_Load(object sender, System.EventArgs e)
    {
      PopupBase page = (PopupBase)Page;
			
      NoteLabel.Text = GetLanguageLabel( LanguageLabelEnum.Notes );
      NoteHistoryLabel.Text = GetLanguageLabel( LanguageLabelEnum.NoteHistory );

      if ( !IsPostBack )
			{
        // The Read flag of the signed-in user's Incident entry decides whether any note input or
        // history is shown.
        Permissions pr = new Permissions( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );
				PermissionsEntry pe = pr.Get( ItemsEnum.Incident );

        if ( !pe.Read )
				{
          NoteTextBox.Visible = false;
          NoteLabel.Visible = false;
          NoteHistoryLabel.Visible = false;
          NoteRichItemList.Visible = false;
				}
        
				NoteRichItemList.Title = GetLanguageLabel( LanguageLabelEnum.NoteHistory );

        // When the popup has no entity yet, nothing is listed and the list keeps its markup
        // visibility.
        if ( page.PopupEntity != null )
        {
          Display( page.PopupEntity );
        }
			}
    }

    #endregion

    #region Display

    /// <summary>
    /// The list is filled newest-first by walking the history rows backwards. Rows with an empty
    /// note are skipped. The list and its label become visible only if at least one note exists,
    /// and without read permission on incidents nothing is listed.
    /// </summary>
    private void Display( IEntity entity )
    {
      // The permission is checked again here because Display is also reached from
      // PopupBase_SaveCompleted, which does not pass through the Page_Load check.
      if ( !new Permissions( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser ).Get( ItemsEnum.Incident ).Read )
      {
        return;
      }

      IncidentEntity incidentEntity = entity as IncidentEntity;

      IEntityManager em = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.IncidentHistoryEntityManager );
      
      // The child list from the incident serves as the key list that FindEntity uses to load the
      // whole history entity.
      ArrayList al = incidentEntity.GetChildEntity( ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory );

      IncidentHistoryEntity incd = em.FindEntity( al ) as IncidentHistoryEntity;

      // For example, with three history rows i takes 2, 1, 0, so row 2 is added to the list first.
      for ( int i = incd.IncidentHistory.Rows.Count - 1; i >= 0; i-- )
      {
        if ( incd.IncidentHistory[ i ].Note != string.Empty )
        {
          RichItemListItem rili = new RichItemListItem();

          rili.Title = incd.IncidentHistory[ i ].CreatedByUser;
          rili.Text = incd.IncidentHistory[ i ].Note;
          rili.Date = incd.IncidentHistory[ i ].CreatedOn.ToString();
          NoteRichItemList.ItemsArrayList.Add( rili );
          NoteRichItemList.Visible = true;
          NoteHistoryLabel.Visible = true;
        }
      }
    }

    #endregion

    #region Event Handling

    #region OnInit

    /// <summary>
    /// SaveCompleted is subscribed here and the three data events are subscribed in
    /// InitializeEvents, all before Load, so each page event reaches this control.
    /// </summary>
    protected override void OnInit( EventArgs e )
    {
      PopupBase page = (PopupBase)Page;

      page.SaveCompleted += new PopupBaseSaveCompletedEventHandler( PopupBase_SaveCompleted );

      InitializeComponent();
      InitializeEvents();

      base.OnInit(e);
    }

    #endregion

    #region InitializeComponent

    private void InitializeComponent()
    {    
      this.Load += new System.EventHandler(this.Page_Load);
    }

    #endregion

    #region InitializeEvents

    private void InitializeEvents()
    {
      PopupBase page = (PopupBase)Page;

      page.SaveData += new PopupBaseEventHandler( PopupBase_SaveData );
      page.ExportData += new PopupBaseEventHandler( PopupBase_ExportData );
      page.PrintData += new PopupBaseEventHandler( PopupBase_PrintData );
    }
    
    #endregion

    #region PopupBase_SaveData

    private void PopupBase_SaveData( object sender, EventArgs e )
    {
      SaveData();
    }

    #endregion

    #region PopupBase_ExportData

    private void PopupBase_ExportData( object sender, EventArgs e )
    {
      ContinueExportProcess();
    }

    #endregion

    #region PopupBase_PrintData

    private void PopupBase_PrintData( object sender, EventArgs e )
    {
      Print();
    }
    
    #endregion

    #endregion

    #region SaveData

    /// <summary>
    /// Loads the full history child entity, puts the textbox text into its first row, hands the
    /// incident back to the page and sets SaveingPopupEntity. If the history has no rows, the note
    /// text is not stored anywhere.
    /// </summary>
    private void SaveData()
    {
      PopupBase page = (PopupBase)Page;

      IncidentEntity incident = (IncidentEntity)page.PopupEntity;

      IncidentHistoryEntity incd = (IncidentHistoryEntity)incident.GetFullChildEntity( ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory );

      if ( incd.IncidentHistory.Rows.Count > 0 )
      {
        incd.IncidentHistory[ 0 ].Note = NoteTextBox.Text;
      }

      // The incident is assigned back to the page so that the page holds the object whose history
      // row was just changed.
      page.PopupEntity = incident;

      page.SaveingPopupEntity = true;
    }

    #endregion

    #region Export

    /// <summary>
    /// Builds the export from the history, with its notes, of the incident looked up by the page's
    /// primary key.
    /// </summary>
    private byte[] Export( string format )
    {
      PopupBase page = (PopupBase)Page;

      IBusinessService bs = BusinessFactory.CreateService();

      IEntityManager em = bs.CreateEntityManager( EntityManagerEnum.IncidentEntityManager );

      ArrayList primaryKeys = new ArrayList();

      // FindEntity takes a list of keys, so the page's single PrimaryKey is wrapped in a
      // one-element list. Because the incident is read again by key, the export does not use the
      // in-memory PopupEntity.
      primaryKeys.Add( page.PrimaryKey );

      IEntity entity = em.FindEntity( primaryKeys );

      IEntityManager historyManager = bs.CreateEntityManager( EntityManagerEnum.IncidentHistoryEntityManager );

      byte[] outputContent = historyManager.ExportEntity( entity.GetChildEntity( ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory ), ExportReportEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory, format );

      return outputContent;
    }

    #endregion

    #region ContinueExportProcess

    private void ContinueExportProcess()
    {
      PopupDataReader pdr = new PopupDataReader( ((PageBase)Page).UniquePageSessionId );

      if ( pdr.LoadDataFromSession( ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString() ) )
      {
        string format = (string)pdr.Data[ ModalPopup.PopupDataEnum.ExportFormat.ToString() ];

        byte[] outputContent = Export( format );

        // For example, if GetExportFormatExtension returns "pdf" for the chosen format, the file
        // is named "export.pdf".
        string filename = string.Format( "export.{0}", ExportHelper.GetExportFormatExtension( format ) );

        AttachBufferToDownloadFrame( filename, outputContent, "../CommonDialogs/" );
      }
    }

    #endregion

    #region Print

    private void Print()
    {
      // Printing reuses Export with the HTML40 format and shows the resulting bytes in the print
      // preview popup.
      byte[] outputContent = Export( ExportFormatTypeEnum.HTML40.ToString() );

      ShowPrintPreviewPopup( "../CommonDialogs/", outputContent );
    }

    #endregion

    #region PopupBase_SaveCompleted

    private void PopupBase_SaveCompleted( long lEntityID )
    {
      // The box is emptied after a save, so a following save starts with no note text.
      NoteTextBox.Text = "";      
      
      IEntityManager em = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.IncidentEntityManager );

      ArrayList pk = new ArrayList();
      
      pk.Add( lEntityID );

      // The saved incident is loaded again by the ID the page passes in, so the list is built from
      // the stored history.
      Display( em.FindEntity( pk ) );
    }

    #endregion
  }
}
