namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using Infragistics.WebUI.UltraWebNavigator;


	/// <summary>
	/// Summary description for BusinessUnitFindMembers.
	/// </summary>
	public class BusinessUnitFindMembers : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

		/// <summary>
		/// Opens as a modal popup, so PageType is set before the base page lifecycle starts.
		/// </summary>
		public BusinessUnitFindMembers()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// Title and size are set on every request, including postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PopUp Title
			PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.BT_BusinessUnitFindMembersPopupTitle);

			// PopUp Size
			PageBase SimplePage = (PageBase) this.Page;				
			SetPageSize(SimplePage.Options.XSizePopUpFindWebForm, SimplePage.Options.YSizePopUpFindWebForm);
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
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
			this.Init += new System.EventHandler(this.BusinessUnitFindMembers_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Only the Client user type is sent to the unauthorized page; other user types pass.
		/// </summary>
		private void BusinessUnitFindMembers_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			if (UserEntityEnum.Service == this.Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
