/*
 * Popup version of the contents frame, used for editing. It requires read rights on
 * KnowledgeBaseDesktop_Editing instead of the plain desktop item and loads ContentsEdit.ascx into
 * the frame structure. A global refresh asks the parent menu frame to refresh itself through
 * client script.
 */
using System;

namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	/// <summary>
	/// Summary description for ContentsEditFrame.
	/// </summary>
	public class ContentsEditFrame : PopupBase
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
			base.OnInit(e);
		}

		private void InitializeComponent()
		{   
			this.Init+=new EventHandler(ContentsFrameEdit_Init);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		private void RefreshEventManager_GlobalRefresh(String strParam)
		{
			this.ClientScriptingManager.AddGlobalScriptCode("parent.PSDMenuFRAME.PSD_GlobalRefresh();");
		}

		private void ContentsFrameEdit_Init(Object sender, System.EventArgs e)
		{
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry lPE=Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop_Editing);
			if(!lPE.Read)
			{
				// Response.Redirect with only a URL ends the current response, so a user without
				// rights never reaches the control loading below.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			CFS.SetContentsControl(LoadControl("../KnowledgeBaseDesktop/CommonControls/ContentsEdit.ascx"));
		}
	}
}
