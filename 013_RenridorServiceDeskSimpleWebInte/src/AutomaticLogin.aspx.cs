using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using System.Threading;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class AutomaticLogin : PageBase
	{		
		public AutomaticLogin()
		{
			// Switched off in the constructor, before any page event runs, so this page can be
			// reached before anyone is logged in.
			RequireLogin = false;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The counter only exists after a failed attempt. Without it the first try runs with
			// no delay.
			if(Session["PSD_AutomaticLoginCounter"] is int)
			{
				int sessionCounter = Convert.ToInt32(Session["PSD_AutomaticLoginCounter"]);

				if ((0 < sessionCounter))
				{
					// interval time to do a new attempt
					System.Threading.Thread.Sleep(5000);

					// max. attempts: (initial) + 3
					if (3 < sessionCounter)
						Response.Redirect("LogIn.aspx");									
				}
			}

			// The "system" account is never logged in through this page. Redirect(url) ends the
			// response, so nothing below runs.
			if ("system" == Request.QueryString.Get("Username").Trim())
				Response.Redirect("LogIn.aspx");

			BusinessProcesses.BusinessComponent.LogInResult logInResult = BusinessFactory.CreateService().GetIdentificationManager().LogIn(Request.QueryString.Get("Domain"), Request.QueryString.Get("Username"), Request.QueryString.Get("Password"), false);

			if( logInResult == BusinessProcesses.BusinessComponent.LogInResult.Success )
			{
				// Success alone is not enough. If IsUserLogged is false, no redirect happens and
				// the page renders.
				if( BusinessFactory.CreateService().GetIdentificationManager().IsUserLogged )
				{	
					// resets the number of unseccessfull attempts
					if(Session["PSD_AutomaticLoginCounter"] is int)
					{
						// Reset only when the counter already exists, so a first-time success
						// leaves no session entry.
						Session["PSD_AutomaticLoginCounter"] = 0;
					}

					// all Ok, redirect
					Response.Redirect("default.aspx");	
					return;
				}
			}
			else
			{
				// an error occurred
				if(Session["PSD_AutomaticLoginCounter"] is int)
				{
					int failedCounter = Convert.ToInt32(Session["PSD_AutomaticLoginCounter"]);
					Session["PSD_AutomaticLoginCounter"] = ++failedCounter;
				}
				else
				{
					// The first failure creates the counter at 1. The next request then waits five
					// seconds.
					Session["PSD_AutomaticLoginCounter"] = 1;
				}

				Response.Redirect("LogIn.aspx");
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
