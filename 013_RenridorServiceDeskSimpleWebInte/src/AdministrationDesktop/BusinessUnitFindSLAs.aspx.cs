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
	/// Summary description for BusinessUnitFindSLAs.
	/// </summary>
	public class BusinessUnitFindSLAs : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

		/// <summary>
		/// Opens as a modal popup, so PageType is set before the base page lifecycle starts.
		/// </summary>
		public BusinessUnitFindSLAs()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// Title and size are reapplied on every request, postbacks included, using the find-popup
		/// dimensions.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PopUp Title
			PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.BT_FindSLA);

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
			this.Init += new System.EventHandler(this.BusinessUnitFindSLAs_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Only the Client user type is redirected; there is no item-level permission check.
		/// </summary>
		private void BusinessUnitFindSLAs_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			if (UserEntityEnum.Service == this.Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
