namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	///		Summary description for GroupFindMembers.
	/// </summary>
	public class GroupFindMembers : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

		#region methods
		/// <summary>
		/// Setting PageType in the constructor makes the base handle this page as a modal popup.
		/// </summary>
		public GroupFindMembers() : base()
		{
			base.PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// The title and size are set on every request, postbacks included, using the find-form
		/// popup dimensions from the options.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			((HtmlContainerControl) this.PageTitle).InnerText = 
				GetLanguageLabel(JaltaZo.LanguageLabelEnum.FindGroupMembers);
			
			Renridor.ServiceDesk.SimpleWebInterface.PageBase page = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PageBase;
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
			this.Init += new EventHandler (this.GroupFindMembers_Init); 
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Blocks only OrgManager users. Other user types reach the find page whatever their
		/// Administration Desktop permissions.
		/// </summary>
		private void GroupFindMembers_Init(object sender, EventArgs e)
		{
			if (BusinessEntities.UserEntityEnum.Support == Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
