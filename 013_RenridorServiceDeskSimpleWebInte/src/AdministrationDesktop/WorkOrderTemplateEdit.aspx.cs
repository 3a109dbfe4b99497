using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop {
    /// <summary>
    /// Popup page for creating or editing a work order template. Its frame, tabs and menu come from
    /// the shared GPE control.
    /// </summary>
    public class WorkOrderTemplateEdit : PopupBase {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected GeneralPopUpEdit GPE;

        private void Page_Load(object sender, System.EventArgs e) {
            if(!IsPostBack) {
                PageBase pg = Page as PageBase;
                SetPageSize(pg.Options.XSizePopUpWebForm, pg.Options.YSizePopUpWebForm);
		        LoadDataIfNotPostBack(EntityManagerEnum.WorkOrderTemplateEntityManager);
            }
        }
        
        #region Web Form Designer generated code
        /// <summary>
        /// The popup base and the general edit are set up before base.OnInit, so the tab, menu and
        /// page view exist before the framework initialises child controls.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeEditPopupPageBase(GPE, EntityManagerEnum.WorkOrderTemplateEntityManager);
            InitializeGeneralEdit();
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Init += new System.EventHandler(WorkOrderTemplateEdit_Init);    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        public void InitializeGeneralEdit() {
            // Only the tab is limited to the first request. The page view below is added on every
            // request.
            if(!IsPostBack) {
                // here the details tab is added
                Tab newTab = new Tab();
                newTab.Text = GetLanguageLabel(LanguageLabelEnum.DetailsText);
                GPE.TabStripTabItemCollection.Add(newTab);
            }
           
            // Sets the menu at the top of the work area.
            GPE.MenuType=GeneralMenuType.WorkOrderTemplateEditPopup;

            // Replaces the empty string in the top task bar of the work area.
            GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.WorkOrderTemplateText;

            // The text above work area right content list
            GPE.StatusBarContentTextNew = LanguageLabelEnum.EditUserNewText;

            GPE.StatusBarContentTextExisting = LanguageLabelEnum.EditUserExistingText;

            GPE.ExportPopupNameType=ExportPopupNamesEnum.AdministrationDesktop_UserEdit;

            GPE.PageTitle = this.PageTitle;

            // now will add the required control in couple pages so the tabs can switch
            PageView pv = new PageView();
            // Loaded on postbacks too, so the control is recreated and can restore its view state
            // and raise its events.
            Control AssetEditControl = LoadControl(@"../AdministrationDesktop/CommonControls/WorkOrderTemplateGeneral.ascx");
            pv.Controls.Add(AssetEditControl);
            GPE.MultiPageControlCollection.Add(pv);            

        }

        protected override void OnPreRender(EventArgs e) {
            // With no entity loaded, the operation runs with an empty name. Otherwise the name
            // from the first template row is passed.
            if(null == this.PopupEntity) {
                PerformRequestedOperation(EntityManagerEnum.WorkOrderTemplateEntityManager,GPE,string.Empty);
            }
            else {
                // This expects the entity to hold at least one WorkOrderTemplate row.
                string assetName = ((WorkOrderTemplateEntity)this.PopupEntity).WorkOrderTemplate[0].WorkOrderTemplateName;
                PerformRequestedOperation(EntityManagerEnum.WorkOrderTemplateEntityManager,GPE,assetName);
            }
            base.OnPreRender (e);
        }

        private void WorkOrderTemplateEdit_Init(object sender, EventArgs e) 	{
            // Users of type Service are sent to the unauthorized page. Response.Redirect(string)
            // ends the current request by default.
            if(Permissions.GetUserType()==UserEntityEnum.Service) {
                Response.Redirect(@"../CommonDialogs/UnauthorizedRequest.aspx");
            }
        }

    }
}
