/*
 * Registers a new user from a popup that a visitor without an account can open. Each request first
 * logs in as the system account in OnInit, using the SystemUserPassword app setting. It then
 * builds the tab, menu, status bar and a UserGeneral control in registering mode. When OnPreRender
 * finds a save pending, it creates the user through the user entity manager and queues an error,
 * warning or confirmation popup script, closing the window on success. OnPreRender then logs out,
 * ending the system session begun in OnInit.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	using System;
	using System.Collections;
	using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;

  using Renridor.ServiceDesk.BusinessProcesses;
  using Renridor.ServiceDesk.BusinessEntities;
  using JaltaZo;

  /// <summary>
	/// Summary description for Register.
	/// </summary>
	public class Register : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
    protected HtmlGenericControl                              PageTitle;

    protected Microsoft.Web.UI.WebControls.TabStrip						TabStrip;
    protected Microsoft.Web.UI.WebControls.MultiPage					MultiPage;

    protected SimpleWebInterface.CommonControls.GeneralToolbar  IDGeneralToolbar;
    protected SimpleWebInterface.CommonControls.GeneralMenu     IDGeneralMenu;
    protected SimpleWebInterface.CommonControls.StatusBar       IDStatusBar;

    /// <summary>
    /// Turns off the login requirement so the page opens without a logged-in user; OnInit logs in
    /// as the system user instead.
    /// </summary>
    public Register()
    {
      RequireLogin = false;
    }

    private void Page_Load(object sender, System.EventArgs e)
    {
      // Set TabStrip style
      Styles.TabStripStyleHorizontal.SetTabStripStyle(TabStrip);
      // Page initial code
      if(!IsPostBack)
      {
        // Popup size comes from the options of the page cast to PageBase. Sizing and toolbar
        // generation happen only on the first request, while OnInit generates the menu on every
        // request.
        PageBase pageBase = Page as PageBase;
        SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
        IDGeneralToolbar.Generate(SimpleWebInterface.CommonControls.GeneralToolbarType.RegisterUserPopup, null);
      }
    }
    #region Web Form Designer generated code
    /// <summary>
    /// Runs on every request, postbacks included; the system login comes first so the rest of
    /// initialization runs under that session.
    /// </summary>
    override protected void OnInit(System.EventArgs e)
    {
      // Login with system privilages then clear session data
      BusinessProcesses.BusinessComponent.LogInResult result = BusinessFactory.CreateService().GetIdentificationManager().LogIn(string.Empty, "system", System.Configuration.ConfigurationSettings.AppSettings["SystemUserPassword"], false);
      // Any result other than Success aborts the request before any control is built or any entity
      // is touched.
      if(result != BusinessProcesses.BusinessComponent.LogInResult.Success)
        throw new Exception("User 'system' was deleted or password was modified. This user can only be edited directly through the database interface. System user password hash is <SYSTEM_PASSWORD_HASH>.");

      if(!IsPostBack)
      {
        // Set title of a tab (The title name must be unique)
        Microsoft.Web.UI.WebControls.Tab newTab = new Microsoft.Web.UI.WebControls.Tab();
        newTab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.StSingleUser);
        TabStrip.Items.Add(newTab);
      }

      // Set menu and toolbar
      IDGeneralMenu.Generate(SimpleWebInterface.CommonControls.GeneralMenuType.RegisterUserPopup, null);
      
      // Page title
      string applicationTitle       = GetLanguageLabel(LanguageLabelEnum.StApplicationTitle);
      string administrationDesktop  = GetLanguageLabel(LanguageLabelEnum.StAdministrationDesktop);
      // The administration desktop label comes first, with the application title appended and no
      // separator between them.
      PageTitle.InnerText           = administrationDesktop + applicationTitle;
      
      // Set statusbar
      IDStatusBar.TitleText = GetLanguageLabel(LanguageLabelEnum.StStatus);
      IDStatusBar.ContentText = "Registering new user";

      // Set multipage
      Microsoft.Web.UI.WebControls.PageView pageViewLog = new Microsoft.Web.UI.WebControls.PageView();

      // Loaded and added on every request, since ASP.NET restores posted values and raises events
      // only for dynamic controls recreated on each request.
      System.Web.UI.Control ctlGeneralControl = (System.Web.UI.Control)LoadControl("AdministrationDesktop/CommonControls/UserGeneral.ascx");
      CommonControls.UserGeneral ctlUserGeneral = ctlGeneralControl as CommonControls.UserGeneral;
      ctlUserGeneral.EditMode = CommonControls.UserGeneral.UserEditMode.RegisteringNewUser;

      pageViewLog.Controls.Add(ctlGeneralControl);
      MultiPage.Controls.Add(pageViewLog);

      InitializeEditPopupPageBaseEx(IDGeneralMenu, IDGeneralToolbar, EntityManagerEnum.UserEntityManager);

      // Wires Page_Load before base.OnInit, so the handler exists before the Load event fires.
      InitializeComponent();
      base.OnInit(e);
    }

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
    {    
      Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    protected override void OnPreRender(EventArgs e)
    {
      // Without a pending save, the method goes straight to the logout.
      if(SaveingPopupEntity)
      {
        // Save entity
        IBusinessService businessService = BusinessFactory.CreateService();

        IEntityManager userEntityManager = businessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);

        // Fixed id 4 is appended to the list returned for the role-member child, and fixed id 1 to
        // the list for the group-member child, before the entity is created.
        ArrayList lstUserGroupsThatHaveInsertPermsDefaultEnabled = PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
        lstUserGroupsThatHaveInsertPermsDefaultEnabled.Add(4L);

        ArrayList lstUserGroupsThatHaveInsertPerms = PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
        lstUserGroupsThatHaveInsertPerms.Add(1L);

        ArrayList lstCreatedEntities = userEntityManager.CreateEntity(PopupEntity);

        BusinessEntities.EntityErrorMessage error = userEntityManager.GetLastError();
        
        // Errors take precedence over the created count. Two or more messages use a text-box popup
        // and exactly one a standard popup, so 3 messages give DisplayMessageInTextBox and 1 gives
        // Standard.
        if(error.Messages.Count != 0)
        {
          if(error.Messages.Count != 1)
          {
            string script = CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.StError), CommonDialogs.MessagePopup.GenerateMessage(error), CommonDialogs.MessagePopup.PopupTypeEnum.DisplayMessageInTextBox);
            ClientScriptingManager.AddScriptCode(script);
          }
          else
          {
            string script = CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.StError), CommonDialogs.MessagePopup.GenerateMessage(error), CommonDialogs.MessagePopup.PopupTypeEnum.Standard);
            ClientScriptingManager.AddScriptCode(script);
          }
        }
        else if(0 == lstCreatedEntities.Count)
        {
          // No errors and zero created entities is shown as a warning that the new user must
          // belong to some user group.
          string script = CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.StWindowTitleWarning), GetLanguageLabel(LanguageLabelEnum.MsgNewUserMustBeAddedToSomeUserGroup), CommonDialogs.MessagePopup.PopupTypeEnum.Standard);
          ClientScriptingManager.AddScriptCode(script);
        }
        else
        {
          string script = CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.StWindowTitleInformation), GetLanguageLabel(LanguageLabelEnum.MsgNewUserRegistered), CommonDialogs.MessagePopup.PopupTypeEnum.Standard);
          ClientScriptingManager.AddScriptCode(script);

          // The confirmation is queued ahead of the close-window script.
          script = JavascriptHelper.BuildCloseBrowserWindowScript();
          ClientScriptingManager.AddScriptCode(script);
        }
      }

      // Clear all session and log out user
      BusinessFactory.CreateService().GetIdentificationManager().LogOut();

      // The logout above runs whether or not a save happened, and before base.OnPreRender.
      base.OnPreRender(e);
    }
  }
}
