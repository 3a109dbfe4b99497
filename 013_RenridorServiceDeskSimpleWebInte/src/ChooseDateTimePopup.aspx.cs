using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	/// <summary>
	/// A calendar with hour and minute in a modal dialog (served from /CommonDialogs/). It opens on
	/// the opener's current value (now when it has none); OK hands the chosen date and time back
	/// through the popup storage under the opener's id, where ReadDataIfAvailable finds it on
	/// the opener's next request.
	/// </summary>
	public class ChooseDateTimePopup : PopupBase
	{
		private enum ParametersEnum {Value, DialogResult}
		private const string _PopupNamePrefix = "PopupChooseDateTime";

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Calendar DateCalendar;
		protected System.Web.UI.WebControls.Label HourLabel;
		protected System.Web.UI.WebControls.DropDownList HourDropDownList;
		protected System.Web.UI.WebControls.Label MinuteLabel;
		protected System.Web.UI.WebControls.DropDownList MinuteDropDownList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		public ChooseDateTimePopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		public static string BuildShowPopupScript(string strUniqueID, DateTime value, Control parentControl)
		{
			string strPath = "/CommonDialogs/ChooseDateTimePopup.aspx";
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				strPath = HttpContext.Current.Request.ApplicationPath + strPath;
			}
			string strQueryParams = "&" + ParametersEnum.Value.ToString() + "=" + value.Ticks.ToString();
			return ModalPopup.BuildOpenPopupScript(strPath, strQueryParams, _PopupNamePrefix + "_" + strUniqueID, ((PageBase)parentControl.Page).UniquePageSessionId);
		}

		/// <summary>
		/// The date and time chosen in the popup opened for strUniqueID, or DateTime.MinValue when
		/// none came back. Reading it removes it.
		/// </summary>
		public static DateTime ReadDataIfAvailable(string strUniqueID, Control parentControl)
		{
			PopupDataReader recData = new PopupDataReader(((PageBase)parentControl.Page).UniquePageSessionId);
			if (recData.LoadDataFromSession(_PopupNamePrefix + "_" + strUniqueID))
			{
				return (DateTime)recData.Data[ParametersEnum.DialogResult.ToString()];
			}
			return DateTime.MinValue;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(320, 380);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ChooseDatePopup_PageTitle_InnerText);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.ChooseDatePopup_PageTitleLabel_Text);
				HourLabel.Text = GetLanguageLabel(LanguageLabelEnum.Common_Hour);
				MinuteLabel.Text = GetLanguageLabel(LanguageLabelEnum.Common_Minute);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				CancelButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";

				for (int i = 0; i < 60; i++)
				{
					if (i < 24)
					{
						HourDropDownList.Items.Add(new ListItem(i.ToString("00"), i.ToString()));
					}
					MinuteDropDownList.Items.Add(new ListItem(i.ToString("00"), i.ToString()));
				}

				DateTime value = DateTime.Now;
				string strValue = Request.QueryString[ParametersEnum.Value.ToString()];
				if (null != strValue && 0 != strValue.Length && DateTime.MinValue.Ticks != long.Parse(strValue))
				{
					value = new DateTime(long.Parse(strValue));
				}
				DateCalendar.SelectedDate = value.Date;
				DateCalendar.VisibleDate = value.Date;
				HourDropDownList.SelectedValue = value.Hour.ToString();
				MinuteDropDownList.SelectedValue = value.Minute.ToString();
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (DateTime.MinValue == DateCalendar.SelectedDate)
			{
				return;
			}
			DateTime value = DateCalendar.SelectedDate.AddHours(int.Parse(HourDropDownList.SelectedValue)).AddMinutes(int.Parse(MinuteDropDownList.SelectedValue));

			PopupDataWriter recData = new PopupDataWriter();
			recData.AddData(ParametersEnum.DialogResult.ToString(), value);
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
