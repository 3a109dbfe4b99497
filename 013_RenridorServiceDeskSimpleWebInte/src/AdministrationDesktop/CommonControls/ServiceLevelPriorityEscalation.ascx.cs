using System;
using System.Collections;
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Priority escalation tab of the service level popup (ServiceLevelEdit loads it as
	/// ServiceLevelPriorityEscalation.ascx). Each priority, Planning to Critical, gets the time limit
	/// (hours and minutes of working time) an incident may stay at it before it is raised to the next
	/// one, and who is notified then. On save every priority becomes a row of the service level's
	/// escalation times for each user to notify chosen, or one row without a user when none is.
	/// </summary>
	public class ServiceLevelPriorityEscalation : ControlBase
	{
		protected System.Web.UI.WebControls.Label TimeLimitLabel;
		protected System.Web.UI.WebControls.Label ListboxLabel;
		protected System.Web.UI.WebControls.Repeater PriorityRepeater;

		/// <summary>
		/// One item of the repeater for each priority, in the order of their ids (Planning = 1).
		/// </summary>
		private static readonly LanguageLabelEnum[] PriorityLabels = {
			LanguageLabelEnum.SLAPriorityEscalation_PlanningPriorityLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_LowPriorityLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_MediumPriorityLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_HighPriorityLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_CriticalPriorityLabel_Text };
		private static readonly LanguageLabelEnum[] DefaultHoursLabels = {
			LanguageLabelEnum.SLAPriorityEscalation_PlanningPriorityDefaultHoursLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_LowPriorityDefaultHoursLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_MediumPriorityDefaultHoursLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_HighPriorityDefaultHoursLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_CriticalPriorityDefaultHoursLabel_Text };
		private static readonly LanguageLabelEnum[] DefaultMinutesLabels = {
			LanguageLabelEnum.SLAPriorityEscalation_PlanningPriorityDefaultMinutesLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_LowPriorityDefaultMinutesLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_MediumPriorityDefaultMinutesLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_HighPriorityDefaultMinutesLabel_Text,
			LanguageLabelEnum.SLAPriorityEscalation_CriticalPriorityDefaultMinutesLabel_Text };

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				TimeLimitLabel.Text = GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_TimeLimitLabel_Text);
				ListboxLabel.Text = GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_ListboxLabel_Text);
				PriorityRepeater.DataSource = PriorityLabels;
				PriorityRepeater.DataBind();
				foreach (RepeaterItem item in PriorityRepeater.Items)
				{
					((Label)item.FindControl("PriorityLabel")).Text = GetLanguageLabel(PriorityLabels[item.ItemIndex]);
					((Label)item.FindControl("SeparatorLabel")).Text = GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_SeparatorLabel_Text);
					HoursTextBox(item).Text = GetLanguageLabel(DefaultHoursLabels[item.ItemIndex]);
					MinutesTextBox(item).Text = GetLanguageLabel(DefaultMinutesLabels[item.ItemIndex]);
					ListItemCollection users = UsersListBox(item).Items;
					users.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_ServiceUserListItem_Text), ((long)UsersToNotifyEnum.IncidentOwner).ToString()));
					users.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_CurrentAssigneeListItem_Text), ((long)UsersToNotifyEnum.CurrentAssignee).ToString()));
					users.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.SLAPriorityEscalation_AllMembersAssignedGroupListItem_Text), ((long)UsersToNotifyEnum.MembersOfCurrentGroup).ToString()));
				}
				PopupBase popupBase = (PopupBase)Page;
				if (popupBase.PopupEntity != null)
				{
					Display(popupBase.PopupEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime));
				}
			}
		}

		/// <summary>
		/// Shows the stored time of each priority and selects its users to notify.
		/// </summary>
		private void Display(ArrayList escalationTimeIDs)
		{
			if (0 == escalationTimeIDs.Count)
			{
				return;
			}
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager);
			ServiceLevelPriorityEscalationTimeEntity entity = (ServiceLevelPriorityEscalationTimeEntity)entityManager.FindEntity(escalationTimeIDs);
			foreach (ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow row in entity.ServiceLevel_PriorityEscalationTime)
			{
				if (row.PriorityID < 1 || row.PriorityID > PriorityRepeater.Items.Count)
				{
					continue;
				}
				RepeaterItem item = PriorityRepeater.Items[(int)row.PriorityID - 1];
				HoursTextBox(item).Text = row.HourValue.ToString();
				MinutesTextBox(item).Text = row.MinuteValue.ToString("00");
				ListItem user = UsersListBox(item).Items.FindByValue(row.UserToNotifyID.ToString());
				if (user != null)
				{
					user.Selected = true;
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			InitializeComponent();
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

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;
			ServiceLevelPriorityEscalationTimeEntity entity = (ServiceLevelPriorityEscalationTimeEntity)popupBase.PopupEntity.GetFullChildEntity(
				ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime);
			long id = 0;
			try
			{
				foreach (RepeaterItem item in PriorityRepeater.Items)
				{
					short hours = short.Parse(HoursTextBox(item).Text);
					short minutes = short.Parse(MinutesTextBox(item).Text);
					ArrayList users = new ArrayList();
					foreach (ListItem user in UsersListBox(item).Items)
					{
						if (user.Selected)
						{
							users.Add(long.Parse(user.Value));
						}
					}
					// A time with nobody to notify is kept in a row without a user.
					if (0 == users.Count)
					{
						users.Add(0L);
					}
					foreach (long userID in users)
					{
						entity.AddServiceLevel_PriorityEscalationTimeRow(id++, 0, "", item.ItemIndex + 1, "", userID, "", hours, minutes);
					}
				}
			}
			catch
			{
				popupBase.ClientScriptingManager.AddGlobalScriptCode(MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.MessageWarningLabel),
					GetLanguageLabel(LanguageLabelEnum.ServiceLevelEscalationTimeWarningMessage), MessagePopup.PopupTypeEnum.Standard));
				popupBase.SaveingPopupEntity = false;
			}
		}

		private static TextBox HoursTextBox(RepeaterItem item)
		{
			return (TextBox)item.FindControl("HoursTextBox");
		}

		private static TextBox MinutesTextBox(RepeaterItem item)
		{
			return (TextBox)item.FindControl("MinutesTextBox");
		}

		private static ListBox UsersListBox(RepeaterItem item)
		{
			return (ListBox)item.FindControl("UsersListBox");
		}
	}
}
