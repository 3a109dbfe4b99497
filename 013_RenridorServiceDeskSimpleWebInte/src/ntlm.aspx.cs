/*
 * Serves the sign-in page, which needs no prior login. The first request logs out if the LogOut
 * query value asks for it, shows the stored welcome message and a heading chosen by license type,
 * and fills the domain list from a semicolon-separated option. It also sets localized texts and
 * popup scripts for the register and forgotten-password buttons. On a postback, Page_Load runs the
 * forgotten-password step under a temporary system login and logs out in a finally block. ASP.NET
 * raises Click after Load, so LogInButton_Click then signs in the typed user, refusing empty names
 * and the system account, and redirects to default.aspx on success.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

  using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	///		Summary description for ntlm.
	/// </summary>
	public class ntlm : PageBase
	{
    /// <summary>
    /// UserNameTextBox is captioned by EmailLabel, and DomainDropdownList supplies the domain text
    /// passed to LogIn.
    /// </summary>
    protected System.Web.UI.WebControls.Button LogInButton;
    protected System.Web.UI.WebControls.TextBox UserNameTextBox;
    protected System.Web.UI.WebControls.TextBox PasswordTextBox;
    protected System.Web.UI.WebControls.Label EmailLabel;
    protected System.Web.UI.WebControls.Label PasswordLabel;
    protected System.Web.UI.WebControls.Label WelcomeLabel;
    protected System.Web.UI.WebControls.Label LoginFailedLabel;
    protected System.Web.UI.WebControls.Label DomainLabel;
    protected System.Web.UI.WebControls.DropDownList DomainDropdownList;
    protected System.Web.UI.WebControls.Button ForgottenPasswordButton;
    protected System.Web.UI.WebControls.Button RegisterButton;
    protected System.Web.UI.WebControls.Label WelcomeMessageLabel;

    protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

    private void Page_Load(object sender, System.EventArgs e)
    {
      // Add statup scripting code for server controls.
      ClientScriptingManager.AddGlobalScriptCode("PSD_ShowLoginWindow();\n");
      ClientScriptingManager.AddScriptCode("PSD_UpdateNTLMLoginName();\n");

      PageTitle.InnerText = "Renridor Help Desk";

      if (!IsPostBack)
      {
        #region Initial loading

        // Logout user on purpose
        string strLogOut = Request.QueryString["LogOut"];

        // The value must be true or false in any letter case. True logs out, false does nothing,
        // and other text makes bool.Parse throw.
        if((null != strLogOut) && (String.Empty != strLogOut) && bool.Parse(strLogOut))
        {
          BusinessFactory.CreateService().GetIdentificationManager().LogOut();
        }

        // Load welcome user message from server
        IBusinessService businessService = BusinessFactory.CreateService();
        BusinessEntities.IEntityManager entityManager = businessService.CreateEntityManager(BusinessEntities.EntityManagerEnum.OptionsEntityManager);

        System.Collections.ArrayList arrList = new System.Collections.ArrayList();
        arrList.Add((long)BusinessEntities.OptionsEntityEnum.WelcomeMessage);
        BusinessEntities.OptionsEntity optionsEntity = (BusinessEntities.OptionsEntity)entityManager.FindEntity(arrList);
        // Only the first returned row is used. The label is left as marked up when no row comes
        // back or its value is empty.
        if((optionsEntity.Options.Rows.Count > 0) && (optionsEntity.Options[0].OptionValue != ""))
        {
          WelcomeMessageLabel.Visible = true;
          WelcomeMessageLabel.Text = optionsEntity.Options[0].OptionValue;
        }

        // Login
        if(BusinessEntities.LicenseTypeEnum.Professional.Equals(BusinessFactory.CreateService().GetLicenceManager().LicenseType))
        {
          // Only a Professional license selects the professional heading; every other license type
          // gets the standard one.
          WelcomeLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StHelpDeskProfessionalMaintenance);
        }
        else
        {
          WelcomeLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StHelpDeskStandardMaintenance);
        }

        if(Options.EnableDomainSelection)
        {
          // Each semicolon-separated part becomes one entry, including empty parts. For example,
          // "CORP;LAB" gives two entries and a visible list, while "CORP" gives one entry, so the
          // list is hidden with CORP selected at index 0.
          string[] dropDownListEntries = Options.DomainSelectionList.Split(';');
          foreach(string iter in dropDownListEntries)
            DomainDropdownList.Items.Add(iter);

          if(DomainDropdownList.Items.Count != 0)
          {
            DomainDropdownList.SelectedIndex = 0;

            if(1 < DomainDropdownList.Items.Count)
            {
              DomainLabel.Visible = true;
              DomainDropdownList.Visible = true;
            }
            else
            {
              DomainLabel.Visible = false;
              DomainDropdownList.Visible = false;
            }

            // This entry is added after the visibility check, so it is not counted: one configured
            // domain plus this entry makes two items while the list stays hidden.
            DomainDropdownList.Items.Add(GetLanguageLabel(JaltaZo.LanguageLabelEnum.StNoDomain));
          }
        }
        else
        {
          DomainLabel.Visible = false;
          DomainDropdownList.Visible = false;
        }

        EmailLabel.Text      = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StEmail);
        PasswordLabel.Text   = GetLanguageLabel(JaltaZo.LanguageLabelEnum.ctlUsernameAndPassword_StPassword);
        DomainLabel.Text     = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StDomain);
        LogInButton.Text     = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StLogin);

        RegisterButton.Text  = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StToolbarRegister);
        // The register button opens Register.aspx through a popup script attached to onclick.
        RegisterButton.Attributes.Add("onclick", JavascriptHelper.BuildShowPopupScript("Register.aspx", 0, ""));

        ForgottenPasswordButton.Text  = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StForgotYourPassword);
        ForgottenPasswordButton.Attributes.Add("onclick", ForgotYourPasswordPopup.BuildShowPopupScript(string.Empty, string.Empty, Page));

        // Set focus on user name
        ClientScriptingManager.SetFocus(UserNameTextBox.UniqueID);
        #endregion
      }
      else
      {
        // Every postback passes through here, including one from the login button, before its
        // Click handler runs. The finally block logs out even if a step throws, so the system
        // session does not carry into LogInButton_Click.
        try
        {
          #region Login into database as system user
          BusinessFactory.CreateService().GetIdentificationManager().LogIn(string.Empty, "system", System.Configuration.ConfigurationSettings.AppSettings["SystemUserPassword"], false);
          #endregion

          string domainName = string.Empty;
          // GetUserName fills the ref string; only when it returns true is a new password created
          // and sent for that value.
          bool bResult = ForgotYourPasswordPopup.GetUserName(ref domainName, string.Empty, Page);

          if(bResult)
            BusinessProcesses.BusinessComponent.Authentication.CreateNewPasswordAndNotify(domainName);          
        }
        finally
        {
          // Logout user
          BusinessFactory.CreateService().GetIdentificationManager().LogOut();
        }
      }
    }
    
    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {
      // The login requirement is turned off before base.OnInit runs.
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
      LogInButton.Click += new System.EventHandler(LogInButton_Click);
      Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    private void LogInButton_Click(object sender, System.EventArgs e)
    {
      // Trimming makes a whitespace-only name fail with the generic error; the password is sent
      // exactly as typed.
      string userName = UserNameTextBox.Text.Trim();
      if(userName != string.Empty)
      {
        bool bUseNTLM = false;
        // A case-insensitive match with the NTLM account name held by PagePersistenceProvider
        // switches LogIn to NTLM mode.
        if(0 == string.Compare(PagePersistenceProvider.NTLMAccountName, userName, true))
        {
          bUseNTLM = true;          
        }

        // The system account is refused in any letter case, such as "SYSTEM", with the same
        // message as a wrong password.
        if(0 != string.Compare(userName, "system", true))
        {
          // The selected item's text is passed as the domain, which may be the no-domain entry's
          // text; with no selected item the domain is empty.
          string s = (DomainDropdownList.SelectedItem != null) ? DomainDropdownList.SelectedItem.Text : string.Empty;
          BusinessProcesses.BusinessComponent.LogInResult logInResult = BusinessFactory.CreateService().GetIdentificationManager().LogIn(s, userName, PasswordTextBox.Text, bUseNTLM);

          if(logInResult == BusinessProcesses.BusinessComponent.LogInResult.Success)
          {
            // Success alone does not redirect; IsUserLogged must also be true, otherwise the
            // generic error is shown.
            if(BusinessFactory.CreateService().GetIdentificationManager().IsUserLogged)
              Response.Redirect("default.aspx");
            else
            {
              LoginFailedLabel.Visible = true;
              LoginFailedLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.ErrInvalidUserNameOrPassword);
            }
          }
          else if(logInResult == BusinessProcesses.BusinessComponent.LogInResult.NotEnoughLicenses)
					{
						LoginFailedLabel.Visible = true;
						// The license failures use fixed English texts rather than language
						// labels.
						LoginFailedLabel.Text = "Not enough licenses to log in";
					}
          else if(logInResult == BusinessProcesses.BusinessComponent.LogInResult.InvalidLicenseData)
          {
            LoginFailedLabel.Visible = true;
            LoginFailedLabel.Text = "Invalid license data, log in not allowed. Please correct your license data";
          }
          else
          {
            LoginFailedLabel.Visible = true;
            LoginFailedLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.ErrInvalidUserNameOrPassword);
          }
        }
        else
        {
          // Users trying to log in as 'system' are blocked
          LoginFailedLabel.Visible = true;
          LoginFailedLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.ErrInvalidUserNameOrPassword);
        }
      }
      else
      {
        LoginFailedLabel.Visible = true;
        LoginFailedLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.ErrInvalidUserNameOrPassword);
      }
    }

	}
}
