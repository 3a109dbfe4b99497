/*
 * Application-level event handlers for the web interface. Only session start and session end do
 * work: they set up and tear down business-layer state.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class Global : System.Web.HttpApplication
	{
		#region Members

		private System.ComponentModel.IContainer components = null;
	
		#endregion
		
		#region Methods

		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{
			// BusinessFactory.PersistenceProvider is static, so only the first session to start
			// installs the default provider, and later sessions keep it.
			if( null == BusinessFactory.PersistenceProvider )
			{
				BusinessFactory.PersistenceProvider = new BusinessServicePersistenceProvider();
			}
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{
			// Session_End fires outside any request, so the ending Session and Application are
			// handed to the provider explicitly before the identification manager cleans up.
			BusinessServicePersistenceProvider persistenceProvider = new BusinessServicePersistenceProvider( Session, Application ); 
			IBusinessService boBusinessService = BusinessFactory.CreateService( persistenceProvider );
			boBusinessService.GetIdentificationManager().CleanUp( persistenceProvider );
		}

		protected void Application_End(Object sender, EventArgs e)
		{
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
