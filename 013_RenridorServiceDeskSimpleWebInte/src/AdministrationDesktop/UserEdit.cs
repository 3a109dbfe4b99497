/*
 * Edit popup for a user account, plus two modal find dialogs for groups and roles. UserEdit's tabs
 * and page views depend on the logged user. The groups and roles tabs appear only with read rights
 * on them, and the assigned-incidents tab is hidden from service-type users. A service-type user
 * may open only their own record and edits it in a restricted mode. BuildShowPopupScript produces
 * the client script that opens this popup; OnInit sets up GPE and its pages, Page_Load checks
 * access and loads the record, and OnPreRender performs the requested operation captioned with the
 * user name.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Text;
    using System.Web;


    /// <summary>
    /// UserEdit popup
    /// </summary>
    public class UserEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        /// <summary>
        /// BuildShowPopupScript writes the member name EmailID literally as the query-string key.
        /// </summary>
        public enum ParametersEnum
        {
            EmailID
        }

        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

        /// <summary>
        /// Returns a JavaScript window.open call as a string; nothing is executed here. Example:
        /// with application path /sd, user 5 and email 7, the URL is
        /// /sd/AdministrationDesktop/UserEdit.aspx, then the primary-key parameter for 5, then
        /// &amp;EmailID=7. The feature string then carries the configured popup height and width.
        /// </summary>
        public static string BuildShowPopupScript(long lUserID, long lEmailID)
        {
            // A fresh Options instance is used because this static method has no page to take
            // Options from.
            Options options = new Options();
            int iWidth = options.XSizePopUpWebForm;
            int iHeight = options.YSizePopUpWebForm;

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("window.open('");
            // At the site root ApplicationPath is "/", and prefixing it would put a double slash
            // before AdministrationDesktop, so the prefix is skipped there.
            if( "/" != HttpContext.Current.Request.ApplicationPath)
            {
                strBuilder.Append(HttpContext.Current.Request.ApplicationPath);
            }
            strBuilder.Append("/AdministrationDesktop/UserEdit.aspx");
            // The primary-key parameter opens the query string with "?", which is why the email ID
            // follows with "&".
            strBuilder.Append(PopupBase.BuildPrimaryKeyParameter("?", lUserID));
            strBuilder.Append("&");
            strBuilder.Append(UserEdit.ParametersEnum.EmailID.ToString());
            strBuilder.Append("=");
            strBuilder.Append(lEmailID);
            strBuilder.Append("', '', 'height=");
            strBuilder.Append(iHeight);
            strBuilder.Append(", width=");
            strBuilder.Append(iWidth);
            // Empty window name, no toolbar or status bar, resizable; the statement ends with a
            // semicolon and a newline.
            strBuilder.Append(", toolbar=0, status=0, resizable=1', 1);\n");
            return strBuilder.ToString();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // A service-type user may open only their own record: the page redirects when the
            // popup's primary key differs from the logged user's ID. The check runs on every
            // request, postbacks included, and the redirect ends the request before any record is
            // loaded.
            if( (int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType() && 
                this.PrimaryKey != BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
		
            if(!IsPostBack)
            {
                PageBase pageBase = this.Page as PageBase;
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
                this.LoadDataIfNotPostBack(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
            }
        }

		protected override void OnInit(EventArgs e)
		{
            // InitializeComponent on this page attaches only Load, so UserEdit has no Init handler
            // and its access check lives in Page_Load instead.
            InitializeEditPopupPageBase(this.GPE, Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
            InitializeGeneralEdit();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
            this.Load += new System.EventHandler(this.Page_Load);
		}

        public void InitializeGeneralEdit()
		{
            // Permissions are built for the logged user. The two entries below decide both whether
            // a tab is shown and where its page view goes in the collection.
            Renridor.ServiceDesk.BusinessProcesses.Permissions permissions = 
                new BusinessProcesses.Permissions(
                    BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

            Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry permissionsEntryUserGroups = 
                permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.User_GroupsTab);

            Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry permissionsEntryUserRoles = 
                permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.User_RolesTab);


            Microsoft.Web.UI.WebControls.Tab tab;
            // Tabs are added only on the first request, in this order: General, Groups (if
            // readable), Roles (if readable), requested Incidents, then Assigned Incidents (not
            // for service-type users).
            if(!IsPostBack)
            {
                tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUsersGeneralTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);

                if(permissionsEntryUserGroups.Read)
                {
                    tab = new Microsoft.Web.UI.WebControls.Tab();
                    tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserGroupTabCaption);
                    this.GPE.TabStripTabItemCollection.Add(tab);
                }

                if(permissionsEntryUserRoles.Read)
                {
                    tab = new Microsoft.Web.UI.WebControls.Tab();
                    tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserRoleTabCaption);
                    this.GPE.TabStripTabItemCollection.Add(tab);
                }

                // Incidents
                tab = new Microsoft.Web.UI.WebControls.Tab();
                // The caption joins two labels with a space; the assigned-incidents tab below
                // reuses the same first label.
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserIncidentsRequestedCaption) + " " + 
                    GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserIncidentsTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);

                // Assigned Incidents
                if(Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service != permissions.GetUserType())
                {
                    tab = new Microsoft.Web.UI.WebControls.Tab();
                    tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserIncidentsRequestedCaption) + " " + 
                        GetLanguageLabel(JaltaZo.LanguageLabelEnum.AssignedTabCaption);
                    this.GPE.TabStripTabItemCollection.Add(tab);
                }
            }
            this.GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.UserEditPopup;
            this.GPE.ToolbarType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbarType.AdminUsersEditPopup;
			this.GPE.TopMenuRightContentTextEntity = JaltaZo.LanguageLabelEnum.UsersPopUpContentTextEntity;
            this.GPE.StatusBarContentTextNew = JaltaZo.LanguageLabelEnum.AdminUserStatusBarContentAdd;
			this.GPE.StatusBarContentTextExisting = JaltaZo.LanguageLabelEnum.AdminUserStatusBarContentExisting;
            this.GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_UserEdit;
            this.GPE.PageTitle = this.PageTitle;
            
            // General UserControl
            Microsoft.Web.UI.WebControls.PageView pageView_UserGeneral;
            pageView_UserGeneral = new Microsoft.Web.UI.WebControls.PageView();

            AdministrationDesktop.CommonControls.UserGeneral userGeneral = this.LoadControl("../AdministrationDesktop/CommonControls/UserGeneral.ascx")
                as AdministrationDesktop.CommonControls.UserGeneral;
            // Service-type users get the restricted edit mode on the general page; everyone else
            // keeps the control's own default mode.
            if(Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == permissions.GetUserType())
            {
                userGeneral.EditMode = AdministrationDesktop.CommonControls.UserGeneral.UserEditMode.EditingByServiceUser;
            }
            pageView_UserGeneral.Controls.Add(userGeneral);
            this.GPE.MultiPageControlCollection.Add(pageView_UserGeneral);

            // Groups UserControl
            Microsoft.Web.UI.WebControls.PageView pageView;
            pageView = new Microsoft.Web.UI.WebControls.PageView();
            // The groups and roles controls are loaded on every request, whether or not the user
            // may read them. Only their position in the collection depends on the permission.
            System.Web.UI.Control control = this.LoadControl("../AdministrationDesktop/CommonControls/UserGroups.ascx");
            pageView.Controls.Add(control);
            if(permissionsEntryUserGroups.Read)
            {
                this.GPE.MultiPageControlCollection.Add(pageView);
            }

            // Roles UserControl
            Microsoft.Web.UI.WebControls.PageView pageView2;
            pageView2 = new Microsoft.Web.UI.WebControls.PageView();
            control = this.LoadControl("../AdministrationDesktop/CommonControls/UserRoles.ascx");
            pageView2.Controls.Add(control);
            if(permissionsEntryUserRoles.Read)
            {
                this.GPE.MultiPageControlCollection.Add(pageView2);
            }

            // Incidents UserControl
            Microsoft.Web.UI.WebControls.PageView pageView3;
            pageView3 = new Microsoft.Web.UI.WebControls.PageView();
            control = this.LoadControl("../AdministrationDesktop/CommonControls/UserIncidents.ascx");
            pageView3.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView3);
  
            // Assigned Incidents UserControl
            Microsoft.Web.UI.WebControls.PageView pageView4;
            pageView4 = new Microsoft.Web.UI.WebControls.PageView();
            control = this.LoadControl("../AdministrationDesktop/CommonControls/UserAssignedIncidents.ascx");
            pageView4.Controls.Add(control);

            // Same user-type test as the tab above, so the assigned-incidents page view and its
            // tab are shown or left out together.
            if(Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service != permissions.GetUserType())
            {
                this.GPE.MultiPageControlCollection.Add(pageView4);
            }

            // These additional multipage items need to be added to the collection after the items
            // that are added above in order to be kept in memory by the ASP.NET application - ie. page for Changed User Group
            // and Changed User Role buttons.
            if(!this.GPE.MultiPageControlCollection.Contains(pageView))
                this.GPE.MultiPageControlCollection.Add(pageView);
            // Contains skips a page view already added in place. Example: a non-service user with
            // roles read but not groups read gets four tabs (General, Roles, Incidents, Assigned).
            // The page views are General, Roles, Incidents, Assigned, with Groups appended here,
            // so the visible tabs still line up with the first four page views.
            if(!this.GPE.MultiPageControlCollection.Contains(pageView2))
                this.GPE.MultiPageControlCollection.Add(pageView2);
		}

		protected override void OnPreRender(System.EventArgs e)
		{
            // A new user has no PopupEntity and gets an empty caption. An existing user is
            // captioned with the UserName of the first row, which must exist.
            if( this.PopupEntity == null)
	        {
                this.PerformRequestedOperation(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager, this.GPE, "");
	        }
	        else
	        {
                string strCaption = ((Renridor.ServiceDesk.BusinessEntities.UserEntity)this.PopupEntity).Users[0].UserName;
                this.PerformRequestedOperation(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager, this.GPE, strCaption);
	        }
			base.OnPreRender(e);
		}
    }

    /****************************************************************************************/

	public class UserFindGroups : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

        /// <summary>
        /// Set in the constructor so the modal type is in place before any page event.
        /// </summary>
        public UserFindGroups()
        {
            this.PageType = PageTypeEnum.ModalPopup;
        }

		/// <summary>
		/// Title and find-popup size are applied on every request, postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            ((System.Web.UI.HtmlControls.HtmlContainerControl)this.PageTitle).InnerText=
                                    GetLanguageLabel(JaltaZo.LanguageLabelEnum.UserFindGroupsTitle);
 
            PageBase pageBase = this.Page as PageBase;
            SetPageSize(pageBase.Options.XSizePopUpFindWebForm, pageBase.Options.YSizePopUpFindWebForm);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Init += new EventHandler(this.UserFindGroups_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        private void UserFindGroups_Init(object sender, System.EventArgs e)
        {
            // Service-type users are redirected while base.OnInit raises Init, before Load.
            if((int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType())
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }
    }

    /****************************************************************************************/
    
	public class UserFindRoles : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

        public UserFindRoles()
        {
            this.PageType = PageTypeEnum.ModalPopup;
        }

		/// <summary>
		/// Applies the title and find-popup size on every request, as UserFindGroups does.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            this.PageType = PageTypeEnum.ModalPopup;

            ((System.Web.UI.HtmlControls.HtmlContainerControl)this.PageTitle).InnerText=
                            GetLanguageLabel(JaltaZo.LanguageLabelEnum.UserFindRolesTitle);

            PageBase pageBase = this.Page as PageBase;
            SetPageSize(pageBase.Options.XSizePopUpFindWebForm, pageBase.Options.YSizePopUpFindWebForm);
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Init += new EventHandler(this.UserFindRoles_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        private void UserFindRoles_Init(object sender, System.EventArgs e)
        {
            // Same service-user redirect as the other find dialogs.
            if((int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType())
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }
    }
}
