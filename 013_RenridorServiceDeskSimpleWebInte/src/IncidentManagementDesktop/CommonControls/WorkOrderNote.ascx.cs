/*
 * Lists a work order's notes and takes in a new one inside a popup page. On the first request,
 * users without note read permission see the note controls hidden; otherwise the notes are read
 * from the work order's history rows. In OnInit the control subscribes to the page's SaveData and
 * SaveCompleted events. SaveData copies the typed note into history row 0 and flags the page
 * entity for saving. SaveCompleted clears the box, reloads the work order by its saved ID and
 * lists its notes again.
 */
using System;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessEntities;


using Renridor.ServiceDesk.BusinessProcesses;
using System.Collections;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	/// <summary>
	/// Summary description for WorkOrderNote.
	/// </summary>
	public class WorkOrderNote : ControlBase
	{
		protected System.Web.UI.WebControls.Label NoteLabel;
		protected System.Web.UI.WebControls.Label NoteHistoryLabel;

		protected System.Web.UI.WebControls.TextBox NoteTextBox;
		/// <summary>
		/// Display appends one item per non-empty history note to this list.
		/// </summary>
		protected RichItemList NoteRichItemList;
		/// <summary>
		/// Without note read permission the controls are hidden, and Display lists no notes.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)this.Page;
			this.NoteLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.WorkOrder_NoteToBeAdded);
			this.NoteHistoryLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.WorkOrder_Note);
			// Setting editable controls
			if(!this.IsPostBack)
			{
				// Configuring note controls based on permissions
				Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
				PermissionsEntry permissionsEntry;
				// Permissions are built from the logged-in user on each first request.
				permissionsEntry = permissions.Get(ItemsEnum.WorkOrder_NotesTab_Note);
				if(permissionsEntry.Read==false)
				{
					NoteTextBox.Visible = false;
					NoteLabel.Visible = false;
					NoteHistoryLabel.Visible = false;
					NoteRichItemList.Visible = false;
				}
				
				// The list title is set whether or not the user has read permission.
				this.NoteRichItemList.Title = GetLanguageLabel(JaltaZo.LanguageLabelEnum.WorkOrder_Note);
				if(popupBase.PopupEntity != null)
					Display(popupBase.PopupEntity);
			}
		}
		/// <summary>
		/// Checks read permission on its own because PopupBase_SaveCompleted also calls it, and
		/// that path skips the check in Page_Load. The entity is cast to WorkOrderEntity.
		/// </summary>
		private void Display(IEntity entity)
		{
			if(!new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Get(ItemsEnum.WorkOrder_NotesTab_Note).Read)
				return;
			WorkOrderEntity workOrderEntity = entity as WorkOrderEntity;
			IEntityManager  entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);
			// The child lookup data of the work order serves as the query for the history manager,
			// and the result is cast to WorkOrderHistoryEntity.
			ArrayList alFindEntityData = workOrderEntity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
			WorkOrderHistoryEntity workOrderHistoryEntity = entityManager.FindEntity(alFindEntityData) as WorkOrderHistoryEntity;

			// Walks from the last row down to row 0, so notes appear in reverse row order.
			// Example: three rows give items 2, 1, 0.
			for(int i = workOrderHistoryEntity.WorkOrderHistory.Rows.Count - 1; i > -1; i--)
			{
				// Rows whose note is the empty string are skipped, so edits saved without a note
				// add no item.
				if(string.Empty!=workOrderHistoryEntity.WorkOrderHistory[i].Note)
				{
					RichItemListItem item = new RichItemListItem();
					item.Title = workOrderHistoryEntity.WorkOrderHistory[i].CreatedByName;
					item.Text = workOrderHistoryEntity.WorkOrderHistory[i].Note;
					item.Date = workOrderHistoryEntity.WorkOrderHistory[i].CreatedOn.ToString();
					this.NoteRichItemList.ItemsArrayList.Add(item);
					this.NoteRichItemList.Visible = true;
					this.NoteHistoryLabel.Visible = true;
				}
			}
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			PopupBase popupBase = this.Page as PopupBase;
			// The handlers are attached on every request during Init, which comes before Load. The
			// page must be a PopupBase.
			popupBase.SaveData+=new PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.SaveCompleted+=new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);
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


		#region SaveData
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
		private void SaveData()
		{
			PopupBase popupBase = this.Page as PopupBase;
			WorkOrderEntity workOrderEntity = popupBase.PopupEntity as WorkOrderEntity;

			// Takes the full history child entity of the work order held by the page.
			WorkOrderHistoryEntity workOrderHistoryEntity = workOrderEntity.GetFullChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory) as WorkOrderHistoryEntity;

			// With no history rows the typed note is not stored anywhere.
			if(workOrderHistoryEntity.WorkOrderHistory.Rows.Count > 0)
			{
				workOrderHistoryEntity.WorkOrderHistory[0].Note = this.NoteTextBox.Text;
			}
			
			popupBase.PopupEntity = workOrderEntity;
			// Puts the entity back on the page and sets the saving flag.
			popupBase.SaveingPopupEntity = true;
		}
		private void PopupBase_SaveCompleted(long lEntityID)
		{
			// Clearing the box means the text just saved is not posted again.
			this.NoteTextBox.Text = "";

			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.WorkOrderEntityManager );
			ArrayList alFindDataEntity = new ArrayList();
			// The saved work order's ID is the only find criterion passed to the work order
			// manager, and the result is shown again by Display.
			alFindDataEntity.Add( lEntityID );
			Display( entityManager.FindEntity( alFindDataEntity ) );
		}
		#endregion SaveData
    }
}
