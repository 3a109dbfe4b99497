/*
 * Builds a printable grid of incidents whose primary keys arrive as an array in the query string.
 * BuildLoadFrameURL produces that URL, and Page_Load parses the same PrimaryKeyArray parameter as
 * Int64 values and loads them in one FindEntity call. On success, LoadData binds the rows to the
 * grid, newest modification first. An empty key list or an empty result replaces the whole
 * response with a short HTML message. OnInit builds the grid columns from the logged user's type
 * and permissions, and the Init handler redirects users who cannot read incidents.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.Styles;
	using JaltaZo;
	
	/// <summary>
	///		Summary description for ViewIncidentListFrame.
	/// </summary>
	public class ViewIncidentListFrame : PageBase
	{
		/// <summary>
		/// Its columns are created in OnInit rather than in markup. DataKeyField is set to
		/// IncidentID so the ItemDataBound handler can look up each row's incident key.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid		IncidentDataGrid;

		/// <summary>
		/// Prefixes the application path only when it is not "/", so the URL never starts with
		/// "//". Under "/ServiceDesk" the result begins
		/// "/ServiceDesk/Printing/ViewIncidentListFrame.aspx"; at the site root it begins
		/// "/Printing/ViewIncidentListFrame.aspx".
		/// </summary>
		public static string BuildLoadFrameURL ( ArrayList primaryKeyArrayList )
		{
			StringBuilder result = new StringBuilder ();

			// Application path
			if ( "/" != HttpContext.Current.Request.ApplicationPath )
			{
				result.Append ( HttpContext.Current.Request.ApplicationPath );
			}

			// Load page
			result.Append ( "/Printing/ViewIncidentListFrame.aspx" );

			// The parameter name must match the "PrimaryKeyArray" name that Page_Load parses.
			result.Append ( PopupBase.BuildArrayParameter ( "?",
													"PrimaryKeyArray",
													primaryKeyArrayList ) );

			return ( result.ToString () );
		}

		private void Page_Load ( object sender, System.EventArgs e )
		{
			if ( ! this.IsPostBack )
			{
				IEntityManager entityService = BusinessFactory.CreateService ().CreateEntityManager (	EntityManagerEnum.IncidentEntityManager );
		
				ArrayList primaryKeyArray = PopupBase.ParseArrayParameter ( "PrimaryKeyArray",
																	Type.GetType("System.Int64") );
				// A missing or empty key array produces the "no incidents" message instead of an
				// empty grid.
				if ( 0 != primaryKeyArray.Count )
				{
					IncidentEntity entity = entityService.FindEntity ( primaryKeyArray ) as IncidentEntity;

					// Keys were given but no matching incident rows came back, so the "not
					// available" message is shown instead.
					if ( 0 != entity.Incident.Rows.Count )
					{
						LoadData ( entity );
					}
					else
					{
						this.PrintRequestedIncidentNotAvailable ();
					}
				}
				else
				{
					this.PrintNoIncidentsAvailable ();
				}
			}
		}

		private void LoadData ( IncidentEntity entity )
		{
			DataView incidentView = new DataView ( entity.GetTable () );

			// Sorts newest first, so the most recently modified incident prints at the top.
			incidentView.Sort = "ModifiedOn DESC";

			IncidentDataGrid.DataSource = incidentView;
			IncidentDataGrid.DataBind();
		}

		private void PrintNoIncidentsAvailable ()
		{
			Response.Clear();

			Response.Write("<html><body><div align='center'>No incidents were available for printing.</div></body></html>");

			// Ends the response so the page's normal markup is not written after the message.
			Response.End ();
		}

		private void PrintRequestedIncidentNotAvailable ()
		{
			Response.Clear();

			Response.Write("<html><body><div align='center'>Requested incident is not available.</div></body></html>");

			Response.End ();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Columns are added before InitializeComponent and base.OnInit. This order matters because
		/// base.OnInit raises Init, and the permission check only runs if its handler is already
		/// attached. Columns appear in this order: ID, Title, then optional Service User, Priority
		/// and Assignee, then Modified On.
		/// </summary>
		protected override void OnInit(	EventArgs e)
		{
			Permissions permission = new Permissions ( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );

			BoundColumn columnIncidentID = new BoundColumn ();

			columnIncidentID.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_IncidentID_Label );
			columnIncidentID.DataField = "IncidentID";
			columnIncidentID.SortExpression = "IncidentID";
			this.IncidentDataGrid.Columns.Add ( columnIncidentID );

			BoundColumn columnIncidentTitle = new BoundColumn ();
			columnIncidentTitle.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_Title_Label );
			columnIncidentTitle.DataField = "Title";
			columnIncidentTitle.SortExpression = "Title";
			this.IncidentDataGrid.Columns.Add ( columnIncidentTitle );

			// Users of the Service type get no Service User column. All other user types see it.
			if (	UserEntityEnum.Service !=
					permission.GetUserType () )
			{
				BoundColumn columnServiceUser = new BoundColumn ();
				columnServiceUser.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_ServiceUser_Label );
				columnServiceUser.DataField = "ServiceUser";
				columnServiceUser.SortExpression = "ServiceUser";
				this.IncidentDataGrid.Columns.Add ( columnServiceUser );
			}

			// The Priority and Assignee columns appear only when the logged user may read those
			// items.
			if (	permission.Get ( ItemsEnum.Priority ).Read )
			{
				BoundColumn columnPriority = new BoundColumn ();
				columnPriority.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_Priority_Label );
				columnPriority.DataField = "PriorityName";
				columnPriority.SortExpression = "PriorityName";
				this.IncidentDataGrid.Columns.Add ( columnPriority );
			}

			if (	permission.Get ( ItemsEnum.AssigneePerson ).Read )
			{
				BoundColumn columnAssignee = new BoundColumn ();
				columnAssignee.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_Assignee_Label );
				columnAssignee.DataField = "Assignee";
				columnAssignee.SortExpression = "Assignee";
				this.IncidentDataGrid.Columns.Add ( columnAssignee );
			}

			BoundColumn columnModifiedOn = new BoundColumn ();
			columnModifiedOn.HeaderText = GetLanguageLabel ( LanguageLabelEnum.IncidentManagement_ModifiedOn_Label );
			columnModifiedOn.DataField = "ModifiedOn";
			columnModifiedOn.SortExpression = "ModifiedOn";
			this.IncidentDataGrid.Columns.Add ( columnModifiedOn );
				   
			this.IncidentDataGrid.DataKeyField = "IncidentID";

			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.IncidentDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.IncidentDataGrid_ItemDataBound);
			this.Init += new System.EventHandler(this.ViewArticleBodyFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Runs when base.OnInit raises Init. It redirects to the unauthorized page when the user
		/// lacks read permission on incidents.
		/// </summary>
		private void ViewArticleBodyFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permission = this.Permissions.Get ( ItemsEnum.Incident );

			if (	! permission.Read )
			{
				Response.Redirect ( "../CommonDialogs/UnauthorizedRequest.aspx" );
			}
		}

		private void IncidentDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The mouse-over styling is applied to every item type, including the header and
			// footer.
			DataGridStyle.SetMouseOverStyle ( this, e );
		
			if ( 
				(	e.Item.ItemType == ListItemType.Item )||
				(	e.Item.ItemType == ListItemType.AlternatingItem )
				)
			{
				// Only data rows are handled here. Each row's key comes from DataKeys at its
				// ItemIndex; for example, the third data row has ItemIndex 2 and reads
				// DataKeys[2].
				if ( 0 < IncidentDataGrid.DataKeys.Count )
				{
					long incidentID = Convert.ToInt64(IncidentDataGrid.DataKeys[e.Item.ItemIndex]);

					foreach ( TableCell cell in e.Item.Cells )
					{
						// Only cells with no child controls get the click script, which opens the
						// incident edit popup for that row's ID.
						if ( 0 == cell.Controls.Count )
						{
							cell.Attributes ["onclick"] = IncidentManagementDesktop.IncidentEdit.BuildShowPopupScript ( incidentID, 0, 0 );
						}
					}
				}
			}
		}
	}
}
