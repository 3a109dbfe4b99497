/*
 * Shows a popup grid of the languages whose ids arrive in the Languages query-string array;
 * clicking a plain cell of a row downloads that language through the hidden download frame.
 * BuildShowPopupScript produces the window.open call that carries those ids. On first load
 * Page_Load parses the ids into view state, and Display reads them back on every later postback,
 * so paging and sorting rebind from view state rather than the query string. The Init handler runs
 * before Page_Load and redirects users without Read permission on the administrator desktop.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	using System;
	using System.Data;
	using System.Text;
    using System.Collections;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Security;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using JaltaZo;

    /// <summary>
    ///		Summary description for ExportLanguagePopup.
    /// </summary>
    public class ExportLanguagePopup : Renridor.ServiceDesk.SimpleWebInterface.PopupBase 
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		/// <summary>
		/// Grid of languages. Its DataKeys hold each row's language id, which ItemDataBound
		/// converts to a long.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase LanguagesDataGridBase;
		
		
		

		#region methods

		/// <summary>
		/// View state keys. The member's ToString name is the actual key, so a renamed member no
		/// longer finds entries saved under the old name.
		/// </summary>
		private enum ViewStateEnum
		{
			LanguageList,
		}

		/// <summary>
		/// Builds script that opens the popup at a fixed 580 by 280. The application path is
		/// prefixed only when the site is not at the root. For an application at /desk the URL
		/// becomes /desk/AdministrationDesktop/ExportLanguagePopup.aspx; at the root it starts with
		/// a single slash. The list is appended as the Languages parameter that Page_Load parses.
		/// </summary>
		public static string BuildShowPopupScript(ArrayList langauesArrayList) 
		{			
			Options options = new Options();
			int iCreatePopUpWidth = 580;
			int iCreatePopUpHeight = 280;
			StringBuilder sbScript = new StringBuilder();
			sbScript.Append("window.open('");
			if ("/" != System.Web.HttpContext.Current.Request.ApplicationPath) 
			{
				sbScript.Append(System.Web.HttpContext.Current.Request.ApplicationPath);
			}
			sbScript.Append("/" + "AdministrationDesktop" + "/ExportLanguagePopup.aspx");
	        sbScript.Append(PopupBase.BuildArrayParameter("?", "Languages", langauesArrayList));
			sbScript.Append("', '', 'height=");
			sbScript.Append(iCreatePopUpHeight);
			sbScript.Append(", width=");
			sbScript.Append(iCreatePopUpWidth);
			sbScript.Append(", toolbar=0, status=0, resizable=1', 1);\n");
			return sbScript.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Attached on every request, postbacks included, because every rebind builds row
			// scripts that target this frame.
			HiddenDownloadFrame.AttachFrame();

			// Labels, the column header and the id list are set only on first load; postbacks rely
			// on view state to keep them.
			if (!IsPostBack)
			{
				((HtmlContainerControl)this.PageTitle).InnerText = (GetLanguageLabel(LanguageLabelEnum.ExportLanguagesTitle));
				this.CloseButton.Text = GetLanguageLabel(LanguageLabelEnum.Close);
				this.TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.ExportLanguagesTitle);
				this.DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.ExportLanguagesDescription);

				this.LanguagesDataGridBase.Columns[0].HeaderText = GetLanguageLabel(LanguageLabelEnum.LanguageName);

				//Create the view state items
				ViewState[ViewStateEnum.LanguageList.ToString()] = ParseArrayParameter("Languages", typeof(long));
				
				//Display
				this.Display(null, null);
			}
		}

		#endregion

		#region Web Form Designer generated code

		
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
			this.Init += new EventHandler(this.ExportLanguagePopup_Init);
			this.LanguagesDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.LanguagesDataGridBase_ItemDataBound);
			this.LanguagesDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.LanguagesDataGridBase_SortCommand);
			this.LanguagesDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(this.LanguagesDataGridBase_PageIndexChanged);
			this.CloseButton.Click += new EventHandler (this.CloseButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Binds the grid, five rows per page, to the ids kept in view state. A page change moves
		/// to pageArgs.NewPageIndex; any other call, a sort included, resets to page 0. A sort
		/// event asks the grid for a new sort expression; otherwise the grid's last sort mode is
		/// reapplied, so paging keeps the current order.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs pageArgs, DataGridSortCommandEventArgs sortArgs)
		{
			IEntityManager languageManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
			this.LanguagesDataGridBase.PageSize = 5;

			ArrayList arrLanguageList = this.ViewState[ViewStateEnum.LanguageList.ToString()] as ArrayList;

			if (arrLanguageList.Count != 0)
			{
				// All listed ids are fetched with one FindEntity call, and the resulting entity's
				// table feeds the grid.
				LanguageEntity languageEntity = languageManager.FindEntity(arrLanguageList) as LanguageEntity;

				if (pageArgs != null)
				{
					this.LanguagesDataGridBase.CurrentPageIndex = pageArgs.NewPageIndex;
				}
				else
				{
					this.LanguagesDataGridBase.CurrentPageIndex = 0;
				}

				DataView myDataView = new DataView(languageEntity.GetTable());
				if (sortArgs != null)
				{
					myDataView.Sort = LanguagesDataGridBase.GetNewSortExpression(sortArgs.SortExpression);
				}
				else
				{
					myDataView.Sort = LanguagesDataGridBase.GetGridLastSortMode();
				}

				this.LanguagesDataGridBase.DataSource = myDataView;
				this.LanguagesDataGridBase.DataBind();
			}
			else
			{
				// An empty id list binds an empty table, so the grid still renders and FindEntity
				// is never called.
				DataTable myTable = new DataTable();
				DataView myDataView = new DataView(myTable);
				this.LanguagesDataGridBase.DataSource = myDataView;
				this.LanguagesDataGridBase.DataBind();
			}
		}

		private void LanguagesDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void LanguagesDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// Mouse-over styling applies to every item. Only data rows with data keys get a download
		/// script. The row's id comes from DataKeys at ItemIndex, which counts rows on the current
		/// page only. Only cells without child controls get the onclick.
		/// </summary>
		private void LanguagesDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			Styles.DataGridStyle.SetMouseOverStyle(this, e);

			if (ListItemType.AlternatingItem == e.Item.ItemType  || ListItemType.Item == e.Item.ItemType)
			{
				if (0 < this.LanguagesDataGridBase.DataKeys.Count)
				{
					long languageId = Convert.ToInt64(this.LanguagesDataGridBase.DataKeys[(int)e.Item.ItemIndex]);

					foreach(TableCell cell in e.Item.Cells)
					{
						if (cell.Controls.Count == 0)
						{
							cell.Attributes.Add("onclick", HiddenDownloadFrame.BuildDownloadLanguageScript(languageId));
						}
					}
				}
			}
		}

		/// <summary>
		/// Without Read permission on the administrator desktop the request goes to the
		/// unauthorized page. Response.Redirect ends the response, so the grid is never bound.
		/// </summary>
		private void ExportLanguagePopup_Init(object sender, EventArgs e)
		{
			PermissionsEntry permLanguageManager = Permissions.Get(ItemsEnum.AdministratorDesktop);
			if (!permLanguageManager.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		#endregion
	}
}
