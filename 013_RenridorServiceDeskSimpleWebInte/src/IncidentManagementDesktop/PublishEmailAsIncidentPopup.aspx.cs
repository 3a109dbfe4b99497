/*
 * Backs a popup page that turns a stored email into an incident. The two static builders emit
 * JavaScript that opens this page at 640 by 480 with the email id in the EmailID query parameter,
 * given either as a fixed number or as a client-side expression. During initialization the button
 * clicks are wired, and the Init handler redirects anyone without read permission on the incident
 * desktop. Both create buttons go through CreateIncidentFromEmail and differ only in the flag they
 * pass.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for PublishEmailAsIncidentPopup.
	/// </summary>
	public partial class PublishEmailAsIncidentPopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		// controls on the form
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity ServiceUserFindSingleEntity;
		protected System.Web.UI.WebControls.Button CreateUserButton;
		protected System.Web.UI.WebControls.Button CreateButton;
		protected System.Web.UI.WebControls.Button CreateAndOpenButton;
		protected System.Web.UI.WebControls.TextBox EmailTitleTextBox;
		protected System.Web.UI.WebControls.DropDownList IncidentTemplateDropDownList;
		protected string EmailBodyText = string.Empty;
		protected System.Web.UI.WebControls.Label ServiceUserLabel;
		protected System.Web.UI.WebControls.Label IncidentDescriptionSectionLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label IncidentTemplateLabel;
		protected System.Web.UI.WebControls.Label EmailDataLabel;
		protected System.Web.UI.WebControls.Label EmailTitleLabel;

		private enum ViewStateEnum
		{
			EmailAttachements,
		}

		public static string BuildShowPopupScript(long lEmailID)
		{
			int width = 640, height = 480;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("window.open('../IncidentManagementDesktop/PublishEmailAsIncidentPopup.aspx?EmailID=");
			sb.Append(lEmailID);
			// The id is appended as a literal number, so for 42 the script opens
			// PublishEmailAsIncidentPopup.aspx?EmailID=42 in a new unnamed window with the toolbar
			// and status bar off.
			sb.Append("', '', 'height=" + height + ", width=" + width + ", toolbar=0, status=0, resizable=1', 1);\n");
			return sb.ToString();
		}
		public static string BuildShowPopupScriptSegment(string strEmailIDParameterName)
		{
			int width = 640, height = 480;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("window.open('../IncidentManagementDesktop/PublishEmailAsIncidentPopup.aspx?EmailID=' + ");
			// The parameter is inserted unquoted as a JavaScript expression, so passing "id"
			// yields ?EmailID=' + id and the browser picks the id at run time.
			sb.Append(strEmailIDParameterName );
			sb.Append(", '', 'height=" + height + ", width=" + width + ", toolbar=0, status=0, resizable=1', 1);\n");
			return sb.ToString();
		}

		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent must run before base.OnInit, because base.OnInit raises the Init
			// event that the permission handler subscribes to.
			this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
			this.CreateAndOpenButton.Click += new System.EventHandler(this.CreateAndOpenButton_Click);
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		#region Web Form Designer generated code

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.PublishEmailAsIncidentPopup_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Turns the selected value into an id, with 0 meaning no choice. An empty list, an empty
		/// value, -1 or any value Convert.ToInt64 rejects gives 0, so "12" gives 12 while "-1" and
		/// "abc" give 0.
		/// </summary>
		private long HelperForGetIDFormDropDownList( DropDownList dropDownList)
		{
			// we check if there is any data
			try
			{
				if (dropDownList.Items.Count == 0)
				{
					return 0;
				}

				if (dropDownList.SelectedItem.Value == "")
				{
					return 0;
				}
				long lDropDownListItemID = Convert.ToInt64 (dropDownList.SelectedItem.Value);
				if (lDropDownListItemID == -1)
				{
					return 0;
				}

				return lDropDownListItemID;

			}
			catch
			{
				return 0;
			}

		}

		private void CreateButton_Click(object sender, System.EventArgs e)
		{
			// The flag is the only difference from CreateAndOpenButton_Click, which passes true.
			CreateIncidentFromEmail(false);
		}

		private void CreateAndOpenButton_Click(object sender, System.EventArgs e)
		{
			CreateIncidentFromEmail(true);
		}

		private void PublishEmailAsIncidentPopup_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry PE = Permissions.Get(ItemsEnum.IncidentManagementDesktop);

			if(!PE.Read)
			{
				// Response.Redirect ends the response here, so an unauthorized user never reaches
				// the rest of the page life cycle.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
