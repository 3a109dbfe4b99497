using System;
using System.Web;
using System.Web.UI;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// A calendar in a modal dialog. OK hands the chosen day back to the opener through the popup
	/// storage, under the name the opener gave, where ReadDataIfAvailable finds it on the
	/// opener's next postback.
	/// </summary>
	public class ChooseDatePopup : PopupBase
	{
		private enum ParametersEnum {DialogResult}
		private const string _PopupNamePrefix = "PopupChooseDate";

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Calendar DateCalendar;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		public ChooseDatePopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		public static string BuildShowPopupScript(string strPopupName, Control parentControl)
		{
			string strPath = "/CommonDialogs/ChooseDatePopup.aspx";
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				strPath = HttpContext.Current.Request.ApplicationPath + strPath;
			}
			return ModalPopup.BuildOpenPopupScript(strPath, "", _PopupNamePrefix + "_" + strPopupName, ((PageBase)parentControl.Page).UniquePageSessionId);
		}

		/// <summary>
		/// The date chosen in the popup opened under strPopupName, or DateTime.MinValue when none
		/// came back. Reading it removes it.
		/// </summary>
		public static DateTime ReadDataIfAvailable(string strPopupName, Control parentControl)
		{
			PopupDataReader recData = new PopupDataReader(((PageBase)parentControl.Page).UniquePageSessionId);
			if (recData.LoadDataFromSession(_PopupNamePrefix + "_" + strPopupName))
			{
				return (DateTime)recData.Data[ParametersEnum.DialogResult.ToString()];
			}
			return DateTime.MinValue;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(320, 330);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ChooseDatePopup_PageTitle_InnerText);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.ChooseDatePopup_PageTitleLabel_Text);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				CancelButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";
				DateCalendar.SelectedDate = DateTime.Today;
				DateCalendar.VisibleDate = DateTime.Today;
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (DateTime.MinValue == DateCalendar.SelectedDate)
			{
				return;
			}
			PopupDataWriter recData = new PopupDataWriter();
			recData.AddData(ParametersEnum.DialogResult.ToString(), DateCalendar.SelectedDate);
			recData.Commit();

			JavascriptHelper.CloseBrowserWindow();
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
