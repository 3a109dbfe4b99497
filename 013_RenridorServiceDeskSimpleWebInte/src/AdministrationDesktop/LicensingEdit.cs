/*
 * Runs a two-tab licensing popup inside the GPE edit control, with one tab for the license itself
 * and one for named users. A static helper builds the window.open call for the page. OnInit sets
 * up GPE with the license entity manager and adds both page views before the Init event. Init lets
 * the page continue only when the AdministratorDesktop permission entry grants Read. Load sizes
 * the window and loads license data on the first request, and PreRender calls
 * PerformRequestedOperation with an empty title.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	/// <summary>
	/// Summary description for LicensingEdit.
	/// </summary>
	public class LicensingEdit : PopupBase
	{	
		/// <summary>
		/// The tab the popup opens on, handed over as its PrimaryKey: the first one.
		/// </summary>
		public enum PopupTypeEnum
		{
			ProcessorManager = 0
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;
		
		/// <summary>
		/// The script passes lPrimaryKey through BuildPrimaryKeyParameter behind a "?", so
		/// ProcessorManager (0) can be sent as the key. Sizes of 600 by 400 give 'height=400,
		/// width=600, toolbar=0, status=0, resizable=1'.
		/// </summary>
		public static string BuildShowPopupScript (long lPrimaryKey)
		{
			Options Options = new Options();

			int PopUpX = Options.XSizePopUpWebForm;
			int PopUpY = Options.YSizePopUpWebForm;
			System.Text.StringBuilder Script = new System.Text.StringBuilder();

			Script.Append("window.open('../AdministrationDesktop/LicensingEdit.aspx");
			Script.Append(BuildPrimaryKeyParameter("?", lPrimaryKey));
			Script.Append("', '', 'height="); Script.Append(PopUpY); 
			Script.Append(", width="); Script.Append(PopUpX); Script.Append(", toolbar=0, status=0, resizable=1', 1);\n");
			
			return Script.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);		
				LoadDataIfNotPostBack(EntityManagerEnum.LicenseEntityManager);
			}
		
		}

		protected override void OnInit(EventArgs e)
		{		
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.LicenseEntityManager);
			InitializeGeneralEdit();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent must run before this call so that LicensingEdit_Init is attached
			// when Init is raised.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.LicensingEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// Both tabs carry fixed English captions rather than language labels, and they are
			// added only on the first request.
			if(!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = "Licensing";
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);

				// The Tab variable is pointed at a new instance, so the first tab already in the
				// collection is left untouched.
				Tab = new Tab();				
				Tab.Text = "Named Users";
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);

			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminLicenSingEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.LicensingEntity;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.LicensingEditTitleNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.LicensingEditTitleExisting;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = this.PageTitle;
			
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/GeneralLicensing.ascx");			
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);	
		
			// The second page view is added after the first, in the same order as the tabs, so
			// 'Licensing' pairs with GeneralLicensing and 'Named Users' pairs with
			// LicensingNamedUsers. Both views are rebuilt on every request so that their state and
			// events survive postbacks.
			MultiPageControl = new PageView();	
			System.Web.UI.Control Users = LoadControl("../AdministrationDesktop/CommonControls/LicensingNamedUsers.ascx");			
			MultiPageControl.Controls.Add(Users);
			GPE.MultiPageControlCollection.Add(MultiPageControl);
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.LicenseEntityManager, GPE, "");
			}
			else
			{
				PerformRequestedOperation (EntityManagerEnum.LicenseEntityManager,GPE, "");
			}

			base.OnPreRender (e);
		}

		private void LicensingEdit_Init(object sender, System.EventArgs e)
		{
			// Access depends on the Read flag of the AdministratorDesktop entry rather than on the
			// user type. Without that flag, the one-argument Redirect ends the response.
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry PE = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.AdministratorDesktop);
			if (! PE.Read) Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
		}
	}
}
