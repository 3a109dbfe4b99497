/*
 * Builds and runs the popup that edits one business unit. A static helper writes the client script
 * that opens this page with the unit's key in the query string. OnInit hands GPE to the popup
 * base, adds the tabs, loads one user control per tab, and then raises Init, which turns away
 * Service users. On the first request, Page_Load sizes the window and loads the entity.
 * OnPreRender runs the requested operation for the unit, passing its name when one is loaded.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using Microsoft.Web.UI.WebControls;
using JaltaZo;

	/// <summary>
	/// Summary description for BusinessUnitEdit.
	/// </summary>
	public class BusinessUnitEdit : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;
		
		public enum PopupParameteresEnum
		{
			BusinessUnitParentAddEntity,
			BusinessUnitReturnEntityID
		};

		/// <summary>
		/// Returns a window.open call for the popup. For an application at "/Desk", the URL starts
		/// "/Desk/AdministrationDesktop/BusinessUnitEdit.aspx" and is followed by the key parameter
		/// from BuildPrimaryKeyParameter. The window height and width come from the popup size
		/// options.
		/// </summary>
		public static string BuildShowPopupScript(long lBusinessUnitID)
		{
			Options Options = new Options();
			int XSizePopup = Options.XSizePopUpWebForm;
			int YSizePopup = Options.YSizePopUpWebForm;

			// As we want to pass an infragistics object, we have to dynamically build the popup call
			StringBuilder  sbScriptBuilder = new StringBuilder();
			sbScriptBuilder.Append("window.open('");
				
			// A root application has the path "/", and adding it would give a URL starting
			// "//AdministrationDesktop". So the path is only prefixed when it is not the root.
			if ("/" != HttpContext.Current.Request.ApplicationPath)
				sbScriptBuilder.Append(HttpContext.Current.Request.ApplicationPath);

			sbScriptBuilder.Append("/AdministrationDesktop/BusinessUnitEdit.aspx");
			sbScriptBuilder.Append(BuildPrimaryKeyParameter("?", lBusinessUnitID));
			
			sbScriptBuilder.Append("', '', 'height=");   
			sbScriptBuilder.Append(YSizePopup); 
			sbScriptBuilder.Append(", width=");
			sbScriptBuilder.Append(XSizePopup); 
			sbScriptBuilder.Append(", scrollbars=1, toolbar=0, status=0, resizable=1', 1);");

			return sbScriptBuilder.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
	
			if (!IsPostBack)
			{
				// The page is cast to PageBase so that its Options can supply the popup
				// dimensions.
				PageBase SimplePage = (PageBase) this.Page;				
				SetPageSize(SimplePage.Options.XSizePopUpWebForm, SimplePage.Options.YSizePopUpWebForm);
				
				// The business unit entity is loaded only on the first request, not on postbacks.
				LoadDataIfNotPostBack(EntityManagerEnum.BusinessUnitEntityManager);
			}
		}



		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The base popup setup and the tab and view building run before base.OnInit. So the
			// permission handler wired in InitializeComponent fires only after the page views are
			// in place.
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.BusinessUnitEntityManager);
			InitializeGeneralEdit();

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
			this.Init += new System.EventHandler(this.BusinessUnitEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		public void InitializeGeneralEdit()
		{
			// Tab items are created only on the first request and are not rebuilt on postbacks.
			if (!IsPostBack)
			{
				Tab TabItem;
						
				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_GeneralCaption);
				GPE.TabStripTabItemCollection.Add(TabItem);

				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_MembersCaption);
				GPE.TabStripTabItemCollection.Add(TabItem);

				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_MembersChild);
				GPE.TabStripTabItemCollection.Add(TabItem);

				// The SLA tab appears only when the licence type is Professional.
				if (LicenseTypeEnum.Professional == 
					BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					TabItem = new Tab();
					TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_SLAsCaption);
					GPE.TabStripTabItemCollection.Add(TabItem);
				}
			}	
			// Define Menus and Bars
			GPE.MenuType = GeneralMenuType.BusinessUnitEditPopup;
			GPE.ToolbarType = GeneralToolbarType.StandardAdminEditPopup;

			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.BT_BusinessUnit;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.BT_NewBU;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.BT_ExistingBU;
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_UserEdit;
			GPE.PageTitle = this.PageTitle;


			// The page views are rebuilt on every request, because ASP.NET does not recreate
			// dynamically loaded controls on postback. They are added in the same order as the
			// tabs: General, Members, Child, then SLAs.
			PageView MyNewPageView = new PageView();
			System.Web.UI.Control MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/BusinessUnitGeneral.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);
					
			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/BusinessUnitMembers.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);

			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/BusinessUnitsChild.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);

			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/BusinessUnitSLAs.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);
		}

		protected override void OnPreRender(EventArgs e)
		{
			// When no entity is loaded, an empty string is passed as the entity name.
			if (null == PopupEntity)
				PerformRequestedOperation(EntityManagerEnum.BusinessUnitEntityManager, this.GPE, "");
			else
			{
				// The name is read from the first BusinessUnit row, so a loaded entity is expected
				// to hold at least one row.
				string sEntityName = 
					((BusinessUnitDataSet.BusinessUnitRow) 
					 ((BusinessUnitEntity) PopupEntity).BusinessUnit[0]).BusinessUnitName;
				PerformRequestedOperation(EntityManagerEnum.BusinessUnitEntityManager, this.GPE , sEntityName);
			}

			base.OnPreRender (e);
		}

		private void BusinessUnitEdit_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			if (UserEntityEnum.Service == this.Permissions.GetUserType())
			{
				// Users whose type is Service are sent to the unauthorized page during Init,
				// before Load runs.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
