/*
 * Landing page of the knowledge base desktop. Init sends users without read rights on
 * KnowledgeBaseDesktop to the unauthorized page. Load reads the PublicKnowledgeBase option to set
 * the robots meta tag, then records this desktop as the user's last visited one.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl RobotsMeta;
		private bool _PublicKnowledgeBase = false;

		public Default()
		{
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			IBusinessService lbs = BusinessFactory.CreateService();
			IEntityManager lem = lbs.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity loes = (OptionsEntity)lem.CreateEmptyEntity();
			OptionsEntity loemf = (OptionsEntity)lem.CreateEmptyEntity();

			FindEntityData fed = new FindEntityData(loes, loemf);

			loes = (OptionsEntity)lem.FindEntity(fed);
			// The option is read by position, so an enum value N selects element N-1 and the
			// options list must be in enum order starting at 1. bool.Parse throws unless the
			// stored text is True or False, in any casing.
			bool PublicKnowledgeBase = bool.Parse(loes.Options[Convert.ToInt16(Renridor.ServiceDesk.BusinessEntities.OptionsEntityEnum.PublicKnowledgeBase)-1].OptionValue);
			if (PublicKnowledgeBase)
			{
				// A public knowledge base lets search engines index the page and follow its links;
				// otherwise both are forbidden.
				RobotsMeta.Attributes["content"] = "index, follow";
			}
			else 
			{
				RobotsMeta.Attributes["content"] = "noindex, nofollow";
			}

			LastPageVisitedUserPreferences lpvup=this.UserPreferences.GetLastPageVisited();

			// Only the Desktop field changes; the other last-visited preferences are read back and
			// saved as they were.
			lpvup.Desktop=DesktopEnum.KBD;
			this.UserPreferences.SetLastPageVisited(lpvup);
		}
		
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
			this.Init+=new EventHandler(Default_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Default_Init(Object sender, System.EventArgs e)
		{
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry lPE=Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop);
			if(!lPE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
