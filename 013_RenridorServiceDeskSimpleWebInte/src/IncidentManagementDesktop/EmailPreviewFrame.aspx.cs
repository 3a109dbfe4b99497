/*
 * Shows a read-only preview of one stored email, chosen by the "PrimaryKey" query value. Init
 * redirects users without read permission on the incident desktop. Load fetches the email,
 * HTML-encodes its title, passes the body through as markup or encodes it as plain text, and lists
 * its attachment keys in a strip with uploads turned off.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using JaltaZo;
using System.Data.SqlClient;


namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for EmailPreviewFrame.
	/// </summary>
	public class EmailPreviewFrame : PageBase
	{
		protected System.Web.UI.WebControls.Label EmailTitleLabel;
		protected AttachementStrip EmailAttachementStrip;

		protected string EmailText;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			string PrimaryKeyString = this.Request.QueryString["PrimaryKey"];
			if(PrimaryKeyString!=null && string.Empty != PrimaryKeyString )
			{
				long PrimaryKey = long.Parse( PrimaryKeyString );
				
				IEntityManager EM = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.EmailEntityManager);

				// FindEntity takes the key values as a list, here holding the single parsed key.
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				al.Add(PrimaryKey);

				EmailEntity E = (EmailEntity)EM.FindEntity(al);

				EmailTitleLabel.Text = HttpUtility.HtmlEncode( E.Email[0].Title );

				EmailText = E.Email[0].Body;

				if(!this.IsHTML(this.EmailText))
				{
					// Encoding runs before the replace so the inserted <br> tags stay markup; only
					// CRLF pairs become breaks, a lone \n does not.
					this.EmailText = HttpUtility.HtmlEncode( EmailText ).Replace("\r\n","<br>");
				}

				al = E.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
				foreach(long k in al)
				{
					this.EmailAttachementStrip.AttachmentsArrayList.Add( k );
				}

				EmailAttachementStrip.EnableAttachmentUpload = false;

			}

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit raises Init, so InitializeComponent must attach EmailPreviewFrame_Init
			// first or the permission check would never run.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	
			this.Init += new EventHandler(EmailPreviewFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void EmailPreviewFrame_Init(object sender, EventArgs e)
		{
			PermissionsEntry PE = Permissions.Get(ItemsEnum.IncidentManagementDesktop);

			if(!PE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

		/// <summary>
		/// Skips leading spaces, CR and LF, and is true only if the first other character is
		/// '&lt;': "\r\n &lt;p&gt;" gives true, "Hi &lt;b&gt;" and empty or blank text give false.
		/// </summary>
		private bool IsHTML( string str )
		{
			foreach( char c in str.ToCharArray() )
			{
				if( ' ' != c && '\n' != c && '\r' != c )
				{
					if( '<' != c )
					{
						return false;
						
					}
				}

				if( '<' == c )
				{
					return true;
				}

			}

			return false;
			
		}


	}
}
