/*
 * Edit popup for an incident template category, built like the other GeneralPopUpEdit popups but
 * with a single general tab. OnInit binds GPE to the incident template category entity manager and
 * loads the one page view. Page_Load sizes the window and loads the record on the first request.
 * OnPreRender runs the requested operation with the category name as caption, and service-type
 * users are redirected during Init.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;

    /// <summary>
    /// TemplateCategoryEdit popup
    /// </summary>
    public class TemplateCategoryEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                PageBase pageBase = this.Page as PageBase;
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
                this.LoadDataIfNotPostBack(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentTemplateCategoryEntityManager);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // This is called before InitializeComponent attaches TemplateCategoryEdit_Init, so the
            // service-user check runs only later, inside base.OnInit.
            InitializeEditPopupPageBase(this.GPE, Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentTemplateCategoryEntityManager);
            InitializeGeneralEdit();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		private void InitializeComponent()
        {    
            this.Init += new EventHandler(this.TemplateCategoryEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        public void InitializeGeneralEdit()
		{
            // The single tab is added once, while its matching page view is added again on every
            // request.
            if(!IsPostBack)
            {
                Microsoft.Web.UI.WebControls.Tab tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminGroupGeneralTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);
            }
            // Only the menu type is assigned here; this popup makes no ToolbarType assignment,
            // unlike the SLA and user popups.
            this.GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.StandardAdminEditPopup;
			this.GPE.TopMenuRightContentTextEntity = JaltaZo.LanguageLabelEnum.CategoryPopUpContentTextEntity;
            this.GPE.StatusBarContentTextNew = JaltaZo.LanguageLabelEnum.AdminGroupStatusBarContentAdd;
			this.GPE.StatusBarContentTextExisting = JaltaZo.LanguageLabelEnum.AdminGroupStatusBarContentExisting;
            this.GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_UserEdit;
            this.GPE.PageTitle = this.PageTitle;
            
            Microsoft.Web.UI.WebControls.PageView pageView;
            pageView = new Microsoft.Web.UI.WebControls.PageView();
            System.Web.UI.Control control = this.LoadControl("../AdministrationDesktop/CommonControls/TemplatesIncidentCategoryGeneral.ascx");
            pageView.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView);
		}

        private void TemplateCategoryEdit_Init(object sender, System.EventArgs e)
        {
            // Both enum values are compared as ints. For a service-type user the redirect ends the
            // request before Load runs.
            if((int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType())
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }

        /// <summary>
        /// Performs the save or delete the menu or toolbar asked for, as the other edit popups do.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Starts empty, so a new category (no PopupEntity) passes an empty caption. A loaded
            // entity supplies the name from its first row, which therefore has to exist.
            string name = "";
            if(this.PopupEntity != null)
            {
                name = ((Renridor.ServiceDesk.BusinessEntities.IncidentTemplateCategoryEntity)this.PopupEntity).IncidentTemplateCategory[0].IncidentTemplateCategoryName;
            }
            this.PerformRequestedOperation(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentTemplateCategoryEntityManager, this.GPE, name);
            base.OnPreRender(e);
        }
    }
}
