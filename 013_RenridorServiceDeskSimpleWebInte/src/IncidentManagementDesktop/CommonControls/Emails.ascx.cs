/*
 * Shows incoming emails in a paged, sortable grid filtered by the email status chosen in a
 * dropdown, with toolbar actions to delete emails, block their senders' addresses and refresh.
 * OnInit wires the grid, dropdown, toolbar and page-wide refresh events, and Page_Load registers
 * the client-side preview and publish functions. On the first request, Page_Load also fills the
 * status dropdown and binds the grid. Every later change (a new page, a sort, a filter change, a
 * delete, a refresh) goes back through Display, which re-queries the emails and rebinds. Display
 * resets to page 0 unless it is handling a page change. The host page must be a PageBase, because
 * its client scripting manager, refresh event manager and options are used without a null check.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Text;
	using System.Collections;
	using System.Web.UI.WebControls;

	using JaltaZo;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class Emails : ControlBase
	{
		protected GeneralGridToolbar GGT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl GeneralGridToolbarDIV;
		protected DataGridBase EmailsDataGridBase;
		protected Label ViewLabel;
		protected DropDownList ViewFilterDropDownList;

        /// <summary>
        /// Load the page and display the appropriate page
        /// <param name="sender">control object</param>
        /// <param name="e">event arguments</param>
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
			PageBase pageBase = Page as PageBase;

			// The "&nbsp" suffix puts a non-breaking space between the localized caption and the
			// dropdown.
			ViewLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ViewLabelEnum) + ":&nbsp";

			//
			// Get toolbar we should use
			//
			if(null != GGT)
			{
				StandardEditToolbarParam param = new StandardEditToolbarParam();
				GGT.Generate(GeneralGridToolbarEnum.EmailWaitingListDesktop, param);
			}

			StringBuilder publishEmailAsIncidentStringBuilder = new StringBuilder();

			// The popup helper writes the body of this client function, using "id" as the argument
			// name, so the parameter name here must match that string.
			publishEmailAsIncidentStringBuilder.Append("function fPublishEmailAsIncident(id)\n{\n\t");
			publishEmailAsIncidentStringBuilder.Append(PublishEmailAsIncidentPopup.BuildShowPopupScriptSegment("id"));
			publishEmailAsIncidentStringBuilder.Append("}\n");
			pageBase.ClientScriptingManager.AddGlobalFunction("fPublishEmailAsIncident", publishEmailAsIncidentStringBuilder.ToString());

			publishEmailAsIncidentStringBuilder = new StringBuilder();

			publishEmailAsIncidentStringBuilder.Append("function fDisplaySelectedEmail(id)\n{\n");
			// Loads the preview through the parent frame's loader; for example, a key of 42 gives
			// '../IncidentManagementDesktop/EmailPreviewFrame.aspx?PrimaryKey=42'.
			publishEmailAsIncidentStringBuilder.Append("\tparent.gDesktopContentsLoader.LoadPreview('../IncidentManagementDesktop/EmailPreviewFrame.aspx?PrimaryKey=' + id)\n");
			publishEmailAsIncidentStringBuilder.Append("}\n");
			pageBase.ClientScriptingManager.AddGlobalFunction("fDisplaySelectedEmail", publishEmailAsIncidentStringBuilder.ToString());

			// On a postback the dropdown and headers are not rebound here, so the user's status
			// selection survives and the event handlers do the rebinding.
			if(!IsPostBack)
			{
				// Only columns 2 to 4 get localized captions; columns 0 and 1 are set up through
				// ColumnsHelper in OnInit.
				EmailsDataGridBase.Columns[2].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.EmailsGridReceivedByCaptionLanguageLabelEnum);
				EmailsDataGridBase.Columns[3].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.EmailsGridSubjectCaptionLanguageLabelEnum);
				EmailsDataGridBase.Columns[4].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.EmailsGridBodyCaptionLanguageLabelEnum);

				ArrayList primaryKeyList = new ArrayList();
				primaryKeyList.Add(1L);  // Waiting
				primaryKeyList.Add(2L);  // Rejected
				primaryKeyList.Add(4L);  // Published

				// Looking up the listed keys yields one entity holding those status rows, which
				// become the dropdown's items.
				IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.EmailStatusEntityManager);
				EmailStatusEntity emailStatusEntity = entityManager.FindEntity(primaryKeyList) as EmailStatusEntity;
				
				ViewFilterDropDownList.DataTextField = "EmailStatusName";
				ViewFilterDropDownList.DataValueField = "EmailStatusID"; 
				ViewFilterDropDownList.DataSource = emailStatusEntity.GetTable();
				ViewFilterDropDownList.DataBind();

				// The grid is first bound with whichever status the dropdown now selects, starting
				// at page 0.
				Display(null, null);

				// Checked after Generate, so the wrapping DIV is hidden only when the toolbar
				// itself turned out not visible.
				if(null != GGT && false == GGT.Visible)
				{
					GeneralGridToolbarDIV.Visible = false;
				}
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			//
			// Grid Generator
			//
            EmailsDataGridBase.ColumnsHelper(0, 10, false);
            EmailsDataGridBase.ColumnsHelper(1, 15, false);            

			// These handlers are attached in OnInit, before the postback events that raise them
			// are processed.
			EmailsDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.EmailsDataGridBase_SortCommand);
			EmailsDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.EmailsDataGridBase_PageIndexChanged);
			EmailsDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.EmailsDataGridBase_ItemDataBound);

			ViewFilterDropDownList.SelectedIndexChanged += new EventHandler(this.ViewFilterDropDownList_SelectedIndexChanged);

			PageBase page = Page as PageBase;
			page.RefreshEventManager.GlobalRefresh += new GlobalRefreshEventHandler(this.RefreshEventManager_GlobalRefresh);

			GGT.DeleteSelectedItems += new GridToolbarEventHandler(this.GGT_DeleteSelectedItems);
			GGT.BlockSelectedAddresses += new GridToolbarEventHandler(this.GGT_BlockSelectedAddresses);
			GGT.RefreshGrid += new GridToolbarEventHandler(this.GGT_RefreshGrid);
			
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
        }

		/// <summary>
		/// Display the page
		/// </summary>
		private void Display(DataGridPageChangedEventArgs dataGridPageChangedEventArgs, DataGridSortCommandEventArgs dataGridSortCommandEventArgs)
		{
			// Re-queries on every call, so each page, sort or filter change shows current data.
			IBusinessService businessService = BusinessFactory.CreateService();

			IEntityManager emailEntityManager = businessService.CreateEntityManager(EntityManagerEnum.EmailEntityManager);
			
			EmailEntity filterEmailEntity = (EmailEntity)emailEntityManager.CreateEmptyEntity();
			EmailEntity statusEmailEntity = (EmailEntity)emailEntityManager.CreateEmptyEntity();

			// The selected dropdown value is parsed to a 64-bit number, so the dropdown must
			// already be bound with a selection.
			filterEmailEntity.AddEmailRow((long)Convert.ToInt64(ViewFilterDropDownList.SelectedValue));
			statusEmailEntity.AddEmailRow((long)EmailStatusEnum.Normal);
					
			// The selected-status entity and the Normal-status entity are passed together as the
			// query criteria.
			FindEntityData findEntityData = new FindEntityData(filterEmailEntity, statusEmailEntity);

			Hashtable orderByHashTable = new Hashtable();
			// The query asks for newest-received first; a non-empty DataView sort set below
			// reorders the rows after they are fetched.
			orderByHashTable.Add("ReceivedOn", enumOrderBy.Desc);
			
			findEntityData.FindFilter.Add(enumFindEntity.OrderBy, orderByHashTable);

			PageBase pageBase = Page as PageBase;
			EmailsDataGridBase.PageSize = pageBase.Options.NumberOfRowInDesktop;
			
			// The criteria variable is reused to hold the query result.
			filterEmailEntity = (EmailEntity)emailEntityManager.FindEntity(findEntityData);

			if(null != dataGridPageChangedEventArgs)
			{
				// Only a page change keeps a non-zero page; every other caller lands on page 0.
				EmailsDataGridBase.CurrentPageIndex = dataGridPageChangedEventArgs.NewPageIndex;
			}
			else
			{			
				EmailsDataGridBase.CurrentPageIndex = 0;
			}

			DataView dataView = new DataView(filterEmailEntity.GetTable());

			if(null != dataGridSortCommandEventArgs)
			{
				// A sort click passes its column to GetNewSortExpression; otherwise the grid's
				// last sort mode is reapplied, so paging and refreshing keep the current order.
				dataView.Sort = EmailsDataGridBase.GetNewSortExpression(dataGridSortCommandEventArgs.SortExpression);
			}
			else
			{
				dataView.Sort = EmailsDataGridBase.GetGridLastSortMode();
			}

			EmailsDataGridBase.DataSource = dataView;

			EmailsDataGridBase.DataBind();
		}

		private void EmailsDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			Renridor.ServiceDesk.SimpleWebInterface.Styles.DataGridStyle.SetMouseOverStyle(this, e);

			// Header, footer and pager rows are skipped; only data rows get the icon and click
			// scripts.
			if(ListItemType.Item == e.Item.ItemType || ListItemType.AlternatingItem == e.Item.ItemType)
			{
				if(0 < EmailsDataGridBase.DataKeys.Count)
				{
					// ItemIndex is the row's position on the current page, which is also its
					// position in DataKeys.
					long mainKey =(long)Convert.ToInt64(EmailsDataGridBase.DataKeys[e.Item.ItemIndex]);

					// Rows whose key is 0 get no icon and no click scripts.
					if(0 != mainKey)
					{
						Image emailImage = new Image();
						emailImage.ImageUrl = "../../Images/iemail.gif";

						e.Item.Cells[1].Controls.Add(emailImage);

						foreach(TableCell cell in e.Item.Cells)
						{
							// Cells that already hold child controls are skipped, so only plain
							// cells get the click scripts.
							if(0 == cell.Controls.Count || cell.GetType() == (emailImage).GetType())
							{			
								// A single click previews the email and a double click opens the
								// publish-as-incident popup, both using the row's key.
								cell.Attributes.Add("onclick", "fDisplaySelectedEmail(" + mainKey + ")");
								cell.Attributes.Add("ondblclick", "fPublishEmailAsIncident(" + mainKey + ")");
							}
						}
					}
				}
			}
		}

		private void EmailsDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void EmailsDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void GGT_DeleteSelectedItems(Microsoft.Web.UI.WebControls.Toolbar toolbar)
		{
			// Nothing happens until the confirmation popup for this toolbar button reports a
			// confirmation.
			bool confirmed = ConfirmationPopup.Confirmed(toolbar.ID, this);

			if(true == confirmed)
			{
                // The grid is rebound only when the delete reports success, so a failed delete
                // leaves the grid as it was.
                bool ok = EmailsDataGridBase.DeleteSelectedItems(EntityManagerEnum.EmailEntityManager, GGT);

                if(true == ok)
                {
                    Display(null, null);
                }
			}
		}

		private void GGT_RefreshGrid(Microsoft.Web.UI.WebControls.Toolbar toolbar)
		{
			// Selection state is read from the posted grid before Display rebinds it.
			this.EmailsDataGridBase.UpdateSelectedItems();

			Display(null, null);
		}

		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
            this.EmailsDataGridBase.UpdateSelectedItems();
			Display(null, null);
		}

		private void GGT_BlockSelectedAddresses(Microsoft.Web.UI.WebControls.Toolbar toolbar)
		{
			bool confirmed = ConfirmationPopup.Confirmed(toolbar.ID, this);

			if(true == confirmed)
			{
				// Need to get a list of email addresses to block
				// Update the data grid
				this.EmailsDataGridBase.UpdateSelectedItems();
			
				// Get the list of selected items
				ArrayList selectedItemsArray = this.EmailsDataGridBase.SelectedItems;

				// With nothing selected, no lookup or insert is made.
				if(0 != selectedItemsArray.Count)
				{
					IEntityManager emailEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.EmailEntityManager);

					EmailEntity emailEntity = emailEntityManager.FindEntity(selectedItemsArray) as EmailEntity;

					if(0 != emailEntity.Email.Rows.Count)
					{
						IEntityManager blockedEmailEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BlockedEmailEntityManager);

						BlockedEmailEntity blockedEmailEntity = blockedEmailEntityManager.CreateEmptyEntity() as BlockedEmailEntity;

						// One blocked-address row is added per selected email, taken from its
						// FromEmail, so two emails from the same sender give two rows with the
						// same address.
						foreach(EmailDataSet.EmailRow emailRow in emailEntity.Email.Rows)
						{
							blockedEmailEntity.AddBlockedEmailRow(emailRow.FromEmail);
						}

						// The grid is not rebound after blocking, so the displayed emails stay as
						// they were.
						blockedEmailEntityManager.CreateEntity(blockedEmailEntity);
					}
				}
			}
		}		

		private void ViewFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new filter always restarts at page 0 and keeps the last sort mode.
			Display(null, null);
		}
	}
}
