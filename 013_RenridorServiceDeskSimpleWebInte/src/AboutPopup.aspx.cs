using System;
using System.Text;
using System.Web;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	/// <summary>
	/// The About box of the help menu: the application's name and the version of its database.
	/// It is opened from the registration page too, where nobody is signed in, so it needs no
	/// log-in.
	/// </summary>
	public class AboutPopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label VersionLabel;
		protected System.Web.UI.WebControls.Button OkButton;

		public AboutPopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		public static string BuildShowPopupScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("window.showModalDialog('");
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}
			sb.Append("/CommonDialogs/AboutPopup.aspx', '', 'help:0; status:0; resizable:1; center:1;', '');");
			return sb.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(360, 220);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.AboutPopup_PageTitle_InnerText_Text_About);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.AboutPopup_TitleLabel_Text);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.AboutPopup_DescriptionLabel_Text);
				VersionLabel.Text = Server.HtmlEncode(FindDatabaseVersion());
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				OkButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";
			}
		}

		/// <summary>
		/// The version number of the latest row of the database's version history.
		/// </summary>
		private string FindDatabaseVersion()
		{
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.DatabaseVersionEntityManager);
			DatabaseVersionEntity versions = (DatabaseVersionEntity)entityManager.FindEntity(new FindEntityData(new DatabaseVersionEntity(), new DatabaseVersionEntity()));
			string versionNumber = "";
			long lastVersionID = 0;
			foreach (DatabaseVersionDataSet.DatabaseVersionRow row in versions.DatabaseVersion.Rows)
			{
				if (row.DatabaseVersionID > lastVersionID)
				{
					lastVersionID = row.DatabaseVersionID;
					versionNumber = row.VersionNumber;
				}
			}
			return versionNumber;
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			RequireLogin = false;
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
	}
}
