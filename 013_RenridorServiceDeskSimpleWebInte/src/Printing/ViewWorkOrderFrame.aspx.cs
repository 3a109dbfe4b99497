/*
 * Renders a read-only, printable view of one work order inside a frame, chosen by the "PrimaryKey"
 * query value. The Init handler checks read permission on work orders and redirects users who lack
 * it. The Load handler sets the localized captions, and on the first request it loads the work
 * order and its last history entry into the controls. A zero key or a missing row replaces the
 * whole response with a short HTML message. BuildLoadFrameURL builds the address that reaches this
 * page.
 */
using System;
using System.Collections;
using System.Web;
using System.Text;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using System.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
	public class ViewWorkOrderFrame : PageBase
	{
		#region labels

		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox TitleTextBox;
		protected System.Web.UI.WebControls.Label RelatedToIncidentTitleLabel;
		protected System.Web.UI.WebControls.Label RelatedToIncidentLabel;
		protected System.Web.UI.WebControls.Label RelatedToIncidentIDLabel;
		protected System.Web.UI.WebControls.TextBox RelatedToIncidentIDTextBox;
		protected System.Web.UI.WebControls.TextBox StatusTextBox;
		protected System.Web.UI.WebControls.Label ResolutionLabel;
		protected System.Web.UI.WebControls.TextBox PriorityTextBox;
		protected System.Web.UI.WebControls.TextBox SLADropdownList;
		protected System.Web.UI.WebControls.TextBox OriginDropdownlist;
		protected System.Web.UI.WebControls.TextBox ClosureClassificationDropdownlist;
		protected System.Web.UI.WebControls.Label DeadlineOnLabel;
		protected System.Web.UI.WebControls.Label CreatedOnLabel;
		protected System.Web.UI.WebControls.TextBox CreatedOnTextbox;
		protected System.Web.UI.WebControls.Label ModifiedOnLabel;
		protected System.Web.UI.WebControls.TextBox ModifiedOnTextbox;
		protected System.Web.UI.WebControls.Label AssignmentSectionLabel;
		protected System.Web.UI.WebControls.Label ToGroupLabel;
		protected System.Web.UI.WebControls.Label ToPersonLabel;
		protected System.Web.UI.WebControls.TextBox GroupTextBox;
		protected System.Web.UI.HtmlControls.HtmlTextArea ResolutionTextArea;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity RelatedToIncidentFindSingleEntity;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity SupportRepresentativeFindSingleEntity;
		protected System.Web.UI.WebControls.TextBox DeadlineTextBox;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label PriorityLabel;
		#endregion

		/// <summary>
		/// Builds an application-relative URL for this page. For example, with ApplicationPath
		/// "/desk" and key 42 the result is "/desk/Printing/ViewWorkOrderFrame.aspx" followed by
		/// whatever BuildPrimaryKeyParameter returns for "?" and 42.
		/// </summary>
		public static string BuildLoadFrameURL(long lPrimarykey)
		{
			StringBuilder sb = new StringBuilder();
			// At the site root ApplicationPath is "/", and prefixing it would produce
			// "//Printing/...", so it is skipped.
			if (@"/" != System.Web.HttpContext.Current.Request.ApplicationPath )
			{
				sb.Append(System.Web.HttpContext.Current.Request.ApplicationPath);
			}
			sb.Append(@"/Printing/ViewWorkOrderFrame.aspx");
			// "?" is passed because this is the first query parameter, and Page_Load reads the key
			// back from the "PrimaryKey" query value.
			sb.Append(PopupBase.BuildPrimaryKeyParameter(@"?", lPrimarykey));
			return sb.ToString();
		}

		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//set label texts
			this.TitleLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.TitleColon);
			// Captions are assigned on every request, postbacks included, because only the data
			// loading below is guarded by IsPostBack.
			this.StatusLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.StatusColon);
			this.PriorityLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.PriorityColon);
			this.DeadlineOnLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.DeadlineOnLabel);
			this.CreatedOnLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.CreatedOnColon);
			this.ModifiedOnLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ModifiedOnColon);
			this.ResolutionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ResolutionColon);
			this.RelatedToIncidentTitleLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.RelatedIncidentTitleColon);
			this.RelatedToIncidentIDLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.RelatedIncidentIDColon);
			this.AssignmentSectionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.AssignmentSectionLabel);
			this.RelatedToIncidentLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.RelatedToIncidentColon);
			this.ToGroupLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ToGroupColon);
			this.ToPersonLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ToPersonColon);

			if (!this.IsPostBack)
			{
				IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderEntityManager);
				// A missing or empty key skips all loading, leaving the captions shown with empty
				// fields and no message.
				string keyString = Request.QueryString[@"PrimaryKey"];
				if(null!=keyString && string.Empty!=keyString)
				{
					// long.Parse raises FormatException for text that is not a whole number, and
					// nothing here catches it.
					long lPrimaryKey = long.Parse(keyString);
					// Key 0 leads to the "needs to be saved first" message instead of a lookup.
					if (0 != lPrimaryKey)
					{
						ArrayList keys = new ArrayList();
						keys.Add(lPrimaryKey);
						// FindEntity takes a list of key values, here the single primary key. An
						// empty WorkOrder table, rather than a null result, is what selects the
						// not-available message.
						WorkOrderEntity woe = em.FindEntity(keys) as WorkOrderEntity;
						if(0 != woe.WorkOrder.Rows.Count)
						{
							LoadData(woe);
						}
						else
						{
							PrintRequestedWorkOrderNotAvailable();
						}
					}
					else
					{
						PrintRequestedWorkOrderNotCreated();
					}
				}
			}
		}
		/// <summary>
		/// Every field is read from row 0 of the WorkOrder table, which Page_Load has already
		/// checked is present.
		/// </summary>
		private void LoadData(WorkOrderEntity entity)
		{
			this.TitleTextBox.Text = entity.WorkOrder[0].WorkOrderTitle;
			this.StatusTextBox.Text = entity.WorkOrder[0].WorkOrderStatusName;
			this.PriorityTextBox.Text = entity.WorkOrder[0].PriorityName;
			this.GroupTextBox.Text = entity.WorkOrder[0].GroupName;
			this.CreatedOnTextbox.Text = entity.WorkOrder[0].CreatedOn.ToString();
			this.DeadlineTextBox.Text = entity.WorkOrder[0].Deadline.ToString();
			this.ModifiedOnTextbox.Text = entity.WorkOrder[0].ModifiedOn.ToString();
			// IncidentID is shown both as plain text here and as the EntityID of the
			// related-incident lookup below.
			this.RelatedToIncidentIDTextBox.Text = entity.WorkOrder[0].IncidentID.ToString();

			// Each lookup is configured with SetEntityType before its Text and EntityID are
			// assigned. The relative path climbs out of the Printing folder to the edit page for
			// that kind of entity.
			this.SupportRepresentativeFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None,"../AdministrationDesktop/UserEdit.aspx",false,false);
			this.SupportRepresentativeFindSingleEntity.Text = entity.WorkOrder[0].AssigneeName;
			this.SupportRepresentativeFindSingleEntity.EntityID = entity.WorkOrder[0].AssigneeID;
			
			this.RelatedToIncidentFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.None,"../IncidentManagementDesktop/IncidentEdit.aspx",false,false);
			this.RelatedToIncidentFindSingleEntity.Text = entity.WorkOrder[0].IncidentTitle;
			this.RelatedToIncidentFindSingleEntity.EntityID = entity.WorkOrder[0].IncidentID;
			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);

			// History rows are fetched separately through their own entity manager, using the
			// child keys listed on the work order.
			ArrayList WorkOrderHistoryKeys = entity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
			// With no history keys, the resolution area keeps its default empty value.
			if (0!=WorkOrderHistoryKeys.Count)
			{
				ArrayList Key = new ArrayList();
				// Only the last key in the list is loaded, so the resolution text comes from that
				// single history entry.
				Key.Add(WorkOrderHistoryKeys[WorkOrderHistoryKeys.Count-1]);
				WorkOrderHistoryEntity woe = (WorkOrderHistoryEntity)em.FindEntity(Key);
				this.ResolutionTextArea.Value = woe.WorkOrderHistory[0].Description;
				
			}
		}
		/// <summary>
		/// Response.Clear discards any output already buffered, and Response.End stops the page so
		/// none of the form markup is rendered after the message. The message text is fixed English
		/// and is not taken from GetLanguageLabel.
		/// </summary>
		private void PrintRequestedWorkOrderNotCreated()
		{
			Response.Clear();
			Response.Write(@"<html><body><div align='center'>" + @"Requested Work Order is not available. Work Order needs to be saved first." + "</div></body></html>");
			Response.End();
		}
		/// <summary>
		/// Works like PrintRequestedWorkOrderNotCreated, but is used when a nonzero key matches no
		/// work order row.
		/// </summary>
		private void PrintRequestedWorkOrderNotAvailable()
		{
			Response.Clear();
			Response.Write(@"<html><body><div align='center'>" + @"Requested Work Order is not available." + "</div></body></html>");
			Response.End();
		}


		#region Web Form Designer generated code

		/// <summary>
		/// No Web Form Design support is available for this page. Use
		/// <code>OnInit</code> instead.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The handlers must be attached before base.OnInit raises the Init event; otherwise
			// the permission check would never run for this request.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Init += new System.EventHandler(this.ViewArticleBodyFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Handles this page's own Init event despite its name, so the permission check runs before
		/// Page_Load. Response.Redirect with a single argument ends the response, so unauthorized
		/// users never reach the data loading.
		/// </summary>
		private void ViewArticleBodyFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry pe = Permissions.Get(ItemsEnum.WorkOrder);
			if (!pe.Read)
			{
				Response.Redirect(@"../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
