/*
 * Shows the knowledge base contents inside a frame. Init checks read rights on
 * KnowledgeBaseDesktop, redirects users without them, and otherwise loads Contents.ascx into the
 * shared frame structure. A global refresh is passed on to the parent menu frame through client
 * script.
 */
using System;

namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	/// <summary>
	/// Summary description for ContentsFrame.
	/// </summary>
	public class ContentsFrame : PageBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			this.RefreshEventManager.GlobalRefresh+=new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit raises the Init event, so the handlers wired in InitializeComponent must
			// be attached before this call or ContentsFrame_Init would never run.
			base.OnInit(e);
		}

		private void InitializeComponent()
		{   
			this.Init+=new EventHandler(ContentsFrame_Init);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		private void RefreshEventManager_GlobalRefresh(String strParam)
		{
			this.ClientScriptingManager.AddGlobalScriptCode("parent.PSDMenuFRAME.PSD_GlobalRefresh();");
		}

		private void ContentsFrame_Init(Object sender, System.EventArgs e)
		{
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry lPE=Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop);
			if(!lPE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			CFS.SetContentsControl(LoadControl("../KnowledgeBaseDesktop/CommonControls/Contents.ascx"));
		}
	}
}
