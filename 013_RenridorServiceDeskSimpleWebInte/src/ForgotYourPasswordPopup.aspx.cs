/*
 * A modal popup, usable without logging in, that asks for a backup email address for a forgotten
 * password. BuildShowPopupScript returns script that opens it with the user name in the query
 * string. OK commits the typed email through PopupDataWriter and closes the window. GetUserName
 * later reads that email back from session under the same popup name.
 */
using System;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ForgotYourPasswordPopup : PopupBase
	{
		private enum PopopParametersEnum {UserName, Email}

		private const string _PopupName = "PopupForgottenPassword";
		

		public ForgotYourPasswordPopup()
		{}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				PageType = PageTypeEnum.ModalPopup;
				SetPageSize(380,200);
				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.LOGIN_FORGOT_YOUR_PASSWORD);			
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.GLOBAL_BUTTON_CANCEL);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.GLOBAL_BUTTON_OK);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.TITLE_BACKUP_EMAIL);
				EmailLabel.Text = GetLanguageLabel(LanguageLabelEnum.EMAILADDRESS);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.LOGIN_FORGOT_YOUR_PASSWORD_DESCRIPTION);
			}
		}

		public static string BuildShowPopupScript(
			string strUserName,
			string strPopupName,
			System.Web.UI.Control parentControl)
		{
			string strQueryParams = "&" + PopopParametersEnum.UserName.ToString() + "=" + strUserName;
			string strWindowName = _PopupName + "_" + strPopupName;

			return ModalPopup.BuildOpenPopupScript(@"CommonDialogs/ForgotYourPasswordPopup.aspx", strQueryParams, strWindowName, ((PageBase)parentControl.Page).UniquePageSessionId);
		}

		/// <summary>
		/// Despite its name, this returns the email in strEmail, which is left unchanged when no
		/// data is stored. The return value says whether data was found.
		/// </summary>
		public static bool GetUserName(
			ref string strEmail,
			string strPopupName,
			System.Web.UI.Control parentControl)
		{
			// A popup name of Login gives PopupForgottenPassword_Login, matching the window name
			// BuildShowPopupScript used.
			string strDataName = _PopupName + "_" + strPopupName;
			PopupDataReader recData = new PopupDataReader(((PageBase)parentControl.Page).UniquePageSessionId);
			if (recData.LoadDataFromSession(strDataName) == true)
			{
				// The enum value itself, not its name, is the key here, matching what
				// OkButton_Click adds.
				strEmail = (string)recData.Data[PopopParametersEnum.Email];
				return true;
			}
			else
			{
				return false;
			}							
		}

		#region Web Form Designer generated code
		protected override void OnInit( EventArgs e )
		{
			// Turned off so this dialog opens for users who are not logged in; it is set before
			// base.OnInit runs.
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
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Label EmailLabel;
		protected System.Web.UI.WebControls.TextBox EmailTextbox;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Button OkButton;

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// An empty email leaves the popup open with nothing committed.
			if (EmailTextbox.Text.Length > 0)
			{
				PopupDataWriter recData = new PopupDataWriter();
				recData.AddData(PopopParametersEnum.Email, EmailTextbox.Text);
				recData.Commit();
				JavascriptHelper.CloseBrowserWindow();
			}
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();		
		}
	}
}
