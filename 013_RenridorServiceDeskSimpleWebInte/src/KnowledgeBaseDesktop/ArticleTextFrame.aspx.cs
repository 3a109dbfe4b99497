/*
 * Backs the frame page for an article's text and adds nothing beyond a permission gate: during
 * Init, users without Read on the KnowledgeBaseDesktop entry are redirected to the
 * unauthorized-request page.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	using System;
    using System.Web;
    using System.Web.UI;
    using Microsoft.Web.UI.WebControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using skmMenu;
	using BusinessEntities;
	using BusinessProcesses;
    using BusinessProcesses.BusinessComponent;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.Printing;

	/// <summary>
	///		Summary description for ArticleTextFrame.
	/// </summary>
	public class ArticleTextFrame : PageBase
    {
        #region Code

        private void Page_Load(object sender, System.EventArgs e)
		{
        }

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent comes before base.OnInit so the permission handler is attached
			// before base.OnInit raises Init.
			InitializeComponent();
			base.OnInit(e);
    	}

		private void InitializeComponent()
		{
            Init += new EventHandler(ArticleTextFrame_Init);
			Load += new System.EventHandler(Page_Load);
		}
		
		private void ArticleTextFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permission = Permissions.Get(ItemsEnum.KnowledgeBaseDesktop);
			if(false == permission.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

        #endregion
    }
}
