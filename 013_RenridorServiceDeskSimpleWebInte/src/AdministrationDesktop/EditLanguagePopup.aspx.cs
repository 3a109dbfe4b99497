namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Text;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;


	/// <summary>
	/// This page allows the user to edit the language labels
	/// </summary>
	public class EditLanguagePopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase LanguageLabelsDataGridBase;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		
		///<summary>
		/// This enumeration contains all the fields of the language parameter that we use to initiate the popup
		///</summary>
		private enum ViewStateEnum
		{
			LanguageList
		}

		public EditLanguagePopup()
		{
		}

		/// <summary>
		/// Builds the script that opens the label popup, passing the list in a "Languages" query
		/// parameter. The size is fixed at 600 by 800, not taken from Options.
		/// </summary>
		public static string BuildShowPopupScript(ArrayList langauesArrayList)
		{
			Options Options = new Options();
			int XSizePopup = 600;
			int YSizePopup = 800;

			// As we want to pass an infragistics object, we have to dynamically build the popup call
			StringBuilder  sbScriptBuilder = new StringBuilder();
			sbScriptBuilder.Append("window.open('");
				
			if ("/" != HttpContext.Current.Request.ApplicationPath)
				sbScriptBuilder.Append(HttpContext.Current.Request.ApplicationPath);

			sbScriptBuilder.Append("/AdministrationDesktop/EditLanguagePopup.aspx");
			sbScriptBuilder.Append(BuildArrayParameter("?", "Languages", langauesArrayList));

			sbScriptBuilder.Append("', '', 'height=");   
			sbScriptBuilder.Append(YSizePopup); 
			sbScriptBuilder.Append(", width=");
			sbScriptBuilder.Append(XSizePopup); 
			sbScriptBuilder.Append(", toolbar=0, status=0, resizable=1', 1);\n");

			return sbScriptBuilder.ToString();
		}


		/// <summary>
		/// The hidden download frame is attached on every request, postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			HiddenDownloadFrame.AttachFrame();

			if (!IsPostBack)  // first time
			{
				// set the text
				PageTitle.InnerText = GetLanguageLabel (LanguageLabelEnum.BT_LANGUAGE);
				CloseButton.Text = GetLanguageLabel(LanguageLabelEnum.BT_CLOSE);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.BT_LANGUAGE);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.BT_LANGUAGE_DESCRIPTIONS);

				// build the datagrid
				LanguageLabelsDataGridBase.Columns[0].HeaderText = "";
				LanguageLabelsDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BT_LANGUAGE_TITLE);
				LanguageLabelsDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.BT_LANGUAGE_DESCRIPTION);

				Display(null, null);
			}
		}



		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Init += new System.EventHandler(this.EditLanguagePopup_Init);
			this.LanguageLabelsDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.LanguageLabelsDataGridBase_ItemDataBound);
			this.LanguageLabelsDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.LanguageLabelsDataGridBase_SortCommand);
			this.LanguageLabelsDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LanguageLabelsDataGridBase_PageIndexChanged);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Both arguments null means first display: page 0 with the last sort mode. A page argument
		/// sets the page index; a sort argument sets a new sort expression.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs pageArgs, DataGridSortCommandEventArgs sortArgs)
		{
			System.Web.UI.Page SimplePage = (System.Web.UI.Page) this.Page;
			IBusinessService BusinessFactory = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService();
			IEntityManager EntityManager = BusinessFactory.CreateEntityManager(EntityManagerEnum.LanguageLabelEntityManager); 
			
			// At 25 rows per page, label 30 appears on page index 1.
			LanguageLabelsDataGridBase.PageSize = 25;

			// A PrimaryKey of 0 means no language was chosen, so an empty table is bound instead
			// of running a search.
			if (0 != PrimaryKey)
			{
				// The two template entities form the range filter for FindEntity. The key sits in
				// the third field of the first row, and the second row holds 1 in the same field.
				LanguageLabelEntity LanguageLabel1 = (LanguageLabelEntity)EntityManager.CreateEmptyEntity();
				LanguageLabel1.AddLanguageLabelRow(0, 0, PrimaryKey, "", "", "");

				LanguageLabelEntity LanguageLabel2 = (LanguageLabelEntity)EntityManager.CreateEmptyEntity();
				LanguageLabel2.AddLanguageLabelRow(0 , 0 , 1 , "", "", "");

				FindEntityData FindData = new FindEntityData(LanguageLabel1, LanguageLabel2);
				Hashtable OrderBy = new Hashtable();
				// The newest modifications come first unless the grid sort below overrides it.
				OrderBy.Add("ModifiedOn", enumOrderBy.Desc);
				FindData.FindFilter[enumFindEntity.OrderBy] = OrderBy;

				LanguageLabelEntity DataToDisplay = (LanguageLabelEntity)EntityManager.FindEntity(FindData);

				// Any new search resets to the first page, including a sort change.
				if (null != pageArgs)  // the user clicked on a page number
					LanguageLabelsDataGridBase.CurrentPageIndex = pageArgs.NewPageIndex;
				else // first time in this search - go to first page.
					LanguageLabelsDataGridBase.CurrentPageIndex = 0;

				DataView DataView = new DataView(DataToDisplay.GetTable());
				
				if (null != sortArgs) // The user changed a column
					DataView.Sort = LanguageLabelsDataGridBase.GetNewSortExpression(sortArgs.SortExpression);
				else				
					DataView.Sort = LanguageLabelsDataGridBase.GetGridLastSortMode();
		
				LanguageLabelsDataGridBase.DataSource = DataView;
				LanguageLabelsDataGridBase.DataBind();
			}
			else // no language selected - show an empty grid
			{
				DataTable EmptyTable = new DataTable();
				DataView EmptyView = new DataView(EmptyTable);

				LanguageLabelsDataGridBase.DataSource = EmptyView;
				LanguageLabelsDataGridBase.DataBind();
			}
		}

		private void LanguageLabelsDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void LanguageLabelsDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		private void LanguageLabelsDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DataGridStyle.SetMouseOverStyle(this, e);

			if (ListItemType.AlternatingItem == e.Item.ItemType || ListItemType.Item == e.Item.ItemType)
			{
				if (0 < LanguageLabelsDataGridBase.DataKeys.Count)
				{
					// The data key is the label ID, and its text is the LanguageLabelEnum member
					// name for that number. An ID with no matching member prints as the number.
					long LabelID = Convert.ToInt64(LanguageLabelsDataGridBase.DataKeys[e.Item.ItemIndex]);
					// translate the label name
					foreach (TableCell Cell in e.Item.Cells)
					{
						// Any cell with controls is assumed to hold a Label at control index 1;
						// another layout throws on the cast or the index.
						if (0 != Cell.Controls.Count)
						{
							// #1 is the column 2
							Label TitleLabel =(Label) Cell.Controls[1];
							TitleLabel .Text = ((LanguageLabelEnum) LabelID).ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// Read permission on BusinessUnits also gates this language page.
		/// </summary>
		private void EditLanguagePopup_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			PermissionsEntry Perm = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.LightAdministrationDesktop_Options);
				
			//If no permission redirect to the unauthorized request page
			if (false == Perm.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
		}
	}
}
