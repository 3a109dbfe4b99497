namespace Renridor.ServiceDesk.SimpleWebInterface
{
	using System;
  using System.Net;
  using System.Text;

  using NetHttpStatusCode = System.Net.HttpStatusCode;

	/// <summary>
	/// Scheduler trigger.
	/// Request to execute scheduler task processing for expired notifications. 
	/// Trigger must operate with system privileges.
	/// </summary>
	public class SchedulerTrigger : System.Web.UI.Page
	{
    private void Page_Load(object sender, System.EventArgs e)
    {
      // Simple check
      if("Renridor Help Desk Scheduler Service" == Request.UserAgent
        && (IPAddress.IsLoopback(IPAddress.Parse(Request.UserHostAddress))
          || Request.UserHostAddress == Request.ServerVariables["LOCAL_ADDR"]))
      {
        try
        {
          BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LogIn(string.Empty, "system", System.Configuration.ConfigurationSettings.AppSettings["SystemUserPassword"], false);
          BusinessProcesses.BusinessFactory.CreateService().GetScheduler().ExecuteSchedulerTask();
        }
        catch(Exception exc)
        {
          StringBuilder sb = new StringBuilder();

          sb.Append("Error occured during scheduler request.\n");
          sb.Append("Error message: ");
          sb.Append(exc.Message);
          sb.Append("\n");
          sb.Append("Error source: ");
          sb.Append(exc.Source);
          sb.Append("\n");
          sb.Append("Stack trace: ");
          sb.Append(exc.StackTrace);

          if(null != exc.InnerException)
          {
            sb.Append("\n");
            sb.Append("Inner exception information:\n");
            sb.Append("Error message: ");
            sb.Append(exc.InnerException.Message);
            sb.Append("\n");
            sb.Append("Error source: ");
            sb.Append(exc.InnerException.Source);
            sb.Append("\n");
            sb.Append("Stack trace: ");
            sb.Append(exc.InnerException.StackTrace);
          }

          Response.Write(sb.ToString());
          Response.StatusCode = Convert.ToInt32(NetHttpStatusCode.InternalServerError);
          Response.End();
        }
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
