namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.Web.UI.WebControls;
    using Infragistics.WebUI.UltraWebNavigator;
    using JaltaZo;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	///		Summary description for FindBusinessUnitsPopup.
	/// </summary>
	public class FindBusinessUnitsPopup : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		
		#region methods

		public FindBusinessUnitsPopup() : base()
		{
			// Set in the constructor so the base class treats the page as a modal popup from the
			// first page event.
			base.PageType = PageTypeEnum.ModalPopup;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			((HtmlContainerControl)this.PageTitle).InnerText = ("Find Business Unit's");
			PageBase page = this.Page as PageBase;
			SetPageSize(page.Options.XSizePopUpFindWebForm, page.Options.YSizePopUpFindWebForm);
		}
		#endregion

		#region Web Form Designer generated code
		
		protected override void OnInit(EventArgs e)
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
			this.Init += new EventHandler (this.FindBusinessUnitsPopup_Init);    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Only the OrgManager user type is turned away. This check does not look at Administration
		/// Desktop permissions.
		/// </summary>
		private void FindBusinessUnitsPopup_Init(object sender, EventArgs e)
		{
			if (UserEntityEnum.Support == Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
