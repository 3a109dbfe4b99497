using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// The search half of the advanced incident search: the first display, the Find button and
	/// the assignee list of the chosen group.
	/// </summary>
	public partial class IncidentAdvancedSearchPopup
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.AdvancedSearchLinkButton);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.AdvancedSearchLinkButton);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindCriteriaLabel);
				FindButton.Text = GetLanguageLabel(LanguageLabelEnum.GoButton);
				ClearSearchButton.Text = GetLanguageLabel(LanguageLabelEnum.Common_ClearAll);
				StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentStatusLabel);
				ServiceLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLabel);
				CategoryLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentGeneral_CategoryLabel_Text);
				GroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.GroupLabel);
				AssigneeLabel.Text = GetLanguageLabel(LanguageLabelEnum.AssigneeLabel);
				TimeLabel.Text = GetLanguageLabel(LanguageLabelEnum.UpdatedOnLabel);

				DropDownListHelper(StatusDropdownlist, EntityManagerEnum.IncidentStatusEntityManager, null, "IncidentStatusID", "IncidentStatusName", false);
				DropDownListHelper(ServiceDropdownlist, EntityManagerEnum.ServiceEntityManager, null, "ServiceID", "ServiceName", false);
				DropDownListHelper(CategoryDropdownlist, EntityManagerEnum.IncidentCategoryEntityManager, null, "IncidentCategoryID", "IncidentCategoryName", false);
				DropDownListHelper(GroupDropdownlist, EntityManagerEnum.GroupEntityManager, null, "GroupID", "GroupName", false);

				// The order of these items is the one TimeViewFilterHelper reads.
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Today));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last2Day));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_ThisWeek));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last7Day));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_ThisMonth));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last30Day));
				TimeDropdownlist.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_All));
				// Index 6 is the last item added, all time, so the time criterion lets everything
				// through until the user picks a period.
				TimeDropdownlist.SelectedIndex = 6;

				// Every criterion starts switched off; its checkbox switches it on.
				StatusCheckbox_CheckedChanged(null, null);
				ServiceCheckbox_CheckedChanged(null, null);
				CategoryCheckbox_CheckedChanged(null, null);
				GroupCheckbox_CheckedChanged(null, null);
				TimeCheckbox_CheckedChanged(null, null);

				// The constraint list is set to an empty list before the first Display, so Display
				// finds a list in view state on the first request too.
				this.ViewState[ViewStateEnum.Available.ToString()] = new ArrayList();
				Display(null, null);
			}
		}

		/// <summary>
		/// Finds the incidents whose text matches the find box (every incident when it is empty)
		/// and keeps those that meet each criterion switched on; their IDs become the constraint
		/// list that Display shows; when none is left, the description line says so.
		/// </summary>
		private void FindButton_Click(object sender, System.EventArgs e)
		{
			IEntityManager incidentManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			FindEntityData findEntityData = new FindEntityData(incidentManager.CreateEmptyEntity(), incidentManager.CreateEmptyEntity());
			// An empty or blank find box adds no text filter, so every incident is fetched and
			// only the criteria below narrow it.
			if (FindTextBox.Text.Trim().Length > 0)
			{
				findEntityData.FindFilter.Add(enumFindEntity.IncidentDesktopSearch, FindTextBox.Text.Trim());
			}
			IncidentEntity incidents = (IncidentEntity)incidentManager.FindEntity(findEntityData);

			// 0 stands for a criterion switched off, so a dropdown entry whose ID is 0 filters
			// nothing either.
			long statusID = StatusCheckbox.Checked ? HelperForGetIDFormDropDownList(StatusDropdownlist) : 0;
			long serviceID = ServiceCheckbox.Checked ? HelperForGetIDFormDropDownList(ServiceDropdownlist) : 0;
			long categoryID = CategoryCheckbox.Checked ? HelperForGetIDFormDropDownList(CategoryDropdownlist) : 0;
			long groupID = GroupCheckbox.Checked ? HelperForGetIDFormDropDownList(GroupDropdownlist) : 0;
			// The assignee list holds the members of the chosen group, so the assignee criterion
			// counts only while the group one is on.
			long assigneeID = (GroupCheckbox.Checked && AssigneeCheckbox.Checked) ? HelperForGetIDFormDropDownList(AssigneeDropdownlist) : 0;
			// MinValue marks the time criterion as off.
			DateTime modifiedSince = TimeCheckbox.Checked ? TimeFilterStart(TimeViewFilterHelper()) : DateTime.MinValue;

			ArrayList searchConstraint = new ArrayList();
			foreach (DataRow row in incidents.GetTable().Rows)
			{
				// A null ID in a row reads as 0 and so never matches a criterion that is on; with
				// the time criterion on, an incident with no ModifiedOn is dropped.
				if ((0 != statusID && statusID != ToLong(row["IncidentStatusID"]))
					|| (0 != serviceID && serviceID != ToLong(row["ServiceID"]))
					|| (0 != categoryID && categoryID != ToLong(row["IncidentCategoryID"]))
					|| (0 != groupID && groupID != ToLong(row["GroupID"]))
					|| (0 != assigneeID && assigneeID != ToLong(row["AssigneeID"]))
					|| (DateTime.MinValue != modifiedSince && (row.IsNull("ModifiedOn") || (DateTime)row["ModifiedOn"] < modifiedSince)))
				{
					continue;
				}
				searchConstraint.Add(ToLong(row["IncidentID"]));
			}

			this.ViewState[ViewStateEnum.Available.ToString()] = searchConstraint;
			// The empty text clears the message of an earlier search that found nothing.
			DescriptionLabel.Text = (0 == searchConstraint.Count) ? GetLanguageLabel(LanguageLabelEnum.NoRecordsFountMessageLabel) : "";
			Display(null, null);
		}

		/// <summary>
		/// Fills the assignee list with the members of the chosen group.
		/// </summary>
		private void FillAssigneeDropdownlist()
		{
			AssigneeDropdownlist.Items.Clear();
			long groupID = HelperForGetIDFormDropDownList(GroupDropdownlist);
			// With no group chosen the assignee list stays empty.
			if (0 == groupID)
			{
				return;
			}
			IEntityManager userManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
			FindEntityData findEntityData = new FindEntityData(userManager.CreateEmptyEntity(), userManager.CreateEmptyEntity());
			findEntityData.FindFilter.Add(enumFindEntity.GroupMembers, groupID);
			DropDownListHelper(AssigneeDropdownlist, EntityManagerEnum.UserEntityManager, findEntityData, "UserID", "Name", false, false);
		}

		/// <summary>
		/// The earliest modification time a period of the time list lets through; MinValue for
		/// all time.
		/// </summary>
		private static DateTime TimeFilterStart(TimeViewFilterEnum timeViewFilter)
		{
			DateTime now = DateTime.Now;
			switch (timeViewFilter)
			{
				case TimeViewFilterEnum.Today:
					// Today is the last 24 hours, not since midnight: at 09:00 it starts at 09:00
					// the day before.
					return now.AddDays(-1);
				case TimeViewFilterEnum.Last2Day:
					return now.AddDays(-2);
				case TimeViewFilterEnum.ThisWeek:
					// The week starts on Sunday at midnight, as DayOfWeek counts Sunday as 0: on a
					// Wednesday (3) it goes back 3 days.
					return now.Date.AddDays(-(int)now.DayOfWeek);
				case TimeViewFilterEnum.Last7Day:
					return now.AddDays(-7);
				case TimeViewFilterEnum.ThisMonth:
					// The 1st of the month at midnight: on the 15th it goes back 14 days.
					return now.Date.AddDays(-(now.Day - 1));
				case TimeViewFilterEnum.Last30Day:
					return now.AddDays(-30);
				default:
					return DateTime.MinValue;
			}
		}

		private static long ToLong(object value)
		{
			// DBNull gives 0, the same value that means a criterion is off.
			return (value is DBNull) ? 0 : Convert.ToInt64(value);
		}
	}
}
