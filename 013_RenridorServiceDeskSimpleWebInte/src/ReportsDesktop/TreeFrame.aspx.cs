/*
 * Builds the report-selection tree for the reports desktop page. It groups report entries under
 * four category nodes, and the sector and management-area entries are added only when the licence
 * type is Professional. Each leaf node stores its report's enum value as its DataKey. The same
 * descriptor is also registered once in a static, process-wide list, and FindReport looks it up
 * there by that numeric key. OnInit builds the tree first and then raises Init, so the
 * read-permission check in TreeFrame_Init runs after the tree already exists and redirects
 * unauthorized users away.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebNavigator;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop
{
	/// <summary>
	/// Descriptor pairing a report container enum value with its localized names and description;
	/// in every entry built here the long and short names receive the same label, and only the
	/// short name is used as node text.
	/// </summary>
	public class ReportPresentationItem
	{
		/// <summary>
		/// Its numeric value doubles as the tree node's DataKey and as the lookup key for
		/// FindReport.
		/// </summary>
		public ReportContainerEnum	ReportContainerType;
		public string				LongReportName;
		public string				ShortReportName;
		public string				ReportDescription;
	}

	/// <summary>
	/// Summary description for TreeFrame.
	/// </summary>
	public class TreeFrame : PageBase
	{
		protected UltraWebTree Tree;

		/// <summary>
		/// Shared by every request and every instance of the page in the application domain, so all
		/// access is wrapped in a lock on SyncRoot; entries are only ever added, and each report
		/// type is stored once, so the labels kept are the ones resolved by the first request that
		/// registered that report.
		/// </summary>
		public static System.Collections.ArrayList ReportPresentationItemArrayList = new System.Collections.ArrayList();
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The order matters: InitializeTree fills the tree, InitializeComponent attaches
		/// TreeFrame_Init to Init, and base.OnInit then raises Init, which runs the permission
		/// check.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeTree();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Init += new System.EventHandler(this.TreeFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

		/// <summary>
		/// Category nodes are reached by position (Tree.Nodes[0] to Tree.Nodes[3]) in the order
		/// they are added, so inserting or removing a category means renumbering every later index;
		/// the licence is queried anew through BusinessFactory before each Professional-only block.
		/// </summary>
		private void InitializeTree()
		{
			#region Default
			Tree.WebTreeTarget = WebTreeTarget.ClassicTree;

			// Stays null until the first inquiry entry is added; it is then selected at the end so
			// the tree opens with that report highlighted.
			Node nodeFirst = null;

			ReportPresentationItem reportPresentationItem;

			// Adding a label at the root creates the first category, which is why the following
			// entries go into Tree.Nodes[0].Nodes.
			Tree.Nodes.Add(GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY));
			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Section_Status;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTION_STATUS);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTION_STATUS);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTION_STATUS_DESCRIPTION);

			// A fresh descriptor is created for each entry because AddNodesToTree may keep the
			// object in the shared list, and reusing one instance would overwrite a stored entry.
			AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);
				// Only valid right after the first child has been added; if entries were
				// reordered, this would select whichever report now sits first.
				nodeFirst = Tree.Nodes[0].Nodes[0];

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Employee_Status;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_EMPLOYEE_STATUS);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_EMPLOYEE_STATUS);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_EMPLOYEE_STATUS_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);

			
			//MultiEntity Version
			if(LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
			{
				// Professional-licence-only inquiry entries, placed between employee status and
				// group status in the tree.
				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Sector_Status;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTOR_STATUS);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTOR_STATUS);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_SECTOR_STATUS_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);

				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Management_Area_Status;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_MANAGEMENT_STATUS);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_MANAGEMENT_STATUS);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_MANAGEMENT_STATUS_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);
			}

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Group_Status;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_GROUP_STATUS);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_GROUP_STATUS);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_GROUP_STATUS_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.INQU_Request_Status;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_REQUEST_STATUS);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_REQUEST_STATUS);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_INQUIRY_REQUEST_STATUS_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[0].Nodes, reportPresentationItem);

			// Second category; its children are addressed as Tree.Nodes[1].
			Tree.Nodes.Add(GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW));
			//MultiEntity Version
			if( LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType )
			{
				// Professional-only view entries come before the services entry, which every
				// licence gets.
				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.RegisteredIncidentsOverTime;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[1].Nodes, reportPresentationItem);

				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.VIEW_Request_Sector;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_SECTOR);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_SECTOR);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_SECTOR_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[1].Nodes, reportPresentationItem);

				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.VIEW_Request_Management_Area;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_MANAGEMENT_AREA);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_MANAGEMENT_AREA);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_REQUEST_MANAGEMENT_AREA_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[1].Nodes, reportPresentationItem);
			}

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.ServicesByNumberOfRegisteredIncidents;
			reportPresentationItem.LongReportName		=  GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_SERVICE_REQUESTS);
			reportPresentationItem.ShortReportName		=  GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_SERVICE_REQUESTS);
			reportPresentationItem.ReportDescription	=  GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_VIEW_SERVICE_REQUESTS_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[1].Nodes, reportPresentationItem);

			// Third category, addressed as Tree.Nodes[2]; the solver group entry is added for
			// every licence before the Professional-only entries.
			Tree.Nodes.Add(GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM));
			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.GroupsByNumberOfIncidents;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER_GROUP);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER_GROUP);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER_GROUP_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[2].Nodes, reportPresentationItem);

			//MultiEntity Version
			if( LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType )
			{
				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.ADM_Sectors;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[2].Nodes, reportPresentationItem);

				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.ADM_Management_Areas;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_MANAGEMENT_AREA);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_MANAGEMENT_AREA);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_MANAGEMENT_AREA_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[2].Nodes, reportPresentationItem);

				reportPresentationItem = new ReportPresentationItem();

				reportPresentationItem.ReportContainerType	= ReportContainerEnum.ADM_Sector_Management_Area;
				reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS_MANAGEMENT);
				reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS_MANAGEMENT);
				reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SECTORS_MANAGEMENT_DESCRIPTION);

				AddNodesToTree(Tree.Nodes[2].Nodes, reportPresentationItem);
			}

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.SupportRepresentativesByNumberOfCompletedIncidents;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_ADM_SOLVER_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[2].Nodes, reportPresentationItem);

			// Fourth category, addressed as Tree.Nodes[3]; both of its entries are added
			// regardless of licence.
			Tree.Nodes.Add(GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA));
			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.SLA_Breaches;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_VALIDATION);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_VALIDATION);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_VALIDATION_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[3].Nodes, reportPresentationItem);

			reportPresentationItem = new ReportPresentationItem();

			reportPresentationItem.ReportContainerType	= ReportContainerEnum.SLA_Definition;
			reportPresentationItem.LongReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_DEFINITION);
			reportPresentationItem.ShortReportName		= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_DEFINITION);
			reportPresentationItem.ReportDescription	= GetLanguageLabel(LanguageLabelEnum.REPORT_TYPE_SLA_DEFINITION_DESCRIPTION);

			AddNodesToTree(Tree.Nodes[3].Nodes, reportPresentationItem);

			// Selects the first inquiry report node recorded above.
			Tree.SelectedNode = nodeFirst;
			#endregion			
		}

		/// <summary>
		/// Adds one child under the given node collection, showing ShortReportName, and registers
		/// the descriptor in the shared list unless one with the same report type is already there.
		/// </summary>
		private void AddNodesToTree(Nodes ParentNodes, ReportPresentationItem reportPresentationItem)
		{
			Node nodeNew = new Node();
			nodeNew = ParentNodes.Add(reportPresentationItem.ShortReportName);
			// Stores the enum as a long so that whoever holds the node's DataKey can resolve it
			// back to the descriptor with FindReport.
			nodeNew.DataKey = (long)reportPresentationItem.ReportContainerType;

			lock(ReportPresentationItemArrayList.SyncRoot)
			{
				// FindReport takes the same lock again; this is allowed because Monitor locks are
				// reentrant on the owning thread. Holding the lock across both the check and the
				// add keeps two concurrent requests from both inserting the same report type.
				if(FindReport((long)reportPresentationItem.ReportContainerType) == null)
					ReportPresentationItemArrayList.Add(reportPresentationItem);
			}
		}

		/// <summary>
		/// Linear search of the shared list by report type value; it returns the first match, or
		/// null when no descriptor with that value has been registered yet, for example before any
		/// request in this application domain has built the tree.
		/// </summary>
		public static ReportPresentationItem FindReport(long lReportID)
		{
			lock(ReportPresentationItemArrayList.SyncRoot)
			{
				IEnumerator myEnumerator = ReportPresentationItemArrayList.GetEnumerator();

				while (myEnumerator.MoveNext())
				{
					// The enum is cast to int and compared with the long argument after widening,
					// so an ID of 5 matches an item whose ReportContainerType has the underlying
					// value 5.
					if((int)((ReportPresentationItem)myEnumerator.Current).ReportContainerType == lReportID)
						return ((ReportPresentationItem)myEnumerator.Current);
				}
			
				return null;
			}
		}

        /// <summary>
        /// Runs during Init, after the tree has been built.
        /// </summary>
        private void TreeFrame_Init(object sender, System.EventArgs e)
        {
            // Looks up the current user's permission entry for the reports desktop item through
            // the page base.
            PermissionsEntry permissionEntry = base.Permissions.Get(ItemsEnum.ReportsDesktop);

            // Without read permission the user is sent to the unauthorized page; Response.Redirect
            // with only a URL also ends the current response.
            if(!permissionEntry.Read)
                Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");          

        }
	}
}
