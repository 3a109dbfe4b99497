namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Web;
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
	/// Allows user to edit the settings
	/// </summary>
	public class EmailSettingsEdit : PopupBase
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
		/// The URL is relative to the AdministrationDesktop folder, unlike the other popups, which
		/// prefix the application path. The window size is fixed at 900 by 600.
		/// </summary>
		public static string BuildShowPopupScript(long lPrimaryKey)
		{
			int XSizePopup = 900;
			int YSizePopup = 600;

			// As we want to pass an infragistics object, we have to dynamically build the popup call
			StringBuilder  sbScriptBuilder = new StringBuilder();
			sbScriptBuilder.Append("window.open('../AdministrationDesktop/EmailSettingsEdit.aspx");
			sbScriptBuilder.Append(BuildPrimaryKeyParameter("?", lPrimaryKey));

			sbScriptBuilder.Append("', '', 'height=");   
			sbScriptBuilder.Append(YSizePopup); 
			sbScriptBuilder.Append(", width=");
			sbScriptBuilder.Append(XSizePopup); 
			sbScriptBuilder.Append(", toolbar=0, status=0, resizable=1', 1);\n");

			return sbScriptBuilder.ToString();
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
			System.Web.UI.Page ph = this.Page;
			

			// Put user code to initialize the page here
			if  (!IsPostBack)
			{
				SetPageSize(900, 600);

				// PrimaryKey here chooses the opening tab, not a record: 0 General, 1 SMTP, 2
				// POP3, 3 IMAP. Any other value is outside the four tabs.
				this.GPE.TabStrip.SelectedIndex = (int)this.PrimaryKey;
			}
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Must run before base.OnInit so the tabs and page views exist before view state is
			// restored.
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.OptionsEntityManager);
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
			this.Init += new System.EventHandler(this.GeneralEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Tabs are added only on the first request, but all four page views are reloaded on every
		/// request. Their order must match the tabs for the key-to-tab mapping to hold.
		/// </summary>
		public void InitializeGeneralEdit()
		{
			// all the corresponding initialization user does
			if  (!IsPostBack)
			{
				Tab TabItem;
						
				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_GeneralCaption);
				GPE.TabStripTabItemCollection.Add(TabItem);

				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_SMTPServer);
				GPE.TabStripTabItemCollection.Add(TabItem);

				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_POP3Server);
				GPE.TabStripTabItemCollection.Add(TabItem);

				TabItem = new Tab();
				TabItem.Text = GetLanguageLabel(LanguageLabelEnum.BT_IMAPServer);
				GPE.TabStripTabItemCollection.Add(TabItem);
			}	
			// Define Menus and Bars
			GPE.MenuType = GeneralMenuType.AdminGeneralEditPopup;


			// These entity, status bar and export settings reuse the group labels and the group
			// export name.
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.BT_GroupEntity;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.BT_GroupsNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.BT_GroupsNew;
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
			GPE.PageTitle = PageTitle;

			PageView MyNewPageView = new PageView();
			System.Web.UI.Control MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/EmailSettingsGeneral.ascx");
			
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);
		
			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/GeneralSMTPServer.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);

			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/GeneralPOP3Server.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);

			MyNewPageView = new PageView();
			MyControl = (System.Web.UI.Control)
				base.LoadControl("../AdministrationDesktop/CommonControls/EmailSettingsIMAP.ascx");
			MyNewPageView.Controls.Add(MyControl);
			GPE.MultiPageControlCollection.Add(MyNewPageView);

		}
		/// <summary>
		/// The entity name is always empty here. Title, status and top menu text are then
		/// overwritten after PerformRequestedOperation, so they must stay after that call.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			if (this.PopupEntity == null)
			{
				PerformRequestedOperation(EntityManagerEnum.OptionsEntityManager, this.GPE, "");
			}
			else
			{
				string sEntityName = "";
				PerformRequestedOperation(EntityManagerEnum.OptionsEntityManager, this.GPE , sEntityName);
			}
				
			GPE.SB.TitleText = GetLanguageLabel(LanguageLabelEnum.BT_Edit) + " " + GetLanguageLabel(LanguageLabelEnum.BT_SETTINGS);
			
			GPE.SB.ContentText = "";  // not used on this page
			GPE.TMR.ContentText = "";  // not used on this page
			
			GPE.PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.BT_SETTINGS);

			base.OnPreRender (e);
		}
		
		/// <summary>
		/// The e-mail settings page is gated by read permission on BusinessUnits.
		/// </summary>
		private void GeneralEdit_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			PermissionsEntry Perm = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.LightAdministrationDesktop_Options);
				
			//If no permission redirect to the unauthorized request page
			if (false == Perm.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
		}
	}
}
