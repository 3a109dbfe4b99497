using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;


namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	/// <summary>
	///		Summary description for FindSingleEntity.
	/// </summary>
	public class FindSingleEntity2 : ControlBase
	{
		// declare server-side controls
		protected System.Web.UI.HtmlControls.HtmlGenericControl ContentSPAN;
	  

		#region Page Events
		private void Page_Load(object sender, System.EventArgs e)
		{			
		
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Sets some of the parameters used by this control
		/// </summary>
		/// <param name="displayTypeEnum">The private name of what we are finding</param>
		/// <param name="strPopupWindowPath">The popup window we should display when the user wants to search</param>
		/// <param name="bReadOnly">True if the control should be read only</param>
		/// <param name="bShowNoneSelection">Should the search window allow the user to set the value to none</param>
		public void SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum displayTypeEnum, string strPopupWindowPath, bool bReadOnly, bool bShowNoneSelection)
		{
			// build the client script that creates the client side object
			StringBuilder sbCode = new StringBuilder();
			// The emitted call passes the span element, then its client ID, then the read-only
			// flag as a script literal.
			sbCode.Append("CFindSingleEntityClient(document.getElementById('");
			sbCode.Append(ContentSPAN.ClientID);
			sbCode.Append("'), '");
			sbCode.Append(ContentSPAN.ClientID);
			sbCode.Append("', ");
			sbCode.Append(bReadOnly ? "true" : "false");
			sbCode.Append(");\n");

			// get page to handle write
			PageBase pbPage = Page as PageBase;
			// Page must derive from PageBase; on any other page the cast gives null and this call
			// throws.
			pbPage.ClientScriptingManager.AddScriptCode(sbCode.ToString());
		}

		#endregion
	
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is called before base.OnInit so the Load handler is attached in
		/// time.
		/// </summary>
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
