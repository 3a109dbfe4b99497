/*
 * Reports the account name the server authenticated, without requiring the application login.
 * Page_Load saves User.Identity.Name into PagePersistenceProvider before rendering. Render then
 * writes just that name as the whole response, skipping the page markup.
 */
using System;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class HTTPRequestNTLMLogin : PageBase
	{
		public HTTPRequestNTLMLogin()
		{
			RequireLogin = false;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			PagePersistenceProvider.NTLMAccountName = User.Identity.Name;
		}
		
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			Response.Write(User.Identity.Name);
		}
		
		#region Web Form Designer generated code

		protected override void OnInit( EventArgs e )
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
