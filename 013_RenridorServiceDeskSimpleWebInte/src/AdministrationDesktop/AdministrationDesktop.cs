/*
 * Two administration popups built on PopupBase. SLAEdit edits an SLA record through a shared
 * GeneralPopUpEdit control (GPE) that has a general tab and a business-units tab.
 * SLAFindBusinessUnits is a modal find dialog. In SLAEdit, OnInit binds GPE to the SLA entity
 * manager and loads the tab pages before raising Init. Page_Load sizes the window and loads the
 * record on the first request only, and OnPreRender passes the requested operation to
 * PerformRequestedOperation with the SLA name as caption. Both pages redirect service-type users
 * to the unauthorized page during Init.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;

    /// <summary>
    /// SLAEdit popup
    /// </summary>
    public class SLAEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
            {
                PageBase pageBase = this.Page as PageBase;
                // The window size comes from the shared options, so this popup opens at the same
                // size as the other edit popups that read these two fields.
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);
                this.LoadDataIfNotPostBack(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // This runs before InitializeComponent attaches the Init handler. The permission check
            // in SLAEdit_Init therefore fires only inside base.OnInit, after the tab pages are
            // already loaded.
            InitializeEditPopupPageBase(this.GPE, Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager);
            InitializeGeneralEdit();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		private void InitializeComponent()
        {    
            this.Init += new EventHandler(this.SLAEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        public void InitializeGeneralEdit()
		{
            // Tabs are added only on the first request. The page views below are recreated on
            // every request, because dynamically loaded controls have to be added again on each
            // postback. The two page views follow the same order as the two tabs.
            if(!IsPostBack)
            {
                Microsoft.Web.UI.WebControls.Tab tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminSLAGeneralTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);

                tab = new Microsoft.Web.UI.WebControls.Tab();
                tab.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.AdminSLABusinessUnitTabCaption);
                this.GPE.TabStripTabItemCollection.Add(tab);
            }
            this.GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.SLAEditPopup;
            this.GPE.ToolbarType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbarType.SLAEditPopup;
			this.GPE.TopMenuRightContentTextEntity = JaltaZo.LanguageLabelEnum.PositionsPopUpContentTextEntity;
            this.GPE.StatusBarContentTextNew = JaltaZo.LanguageLabelEnum.SLAStatusBarContentAdd;
			this.GPE.StatusBarContentTextExisting = JaltaZo.LanguageLabelEnum.SLAStatusBarContentExisting;
            this.GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_SLAEdit;
            this.GPE.PageTitle = this.PageTitle;
            
            System.Web.UI.Control control;
            Microsoft.Web.UI.WebControls.PageView pageView;

            pageView = new Microsoft.Web.UI.WebControls.PageView();
            control = this.LoadControl("../AdministrationDesktop/CommonControls/SLAGeneral.ascx");
            pageView.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView);

            pageView = new Microsoft.Web.UI.WebControls.PageView();
            control = this.LoadControl("../AdministrationDesktop/CommonControls/SLABusinessUnits.ascx");
            pageView.Controls.Add(control);
            this.GPE.MultiPageControlCollection.Add(pageView);
		}
        
        protected override void OnPreRender(System.EventArgs e)
        {
            // With no loaded entity (a new SLA) the caption is empty. Otherwise the name from the
            // first SLA row becomes the caption, so a loaded entity must hold at least one row.
            if( this.PopupEntity == null)
            {
                this.PerformRequestedOperation(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager, this.GPE, "");
            }
            else
            {
                string strCaption = ((Renridor.ServiceDesk.BusinessEntities.SLAEntity)this.PopupEntity).SLA[0].SLAName;
                this.PerformRequestedOperation(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager, this.GPE, strCaption);
            }
            base.OnPreRender(e);
        }
        
        public enum PopupParameteresEnum
        {
            /// <summary>
            /// Only the first member is numbered explicitly; the other two follow as 1 and 2.
            /// </summary>
            SLAParentAddEntity = 0,
            SLAReturnEntityID,
            SLAOpenedFromServiceFormAddNew
        }

        private void SLAEdit_Init(object sender, System.EventArgs e)
        {
            // Both sides are cast to int so the two enum values are compared by number.
            // Response.Redirect with a single argument ends the request, so a service-type user
            // never reaches Load.
            if((int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType())
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }
    }

    /// <summary>
    /// FindBusinessUnits popup
    /// </summary>
    public class SLAFindBusinessUnits : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

        /// <summary>
        /// Marks the page as a modal popup in the constructor, before any page event runs.
        /// </summary>
        public SLAFindBusinessUnits()
        {
            this.PageType = PageTypeEnum.ModalPopup;
        }

        /// <summary>
        /// Sets the title text and the smaller find-popup size on every request, postbacks
        /// included, unlike the edit popup, which sizes itself only once.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            ((System.Web.UI.HtmlControls.HtmlContainerControl)this.PageTitle).InnerText=
                                            GetLanguageLabel(JaltaZo.LanguageLabelEnum.FindBusinessUnitTitle);

            PageBase pageBase = this.Page as PageBase;
            SetPageSize(pageBase.Options.XSizePopUpFindWebForm, pageBase.Options.YSizePopUpFindWebForm);
            
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
		private void InitializeComponent()
        {    
            this.Init += new EventHandler(this.SLAFindBusinessUnits_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        private void SLAFindBusinessUnits_Init(object sender, System.EventArgs e)
        {
            // Same service-user check as SLAEdit_Init; it runs when base.OnInit raises Init.
            if((int) Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == (int) Permissions.GetUserType())
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }
    }
}
