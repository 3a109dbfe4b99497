/*
 * Runs a modal popup where the user uploads files as attachments, removes them, and either returns
 * the resulting attachment IDs to the opening window or cancels. The opener passes existing IDs as
 * a comma-separated query string value. Page_Load parses that value into two ViewState lists:
 * UploadedFiles, which upload and delete change, and InitialFiles, a snapshot that is never
 * changed. Every handler edits UploadedFiles and then calls Display to rebind the grid from it. OK
 * hands UploadedFiles to the opener; Cancel deletes only the attachments created since the popup
 * opened.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	using System;
	using System.Data;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Collections;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using JaltaZo;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class UploadFilePopup : PopupBase
	{
		/// <summary>
		/// Controls declared in the page markup; the field names must match the control IDs there.
		/// </summary>
		protected HtmlGenericControl PageTitle;
		protected Button OkButton;
		protected Button CancelButton;
		protected HtmlInputFile UploadFileInputField;
		protected Button UploadFileButton;
		protected Button DeleteFileButton;
		protected DataGridBase UploadedFilesDataGrid;
		protected Label TitleLabel;
		protected Label DescriptionLabel;
		protected Label UploadLabel;

		public enum PopupParametersEnum
		{
			/// <summary>
			/// The name serves both as the query string key read in Page_Load and as the key under
			/// which OkButton_Click returns data.
			/// </summary>
			UploadedFiles = 0,
		}

		/// <summary>
		/// Keys for the two ArrayLists of attachment IDs kept in ViewState between postbacks.
		/// </summary>
		private enum ViewStateEnum
		{
			UploadedFiles = 0,
			InitialFiles = 1,
		}

		public UploadFilePopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// Build the script that opens the popup with no uploaded files
		/// </summary>
		public static string BuildShowPopup(string popupName, uint iSessionID)
		{
			return ModalPopup.BuildOpenPopupScript("../CommonDialogs/UploadFilePopup.aspx", "", popupName, iSessionID);
		}

		/// <summary>
		/// Build the script that opens the popup with the given uploaded files
		/// </summary>
		public static string BuildShowPopup(string popupName, uint iSessionID, ArrayList attachementArrayList)
		{
			// Set to false after the first ID, so a comma goes before every ID except the first:
			// IDs 5 and 7 give "&UploadedFiles=5,7".
			bool noAttachment = true;
			StringBuilder parametersStringBuilder = new StringBuilder();

			parametersStringBuilder.Append("&" + PopupParametersEnum.UploadedFiles.ToString() + "=");

			foreach(long attachmentID in attachementArrayList)
			{
				if(true == noAttachment)
				{
					noAttachment = false;
				}
				else
				{
					parametersStringBuilder.Append(",");
				}

				parametersStringBuilder.Append(attachmentID);
			}

			// An empty list omits the parameter entirely rather than sending "&UploadedFiles="
			// with no value.
			string parameters = noAttachment ? "" : parametersStringBuilder.ToString();

			return ModalPopup.BuildOpenPopupScript("../CommonDialogs/UploadFilePopup.aspx", parameters, popupName, iSessionID);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				SetPageSize(640, 480);

				PageTitle.InnerText = this.GetLanguageLabel(LanguageLabelEnum.UploadFileTitleLanguageLabelEnum);
				CancelButton.Text = this.GetLanguageLabel(LanguageLabelEnum.CancelLanguageLabelEnum);
				UploadFileButton.Text = this.GetLanguageLabel(LanguageLabelEnum.UploadFileButtonLanguageLabelEnum);
				OkButton.Text = this.GetLanguageLabel(LanguageLabelEnum.OkLanguageLabelEnum);
				DeleteFileButton.Text = this.GetLanguageLabel(LanguageLabelEnum.DeleteFileButtonLanguageLabelEnum);
				TitleLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.UploadFileTitleLanguageLabelEnum);
				UploadLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.UploadFileLabelLanguageLabelEnum);
				DescriptionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.UploadFileDescriptionLanguageLabelEnum);

				ArrayList uploadedFilesArrayList = new ArrayList();

				string uploadedFiles = Request.QueryString[PopupParametersEnum.UploadedFiles.ToString()];

				// A missing or empty parameter leaves the list empty; a non-numeric entry makes
				// long.Parse throw.
				if(null != uploadedFiles && "" != uploadedFiles)
				{
					foreach(string attachmentID in uploadedFiles.Split(','))
					{
						uploadedFilesArrayList.Add(long.Parse(attachmentID));
					}
				}

				ViewState[ViewStateEnum.UploadedFiles.ToString()] = uploadedFilesArrayList;
				// A separate copy, so later Add and Remove calls on UploadedFiles leave this
				// snapshot of the opening IDs unchanged for Cancel.
				ViewState[ViewStateEnum.InitialFiles.ToString()] = new ArrayList(uploadedFilesArrayList);

				Display(null, null);
			}
		}

		/// <summary>
		/// Runs on every request, not just the first, so the name column and the AttachmentID key
		/// field exist before handlers are wired and base.OnInit runs.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			//
			// Grid Generator
			//
			BoundColumn attachmentNameColumn = new BoundColumn();
			attachmentNameColumn.HeaderText = this.GetLanguageLabel(LanguageLabelEnum.AttachmentNameCaptionLanguageLabelEnum);
			attachmentNameColumn.DataField = "AttachmentName";
			attachmentNameColumn.SortExpression = "AttachmentName";
			UploadedFilesDataGrid.Columns.Add(attachmentNameColumn);

			UploadedFilesDataGrid.DataKeyField = "AttachmentID";

			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.UploadFileButton.Click += new System.EventHandler(this.UploadFileButton_Click);
			this.DeleteFileButton.Click += new System.EventHandler(this.DeleteFileButton_Click);
			this.UploadedFilesDataGrid.SortCommand += new DataGridSortCommandEventHandler(this.UploadedFilesDataGrid_SortCommand);
			this.UploadedFilesDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.UploadedFilesDataGrid_PageIndexChanged);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Display the uploaded files
		/// </summary>
		public void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			// Builds the grid from the IDs in ViewState. A page event selects its page index, and
			// otherwise the grid returns to page 0; a sort event sets a new sort, and otherwise
			// the grid's last sort mode is reused.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager attachmentEntityManager = businessService.CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);

			ArrayList uploadedFilesArrayList = (ArrayList)ViewState[ViewStateEnum.UploadedFiles.ToString()];

			// With no IDs, FindEntity is skipped and the grid binds to the empty table from
			// CreateEmptyEntity, so it still has a data source.
			if(0 != uploadedFilesArrayList.Count)
			{
				IEntity attachmentEntity = attachmentEntityManager.FindEntity(uploadedFilesArrayList);

				UploadedFilesDataGrid.PageSize = 8;

				if(null != page)
				{
					UploadedFilesDataGrid.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					UploadedFilesDataGrid.CurrentPageIndex = 0;
				}

				DataView dataView = new DataView(attachmentEntity.GetTable());

				if(null != sort)
				{
					dataView.Sort = UploadedFilesDataGrid.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					dataView.Sort = UploadedFilesDataGrid.GetGridLastSortMode();
				}

				UploadedFilesDataGrid.DataSource = dataView;
			}
			else
			{
				IEntity emptyEntity = attachmentEntityManager.CreateEmptyEntity();
				UploadedFilesDataGrid.DataSource = new DataView(emptyEntity.GetTable());
			}

			UploadedFilesDataGrid.DataBind();
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			ArrayList uploadedFilesArrayList = (ArrayList)ViewState[ViewStateEnum.UploadedFiles.ToString()];

			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager attachmentEntityManager = businessService.CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);

			// Of the current IDs, only those absent from InitialFiles are deleted: initial [5] and
			// current [5, 9, 11] delete 9 and 11. Remove drops one matching boxed long and ignores
			// IDs that are not present.
			ArrayList sessionFilesArrayList = new ArrayList(uploadedFilesArrayList);

			foreach(long attachmentID in (ArrayList)ViewState[ViewStateEnum.InitialFiles.ToString()])
			{
				sessionFilesArrayList.Remove(attachmentID);
			}

			attachmentEntityManager.DeleteEntity(sessionFilesArrayList);

			JavascriptHelper.CloseBrowserWindow();
		}

		private void UploadedFilesDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void UploadedFilesDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void DeleteFileButton_Click(object sender, System.EventArgs e)
		{
			ArrayList uploadedFilesArrayList = (ArrayList)ViewState[ViewStateEnum.UploadedFiles.ToString()];

			// Each returned item is cast to long and taken out of the ViewState list before the
			// selected rows are deleted and the grid is rebound.
			ArrayList selectedItemsArray = UploadedFilesDataGrid.UpdateSelectedItems();

			foreach(long attachmentID in selectedItemsArray)
			{
				uploadedFilesArrayList.Remove(attachmentID);
			}

			UploadedFilesDataGrid.DeleteSelectedItems(EntityManagerEnum.AttachmentEntityManager, null);

			Display(null, null);
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Pass the uploaded files to the popup source window
			PopupDataWriter popupWriter = new PopupDataWriter();
			// Hands over the ViewState ArrayList itself, including uploads and deletions made in
			// this popup.
			popupWriter.AddData(PopupParametersEnum.UploadedFiles, ViewState[ViewStateEnum.UploadedFiles.ToString()]);
			popupWriter.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}

		private void UploadFileButton_Click(object sender, System.EventArgs e)
		{
			if(null != UploadFileInputField.PostedFile)
			{
				HttpPostedFile postedFile = UploadFileInputField.PostedFile;

				// Keeps only the name part of the posted file name; an empty result means no file
				// was chosen, and the click then does nothing.
				string fileName = Path.GetFileName(postedFile.FileName);

				if(null != fileName && "" != fileName)
				{
					byte[] fileContents = new byte[postedFile.ContentLength];
					// Fills a buffer sized to ContentLength with a single Read call.
					postedFile.InputStream.Read(fileContents, 0, postedFile.ContentLength);

					IBusinessService businessService = BusinessFactory.CreateService();
					IEntityManager attachmentEntityManager = businessService.CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);

					AttachmentEntity attachmentEntity = (AttachmentEntity)attachmentEntityManager.CreateEmptyEntity();
					attachmentEntity.AddAttachmentRow(fileName, fileContents);

					// Exactly one row was added, so the first created key is taken as the new
					// attachment's ID.
					ArrayList createdKeys = attachmentEntityManager.CreateEntity(attachmentEntity);

					ArrayList uploadedFilesArrayList = (ArrayList)ViewState[ViewStateEnum.UploadedFiles.ToString()];
					uploadedFilesArrayList.Add(createdKeys[0]);

					Display(null, null);
				}
			}
		}
	}
}
