using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// The publishing half of the popup: it shows the e-mail of the EmailID parameter and makes
	/// an incident of it from the chosen template for the chosen service user, the way the
	/// scheduler does for incoming mail.
	/// </summary>
	public partial class PublishEmailAsIncidentPopup
	{
		private const string _EmailIDHttpGet = "EmailID";

		private long EmailID
		{
			get
			{
				string strEmailID = Request.QueryString[_EmailIDHttpGet];
				// A missing or empty EmailID gives 0; text that is not a number makes long.Parse
				// throw.
				return (null == strEmailID || 0 == strEmailID.Length) ? 0 : long.Parse(strEmailID);
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The e-mail is read and EmailBodyText set on every request, postbacks included, not
			// only on the first.
			EmailEntity email = FindEmail();
			if (0 == email.Email.Rows.Count)
			{
				// With no e-mail found, the first request fills none of the labels, the template
				// list or the sender match.
				return;
			}
			EmailBodyText = email.Email[0].Body;
			if (!email.Email[0].HTML)
			{
				// A plain-text body is encoded so any markup in it shows as text; only CR LF pairs
				// become line breaks, a lone LF stays.
				EmailBodyText = HttpUtility.HtmlEncode(EmailBodyText).Replace("\r\n", "<br>");
			}

			if (!IsPostBack)
			{
				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_PublishAsIncident);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_PublishAsIncident);
				ServiceUserLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentGeneral_ServiceUserLabel_Text);
				IncidentTemplateLabel.Text = GetLanguageLabel(LanguageLabelEnum.TemplatesIncidentGeneral_TemplateNameLabel_Text);
				EmailTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.SubjectLabel);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.DescriptionLabel);
				EmailDataLabel.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email);
				IncidentDescriptionSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_CreateIncidentBasedOnEmail);
				CreateUserButton.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_CreateNewUser);
				CreateButton.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_CreateIncident);
				CreateAndOpenButton.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Email_CreateAndOpenIncident);
				CreateUserButton.Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/UserEdit.aspx", 0, "") + "return false;";

				EmailTitleTextBox.Text = email.Email[0].Title;

				IEntityManager templateManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
				IEntity templates = templateManager.FindEntity(new FindEntityData(templateManager.CreateEmptyEntity(), templateManager.CreateEmptyEntity()));
				IncidentTemplateDropDownList.DataSource = templates.GetTable();
				IncidentTemplateDropDownList.DataTextField = "IncidentTemplateName";
				IncidentTemplateDropDownList.DataValueField = "IncidentTemplateID";
				IncidentTemplateDropDownList.DataBind();
				// The default template is preselected only when it is in the list; otherwise the
				// list keeps its own first selection.
				ListItem defaultTemplate = IncidentTemplateDropDownList.Items.FindByValue(((long)IncidentTemplateEnum.DefaultIncidentTemplate).ToString());
				if (null != defaultTemplate)
				{
					defaultTemplate.Selected = true;
				}

				// The sender, when he is a user, is the proposed service user.
				ServiceUserFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindUser, "../AdministrationDesktop/UserEdit.aspx", true, false);
				IEntityManager userManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
				foreach (UserDataSet.UsersRow user in ((UserEntity)userManager.FindEntity(new FindEntityData(userManager.CreateEmptyEntity(), userManager.CreateEmptyEntity()))).Users.Rows)
				{
					// The match ignores case, and the first user with that address wins.
					if (0 == string.Compare(user.Email, email.Email[0].FromEmail, true))
					{
						ServiceUserFindSingleEntity.Text = user.Name;
						ServiceUserFindSingleEntity.EntityID = user.UserID;
						break;
					}
				}

				// The attachments are kept for the create click, which adds them to the incident's
				// first history entry.
				ViewState[ViewStateEnum.EmailAttachements.ToString()] = email.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
			}
		}

		private EmailEntity FindEmail()
		{
			IEntityManager emailManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.EmailEntityManager);
			ArrayList keys = new ArrayList();
			keys.Add(EmailID);
			return (EmailEntity)emailManager.FindEntity(keys);
		}

		/// <summary>
		/// Creates the incident (and its first history entry, carrying the e-mail's attachments),
		/// marks the e-mail as published, refreshes the opener and closes; with bOpenIncident the
		/// new incident is opened.
		/// </summary>
		private void CreateIncidentFromEmail(bool bOpenIncident)
		{
			long userID = ServiceUserFindSingleEntity.EntityID;
			long templateID = HelperForGetIDFormDropDownList(IncidentTemplateDropDownList);
			// Without a service user or a template nothing is created and no message is shown.
			if (0 == userID || 0 == templateID)
			{
				return;
			}

			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager templateManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
			ArrayList templateKeys = new ArrayList();
			templateKeys.Add(templateID);
			IncidentTemplateEntity template = (IncidentTemplateEntity)templateManager.FindEntity(templateKeys);
			IncidentTemplateDataSet.IncidentTemplateRow t = template.IncidentTemplate[0];
			EmailEntity email = FindEmail();
			// The description takes the raw body, not the encoded text shown on the page.
			string strDescription = email.Email[0].Body;
			long loggedUserID = businessService.GetIdentificationManager().LoggedUserID;

			IEntityManager incidentManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			IncidentEntity incident = (IncidentEntity)incidentManager.CreateEmptyEntity();
			IncidentHistoryEntity history = (IncidentHistoryEntity)incident.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
			// The title comes from the text box, so an edit made on the page is kept; status,
			// group, assignee and the rest come from the template.
			incident.AddIncidentRow(0, loggedUserID, "", EmailTitleTextBox.Text, userID, "",
				t.IncidentStatusID, t.IncidentStatusName, t.PriorityID, t.PriorityName, t.GroupID, t.GroupName,
				t.AssigneeID, t.AssigneeName, t.ClosureClassificationID, t.ClosureClassificationName,
				t.ServiceLevelID, t.ServiceLevelName, t.IncidentCategoryID, t.IncidentCategoryName,
				t.IncidentOriginID, t.IncidentOriginName, t.BusinessUnitID, t.BusinessUnitName,
				t.ServiceID, t.ServiceName, t.SLAID, t.SLAName, strDescription, "", "", DateTime.Now, DateTime.Now);
			history.AddIncidentHistoryRow(0, 0, loggedUserID, EmailTitleTextBox.Text, userID,
				t.IncidentStatusID, t.PriorityID, t.GroupID, t.AssigneeID, t.ClosureClassificationID, 0,
				t.IncidentCategoryID, t.IncidentOriginID, t.BusinessUnitID, t.ServiceID, 0, strDescription, "");
			ArrayList attachments = history.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
			ArrayList emailAttachments = (ArrayList)ViewState[ViewStateEnum.EmailAttachements.ToString()];
			// Null when view state holds no attachment list; the incident is then created without
			// attachments.
			if (null != emailAttachments)
			{
				attachments.AddRange(emailAttachments);
			}

			ArrayList incidentKeys = incidentManager.CreateEntity(incident);
			EntityErrorMessage errorMessage = incidentManager.GetLastError();
			// On an error, or without a key for the new incident, the message is shown and the
			// e-mail stays unpublished.
			if (0 != errorMessage.Messages.Count || 0 == incidentKeys.Count)
			{
				ClientScriptingManager.AddGlobalScriptCode(Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.BuildShowPopup(
					GetLanguageLabel(LanguageLabelEnum.ErrorDetailLabel),
					Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.GenerateMessage(errorMessage),
					Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.PopupTypeEnum.Standard));
				return;
			}

			// The queue reads an e-mail's status from the record of its receipt.
			IEntityManager receivedManager = businessService.CreateEntityManager(EntityManagerEnum.ReceivedEmailEntityManager);
			ReceivedEmailEntity received = (ReceivedEmailEntity)receivedManager.CreateEmptyEntity();
			ReceivedEmailEntity mask = (ReceivedEmailEntity)receivedManager.CreateEmptyEntity();
			// The mask row marks MessageID as the field to match, so every receipt of that message
			// is updated.
			received.AddReceivedEmailRow(email.Email[0].MessageID);
			mask.AddReceivedEmailRow("true");
			received = (ReceivedEmailEntity)receivedManager.FindEntity(new FindEntityData(received, mask));
			foreach (ReceivedEmailDataSet.ReceivedEmailRow row in received.ReceivedEmail.Rows)
			{
				row.EmailStatusID = (long)EmailStatusEnum.IncidentCreated;
				// The first key of the created incident is its ID.
				row.IncidentID = (long)incidentKeys[0];
				row.ServiceUserID = userID;
			}
			receivedManager.UpdateEntity(received);

			RefreshParent();
			if (bOpenIncident)
			{
				JavascriptHelper.BuildScriptingBlock(IncidentEdit.BuildShowPopupScript((long)incidentKeys[0], 0, 0));
			}
			// closed in the page's own script, with the refresh of the queue that opened it
			ClientScriptingManager.AddGlobalScriptCode(JavascriptHelper.BuildCloseBrowserWindowScript());
		}
	}
}
