using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	/// <summary>
	/// Summary description for BottomBarFrame.
	/// </summary>
	public class BottomBarFrame : PageBase
	{		

		/// <summary>
		/// Captions read by the markup. They stay empty until Page_Load fills them from the
		/// language labels.
		/// </summary>
		protected string HelpDeskDesktop = string.Empty;
		protected string KnowledgeBaseDesktop = string.Empty;
		protected string ReportsDesktop = string.Empty;
		protected string AdministrationDesktop = string.Empty;
		
		/// <summary>
		/// Fields are not kept between requests, so the captions are set again on every load,
		/// postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			HelpDeskDesktop = GetLanguageLabel(LanguageLabelEnum.HELP_DESK_DESKTOP_TAB);
			KnowledgeBaseDesktop = GetLanguageLabel(LanguageLabelEnum.KNOWLEDGE_BASE_DESKTOP_TAB);
			ReportsDesktop = GetLanguageLabel(LanguageLabelEnum.REPORTS_DESKTOP_TAB);
			AdministrationDesktop = GetLanguageLabel(LanguageLabelEnum.ADMINISTRATION_DESKTOP_TAB);
		}
		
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
