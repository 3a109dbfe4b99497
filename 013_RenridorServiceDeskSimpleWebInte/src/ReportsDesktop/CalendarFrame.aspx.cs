using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop
{
	/// <summary>
	/// Summary description for CalendarFrame.
	/// </summary>
	public class CalendarFrame : PageBase
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected TopMenuRight TMR;

		/// <summary>
		/// The text is the calendar label followed directly by the logged user name. No separator
		/// is added here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            //Set top menu label to current user logged
            TMR.ContentText     = GetLanguageLabel(LanguageLabelEnum.FRAME_CALENDAR_LABEL) +  BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;
        }

		#region Web Form Designer generated code

		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Init handler is attached before the
		/// Init event is raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Init += new System.EventHandler(this.CalendarFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

		/// <summary>
		/// Runs on Init, before Load. A user without read permission on the reports desktop is
		/// redirected and Page_Load never runs.
		/// </summary>
		private void CalendarFrame_Init(object sender, System.EventArgs e)
		{
            PermissionsEntry permissionEntry = base.Permissions.Get(ItemsEnum.ReportsDesktop);			
            
            if(!permissionEntry.Read)
                Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");  		
        }
	}
}
