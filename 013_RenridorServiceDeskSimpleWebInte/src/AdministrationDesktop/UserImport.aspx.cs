/*
 * Two popups that import users, one from Active Directory and one from a file. Each shows a single
 * page inside GeneralPopUpEdit bound to the user entity manager. Unlike the record edit popups,
 * they load no entity and make no PerformRequestedOperation call in OnPreRender. GPE's status is
 * set to the tab label on every request. Access needs read rights on the User permission item,
 * checked in the Init handler that base.OnInit raises.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Infragistics.WebUI.UltraWebChart;

    using Renridor.ServiceDesk;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using JaltaZo;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

    /// <summary>
    /// UserImportActiveDirectory popup
    /// </summary>
    public class UserImportActiveDirectoryPopUp : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only sizes the window on the first request; there is no LoadDataIfNotPostBack call,
            // so no existing record is loaded.
            if(!IsPostBack)
            {
                PageBase pageBase = this.Page as PageBase;
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Set up before InitializeComponent attaches the Init handler, so the permission check
            // runs afterwards, inside base.OnInit.
            this.InitializeEditPopupPageBase(this.GPE, Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
            this.InitializeGeneralEdit();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		private void InitializeComponent()
        {    
            this.Init += new EventHandler(this.UserImportActiveDirectoryPopUp_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        public void InitializeGeneralEdit()
		{
            // The menu caption and both status texts are set only on the first request here, while
            // the edit popups set them on every request. New and existing status use the same
            // label.
            if(!this.IsPostBack)
            {
                Microsoft.Web.UI.WebControls.Tab tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserImportActiveDirectoryTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);
                this.GPE.TopMenuRightContentTextEntity = JaltaZo.LanguageLabelEnum.AdminUserImportTitleCaption;
                this.GPE.StatusBarContentTextNew = JaltaZo.LanguageLabelEnum.AdminUserImportStatusBarContentAdd;
                this.GPE.StatusBarContentTextExisting = JaltaZo.LanguageLabelEnum.AdminUserImportStatusBarContentAdd;
            }
            this.GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminUserImportEditPopup;
            this.GPE.ToolbarType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbarType.AdminUserImportEditPopup;
            this.GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
            ((HtmlContainerControl)PageTitle).InnerText = GetLanguageLabel(
                JaltaZo.LanguageLabelEnum.AdminUserImportTitleCaption);
            
            // The title is filled from the import caption on every request and then handed to GPE.
            this.GPE.PageTitle = this.PageTitle;
            
            Microsoft.Web.UI.WebControls.PageView pageView;
            pageView = new Microsoft.Web.UI.WebControls.PageView();
            // This path has no "../" prefix, so it resolves against this page's own directory.
            System.Web.UI.Control control = this.LoadControl("CommonControls/UserImportActiveDirectory.ascx");
            pageView.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView);

            // Status is set on every request, after the page view has been added, using the same
            // label as the tab.
            this.GPE.UpdateStatus(true, this.GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserImportActiveDirectoryTabCaption));
		}

		/// <summary>
		/// Adds nothing to the base behaviour; no requested operation is performed for this popup.
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);
		}

        private void UserImportActiveDirectoryPopUp_Init(object sender, System.EventArgs e)
        {
            // Read rights on the User item are required. Without them the redirect ends the
            // request.
            PermissionsEntry entryImportUsers = Permissions.Get(ItemsEnum.User);

            if(!entryImportUsers.Read)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");

            }
        }
    }


    /// <summary>
    /// UserImportFromFile popup
    /// </summary>
    public class UserImportFromFilePopUp : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;


        /// <summary>
        /// As in the Active Directory popup: sizing only on the first request and no record load.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                PageBase pageBase = this.Page as PageBase;
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeEditPopupPageBase(this.GPE, Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
            this.InitializeGeneralEdit();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		private void InitializeComponent()
        {    
            this.Init += new EventHandler(this.UserImportFromFilePopUp_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        public void InitializeGeneralEdit()
		{
            // Mirrors the Active Directory version: tab, menu caption and status texts are set
            // once, and only the tab label and loaded control differ.
            if(!this.IsPostBack)
            {
                Microsoft.Web.UI.WebControls.Tab tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserImportFileTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);
                this.GPE.TopMenuRightContentTextEntity = JaltaZo.LanguageLabelEnum.AdminUserImportTitleCaption;
                this.GPE.StatusBarContentTextNew = JaltaZo.LanguageLabelEnum.AdminUserImportStatusBarContentAdd;
                this.GPE.StatusBarContentTextExisting = JaltaZo.LanguageLabelEnum.AdminUserImportStatusBarContentAdd;
            }
            this.GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminUserImportEditPopup;
            this.GPE.ToolbarType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbarType.AdminUserImportEditPopup;
            this.GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
            ((HtmlContainerControl)PageTitle).InnerText = GetLanguageLabel(
                JaltaZo.LanguageLabelEnum.AdminUserImportTitleCaption);
            
            this.GPE.PageTitle = this.PageTitle;
            
            Microsoft.Web.UI.WebControls.PageView pageView;
            pageView = new Microsoft.Web.UI.WebControls.PageView();
            // Resolves against this page's own directory, like the Active Directory control path.
            System.Web.UI.Control control = this.LoadControl("CommonControls/UserImportFile.ascx");
            pageView.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView);

            // Status is updated on every request with the file-import tab label.
            this.GPE.UpdateStatus(true, this.GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminUserImportFileTabCaption));
		}

		/// <summary>
		/// Only calls the base; nothing is saved or deleted from here.
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);
		}

        private void UserImportFromFilePopUp_Init(object sender, System.EventArgs e)
        {
            // Same User read-right check as the Active Directory popup; without it the redirect
            // ends the request.
            PermissionsEntry entryImportUsers = Permissions.Get(ItemsEnum.User);

            if(!entryImportUsers.Read)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }
    }
}
