/*
 * Edits which kinds of recipient are notified for each incident event of a service level. Four
 * list boxes cover the fixed events: created, person reassigned, group reassigned and updated.
 * Status-change rules travel instead as comma-separated strings in two public fields. On the first
 * request Page_Load fills the list boxes and builds IncidentStatusNotificationData. Display then
 * selects the stored rules and packs the rest into IncidentStatusNotificationStates. On later
 * requests both strings are read back from the posted form. SaveData writes the selections and
 * those pairs as child rows, and the page's export, print and copy-from-SLA events are handled
 * here too.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class ServiceLevelNotification : ControlBase
	{
		/// <summary>
		/// This value is added to every status ID written into IncidentStatusNotificationData.
		/// </summary>
		private const int IncidentNotificationsCount = 3;
		private const int IncidentStatusCount = 6;

		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.ListBox IncidentPersonReassagniedListbox;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label IncidentStatusChangedToLabel;
		protected System.Web.UI.WebControls.ListBox IncidentGroupReassagniedListbox;
		protected System.Web.UI.WebControls.ListBox IncidentUpdatedListbox;
		protected System.Web.UI.WebControls.ListBox IncidentCreatedListBox;
		/// <summary>
		/// These two strings are carried between requests as form fields of the same names, not in
		/// view state.
		/// </summary>
		public string IncidentStatusNotificationData = string.Empty;
		public string IncidentStatusNotificationStates = string.Empty;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Read on every request, so postbacks get whatever was posted. On the first request
			// both fields are replaced further down.
			IncidentStatusNotificationData = Request.Form["IncidentStatusNotificationData"];
			IncidentStatusNotificationStates = Request.Form["IncidentStatusNotificationStates"];

			if (!IsPostBack)
			{
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.SLANotifications);
				Label18.Text = GetLanguageLabel(LanguageLabelEnum.NotificationSettings);

				Label1.Text = GetLanguageLabel(LanguageLabelEnum.NotifyWhenADCreated);
				Label4.Text = GetLanguageLabel(LanguageLabelEnum.NotifyWhenADPersonAssigned);
				Label2.Text = GetLanguageLabel(LanguageLabelEnum.NotifyWhenADGroupAssigned);
				IncidentStatusChangedToLabel.Text = GetLanguageLabel(LanguageLabelEnum.StatusChangedTo);

				IBusinessService service = BusinessFactory.CreateService();
				IEntityManager incidentStatusEntityManager = service.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);
				IncidentStatusEntity incidentStatusEntity = (IncidentStatusEntity)incidentStatusEntityManager.FindEntity(new FindEntityData(incidentStatusEntityManager.CreateEmptyEntity(), incidentStatusEntityManager.CreateEmptyEntity()));

				StringBuilder sb = new StringBuilder();

				// The string opens with the two counts, giving "6,3,", and then lists id,name
				// pairs, each ending with a comma. For example, a status with ID 2 named Open is
				// written as "5,Open,".
				sb.Append(IncidentStatusCount);
				sb.Append(","); 
				sb.Append((int)IncidentNotificationsCount);
				sb.Append(","); 

				foreach (IncidentStatusDataSet.IncidentStatusRow row in incidentStatusEntity.IncidentStatus.Rows)
				{
					sb.Append((long)(row.IncidentStatusID + IncidentNotificationsCount));
					sb.Append(","); 
					sb.Append((string)row.IncidentStatusName);
					sb.Append(","); 
				}
				
				// The same empty entity is passed as both arguments of FindEntityData.
				IEntityManager userToNotifyManager = service.CreateEntityManager(EntityManagerEnum.UserToNotifyEntityManager);
				IEntity userToNotify = userToNotifyManager.CreateEmptyEntity();
				UserToNotifyEntity userToNotifyEntity = (UserToNotifyEntity)userToNotifyManager.FindEntity(new FindEntityData(userToNotify, userToNotify));

				foreach (UserToNotifyDataSet.UserToNotifyRow userToNotifyRow in userToNotifyEntity.UserToNotify.Rows)
				{
					// Each recipient kind goes into its own subset of list boxes with its own
					// label. Only MembersOfCurrentGroup, CurrentAssignee and IncidentOwner are
					// also appended to the data string. Any other ID is skipped.
					switch (userToNotifyRow.UserToNotifyID)
					{
						case (long)UsersToNotifyEnum.MembersOfCurrentGroup:
							string analystLabelValue = GetLanguageLabel(LanguageLabelEnum.IncidentAnalyst);
							IncidentCreatedListBox.Items.Add(new ListItem(analystLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentPersonReassagniedListbox.Items.Add(new ListItem(analystLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentGroupReassagniedListbox.Items.Add(new ListItem(analystLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentUpdatedListbox.Items.Add(new ListItem(analystLabelValue, userToNotifyRow.UserToNotifyID.ToString()));

							sb.Append(userToNotifyRow.UserToNotifyID);
							sb.Append(","); 
							sb.Append(analystLabelValue);
							sb.Append(","); 
							break;

						case (long)UsersToNotifyEnum.CurrentAssignee:
							string assigneeLabelValue = GetLanguageLabel(LanguageLabelEnum.Assignee);
							string assignedToLabelValue = GetLanguageLabel(LanguageLabelEnum.AssignedTo);
							// The created and updated lists show the Assignee label, and the two
							// reassignment lists show AssignedTo. The data string uses Assignee.
							IncidentCreatedListBox.Items.Add(new ListItem(assigneeLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentPersonReassagniedListbox.Items.Add(new ListItem(assignedToLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentGroupReassagniedListbox.Items.Add(new ListItem(assignedToLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentUpdatedListbox.Items.Add(new ListItem(assigneeLabelValue, userToNotifyRow.UserToNotifyID.ToString()));

							sb.Append(userToNotifyRow.UserToNotifyID);
							sb.Append(","); 
							sb.Append(assigneeLabelValue);
							sb.Append(","); 
							break;

						// Old assignee only makes sense for reassignment, so it is added to those
						// two lists and left out of the data string.
						case (long)UsersToNotifyEnum.OldAssignee:
							string reasignedToLabelValue = GetLanguageLabel(LanguageLabelEnum.ReassignedTo);
							IncidentPersonReassagniedListbox.Items.Add(new ListItem(reasignedToLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentGroupReassagniedListbox.Items.Add(new ListItem(reasignedToLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							break;

						// The group-reassigned list labels this ID as the group owner, while the
						// other three lists and the data string label it as the user.
						case (long)UsersToNotifyEnum.IncidentOwner:
							string groupOwnerLabelValue = GetLanguageLabel(LanguageLabelEnum.IncidentGroupOwner);
							IncidentGroupReassagniedListbox.Items.Add(new ListItem(groupOwnerLabelValue, userToNotifyRow.UserToNotifyID.ToString()));

							string userLabelValue = GetLanguageLabel(LanguageLabelEnum.IncidentUser);
							IncidentCreatedListBox.Items.Add(new ListItem(userLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentPersonReassagniedListbox.Items.Add(new ListItem(userLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							IncidentUpdatedListbox.Items.Add(new ListItem(userLabelValue, userToNotifyRow.UserToNotifyID.ToString()));

							sb.Append(userToNotifyRow.UserToNotifyID);
							sb.Append(","); 
							sb.Append(userLabelValue);
							sb.Append(","); 
							break;

						case (long)UsersToNotifyEnum.MembersOfOldGroup:
							string reasignByAnalystLabelValue = GetLanguageLabel(LanguageLabelEnum.ReassignedByAnalyst);
							IncidentGroupReassagniedListbox.Items.Add(new ListItem(reasignByAnalystLabelValue, userToNotifyRow.UserToNotifyID.ToString()));
							break;
					}
				}

				// Assigned only on the first request. On postbacks the value comes from the form
				// instead.
				IncidentStatusNotificationData = sb.ToString();

				PopupBase popupBase = (PopupBase)Page;
				if (popupBase.PopupEntity != null)
				{
					ServiceLevelEntity entity = (ServiceLevelEntity)popupBase.PopupEntity;
					ArrayList array = entity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);
					Display(array);
				}
			}
		}
		/// <summary>
		/// Loads the rule/recipient rows named by the given references. Rows for the four fixed
		/// rules select the list item whose value is the UserToNotifyID. Every other row is
		/// appended as "rule,user," to the states string. Display only selects items and never
		/// clears them, so earlier selections remain.
		/// </summary>
		private void Display(ArrayList notificationArrayList)
		{
			StringBuilder notificationStates = new StringBuilder();
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager);
			ServiceLevelNotificationRuleUserEntity entity = (ServiceLevelNotificationRuleUserEntity)entityManager.FindEntity(notificationArrayList);

			foreach (ServiceLevelNotificationRuleUserDataSet.ServiceLevel_NotificationRule_UserToNotifyRow row in entity.ServiceLevel_NotificationRule_UserToNotify.Rows)
			{
				switch (row.NotificationRuleID)
				{
					case (long)NotificationRuleEntityEnum.IncidentCreated:
						IncidentCreatedListBox.Items.FindByValue(row.UserToNotifyID.ToString()).Selected = true;
						break;
					case (long)NotificationRuleEntityEnum.IncidentPersonReassagnied:
						IncidentPersonReassagniedListbox.Items.FindByValue(row.UserToNotifyID.ToString()).Selected = true;
						break;
					case (long)NotificationRuleEntityEnum.IncidentGroupReassagnied:
						IncidentGroupReassagniedListbox.Items.FindByValue(row.UserToNotifyID.ToString()).Selected = true;
						break;
					case (long)NotificationRuleEntityEnum.IncidentUpdated:
						IncidentUpdatedListbox.Items.FindByValue(row.UserToNotifyID.ToString()).Selected = true;
						break;
					default:
						notificationStates.Append(row.NotificationRuleID);
						notificationStates.Append(","); 
						notificationStates.Append(row.UserToNotifyID);
						notificationStates.Append(","); 
						break;
				}
			}

			if (notificationStates.Length != 0)
			{
				// Drops the final comma, so rows (7,1) and (9,2) give "7,1,9,2".
				notificationStates.Remove(notificationStates.Length - 1, 1);
			}

			IncidentStatusNotificationStates = notificationStates.ToString();
		}
		#region Web Control events

		/// <summary>
		/// InitializeComponent hooks Load before InitializeEvents subscribes to the page's events,
		/// and both run ahead of the base Init.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		private void InitializeEvents()
		{
			PopupBase popupBase = (PopupBase)Page;

			popupBase.SaveData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.ExportData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_ExportData);
			popupBase.PrintData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_PrintData);
			popupBase.CopySettingsFromSLA += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(popupBase_CopySettingsFromSLA);
		}
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{
			ContinueExportProcess();
		}
		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{
			Print();
		}
		/// <summary>
		/// Adds rows to the child notification entity returned by GetFullChildEntity for the page's
		/// current PopupEntity.
		/// </summary>
		private  void SaveData()
		{
			PopupBase popupBase = (PopupBase)Page;
			ServiceLevelNotificationRuleUserEntity entity = (ServiceLevelNotificationRuleUserEntity)popupBase.PopupEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);

			// A single counter runs across every row added below. Rows are numbered from 0 in this
			// order: created, updated, group reassigned, person reassigned, then the status pairs.
			long id = 0;

			System.Collections.ArrayList arrayList = new ArrayList();
			foreach (ListItem item in IncidentCreatedListBox.Items)
			{
				if (item.Selected)
				{
					// Item values are the UserToNotifyID strings set in Page_Load, so they parse
					// as Int64.
					arrayList.Add(Int64.Parse(item.Value));
				}
			}

			foreach (long userId in arrayList)
			{
				entity.AddServiceLevel_NotificationRule_UserToNotifyRow(id++, (long)NotificationRuleEntityEnum.IncidentCreated, "", 0, "", userId, "");
			}

			arrayList = new ArrayList();
			foreach (ListItem item in IncidentUpdatedListbox.Items)
			{
				if (item.Selected)
				{
					arrayList.Add(Int64.Parse(item.Value));
				}
			}

			foreach (long userId in arrayList)
			{
				entity.AddServiceLevel_NotificationRule_UserToNotifyRow(id++, (long)NotificationRuleEntityEnum.IncidentUpdated, "", 0, "", userId, "");
			}

			arrayList = new ArrayList();
			foreach (ListItem item in IncidentGroupReassagniedListbox.Items)
			{
				if (item.Selected)
				{
					arrayList.Add(Int64.Parse(item.Value));
				}
			}

			foreach (long userId in arrayList)
			{
				entity.AddServiceLevel_NotificationRule_UserToNotifyRow(id++, (long)NotificationRuleEntityEnum.IncidentGroupReassagnied, "", 0, "", userId, "");
			}


			arrayList = new ArrayList();
			foreach (ListItem item in IncidentPersonReassagniedListbox.Items)
			{
				if (item.Selected)
				{
					arrayList.Add(Int64.Parse(item.Value));
				}
			}

			foreach (long userId in arrayList)
			{
				entity.AddServiceLevel_NotificationRule_UserToNotifyRow(id++, (long)NotificationRuleEntityEnum.IncidentPersonReassagnied, "", 0, "", userId, "");
			}

			// The posted states string is read as rule,user pairs, so "7,1,9,2" becomes the rows
			// (7,1) and (9,2). An empty string splits into one element and the loop adds nothing.
			// An unpaired last element is ignored by the i + 1 bound.
			string[] arr = IncidentStatusNotificationStates.Split(new char[] { ',' });
			for (int i = 0; i + 1 < arr.Length; i += 2)
			{
				long userId = Int64.Parse(arr[i + 1]);
				entity.AddServiceLevel_NotificationRule_UserToNotifyRow(id++, Int64.Parse(arr[i]), "", 0, "", userId, "");
			}
		}
		#endregion


		#region Export

		/// <summary>
		/// Builds the service level report for the popup's primary key and returns it as bytes in
		/// the requested format.
		/// </summary>
		private byte[] Export(string format)
		{
			PopupBase popupBase = (PopupBase)Page;

			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
			ArrayList arrayList = new ArrayList();
			// The report is selected by a one-element key list that holds the popup's PrimaryKey.
			arrayList.Add(popupBase.PrimaryKey);

			byte[] binary = entityManager.ExportEntity(arrayList, ExportReportEnum.AdministrationDesktop_ServiceLevels, format);
			return binary;
		}
		private void ContinueExportProcess()
		{
			// The export format was stored in session under this page's UniquePageSessionId and
			// the SLA-edit popup name. If nothing is found there, no download is produced.
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if(dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_SLAEdit.ToString()))
			{
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] binary = Export(format);
				// The download is always named "export" with an extension chosen from the format
				// by ExportHelper.
				string exportFileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format)); 
				AttachBufferToDownloadFrame(exportFileName, binary, PopupBase.CommonDialogsPath);
			}
		}
		private void Print()
		{
			// Printing always renders the report as PDF and shows it in the print-preview popup.
			byte[] binary = Export(ExportFormatTypeEnum.PDF.ToString());
			ShowPrintPreviewPopup(PopupBase.CommonDialogsPath, binary);
		}
		#endregion
		#region Import

		private void popupBase_CopySettingsFromSLA(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;

			long id = 0;

			// The source SLA is looked up only once. After it is found it is cached in
			// ImportingFromEntity, so later calls reuse it.
			if (popupBase.ImportingFromEntity == null)
			{
				id = GeneralFindSingleEntity.ReadDataIfAvailable(string.Empty, 
					GeneralFindSingleEntity.DisplayTypeEnum.FindSLA,
					(ControlBase)this);

				// Zero means no SLA was chosen in the find dialog, so nothing is loaded.
				if (0 != id)
				{
					IBusinessService service = BusinessFactory.CreateService();
					IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
					ArrayList arrayList = new ArrayList();
					arrayList.Add(id);

					popupBase.ImportingFromEntity = (ServiceLevelEntity)entityManager.FindEntity(arrayList);
				}
			}

			if (popupBase.ImportingFromEntity != null)
			{
                ServiceLevelEntity entity = (ServiceLevelEntity)popupBase.ImportingFromEntity;
                ArrayList array = entity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);

                // If the source SLA has no notification references, an empty list is passed, so
                // Display selects nothing and clears the states string.
                if(array == null)
				    array = new ArrayList();

				Display(array);
			}
        }

		#endregion
	}
}
