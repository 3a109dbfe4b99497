/*
 * Edits one group in a popup with a general tab and a members tab, using the shared
 * GeneralPopUpEdit control and the group entity manager. BuildShowPopupScript opens it with the
 * group id as primary key. OnInit binds the editor and builds the page views, and Page_Load loads
 * the group on the first request. OnPreRender performs the requested operation, passing the
 * group's name when an entity is loaded. Support users are redirected in the Init handler.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	using System;
	using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.Web.UI.WebControls;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
    using Renridor.ServiceDesk.BusinessProcesses;
    using JaltaZo;

    
	/// <summary>
	///		Summary description for GroupEdit.
	/// </summary>
	public class GroupEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		#region methods
		/// <summary>
		/// Window size comes from the popup settings in Options. The application path is prefixed
		/// except at the site root, giving a root-relative URL that works from any page. Scrollbars
		/// are enabled.
		/// </summary>
		public static string BuildShowPopupScript(long lGroupID)
		{			
			Options options = new Options();
			int iCreatePopUpWidth = options.XSizePopUpWebForm;
			int iCreatePopUpHeight = options.YSizePopUpWebForm;
			StringBuilder sbScript = new StringBuilder();
            sbScript.Append("window.open('");
            if ("/" != HttpContext.Current.Request.ApplicationPath)
            {
                sbScript.Append(HttpContext.Current.Request.ApplicationPath);
            }
            sbScript.Append("/" + "AdministrationDesktop" + "/GroupEdit.aspx");
	        sbScript.Append(PopupBase.BuildPrimaryKeyParameter("?", lGroupID));
			sbScript.Append("', '', 'height=");
			sbScript.Append(iCreatePopUpHeight);
			sbScript.Append(", width=");
			sbScript.Append(iCreatePopUpWidth);
			sbScript.Append(", scrollbars=1, toolbar=0, status=0, resizable=1', 1);");
			return sbScript.ToString();
		}

		/// <summary>
		/// Only the first request sizes the window and loads the group through
		/// LoadDataIfNotPostBack; postbacks skip both.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				PageBase page = this.Page as PageBase;
				SetPageSize(page.Options.XSizePopUpWebForm, page.Options.YSizePopUpWebForm);
				LoadDataIfNotPostBack(EntityManagerEnum.GroupEntityManager);
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// The editor is bound and its page views are built before InitializeComponent and
		/// base.OnInit, so the user controls exist before view state is restored.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeEditPopupPageBase(this.GPE, EntityManagerEnum.GroupEntityManager);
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
			this.Init += new EventHandler (this.GroupEdit_Init); 
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
		/// <summary>
		/// Tab headers are added only on the first request. The general and members page views are
		/// rebuilt on every request, in the same order as the tabs, so index N of each matches.
		/// </summary>
		public void InitializeGeneralEdit()
		{
			if( !IsPostBack)
			{
				Microsoft.Web.UI.WebControls.Tab t1 = new Microsoft.Web.UI.WebControls.Tab();
				t1.Text = GetLanguageLabel(LanguageLabelEnum.GeneralGroup);
				GPE.TabStripTabItemCollection.Add(t1);
				
				Microsoft.Web.UI.WebControls.Tab t2 = new Microsoft.Web.UI.WebControls.Tab();
				t2.Text = GetLanguageLabel(LanguageLabelEnum.MembersGroup);
				GPE.TabStripTabItemCollection.Add(t2);
			}
			GPE.MenuType = GeneralMenuType.AdminGroupEditPopup;
			GPE.ToolbarType = GeneralToolbarType.AdminGroupEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.GroupTitleTopMenu;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.NewEntityStatusMessage;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.GroupSaveStatus;
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;


			GPE.PageTitle = this.PageTitle;

			Microsoft.Web.UI.WebControls.PageView page1 = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control ctl1 = LoadControl(@"../AdministrationDesktop/CommonControls/GroupGeneral.ascx");
			page1.Controls.Add(ctl1);
			GPE.MultiPageControlCollection.Add(page1);

			Microsoft.Web.UI.WebControls.PageView page2 = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control ctl2 = LoadControl(@"../AdministrationDesktop/CommonControls/GroupMembers.ascx");
			page2.Controls.Add(ctl2);
			GPE.MultiPageControlCollection.Add(page2);
		}
		/// <summary>
		/// With no entity loaded, an empty name is passed. Otherwise the entity is cast to
		/// GroupEntity and then GroupDataSet, and the first row's GroupName is passed, which needs
		/// at least one row in Groups.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			if( null == PopupEntity)
			{
				PerformRequestedOperation(EntityManagerEnum.GroupEntityManager, GPE, "");
			}
			else
			{
				string entityName = ((GroupDataSet)(GroupEntity) PopupEntity).Groups[0].GroupName;
				PerformRequestedOperation(EntityManagerEnum.GroupEntityManager, GPE, entityName);
			}
			base.OnPreRender(e);
		}

		/// <summary>
		/// Blocks users whose type is Support instead of checking a permission entry. It fires from
		/// base.OnInit, after the page views are built.
		/// </summary>
		private void GroupEdit_Init(object sender, EventArgs e)
		{
			if (UserEntityEnum.Support == Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
