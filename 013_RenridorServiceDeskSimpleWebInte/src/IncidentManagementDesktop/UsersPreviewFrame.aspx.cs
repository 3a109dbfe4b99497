/*
 * Shows one user's details in a frame, looked up by the numeric id in the PrimaryKey query
 * parameter. The Init handler redirects anyone without read permission on the desktop's user item,
 * and OnInit also subscribes to the global refresh event before the base class raises Init. Each
 * Load first fills every caption from language resources. Then, if an id is given, it loads the
 * user through the user entity manager and the user's business unit through a second manager,
 * copying their fields into the text boxes and check boxes. A global refresh asks the parent
 * window to reload its content.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for UsersPreviewFrame.
	/// </summary>
	public class UsersPreviewFrame : PageBase
	{
		#region controls on the form
		protected System.Web.UI.WebControls.Label FirstNameLabel;
		protected System.Web.UI.WebControls.TextBox FirstNameTextBox;
		protected System.Web.UI.WebControls.Label LastNameLabel;
		protected System.Web.UI.WebControls.TextBox LastNameTextBox;
		protected System.Web.UI.WebControls.Label UserDescriptionLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label EmailLabel;
		protected System.Web.UI.WebControls.TextBox EmailTextBox;
		protected System.Web.UI.WebControls.Label MainPhoneLabel;
		protected System.Web.UI.WebControls.TextBox MainPhoneTextBox;
		protected System.Web.UI.WebControls.Label HomePhoneLabel;
		protected System.Web.UI.WebControls.TextBox HomePhoneTextBox;
		protected System.Web.UI.WebControls.Label WebPageLabel;
		protected System.Web.UI.WebControls.TextBox WebPageTextBox;
		protected System.Web.UI.WebControls.Label UserNameLabel;
		protected System.Web.UI.WebControls.TextBox UserNameTextBox;
		protected System.Web.UI.WebControls.Label SreetLabel;
		protected System.Web.UI.WebControls.TextBox SreetTextBox;
		protected System.Web.UI.WebControls.Label CityLabel;
		protected System.Web.UI.WebControls.TextBox CityTextBox;
		protected System.Web.UI.WebControls.Label TelephoneMobileLabel;
		protected System.Web.UI.WebControls.TextBox TelephoneMobileTextBox;
		protected System.Web.UI.WebControls.Label StateProvinceLabel;
		protected System.Web.UI.WebControls.TextBox StateProvinceTextBox;
		protected System.Web.UI.WebControls.Label TelephonePageLabel;
		protected System.Web.UI.WebControls.TextBox TelephonePageTextBox;
		protected System.Web.UI.WebControls.Label ZIPPostalCodeLabel;
		protected System.Web.UI.WebControls.TextBox ZIPPostalCodeTextBox;
		protected System.Web.UI.WebControls.Label FaxLabel;
		protected System.Web.UI.WebControls.TextBox FaxTextBox;
		protected System.Web.UI.WebControls.Label CountryLabel;
		protected System.Web.UI.WebControls.Label BusinessUnitLabel;
		protected System.Web.UI.WebControls.TextBox BusinessUnitTextBox;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity BusinessUnitFindSingleEntity;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label SendMailsLabel;
		protected System.Web.UI.WebControls.TextBox UserDescriptionTextBox;
		protected System.Web.UI.WebControls.TextBox CountryRegionTextBox;
		protected System.Web.UI.WebControls.Label ActiveLabel;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckbox;
		protected System.Web.UI.WebControls.CheckBox SendMailsCheckBox;
		protected System.Web.UI.WebControls.Label ServiceDeskAccountStatusLabel;
		#endregion


		/// <summary>
		/// The member name is used as the query-string key, so PrimaryKey.ToString() reads
		/// ?PrimaryKey=...; renaming the member changes the URL the page expects.
		/// </summary>
		public enum ParameteresEnum
		{
			PrimaryKey,
		}


		/// <summary>
		/// Captions are reassigned on every load, postbacks included, so they follow the current
		/// language.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			#region Set Resources

			Label1.Text = GetLanguageLabel(LanguageLabelEnum.HOME_LABEL);//210
			Label4.Text = GetLanguageLabel(LanguageLabelEnum.WORK_LABEL);//205
			// Main
			StateProvinceLabel.Text = GetLanguageLabel(LanguageLabelEnum.STATE_PROVINCE_LABEL); //206
			ZIPPostalCodeLabel.Text = GetLanguageLabel(LanguageLabelEnum.ZIP_POSTAL_CODE_LABEL);//217
			FirstNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.FIRST_NAME_LABEL);//203
			LastNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.LAST_NAME_LABEL);//204
			UserDescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.DESCRIPTION_LABEL);//207
			TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.TITLE_LABEL);//208
			EmailLabel.Text = GetLanguageLabel(LanguageLabelEnum.EMAIL_LABEL);//209
			FaxLabel.Text = GetLanguageLabel(LanguageLabelEnum.FAX_LABEL);//218
			CountryLabel.Text = GetLanguageLabel(LanguageLabelEnum.COUNTRY_LABEL);//219
			SreetLabel.Text = GetLanguageLabel(LanguageLabelEnum.SREET_LABEL);//220
			CityLabel.Text = GetLanguageLabel(LanguageLabelEnum.CITY_LABEL);//221
			HomePhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.HOME_PHONE_LABEL);//211
			WebPageLabel.Text = GetLanguageLabel(LanguageLabelEnum.WEB_PAGE_LABEL);//212
			MainPhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.MAIN_PHONE_LABEL);//214
			TelephoneMobileLabel.Text = GetLanguageLabel(LanguageLabelEnum.MOBILE_PHONE_LABEL);//215
			TelephonePageLabel.Text = GetLanguageLabel(LanguageLabelEnum.TELEPHONE_PAGE_LABEL);//216
			UserNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.USER_NAME_LABEL);//222
			SendMailsLabel.Text = GetLanguageLabel(LanguageLabelEnum.RECEIVE_EMAILS_LABEL);//40009
			ServiceDeskAccountStatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.SERVICEDESK_ACCOUNT_STATUS_LABEL);//60000
			ActiveLabel.Text = GetLanguageLabel(LanguageLabelEnum.ACTIVE_LABEL);//40024
			BusinessUnitLabel.Text = GetLanguageLabel(LanguageLabelEnum.BUSINESS_UNIT_LABEL);//60000

			#endregion Set Resources

			// A missing or empty key skips the whole lookup, so only the captions are set.
			string strPrimaryKey = Request.QueryString[ParameteresEnum.PrimaryKey.ToString()];
			if (strPrimaryKey != null && String.Empty != strPrimaryKey)
			{
				// Convert.ToInt64 throws FormatException on text that is not a whole number, for
				// example "abc"; "42" becomes 42.
				long lUserID = Convert.ToInt64(strPrimaryKey);
				// Get User
				IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
				// FindEntity takes a list of key values; for a user the list holds just this one
				// id.
				System.Collections.ArrayList aList = new System.Collections.ArrayList();
				aList.Add(lUserID);
				UserEntity ue = em.FindEntity(aList) as UserEntity;
				
				// Every user field below is read from the first row, Users[0], of the returned
				// entity.
				UserNameTextBox.Text = ue.Users[0].UserName ;
				FirstNameTextBox.Text = ue.Users[0].FirstName ;
				LastNameTextBox.Text = ue.Users[0].LastName;
				TitleTextBox.Text = ue.Users[0].Title;
				EmailTextBox.Text = ue.Users[0].Email;
				HomePhoneTextBox.Text = ue.Users[0].TelephoneHome;
				WebPageTextBox.Text = ue.Users[0].WebPage;
				MainPhoneTextBox.Text = ue.Users[0].TelephoneNumber;
				TelephoneMobileTextBox.Text = ue.Users[0].TelephoneMobile;
				TelephonePageTextBox.Text = ue.Users[0].TelephonePage;
				FaxTextBox.Text = ue.Users[0].TelephoneFax;

				// Get Business Unit
				IEntityManager em1 = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
				// aList is reused: it now holds the keys of the business units linked to this
				// user, which the business unit manager then resolves.
				aList = ue.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
				BusinessUnitEntity bue = em1.FindEntity(aList) as BusinessUnitEntity;
				// The finder is configured before Text and EntityID are set, so the values below
				// go onto a control already set up for business units.
				BusinessUnitFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindBusinessUnit, "", false, false);
				// If the user belongs to no business unit, the lookup returns no rows and the
				// finder gets no name or id. Otherwise the first row supplies both.
				if (bue.BusinessUnit.Rows.Count != 0)
				{
					BusinessUnitFindSingleEntity.Text = bue.BusinessUnit[0].BusinessUnitName;
					BusinessUnitFindSingleEntity.EntityID = bue.BusinessUnit[0].BusinessUnitID;
				}

				SreetTextBox.Text = ue.Users[0].Street;
				CityTextBox.Text = ue.Users[0].City;
				StateProvinceTextBox.Text = ue.Users[0].StateProvince;
				ZIPPostalCodeTextBox.Text = ue.Users[0].ZIPPostalCode;

				// Load Description and Notes
				UserDescriptionTextBox.Text = ue.Users[0].Description;
				// The check boxes mirror the stored booleans directly.
				SendMailsCheckBox.Checked = ue.Users[0].ReceiveEmails;
				ActiveCheckbox.Checked = ue.Users[0].Active;
				CountryRegionTextBox.Text= ue.Users[0].CountryRegionName;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Subscribing before base.OnInit attaches the handler before this page's Init handlers
			// run.
			this.RefreshEventManager.GlobalRefresh += new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.UsersPreviewFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Response.Redirect ends the response, so Page_Load does not run for a user without read
		/// permission.
		/// </summary>
		private void UsersPreviewFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry entry = Permissions.Get(ItemsEnum.IncidentManagementDesktop_Users);
			if(!entry.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			// The script calls fRefreshContent on the parent window, so a global refresh is passed
			// on to the window that hosts this frame.
			this.ClientScriptingManager.AddGlobalScriptCode("parent.fRefreshContent();");
		}
	}
}
