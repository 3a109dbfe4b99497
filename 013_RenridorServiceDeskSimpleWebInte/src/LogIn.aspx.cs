/*
 * Code-behind for the login page. On first load it can log out, shows an optional welcome message
 * and a greeting that depends on the license type, fills the domain list and localized labels, and
 * sets the register and forgotten-password buttons to open popups. On every postback, Page_Load
 * briefly logs in as the system user so ForgotYourPasswordPopup can look up a user name and reset
 * that user's password, and it logs out again in a finally block. Because ASP.NET raises Load
 * before the button click event, LogInButton_Click then runs the real login and either redirects
 * or shows an error.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class LogIn : PageBase
	{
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

		private void Page_Load( object sender, System.EventArgs e )
		{
			// setup access buttons
			ClientScriptingManager.AddGlobalScriptCode( "PSD_ShowLoginWindow();\n" );
			ClientScriptingManager.AddScriptCode( "PSD_UpdateNTLMLoginName();\n" );

			// setup the page title
			PageTitle.InnerText = "Renridor Help Desk";

			// request case
			if( !IsPostBack )
			{
				// check if the request is a logout
				string strLogOut = Request.QueryString["LogOut"];
				// A missing or empty LogOut value skips logout, and a value that is not a boolean
				// makes bool.Parse throw.
				if( null != strLogOut && string.Empty != strLogOut && bool.Parse( strLogOut ) )
				{
					BusinessFactory.CreateService().GetIdentificationManager().LogOut();
				}

				// detect if the welcome message option is set
				IBusinessService boBusinessService = BusinessFactory.CreateService();
				IEntityManager optionsEntityManager = boBusinessService.CreateEntityManager( EntityManagerEnum.OptionsEntityManager );
				ArrayList optionKeys = new ArrayList();
				// The options entity is looked up by a key list that holds a single long key.
				optionKeys.Add( 16L );
				OptionsEntity optionsEntity = ( OptionsEntity ) optionsEntityManager.FindEntity( optionKeys );

				// The message appears only when at least one option row exists and its value is
				// not empty; otherwise the label keeps the visibility set in the markup.
				if( 0 < optionsEntity.Options.Rows.Count && optionsEntity.Options[0].OptionValue != "" )
				{
					this.WelcomeMessageLabel.Visible = true;
					this.WelcomeMessageLabel.Text = optionsEntity.Options[0].OptionValue;
				}

				// charge the wellcome message
				if( LicenseTypeEnum.ClientPack == BusinessFactory.CreateService().GetLicenceManager().LicenseType )
				{
					WelcomeLabel.Text = GetLanguageLabel( LanguageLabelEnum.WelcomeToTheClientPackForWebAccessClientPack_Csharp );
				}
				else
				{
					WelcomeLabel.Text = GetLanguageLabel( LanguageLabelEnum.WelcomeToTheResourcePackForWebAccessResourcePack_Csharp );
				}

				// select domains if allowed
				if( Options.EnableDomainSelection )
				{
					// Split keeps empty entries, so an empty DomainSelectionList still yields one
					// blank item and the count below is not zero; "a;b" yields two items and makes
					// the list visible.
					string[] domainValue = Options.DomainSelectionList.Split( ';' );
					foreach( string domain in domainValue )
					{
						DomainDropdownList.Items.Add( domain );
					}

					if( 0 != DomainDropdownList.Items.Count )
					{
						DomainDropdownList.SelectedIndex = 0;

						// The dropdown is shown only when there are two or more domains; with a
						// single domain it stays hidden, but that domain stays selected and is
						// used at login.
						if( 1 < DomainDropdownList.Items.Count )
						{
							DomainLabel.Visible = true;
							DomainDropdownList.Visible = true;
						}
						else
						{
							DomainLabel.Visible = false;
							DomainDropdownList.Visible = false;
						}

						// The Unknown entry is added after the visibility decision, so it does not
						// count toward it and is not selected by default.
						DomainDropdownList.Items.Add( GetLanguageLabel( LanguageLabelEnum.Unknown ) );
					}
				}
				else
				{
					DomainLabel.Visible = false;
					DomainDropdownList.Visible = false;
				}

				// charge the form strings
				EmailLabel.Text = GetLanguageLabel( LanguageLabelEnum.Email_Csharp );
				PasswordLabel.Text = GetLanguageLabel( LanguageLabelEnum.Password_Csharp );
				DomainLabel.Text = GetLanguageLabel( LanguageLabelEnum.Domain_Csharp );
				LogInButton.Text =  GetLanguageLabel( LanguageLabelEnum.LogIn_Csharp );

				RegisterButton.Text = GetLanguageLabel( LanguageLabelEnum.RegisterUser_Csharp );
				RegisterButton.Attributes.Add( "onclick", JavascriptHelper.BuildShowPopupScript( "Register.aspx", 0, "" ) );

				ForgottenPasswordButton.Text = GetLanguageLabel( LanguageLabelEnum.ForgottenPassword_Csharp );				
				ForgottenPasswordButton.Attributes.Add( "onclick", ForgotYourPasswordPopup.BuildShowPopupScript( "", "", Page ) );

				// set focus
				ClientScriptingManager.SetFocus( UserNameTextBox.UniqueID );
			}
			else
			{
                //check emailadress and send new password
				IBusinessService boBusinessService = BusinessFactory.CreateService();
				try 
				{
					// Logging in as the system user, with its password read from AppSettings, lets
					// the lookup and password reset run before any real user is logged in. The
					// finally block logs out even if one of these steps throws.
					boBusinessService.GetIdentificationManager().LogIn( "", "system", System.Configuration.ConfigurationSettings.AppSettings["SystemUserPassword"], false );
					string strUserName = string.Empty;
					// GetUserName fills strUserName through ref and returns whether a matching
					// e-mail was found; a new password is created and sent only in that case.
					bool bEmailFound = ForgotYourPasswordPopup.GetUserName( ref strUserName, "", Page );
					if( bEmailFound )
					{
						Renridor.ServiceDesk.BusinessProcesses.BusinessComponent.Authentication.CreateNewPasswordAndNotify( strUserName );
					}
				}
				finally
				{
					boBusinessService.GetIdentificationManager().LogOut();
				}
			}
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			RequireLogin = false;
			// The login page has to be reachable without a session, so RequireLogin is cleared
			// before the base initialization runs.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.LogInButton.Click += new System.EventHandler(this.LogInButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LogInButton_Click(object sender, System.EventArgs e)
		{
			// The name is trimmed, so a name made only of whitespace counts as empty and gets the
			// generic failure message.
			string strLogInName = UserNameTextBox.Text.Trim();
			if( "" != strLogInName )
			{
				// see if the user wants to login with the NTLM account
                bool bLoginNTLM = false;
				// A case-insensitive match with the stored NTLM account name switches this login
				// attempt to NTLM mode.
				if( 0 == String.Compare( PagePersistenceProvider.NTLMAccountName, strLogInName, true ) )
				{
					bLoginNTLM = true;
				}

				// if is not the System user, try to log in
				if( 0 != String.Compare( strLogInName, "system", true ) )
				{
					// When domain selection is disabled the list has no items, SelectedItem is
					// null, and an empty domain is passed to LogIn.
					string strDomain = DomainDropdownList.SelectedItem != null ? DomainDropdownList.SelectedItem.Text : string.Empty;
					LogInResult logIn = BusinessFactory.CreateService().GetIdentificationManager().LogIn( strDomain, strLogInName, PasswordTextBox.Text, bLoginNTLM );
					// Success is followed by a check of IsUserLogged; if that is false, the page
					// shows the same message as for wrong credentials.
					if( LogInResult.Success == logIn )
					{
						if( BusinessFactory.CreateService().GetIdentificationManager().IsUserLogged )
						{
							Response.Redirect( "default.aspx" );
						}
						else
						{
							LoginFailedLabel.Visible = true;
							LoginFailedLabel.Text = GetLanguageLabel( LanguageLabelEnum.UserNameAndorPasswordIsNotCorrect_Csharp );
						}
						
					}
					else if( LogInResult.NotEnoughLicenses == logIn )
					{
						LoginFailedLabel.Visible = true;
						// The two license failures show fixed English text instead of language
						// labels.
						LoginFailedLabel.Text = "Not enough licenses to log in";
					}
					else if( LogInResult.InvalidLicenseData == logIn )
					{
						LoginFailedLabel.Visible = true;
						LoginFailedLabel.Text = "Invalid license data, log in not allowed. Please correct your license data";
					}
					else
					{
						LoginFailedLabel.Visible = true;
						LoginFailedLabel.Text = GetLanguageLabel( LanguageLabelEnum.UserNameAndorPasswordIsNotCorrect_Csharp );
					}
				}
				else
				{
					// Any casing of "system" is refused here without calling LogIn and gets the
					// same message as a wrong password, so the system account cannot sign in from
					// this form.
					LoginFailedLabel.Visible = true;
					LoginFailedLabel.Text = GetLanguageLabel( LanguageLabelEnum.UserNameAndorPasswordIsNotCorrect_Csharp );
				}
			}
			else
			{
				LoginFailedLabel.Visible = true;
				LoginFailedLabel.Text = GetLanguageLabel( LanguageLabelEnum.UserNameAndorPasswordIsNotCorrect_Csharp );
			}
		}
	}
}
