/*
 * A modal confirmation dialog, plus the helpers a calling page uses around it.
 * BuildShowPopupScript returns script that opens this page with the title and text in the query
 * string, and the dialog shows them HTML-encoded. OK commits DialogResult true through
 * PopupDataWriter before closing. After the popup closes, the caller asks Confirmed, with the same
 * popup name, to read that result back from session.
 */
using System;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ConfirmationPopup : PopupBase
	{
		/// <summary>
		/// The member names serve both as query-string keys and as popup-data keys.
		/// </summary>
		private enum ParametersEnum {Text=0, Title, DialogResult};
		private const string _PopupNamePrefix = "PopupConfirmation";

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		public ConfirmationPopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		public static string BuildShowPopupScript(
			string strTitle,
			string strText,
			string strPopupName,
			System.Web.UI.Control parentControl)
		{
			string strQueryParams = "&" + ParametersEnum.Text.ToString() + "=" + strText + "&" + ParametersEnum.Title.ToString() + "=" + strTitle;
			// A popup name of Delete gives the window name PopupConfirmation_Delete, which is the
			// same string Confirmed uses as the data name.
			string strWindowName = _PopupNamePrefix + "_" + strPopupName;

			// parentControl must sit on a PageBase page, because its UniquePageSessionId ties the
			// popup's data to that page.
			return ModalPopup.BuildOpenPopupScript(@"../CommonDialogs/ConfirmationPopup.aspx", strQueryParams, strWindowName, ((PageBase)parentControl.Page).UniquePageSessionId);
		}
			
		public static bool Confirmed(
			string strPopupName,
			System.Web.UI.Control parentControl)
		{
			string strDataName = _PopupNamePrefix + "_" + strPopupName;
			PopupDataReader recData = new PopupDataReader(((PageBase)parentControl.Page).UniquePageSessionId);			
			// Returns false when no data is stored under the name; the unboxing cast expects
			// DialogResult to hold a bool.
			return ((recData.LoadDataFromSession(strDataName) == true) &&
				(bool)(recData.Data[ParametersEnum.DialogResult.ToString()]));
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(360,220);

				@PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ARA_LE_MESSAGEBOX_DEFAULT_TITLE);			
				TitleLabel.Text = Server.HtmlEncode(Request.QueryString[ParametersEnum.Title.ToString()]);
				DescriptionLabel.Text = Server.HtmlEncode(Request.QueryString[ParametersEnum.Text.ToString()]);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.GLOBAL_BUTTON_CANCEL);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.GLOBAL_BUTTON_OK);
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit( EventArgs e )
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
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			PopupDataWriter recData = new PopupDataWriter();
			recData.AddData(ParametersEnum.DialogResult.ToString(), true);
			recData.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel closes the window without committing any data.
			JavascriptHelper.CloseBrowserWindow();
		}
}
}
