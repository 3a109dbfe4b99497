/*
 * Builds and sends notification emails for a service desk, using option rows read through an
 * entity manager to decide whether mail is enabled and to find the sender address, SMTP server and
 * port. Two public methods mail a single user their login details directly. Incident notifications
 * run in two phases: AddIncidentUpdateNotification and AddIncidentPropagationNotification resolve
 * recipients and record, per trimmed address, which rule codes apply in the shared _objEmails
 * table. SendNotifications then picks at most two messages per address from those codes, builds
 * each subject and body from the incident and its history, sends them and clears the table.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Net.Mail;
using System.Web;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.PLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    public class EmailNotifier : IEmailNotifier
	{
        /// <summary>
        /// Rule code used for priority-escalation entries. It is stored in the same per-address
        /// lists as NotificationRuleEntityEnum values and selects the priority subject and body in
        /// the Construct methods.
        /// </summary>
        private const long _propagationRuleValue      = -1;

        /// <summary>
        /// Maps each trimmed email address to an ArrayList of boxed long rule codes. The Add*
        /// methods fill it, and SendNotifications reads it and clears it only when sending is
        /// enabled. Lookups use Contains with long values, so every code stored here must be boxed
        /// as long or it will not match.
        /// </summary>
        private Hashtable        _objEmails;
        /// <summary>
        /// Creates the sender for a given server and port each time mail goes out; injected so the
        /// transport can be replaced.
        /// </summary>
        private IEmailSenderFactory _emailSenderFactory;

        /// <summary>
        /// Chains to the factory constructor with the default email sender factory.
        /// </summary>
        public EmailNotifier():this(new DefaultEmailSenderFactory()){}

        /// <summary>
        /// Starts with an empty recipient table; the factory is kept as given.
        /// </summary>
        public EmailNotifier(IEmailSenderFactory emailSenderFactory)
        {
            _objEmails = new Hashtable();
            _emailSenderFactory = emailSenderFactory;
        }

        /// <summary>
        /// Mails a newly registered user their user name and password, formatted in that user's
        /// language, but only when the EnableSendingEmails option is "true" (compared
        /// case-insensitively).
        /// </summary>
        public void SendNewUserRegisteredNotification(string strEmail, string strUserName, string strPassword)
        {
            // The language reader is resolved from the user name, so every label in the mail uses
            // that user's language.
            ILanguageManager languageMgr =  BusinessFactory.CreateService().GetLanguageManager();

            LanguageReader langReader =  languageMgr.ReadLanguage(languageMgr.GetUserLanguage(strUserName));

            // Application name label, reused as {0} and {4} in the body and as {0} in the subject.
            string appName = langReader.Get(LanguageLabelEnum.AN_0033);

            // A blank or whitespace-only address ends the call before any option lookup. A null
            // address throws on Trim.
            if (strEmail.Trim().Length == 0)
            {
                return;
            }

            IEntityManager optionEntityMgr = InternalFactory.CreateEntityManager(
                EntityManagerEnum.OptionsEntityManager);

            //Constructing the object retrieval conditions for EmailNotificationEnabled
            OptionsEntity request = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            // The request row carries the option ID to look up; the condition row selects the
            // default option group.
            request.AddOptionsRow((long)OptionsEntityEnum.EnableSendingEmails, "","");

            OptionsEntity requestCond = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            requestCond.AddOptionsRow((long) ConfigEntityEnum.DefaultGroup, "","");

            FindEntityData requestCondToPass = new FindEntityData(request, requestCond);

            OptionsEntity response = (OptionsEntity)optionEntityMgr.FindEntity(
                requestCondToPass);

            // The value is taken from the last returned row. An empty result makes the index -1
            // and throws, and any value other than "true" skips the mail silently.
            int num = response.Options.Count - 1;

            // Checking if email notification is enabled
            if (response.Options[num].OptionValue.ToLower() == "true")
            {
                string line = "----------------------------------------------------------------------------\r\n";
                // EmailMessage is used as a value type filled field by field; C# only lets the
                // local be passed on once all its fields are assigned, so every field must be set
                // below.
                EmailMessage msg;

                // The label is followed by " {0}" and formatted with the application name.
                msg.Subject = string.Format(langReader.Get(LanguageLabelEnum.AN_0118) + " {0}", appName);

                StringBuilder msgBody = new StringBuilder();

                msgBody.Append(line);
                // Label texts pass through string.Format with the template, so any brace in a
                // label is read as a placeholder. Placeholders map to: {0} app name, {1}
                // application URL, {2} user name, {3} password, {4} app name.
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0119) + " {0}.\n");
                msgBody.Append(line);
                msgBody.Append("\n");
                msgBody.Append("{1}\n\n");
                msgBody.Append("============================= " + langReader.Get(LanguageLabelEnum.AN_0123) + " ================================\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0121) + " {2}\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0122) + " {3}\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0128) + " {4}.\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0127));

                // ApplicationUrl is a property that queries options on each read, so this adds one
                // more options lookup.
                msg.Body = string.Format(
                    msgBody.ToString(),
                    appName,
                    ApplicationUrl,
                    strUserName, 
                    strPassword, 
                    appName
                    );

                msg.ToAddress = strEmail;

                ((OptionDataSet)request).Options[0].OptionID = (long)OptionsEntityEnum.SenderEmailAddress;             

                // The same request entity is reused by changing the option ID of its only row to
                // SenderEmailAddress; the default-group condition is kept.
                requestCondToPass = new FindEntityData(request, requestCond);

                response = (OptionsEntity)(optionEntityMgr.FindEntity(requestCondToPass));

                num = response.Options.Count - 1;

                // As with the enable flag, the last returned row wins.
                msg.FromAddress = response.Options[num].OptionValue;

                ArrayList searchInfoList = new ArrayList();
                searchInfoList.Add((long)OptionsEntityEnum.OutgoingEmailServer);
                // Server and port are looked up with a plain list of option IDs rather than the
                // request/condition pair, so no group condition is applied to them.
                response = (OptionsEntity)(optionEntityMgr.FindEntity(searchInfoList));

                num = response.Options.Count - 1;
                string mailServer = response.Options[num].OptionValue;

                searchInfoList = new ArrayList();
                searchInfoList.Add((long)OptionsEntityEnum.OutgoingEmailServerPortNumber);
                response = (OptionsEntity)(optionEntityMgr.FindEntity(searchInfoList));

                num = response.Options.Count - 1;
                // The port text is trimmed and parsed; non-numeric text throws FormatException and
                // no mail is sent.
                int mailServerPort = int.Parse(response.Options[num].OptionValue.Trim());

                // A new sender is created for this single message and sent immediately.
                IEmailSender emailSender = _emailSenderFactory.CreateEmailSender(mailServer, mailServerPort);

                emailSender.AddMessage(msg);

                emailSender.SendEmails();
            }
        }





        /// <summary>
        /// This function will send an email with user id and password
        /// details
        /// the new user specified his email with password will be sent
        /// to his/her email
        /// </summary>
        public void SendNewLogin(string strEmail, string strUsername, string strNewPassword)
        {
            // Same flow as SendNewUserRegisteredNotification, but with a different subject and a
            // body that announces a new password; the language comes from the user name.
            ILanguageManager languageMgr = BusinessFactory.CreateService().GetLanguageManager();

            LanguageReader langReader = languageMgr.ReadLanguage(languageMgr.GetUserLanguage(strUsername));

            string appName = langReader.Get(LanguageLabelEnum.AN_0033);

            // Blank address returns before reading any options; null throws on Trim.
            if(strEmail.Trim().Length == 0)
            {
                return;
            }

            IEntityManager optionEntityMgr = InternalFactory.CreateEntityManager(
                EntityManagerEnum.OptionsEntityManager);

            //Constructing the object retrieval conditions for EmailNotificationEnabled
            OptionsEntity request = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            request.AddOptionsRow((long)OptionsEntityEnum.EnableSendingEmails, "","");

            OptionsEntity requestCond = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            requestCond.AddOptionsRow((long) ConfigEntityEnum.DefaultGroup, "","");

            FindEntityData requestCondToPass = new FindEntityData(request, requestCond);

            OptionsEntity response = (OptionsEntity)optionEntityMgr.FindEntity(
                requestCondToPass);

            // Last row decides; no rows throws, and anything other than "true" sends nothing.
            int num = response.Options.Count - 1;

            // Checking if email notification is enabled
            if(response.Options[num].OptionValue.ToLower() == "true")
            {
                string line = "----------------------------------------------------------------------------\r\n";
                EmailMessage msg;

                // Unlike the registration mail, the subject label itself must hold the {0}
                // placeholder for the application name to appear.
                msg.Subject = string.Format(langReader.Get(LanguageLabelEnum.AN_0129), appName);

                StringBuilder msgBody = new StringBuilder();

                msgBody.Append(line);
                // The template below uses only {1} (URL), {3} (new password) and {5} (app name)
                // from the six format arguments.
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0130)+ "\n");                                    
                msgBody.Append(line);
                msgBody.Append("\n");
                msgBody.Append("{1}\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0131) + " {3}\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0132) + "\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0128) + " {5}.\n\n");
                msgBody.Append(langReader.Get(LanguageLabelEnum.AN_0127));

                // Six arguments are supplied so the highest index used, {5}, is in range.
                msg.Body = string.Format(
                    msgBody.ToString(),
                    appName,
                    ApplicationUrl,
                    strUsername,
                    strNewPassword,
                    appName,
                    appName
                    );

                msg.ToAddress = strEmail;

                ((OptionDataSet)request).Options[0].OptionID = (long)OptionsEntityEnum.SenderEmailAddress;

                // Reuses the request entity with its row's option ID switched to the sender
                // address.
                requestCondToPass = new FindEntityData(request, requestCond);

                response = (OptionsEntity)(optionEntityMgr.FindEntity(requestCondToPass));

                num = response.Options.Count - 1;

                msg.FromAddress = response.Options[num].OptionValue;

                ArrayList searchInfoList = new ArrayList();
                searchInfoList.Add((long)OptionsEntityEnum.OutgoingEmailServer);
                response = (OptionsEntity)(optionEntityMgr.FindEntity(searchInfoList));

                num = response.Options.Count - 1;
                string mailServer = response.Options[num].OptionValue;

                searchInfoList = new ArrayList();
                searchInfoList.Add((long)OptionsEntityEnum.OutgoingEmailServerPortNumber);
                response = (OptionsEntity)(optionEntityMgr.FindEntity(searchInfoList));

                num = response.Options.Count - 1;
                // Port text must parse as an int after trimming, or FormatException is thrown
                // before sending.
                int mailServerPort = int.Parse(response.Options[num].OptionValue.Trim());

                IEmailSender emailSender = _emailSenderFactory.CreateEmailSender(mailServer, mailServerPort);

                emailSender.AddMessage(msg);

                emailSender.SendEmails();
            }
        }

        /// <summary>
        /// Records recipients for one incident change. It reads the service level's
        /// notification-rule rows for this rule and adds each listed recipient kind under the rule
        /// code. The group row gets special handling, so an assigned incident goes to its assignee
        /// rather than the whole group.
        /// </summary>
        public void AddIncidentUpdateNotification(NotificationRuleEntityEnum notificationRule, IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID)
        {
            long lSLAID = objIncidentEntityRow.ServiceLevelID;
            // The enum is cast to int and then widened, so the stored code is the enum's numeric
            // value.
            long lUserType = (int)notificationRule;

            IEntityManager notifyentityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager);

            //Constructing the object retrieval conditions for OperationType
            ServiceLevelNotificationRuleUserEntity notifyreq = (ServiceLevelNotificationRuleUserEntity)notifyentityMgr.CreateEmptyEntity();
            ServiceLevelNotificationRuleUserEntity notifyreqCond = (ServiceLevelNotificationRuleUserEntity)notifyentityMgr.CreateEmptyEntity();

            // Request row: rule code and the incident's service level are the values to match.
            notifyreq.AddServiceLevel_NotificationRule_UserToNotifyRow(0, lUserType, ""
                , lSLAID, "", 0, "" );

            notifyreqCond.AddServiceLevel_NotificationRule_UserToNotifyRow(0, (long)NotificationRuleEntityEnum.IncidentCreated
                , "false", (long)NotificationRuleEntityEnum.IncidentCreated, "false", 0, "false" );

            FindEntityData notifyreqCondToPass = new FindEntityData(notifyreq, notifyreqCond);

            ServiceLevelNotificationRuleUserEntity notifyresponse = (ServiceLevelNotificationRuleUserEntity)(notifyentityMgr.FindEntity(notifyreqCondToPass));
            ArrayList userArray = new ArrayList();
            IEntityManager userEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.UserEntityManager);

            bool bAssignedToNotified = false;
            // First pass only detects whether the current assignee is already a configured
            // recipient; the second pass depends on this flag.
            foreach(ServiceLevelNotificationRuleUserDataSet.ServiceLevel_NotificationRule_UserToNotifyRow objRow in notifyresponse.ServiceLevel_NotificationRule_UserToNotify)
            {
                if ((long)UsersToNotifyEnum.CurrentAssignee == objRow.UserToNotifyID)
                {
                    bAssignedToNotified = true;
                }
            }


            foreach(ServiceLevelNotificationRuleUserDataSet.ServiceLevel_NotificationRule_UserToNotifyRow objRow in notifyresponse.ServiceLevel_NotificationRule_UserToNotify)
            {
                // Example: rows {MembersOfCurrentGroup} with AssigneeID 42 notify only user 42.
                // Rows {CurrentAssignee, MembersOfCurrentGroup} fall to the else branch for the
                // group row and notify both assignee and group. Repeat adds for the same address
                // and rule are dropped by AddRecipientsToList.
                if((long)UsersToNotifyEnum.MembersOfCurrentGroup == objRow.UserToNotifyID && false == bAssignedToNotified )
                {
                    // AssigneeID 0 means no assignee, so the group members are notified instead.
                    if (0 == objIncidentEntityRow.AssigneeID)
                    {
                        AddRecipientsBasedOnUserToNotifyID(
                            (int)notificationRule,
                            objRow.UserToNotifyID,
                            objIncidentEntityRow,
                            incidentID);
                    }
                    else
                    {
                        AddRecipientsBasedOnUserToNotifyID(
                            (int)notificationRule,
                            (long)UsersToNotifyEnum.CurrentAssignee,
                            objIncidentEntityRow,
                            incidentID);
                    }
                }
                else
                {
                    AddRecipientsBasedOnUserToNotifyID(
                        (int)notificationRule,
                        objRow.UserToNotifyID,
                        objIncidentEntityRow,
                        incidentID);
                }
            }           

        }//end function AddIncidentUpdateNotification

        /// <summary>
        /// Sends the messages queued by the Add* methods. It first checks EnableSendingEmails, then
        /// reads sender, server and port in that order by rewriting the one request row's option
        /// ID. For each address it builds at most one message from the rule priority list and one
        /// from the second list, or exactly one when the address only has IncidentUpdated.
        /// </summary>
        public void SendNotifications(IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID)
        {


            IEntityManager optionEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

            //Constructing the object retrieval conditions for EmailNotificationEnabled
            OptionsEntity request = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            request.AddOptionsRow((long)OptionsEntityEnum.EnableSendingEmails,"","");

            OptionsEntity requestCond = (OptionsEntity)optionEntityMgr.CreateEmptyEntity();
            requestCond.AddOptionsRow((long)ConfigEntityEnum.DefaultGroup,"","");

            FindEntityData requestCondToPass = new FindEntityData(request, requestCond);

            OptionsEntity response = (OptionsEntity)optionEntityMgr.FindEntity(requestCondToPass);

            // Last row decides; when sending is disabled nothing is sent and _objEmails keeps its
            // entries for a later call.
            int num = response.Options.Count-1;

            // Checking if email notification is enabled
            if(response.Options[num].OptionValue.ToLower() == "true")
            {
                ((OptionDataSet)request).Options[0].OptionID = (long) OptionsEntityEnum.SenderEmailAddress;

                // Here all three lookups go through the request/condition pair, so the
                // default-group condition applies to server and port too.
                requestCondToPass = new FindEntityData(request, requestCond);

                response = (OptionsEntity)(optionEntityMgr.FindEntity(requestCondToPass));

                num = response.Options.Count - 1;

                string strSenderEmail = response.Options[num].OptionValue;   

                ((OptionDataSet)request).Options[0].OptionID = (long) OptionsEntityEnum.OutgoingEmailServer;

                requestCondToPass = new FindEntityData(request, requestCond);


                response = (OptionsEntity)(optionEntityMgr.FindEntity(requestCondToPass));

                num = response.Options.Count - 1;

                string mailServer = response.Options[num].OptionValue;

                ((OptionDataSet)request).Options[0].OptionID = (long) OptionsEntityEnum.OutgoingEmailServerPortNumber;

                requestCondToPass = new FindEntityData(request, requestCond);

                response = (OptionsEntity)(optionEntityMgr.FindEntity(requestCondToPass));

                num = response.Options.Count - 1;

                // Non-numeric port text throws before any message is built and before the table is
                // cleared.
                int mailServerPort = int.Parse(response.Options[num].OptionValue.Trim());

                IEmailSender emailSender = _emailSenderFactory.CreateEmailSender(mailServer, mailServerPort);

                foreach(string key in _objEmails.Keys)
                {
                    // Codes were stored as boxed longs, so Contains below compares them with the
                    // long values in the arrays.
                    ArrayList types = (ArrayList)_objEmails[key];

                    // Order is the priority: the first code present wins and later ones are
                    // skipped for this address.
                    long [] notificationRulePriority = {
                                                           (long)NotificationRuleEntityEnum.IncidentCreated,
                                                           (long)NotificationRuleEntityEnum.IncidentPersonReassagnied,
                                                           (long)NotificationRuleEntityEnum.IncidentGroupReassagnied,
                                                           _propagationRuleValue
                                                       };

                    // Searched in the listed order against the same per-address code list; the
                    // first value present produces a second message.
                    long[] userToNotifyIDPriority = { 9, 8, 5, 4, 7, 6 };

                    /////////////////////////////////////////////////////////////////
                    // Check to see if type only contains a single NotificationRule
                    // of UpdateAdded.  If it does, only send one email
                    /////////////////////////////////////////////////////////////////
                    if (types.Contains((long)NotificationRuleEntityEnum.IncidentUpdated) && types.Count == 1)
                    {
                        // Example: codes [IncidentUpdated] send one update mail. Codes
                        // [IncidentUpdated, IncidentCreated] take the else branch, and the first
                        // loop sends only the created mail.
                        EmailMessage objMessage1;
                        objMessage1 = ConstructNotificationMessage(
                            (long)NotificationRuleEntityEnum.IncidentUpdated,
                            objIncidentEntityRow,
                            incidentID, key, strSenderEmail);
                        emailSender.AddMessage(objMessage1);

                    }
                    else
                    {
                        // At most one message per address from this loop because of the break.
                        foreach (long lNotificationRulePriority in notificationRulePriority)
                        {
                            if (types.Contains(lNotificationRulePriority))
                            {
                                EmailMessage objNotificationMessage;
                                objNotificationMessage = ConstructNotificationMessage(
                                    lNotificationRulePriority,
                                    objIncidentEntityRow,
                                    incidentID, key, strSenderEmail);
                                emailSender.AddMessage(objNotificationMessage);
                                break;
                            }
                        }

                        // Any value found here is passed as the rule to
                        // ConstructNotificationMessage. None of these values is among the rule
                        // codes the Construct methods test for, so the message gets the status
                        // subject and body.
                        foreach (long lUserToNotifyIDPriority in userToNotifyIDPriority)
                        {
                            if (types.Contains(lUserToNotifyIDPriority))
                            {
                                EmailMessage objUserNotificationMessage;
                                objUserNotificationMessage = ConstructNotificationMessage(
                                    lUserToNotifyIDPriority,
                                    objIncidentEntityRow,
                                    incidentID, key, strSenderEmail);
                                emailSender.AddMessage(objUserNotificationMessage);
                                break;
                            }
                        }

                    }


                }

                // Cleared before sending, so if SendEmails throws, the queued recipients are
                // already gone.
                _objEmails.Clear();

                emailSender.SendEmails();

            }
        }//end function SendNotifications

        // Adds incidents to Array List which requires propagation notification to be sent
        public void AddIncidentPropagationNotification(long newPriority, IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID)
        {
            IEntityManager slaEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager);

            ServiceLevelPriorityEscalationTimeEntity req = (ServiceLevelPriorityEscalationTimeEntity)slaEntityMgr.CreateEmptyEntity();
            ServiceLevelPriorityEscalationTimeEntity reqCond = (ServiceLevelPriorityEscalationTimeEntity)slaEntityMgr.CreateEmptyEntity();

            // Only the service level and newPriority - 1 are filled as match values; the other
            // columns are left at zero or empty.
            req.AddServiceLevel_PriorityEscalationTimeRow(0,
                objIncidentEntityRow.ServiceLevelID, ""
                , newPriority - 1, ""
                , 0, "",
                0, 0);

            reqCond.AddServiceLevel_PriorityEscalationTimeRow(0, 1
                , "false", (long)NotificationRuleEntityEnum.IncidentCreated, "false", 0, "false",0,0);

            FindEntityData req3CondToPass = new FindEntityData(req, reqCond);

            ServiceLevelPriorityEscalationTimeEntity res = (ServiceLevelPriorityEscalationTimeEntity)
                (slaEntityMgr.FindEntity(req3CondToPass));


            bool bAssignedToNotified = false;
            // First pass sets the flag when the current assignee is configured, which changes how
            // the group row is treated below.
            foreach(ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow objRow in res.ServiceLevel_PriorityEscalationTime)
            {
                if ((long)UsersToNotifyEnum.CurrentAssignee == objRow.UserToNotifyID)
                {
                    bAssignedToNotified = true;
                }
            }



            foreach(ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow objRow in res.ServiceLevel_PriorityEscalationTime)
            {
                // Group row without a configured assignee: unassigned incidents (AssigneeID 0)
                // notify the group, and assigned ones notify the assignee only.
                if((long)UsersToNotifyEnum.MembersOfCurrentGroup == objRow.UserToNotifyID && false == bAssignedToNotified )
                {
                    if (0 == objIncidentEntityRow.AssigneeID)
                    {
                        AddRecipientsBasedOnUserToNotifyID(
                            _propagationRuleValue,
                            objRow.UserToNotifyID,
                            objIncidentEntityRow,
                            incidentID);
                    }
                    else
                    {
                        AddRecipientsBasedOnUserToNotifyID(
                            _propagationRuleValue,
                            (long)UsersToNotifyEnum.CurrentAssignee,
                            objIncidentEntityRow,
                            incidentID);
                    }

                }
                else
                {
                    AddRecipientsBasedOnUserToNotifyID(
                        _propagationRuleValue,
                        objRow.UserToNotifyID,
                        objIncidentEntityRow,
                        incidentID);
                }

            }           

        }//end function AddIncidentPropagationNotification

        /// <summary>
        /// Adds the rule code to each address of every user row that is Active and has
        /// ReceiveEmails set. An Email field such as "a@x; b@y" is split on ';' and each part
        /// trimmed, giving keys "a@x" and "b@y". Empty parts, such as after a trailing ';', become
        /// an empty-string key.
        /// </summary>
        private void AddRecipientsToList(long notificationRule, UserEntity objUserEntity)
        {
            foreach(UserDataSet.UsersRow objUserRow in objUserEntity.Users)
            {
                if ( (objUserRow.Active) && (objUserRow.ReceiveEmails) )
                {
                    string strEmailAddress = objUserRow.Email;
                    string[] emailList = strEmailAddress.Split(';');
                    foreach (string email in emailList)
                    {
                        ArrayList types;
                        // A missing key gets a fresh list; an existing list is extended in place.
                        if (_objEmails[email.Trim()] == null)
                        {
                            types = new ArrayList();
                        }
                        else
                        {
                            types = (ArrayList)_objEmails[email.Trim()];
                        }

                        // Keeps each code at most once per address even when several rows or users
                        // add it.
                        if (!types.Contains(notificationRule))
                        {
                            types.Add(notificationRule);
                        }
                        _objEmails[email.Trim()] = types;
                    }

                }
            }
        }

        /// <summary>
        /// Turns one recipient-kind ID into user lookups and feeds the found users to
        /// AddRecipientsToList. IDs not matched by any case add nothing.
        /// </summary>
        private void AddRecipientsBasedOnUserToNotifyID(
            long notificationRule,
            long userToNotifyID,
            IncidentDataSet.IncidentRow objIncidentEntityRow,
            long incidentID)
        {
            ArrayList alSearchInfo = new ArrayList();

            IEntityManager userEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.UserEntityManager);

            switch (userToNotifyID)
            {
                case (long)UsersToNotifyEnum.IncidentOwner:
                    alSearchInfo.Clear();
                    // The incident owner is the service user and is added with no null or zero
                    // check.
                    alSearchInfo.Add(objIncidentEntityRow.ServiceUserID);
                    UserEntity objServiceUserEntity = (UserEntity)(userEntityMgr.FindEntity(alSearchInfo));
                    AddRecipientsToList( notificationRule, objServiceUserEntity );
                    break;

                case (long)UsersToNotifyEnum.CurrentAssignee:
                    // Skipped when the assignee column is null or holds 0.
                    if (!(objIncidentEntityRow.IsAssigneeNull())
                        && 0 != objIncidentEntityRow.AssigneeID)
                    {
                        alSearchInfo.Clear();
                        alSearchInfo.Add(objIncidentEntityRow.AssigneeID);
                        UserEntity objAssignedUserEntity = (UserEntity)(userEntityMgr.FindEntity(alSearchInfo));
                        AddRecipientsToList(notificationRule, objAssignedUserEntity);
                    }
                    break;

                case (long)UsersToNotifyEnum.OldAssignee:
                    {
                        IEntityManager incidentHistoryEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

                        // Constructing the object retrieval conditions for ModifiedOn
                        IncidentHistoryEntity incidentHistoryReq = (IncidentHistoryEntity)incidentHistoryEntityMgr.CreateEmptyEntity();
                        IncidentHistoryEntity incidentHistoryReqCond = (IncidentHistoryEntity)incidentHistoryEntityMgr.CreateEmptyEntity();
                        // Fetches this incident's history of the logging type, newest first by
                        // ModifiedOn, limited to two rows.
                        incidentHistoryReq.AddIncidentHistoryRow(incidentID);
                        incidentHistoryReqCond.AddIncidentHistoryRow((long)HistoryTypeEntityEnum.Logging);
                        FindEntityData objReqToPass = new FindEntityData(incidentHistoryReq, incidentHistoryReqCond);
                        Hashtable data = new Hashtable();
                        data.Add("ModifiedOn", enumOrderBy.Desc);
                        objReqToPass.FindFilter.Add(enumFindEntity.OrderBy, data);
                        objReqToPass.FindFilter.Add(enumFindEntity.NewestNEntity, 2);

                        IncidentHistoryEntity objIncidentHistoryEntity = (IncidentHistoryEntity)(incidentHistoryEntityMgr.FindEntity(objReqToPass));

                        // Row 1 is the entry before the newest one; its assignee is used only when
                        // at least two rows exist and that assignee is set and non-zero.
                        if (objIncidentHistoryEntity.IncidentHistory.Count > 1 &&
                            !(objIncidentHistoryEntity.IncidentHistory[1].IsAssigneeNull()) &&
                            objIncidentHistoryEntity.IncidentHistory[1].AssigneeID != 0)
                        {
                            alSearchInfo.Clear();
                            alSearchInfo.Add(objIncidentHistoryEntity.IncidentHistory[1].AssigneeID);
                            UserEntity objLastAssignedUserEntity = (UserEntity)(userEntityMgr.FindEntity(alSearchInfo));
                            AddRecipientsToList(notificationRule, objLastAssignedUserEntity);
                        }
                    }
                    break;
                case (long)UsersToNotifyEnum.MembersOfCurrentGroup:
                    IEntityManager grpManager = InternalFactory.CreateEntityManager(
                            EntityManagerEnum.GroupEntityManager);

                    ArrayList alManger = new ArrayList();
                    alManger.Add(objIncidentEntityRow.GroupID);

                    GroupEntity groupEntity  = (GroupEntity)grpManager.FindEntity(alManger);

                    // Member user IDs come from the group's child entities and are fetched in a
                    // single user lookup.
                    ArrayList alUsers = groupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

                    UserEntity objUsrEntity =(UserEntity) (userEntityMgr.FindEntity(alUsers));
                    AddRecipientsToList( notificationRule, objUsrEntity );

                    break;
            }//end switch

        }

        /// <summary>
        /// Combines subject and body for one recipient; the language is that of the incident's
        /// service user, not the recipient.
        /// </summary>
        private EmailMessage ConstructNotificationMessage(long notificationRule, IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID, string eMail, string senderEmail)
        {
            string strMessageSubject = ConstructNotificationSubject(notificationRule, objIncidentEntityRow, incidentID);

            string strMessageBody = ConstructNotificationBody(notificationRule, objIncidentEntityRow, incidentID);

            EmailMessage objMessage;
            objMessage.Subject = strMessageSubject;
            objMessage.Body = strMessageBody;
            objMessage.ToAddress = eMail;
            objMessage.FromAddress = senderEmail;

            return objMessage;
        }

        /// <summary>
        /// Picks the subject by rule code. Every code not tested explicitly falls to the last
        /// branch and shows the status name.
        /// </summary>
        private string ConstructNotificationSubject(long notificationRule, IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID)
        {
            ILanguageManager languageMgr =  BusinessFactory.CreateService().GetLanguageManager();

            LanguageReader langReader =  languageMgr.ReadLanguage(languageMgr.GetUserLanguage(objIncidentEntityRow.ServiceUserID));

            // Example: incidentID 57 gives "[ID: 57]".
            string strIncidentID = "[ID: " + incidentID + "]";

            if(notificationRule == (long)NotificationRuleEntityEnum.IncidentCreated)
            {
                return (langReader.Get(LanguageLabelEnum.AN_0134) + " " + strIncidentID);
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentPersonReassagnied)
            {
                return (langReader.Get(LanguageLabelEnum.AN_0135) + " " + strIncidentID);
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentGroupReassagnied)
            {
                return (langReader.Get(LanguageLabelEnum.AN_0136) + " " + strIncidentID);
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentUpdated)
            {
                // For updates, the label must contain {0} for the ID to appear.
                return string.Format(langReader.Get(LanguageLabelEnum.AN_0137), strIncidentID);
            }
            else if( notificationRule == _propagationRuleValue)
            {
                // The label supplies {0} for the ID tag, and " {1}" appends the priority name.
                return string.Format(langReader.Get(LanguageLabelEnum.AN_0138) + " {1}",
                    strIncidentID, objIncidentEntityRow.PriorityName);
            }
            else // notificationRule == NowStatus
            {
                return string.Format(langReader.Get(LanguageLabelEnum.AN_0139) + " {1}",
                    strIncidentID, objIncidentEntityRow.IncidentStatusName);
            }

        }

        /// <summary>
        /// Body starts with a rule-specific line, the application URL and the decoded title. It
        /// then walks the full logging history, newest first, printing author, time, description,
        /// resolution and attachment download links for each qualifying entry.
        /// </summary>
        private string ConstructNotificationBody(long notificationRule, IncidentDataSet.IncidentRow objIncidentEntityRow, long incidentID)
        {
            ILanguageManager languageMgr =  BusinessFactory.CreateService().GetLanguageManager();

            LanguageReader langReader =  languageMgr.ReadLanguage(languageMgr.GetUserLanguage(objIncidentEntityRow.ServiceUserID));

            StringBuilder strMessageBody = new StringBuilder();

            string appName = langReader.Get(LanguageLabelEnum.AN_0033);
            
            string line = "----- " + langReader.Get(LanguageLabelEnum.AN_0140) + " -----\r\n";

            IEntityManager incidentHistoryEntityMgr = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

            // Constructing the object retrieval conditions for ModifiedOn
            IncidentHistoryEntity incidentHistoryReq = (IncidentHistoryEntity)incidentHistoryEntityMgr.CreateEmptyEntity();
            IncidentHistoryEntity incidentHistoryReqCond = (IncidentHistoryEntity)incidentHistoryEntityMgr.CreateEmptyEntity();
            incidentHistoryReq.AddIncidentHistoryRow(incidentID);
            incidentHistoryReqCond.AddIncidentHistoryRow((long)HistoryTypeEntityEnum.Logging);
            // Unlike the old-assignee lookup, no row limit is set, so every logging entry of the
            // incident is read.
            FindEntityData objReqToPass = new FindEntityData(incidentHistoryReq, incidentHistoryReqCond);
            Hashtable data = new Hashtable();
            data.Add("ModifiedOn", enumOrderBy.Desc);
            objReqToPass.FindFilter.Add(enumFindEntity.OrderBy, data);

            IncidentHistoryEntity objIncidentHistoryEntity = (IncidentHistoryEntity)
                incidentHistoryEntityMgr.FindEntity(objReqToPass);

            string  strTitle = HtmlTagConverter.HtmlDecode(objIncidentEntityRow.Title);

            if (notificationRule == (long)NotificationRuleEntityEnum.IncidentCreated)
            {
                // The created-incident label receives the application name for both {0} and {1}.
                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0141) + "\r\n",
                    appName,
                    appName));
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentPersonReassagnied)
            {
                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0142) + "\r\n",
                    appName));
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentGroupReassagnied)
            {
                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0143) + "\r\n",
                    appName));
            }
            else if( notificationRule == (long)NotificationRuleEntityEnum.IncidentUpdated)
            {
                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0144) + "\r\n",
                    appName));
            }
            else if( notificationRule == _propagationRuleValue)
            {
                // The priority name is {0} and the application name {1}.
                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0145) + "\r\n",
                    objIncidentEntityRow.PriorityName,
                    appName));
            }
            else // notificationRule == NewStatus
            {

                strMessageBody.Append(
                    string.Format(langReader.Get(LanguageLabelEnum.AN_0146) + "\r\n",
                    objIncidentEntityRow.IncidentStatusName,
                    appName));
            }

            strMessageBody.Append("\r\n");
            // ApplicationUrl is read again here and once per attachment below, each read being a
            // fresh options lookup.
            strMessageBody.Append( ApplicationUrl + "\r\n\r\n");

            strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0110) + " " + strTitle + "\r\n");
            strMessageBody.Append("\r\n");

            bool incidentCreatedByAssignee = true;
            // With no history rows the loop does not run and the body ends after the title.
            for (int i = 0; i < objIncidentHistoryEntity.IncidentHistory.Count; i++)
            {
                IncidentHistoryDataSet.IncidentHistoryRow objIncidentHistory = objIncidentHistoryEntity.IncidentHistory[i];

                // If it's the last IncidentHistory row or either resolution or description fields are not empty
                incidentCreatedByAssignee = i == objIncidentHistoryEntity.IncidentHistory.Count - 1;
                // A row gets a header when it is the oldest, has any resolution text, or has a
                // non-blank description differing from the older row. Example: three rows with
                // equal descriptions and no resolution print a header for the oldest only.
                // Resolution is compared without trimming here but trimmed below, so
                // whitespace-only resolution prints a header with no resolution text.
                if (incidentCreatedByAssignee || objIncidentHistory.Resolution != ""
                    || (objIncidentHistory.Description.Trim() != ""
                    && objIncidentHistoryEntity.IncidentHistory[i + 1].Description != objIncidentHistory.Description))
                {
                    strMessageBody.Append(line);

                    // Ok, an incident can be created on behalf of a user.
                    if (incidentCreatedByAssignee && objIncidentHistory.CreatedByUserID != objIncidentHistory.ServiceUserID)
                    {
                        strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0147) + " "
                            + objIncidentHistory.CreatedByUser + " "
                            + langReader.Get(LanguageLabelEnum.AN_0148) + " "
                            + objIncidentHistory.ServiceUser);
                    }
                    else
                    {
                        strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0147) + " "
                            + objIncidentHistory.CreatedByUser);
                    }
                    strMessageBody.Append("\r\n");

                    strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0149) + " "
                        + objIncidentHistory.ModifiedOn.ToShortDateString() + " "
                        + objIncidentHistory.ModifiedOn.ToShortTimeString());
                    strMessageBody.Append("\r\n\r\n");

                    // If it's the last IncidentHistory row or the description fields is not empty
                    if (incidentCreatedByAssignee || objIncidentHistoryEntity.IncidentHistory[i + 1].Description != objIncidentHistory.Description)
                    {
                        if ("" != objIncidentHistory.Description.Trim())
                        {
                            string description;
                            // Ok, description could have HTML tags. Check for this...
                             if (HtmlTagConverter.IsHtml(objIncidentHistory.Description))
                             {
                                 // Convert description to text-only
                                 description = HtmlTagConverter.ConvertHtmlToPlainText(objIncidentHistory.Description);
                             }
                             else
                             {
                                 // Convert any HTML-encoded characters back to symbols
                                 description = HtmlTagConverter.HtmlDecode(objIncidentHistory.Description);
                             }
                            strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0150) + "\r\n");
                            strMessageBody.Append(description);
                            strMessageBody.Append("\r\n\r\n");
                        }
                    }

                }

                // Resolution text is appended for any row with non-blank resolution, independent
                // of the header block above.
                if ("" != objIncidentHistory.Resolution.Trim())
                {
                    string resolution;
                    // Ok, resolution could have HTML tags. Check for this...
                     if (HtmlTagConverter.IsHtml(objIncidentHistory.Resolution))
                     {
                         // Convert resolution to text-only
                         resolution = HtmlTagConverter.ConvertHtmlToPlainText(objIncidentHistory.Resolution);
                     }
                     else
                     {
                         // Convert any HTML-encoded characters back to symbols
                         resolution = HtmlTagConverter.HtmlDecode(objIncidentHistory.Resolution);
                     }
                    strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0151) + "\r\n");
                    strMessageBody.Append(resolution);
                    strMessageBody.Append("\r\n\r\n");
                }

                // Construct accompanying attachment list for given IncidentHistoryEntity row...
                ArrayList al = new ArrayList();
                al.Add(objIncidentHistory.IncidentHistoryID);

                IEntityManager entityManager1 = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);
                IEntityManager entityManager2 = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);

                // Each history row is fetched again by its ID to get its attachment children.
                IncidentHistoryEntity incidentHistoryEntity = (IncidentHistoryEntity)entityManager1.FindEntity(al);
                ArrayList childEntities = incidentHistoryEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);

                if (childEntities.Count != 0)
                {
                    strMessageBody.Append(langReader.Get(LanguageLabelEnum.AN_0152) + "\r\n\r\n");

                    AttachmentEntity attachments = (AttachmentEntity)entityManager2.FindEntity(childEntities);
                    foreach (AttachmentDataSet.AttachmentRow attachmentRow in attachments.Attachment.Rows)
                    {
                        strMessageBody.Append("File: ");
                        strMessageBody.Append(attachmentRow.AttachmentName);
                        strMessageBody.Append("\r\n");
                        strMessageBody.Append(ApplicationUrl);
                        strMessageBody.Append("/download.aspx?");
                        strMessageBody.Append("id");
                        strMessageBody.Append("=");
                        strMessageBody.Append(attachmentRow.AttachmentID);
                        strMessageBody.Append("&");
                        strMessageBody.Append("key");
                        // The key value is the sum of the attachment name's character codes; for
                        // example, name "ab" gives 97 + 98 = 195.
                        long chars = 0;
                        foreach (char c in attachmentRow.AttachmentName.ToCharArray())
                        {
                            chars += c;
                        }
                        strMessageBody.Append("=");
                        strMessageBody.Append(chars);
                        strMessageBody.Append("\r\n\r\n");
                    }
                }

            }//end for

            return strMessageBody.ToString();
        }


        /// <summary>
        /// Returns the configured notification URL when exactly one option row comes back with a
        /// non-empty value. Otherwise it derives a base URL from the current HTTP request, or
        /// returns "" outside a request.
        /// </summary>
        private string ApplicationUrl
        {
            get
            {
                IEntityManager optionEntityMgr = InternalFactory.CreateEntityManager(
                    EntityManagerEnum.OptionsEntityManager);

                //Constructing the object retrieval conditions for ApplicationWebServiceUrl
                OptionsEntity request = optionEntityMgr.CreateEmptyEntity() as OptionsEntity;
                request.AddOptionsRow((long)OptionsEntityEnum.ServiceDeskURLSentWithEmailNotification,"","");

                OptionsEntity requestCond = optionEntityMgr.CreateEmptyEntity() as OptionsEntity;
                requestCond.AddOptionsRow((long) ConfigEntityEnum.DefaultGroup,"","");

                OptionsEntity response = optionEntityMgr.FindEntity(new FindEntityData(request, requestCond)) as OptionsEntity;
                if (1 == response.Options.Rows.Count
                    && string.Empty != response.Options[0].OptionValue)
                {
                    return response.Options[0].OptionValue;
                }

                HttpContext context = HttpContext.Current;
                if (null != context)
                {
                    // The host is the server's address that the request came in on, not the
                    // request's Host header, which the client chooses.
                    UriBuilder local = new UriBuilder(context.Request.Url);
                    local.Host = context.Request.ServerVariables["LOCAL_ADDR"];
                    Uri uri = local.Uri;
                    int index = uri.AbsoluteUri.LastIndexOf('/');
                    string baseUrl = uri.AbsoluteUri.Substring(0, index);

                    if(baseUrl.EndsWith("AdministrationDesktop")
                        || baseUrl.EndsWith("CommonDialogs")
                        || baseUrl.EndsWith("IncidentManagementDesktop")
                        || baseUrl.EndsWith("ReportsDesktop")
                        || baseUrl.EndsWith("ServiceDeskDesktop")
                        || baseUrl.EndsWith("UserDesktop"))
                    {
                        index = baseUrl.LastIndexOf('/');
                        baseUrl = baseUrl.Substring(0, index);
                    }
                    return baseUrl;
                }
                else
                {
                    // With no HTTP context, messages get an empty URL and download links start at
                    // "/download.aspx".
                    return "";
                }
            }
        }
    }
}
