namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	/// <summary>
	/// Descripción breve de Download.
	/// </summary>
	public class Download : ControlBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				//File
				string bufferID = Request.QueryString["BufferID"];
				string fileName = Request.QueryString["FileName"];
				// A missing or empty BufferID does nothing and the response carries no file.
				if (bufferID != null && bufferID.Length > 0)
				{
					byte[] buffFile = (byte[])Session[bufferID];
					// The buffer is taken out of the session before sending, so each prepared file
					// can be downloaded only once and does not stay in memory.
					Session.Remove(bufferID);
					AttachBufferForDownload(fileName, buffFile);
				}
			}
		}
		
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
			this.InitializeComponent();
			base.OnInit(e);
		}
		
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
