using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// Lists the knowledge base folders as an indented tree under the root. The modal dialog
	/// returns the chosen folder as the array [folder id, folder title] (id 0 and "(root)" for the
	/// root, as the article form shows it), or nothing when it is cancelled; the opener's client
	/// function fSetParentFolder takes that value.
	/// </summary>
	public class SelectKnowledgeBaseFolderPopup : PopupBase
	{
		private const string _RootFolderTitle = "(root)";

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.ListBox FolderListBox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		public SelectKnowledgeBaseFolderPopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// An expression (no closing semicolon) whose value is the dialog's result.
		/// </summary>
		public static string BuildShowPopupScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("window.showModalDialog('");
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}
			sb.Append("/CommonDialogs/SelectKnowledgeBaseFolderPopup.aspx', '', 'help:0; status:0; resizable:1; center:1;')");
			return sb.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(420, 420);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.KnowledgeBase_Item_SelectFolder);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.KnowledgeBase_Item_SelectFolderToPlaceKBItem);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				CancelButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";

				IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
				KnowledgeBaseItemEntity findEntity = new KnowledgeBaseItemEntity();
				findEntity.AddKnowledgeBaseItemRow(0, 0, (long)KnowledgeBaseItemTypeEnum.Folder);
				KnowledgeBaseItemEntity findMaskEntity = new KnowledgeBaseItemEntity();
				findMaskEntity.AddKnowledgeBaseItemRow(0, 0, 1);
				FindEntityData findEntityData = new FindEntityData(findEntity, findMaskEntity);
				SortedList sortedList = new SortedList();
				sortedList.Add("Title", enumOrderBy.Asc);
				findEntityData.FindFilter.Add(enumFindEntity.OrderBy, sortedList);
				KnowledgeBaseItemEntity folders = (KnowledgeBaseItemEntity)manager.FindEntity(findEntityData);

				FolderListBox.Items.Add(new ListItem(_RootFolderTitle, "0"));
				AddFolders(folders, 0, 1);
				FolderListBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Adds the folders under lParentID, each followed by its own subfolders one step further in.
		/// </summary>
		private void AddFolders(KnowledgeBaseItemEntity folders, long lParentID, int iDepth)
		{
			foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in folders.KnowledgeBaseItem.Rows)
			{
				if (lParentID == row.ParentKnowledgeBaseItemID && lParentID != row.KnowledgeBaseItemID)
				{
					// The list box encodes its text, so the indent is made of no-break spaces.
					FolderListBox.Items.Add(new ListItem(new string('\u00a0', 4 * iDepth) + row.Title, row.KnowledgeBaseItemID.ToString()));
					AddFolders(folders, row.KnowledgeBaseItemID, iDepth + 1);
				}
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (null == FolderListBox.SelectedItem)
			{
				return;
			}
			string strResult = "[" + long.Parse(FolderListBox.SelectedValue) + ", '" + EncodeScriptString(FolderListBox.SelectedItem.Text.TrimStart('\u00a0')) + "']";
			// IE hands the dialog's returnValue to the opener; the browser stand-in of other
			// browsers reads it from the opener's window.
			JavascriptHelper.BuildScriptingBlock(
				"window.returnValue = " + strResult + ";\n"
				+ "if (window.opener) window.opener.returnValue = window.returnValue;\n"
				+ JavascriptHelper.BuildCloseBrowserWindowScript());
		}

		private static string EncodeScriptString(string text)
		{
			return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
