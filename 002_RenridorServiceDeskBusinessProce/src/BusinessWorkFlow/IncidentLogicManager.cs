/*
 * Sends email notifications when incidents are created or updated, and raises an incident's
 * priority once its open time inside the service level's working hours passes the service level's
 * escalation thresholds. OnBusinessEvent sends finished incident create and update events to
 * HandleIncidentNotification and ScheduleIncidentPropagation. It sends finished service level
 * updates to HandleModifiedServiceLevel, which reruns propagation for the incidents on that level.
 * ScheduleIncidentPropagation writes escalated incidents back in one update and queues a RunDaemon
 * scheduler command for the next threshold; when that command arrives, HandleIncidentPropagation
 * reloads the incident and repeats the cycle. The _internalUpdateIncidentID table is the only
 * state kept between calls.
 */
using System;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    internal class IncidentLogicManager : IBusinessLogicManager
    {
        /// <summary>
        /// Holds the IDs of incidents whose priority update ScheduleIncidentPropagation is writing;
        /// keys and values are the same ID, and the table is only used for ContainsKey lookups.
        /// </summary>
        private Hashtable _internalUpdateIncidentID;

        public IncidentLogicManager()
        {
            _internalUpdateIncidentID = new Hashtable();
        }

        /// <summary>
        /// Reacts only to events whose process type is EndProcess, apart from scheduler commands.
        /// Any other event, or a matching event for another entity type, falls through without
        /// work.
        /// </summary>
        public void OnBusinessEvent(BusinessMessage objBusinessMessage)
        {
            switch (objBusinessMessage.BusinessEvent)
            {
                case BusinessEventEnum.CreateEntity:
                    // EventInfo is cast without a type check, so create and update events must
                    // carry EntityManagerEventArgs.
                    EntityManagerEventArgs objCreateEventArgs = (EntityManagerEventArgs)objBusinessMessage.EventInfo;

                    if ((objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.EndProcess) && (objCreateEventArgs.Entity.GetEntityType() == enumEntity.IncidentEntity))
                    {
                        // For a create, the IDs come from ArrayEntityID on the event args, one per
                        // incident row in the same order. Both handlers index this list with their
                        // row counter.
                        ScheduleIncidentPropagation((IncidentEntity)objCreateEventArgs.Entity, objCreateEventArgs.ArrayEntityID);
                        HandleIncidentNotification((IncidentEntity)objCreateEventArgs.Entity, objCreateEventArgs.ArrayEntityID, objBusinessMessage.BusinessEvent, objBusinessMessage.BusinessProcessType);
                    }

                    break;

                case BusinessEventEnum.UpdateEntity:
                    EntityManagerEventArgs objUpdateEventArgs = (EntityManagerEventArgs)objBusinessMessage.EventInfo;

                    if ((objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.EndProcess) && (objUpdateEventArgs.Entity.GetEntityType() == enumEntity.IncidentEntity))
                    {
                        // For an update, the IDs come from the entity itself. Notification runs
                        // before propagation here, the reverse of the create case.
                        HandleIncidentNotification((IncidentEntity)objUpdateEventArgs.Entity, objUpdateEventArgs.Entity.GetEntityID(), objBusinessMessage.BusinessEvent, objBusinessMessage.BusinessProcessType);
                        ScheduleIncidentPropagation((IncidentEntity)objUpdateEventArgs.Entity, objUpdateEventArgs.Entity.GetEntityID());
                    }
                    else
                        if ((objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.EndProcess) && (objUpdateEventArgs.Entity.GetEntityType() == enumEntity.ServiceLevelEntity))
                        {
                            // A changed service level can change escalation times for every
                            // incident that uses it, so those incidents are recalculated.
                            HandleModifiedServiceLevel((ServiceLevelEntity)objUpdateEventArgs.Entity);
                        }

                    break;

                case BusinessEventEnum.SchedulerCommand:
                    SchedulerEventArgs objSchedularEvent = (SchedulerEventArgs)objBusinessMessage.EventInfo;

                    // Only RunDaemon commands are handled. These are the commands
                    // ScheduleIncidentPropagation queues for an incident's next escalation check.
                    if (objSchedularEvent.Command == ScheduleEntity.ScheduleCommandEnum.RunDaemon)
                        HandleIncidentPropagation(objSchedularEvent);
                    break;
            }
        }
        /// <summary>
        /// For each incident row, queues the notification rules that apply and sends them for that
        /// row right away. incidentIDs must hold one ID per row in the same order, because element
        /// counter is paired with the current row.
        /// </summary>
        public void HandleIncidentNotification(IncidentEntity objIncidentEntity, ArrayList incidentIDs, BusinessEventEnum businessEvent, BusinessProcessTypeEnum processType)
        {
            EmailNotifier objNotifier = BusinessService.Get().GetInternalEmailNotifier();
            IEntityManager objIncidentStatusManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);

            // Counts rows so that incidentIDs[counter] stays aligned with the current row. It is
            // incremented once at the end of every pass.
            int counter = 0;
            foreach (IncidentDataSet.IncidentRow row in objIncidentEntity.Incident.Rows)
            {
                if (businessEvent == BusinessEventEnum.CreateEntity)
                {
                    // A new incident always gets exactly the IncidentCreated rule and nothing
                    // else.
                    objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentCreated, row, (long)incidentIDs[counter]);
                    objNotifier.SendNotifications(row, (long)incidentIDs[counter]);
                }
                else
                {
                    // For an update, the previous state is read from the incident history rather
                    // than from the entity, because the entity already holds the new values.
                    IEntityManager objIncidentHistoryManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

                    IncidentHistoryEntity objNewIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.CreateEmptyEntity();
                    IncidentHistoryEntity objFindIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.CreateEmptyEntity();

                    // The find query is a pair of entities: one row carrying the incident ID, and
                    // one row built the same way with 1 in that position.
                    objNewIncidentHistoryEntity.AddIncidentHistoryRow((long)incidentIDs[counter]);
                    objFindIncidentHistoryEntity.AddIncidentHistoryRow(1);

                    FindEntityData objFindData = new FindEntityData(objNewIncidentHistoryEntity, objFindIncidentHistoryEntity);
                    Hashtable objOrderBy = new Hashtable();
                    // Sorting by ModifiedOn descending and keeping the newest two entries puts the
                    // most recent entry at index 0 and the one before it at index 1.
                    objOrderBy.Add("ModifiedOn", enumOrderBy.Desc);
                    objFindData.FindFilter.Add(enumFindEntity.OrderBy, objOrderBy);
                    objFindData.FindFilter.Add(enumFindEntity.NewestNEntity, 2);

                    IncidentHistoryEntity objIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.FindEntity(objFindData);

                    // Index 1 is the second newest history entry; its values are compared with the
                    // row to find what this update changed. At least two history entries must
                    // exist for the incident.
                    long statusID = objIncidentHistoryEntity.IncidentHistory[1].IncidentStatusID;
                    long assigneeID = objIncidentHistoryEntity.IncidentHistory[1].AssigneeID;
                    long groupID = objIncidentHistoryEntity.IncidentHistory[1].GroupID;
                    long priorityID = objIncidentHistoryEntity.IncidentHistory[1].PriorityID;

                    ArrayList objIncidentStatusIDs = new ArrayList();

                    // A status rule is chosen only when the status actually changed. For example,
                    // history status Waiting with a row status of InProgress adds
                    // IncidentIncidentStatusChangedToInProgress.
                    if (statusID != row.IncidentStatusID)
                    {
                        objIncidentStatusIDs.Add(row.IncidentStatusID);
                        // The status is looked up by the row's new status ID, and that entity's ID
                        // is compared against the known status values. A status matching none of
                        // them adds no status rule.
                        IncidentStatusEntity objIncidentStatusEntity = (IncidentStatusEntity)objIncidentStatusManager.FindEntity(objIncidentStatusIDs);

                        if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.New)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToNew, row, (long)incidentIDs[counter]);
                        else if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.Waiting)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToWaiting, row, (long)incidentIDs[counter]);
                        else if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.InProgress)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToInProgress, row, (long)incidentIDs[counter]);
                        else if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.Completed)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToCompleted, row, (long)incidentIDs[counter]);
                        else if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.Closed)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToClosed, row, (long)incidentIDs[counter]);
                        else if (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusID == (long)Renridor.ServiceDesk.BusinessEntities.IncidentStatusEnum.Resolved)
                            objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentIncidentStatusChangedToResolved, row, (long)incidentIDs[counter]);
                    }

                    // Group and assignee changes are checked on their own, so one update can add
                    // several rules as well as the status rule.
                    if (groupID != row.GroupID)
                    {
                        objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentGroupReassagnied, row, (long)incidentIDs[counter]);
                    }

                    if (assigneeID != row.AssigneeID)
                    {
                        objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentPersonReassagnied, row, (long)incidentIDs[counter]);
                    }

                    if (priorityID != row.PriorityID)
                    {
                        // A priority change uses the propagation notification keyed by the new
                        // priority ID, not a fixed rule.
                        objNotifier.AddIncidentPropagationNotification(row.PriorityID, row, (long)incidentIDs[counter]);
                    }

                    // Every update adds IncidentUpdated, whatever else changed. SendNotifications
                    // then sends everything queued for this row.
                    objNotifier.AddIncidentUpdateNotification(NotificationRuleEntityEnum.IncidentUpdated, row, (long)incidentIDs[counter]);
                    objNotifier.SendNotifications(row, (long)incidentIDs[counter]);
                }

                counter++;
            }
        }

        /// <summary>
        /// The scheduler event carries a single incident ID. That ID becomes a one-element list, so
        /// it lines up with row 0 of the loaded incident.
        /// </summary>
        public void HandleIncidentPropagation(SchedulerEventArgs objEventArgs)
        {
            ArrayList incidentIDs = new ArrayList();
            incidentIDs.Add(objEventArgs.EntityID);

            IEntityManager objEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

            IncidentEntity objIncidentEntity = (IncidentEntity)objEntityManager.FindEntity(incidentIDs);

            // If the incident no longer exists, the command is dropped and nothing new is
            // scheduled.
            if (objIncidentEntity.Incident.Count > 0)
                ScheduleIncidentPropagation(objIncidentEntity, incidentIDs);
        }

        /// <summary>
        /// For each incident row, works out how much working time the incident has been open and
        /// compares it with the service level's cumulative escalation thresholds. It then raises
        /// the priority, queues a RunDaemon check for the next threshold, or both. incidentIDs must
        /// match the rows in count and order.
        /// </summary>
        public void ScheduleIncidentPropagation(IncidentEntity objIncidentEntity, ArrayList incidentIDs)
        {
            // Every path through the row loop increments counter exactly once, either before a
            // continue or at the bottom. This keeps incidentIDs[counter] on the current row.
            int counter = 0;
            IEntityManager objServiceLevelManager = InternalFactory.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
            IEntityManager objIncidentManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
            // Escalated rows are collected here and written in a single UpdateEntity after the
            // loop.
            IncidentEntity objUpdatedEntity = (IncidentEntity)objIncidentManager.CreateEmptyEntity();

            foreach (IncidentDataSet.IncidentRow row in objIncidentEntity.Incident.Rows)
            {
                // A row is skipped when it has no service level (ID 0) or when its ID is in
                // _internalUpdateIncidentID. The second check stops a row from being processed
                // again while this method's own update is in progress, for example if that update
                // comes back through OnBusinessEvent.
                if ((row.ServiceLevelID != 0) && (!_internalUpdateIncidentID.ContainsKey(incidentIDs[counter])))
                {
                    ArrayList serviceLevelIDs = new ArrayList();
                    serviceLevelIDs.Add(row.ServiceLevelID);
                    ServiceLevelEntity objServiceLevelEntity = (ServiceLevelEntity)objServiceLevelManager.FindEntity(serviceLevelIDs);

                    IEntityManager objServiceLevelPriorityEscalationTimeKeysManager = InternalFactory.CreateEntityManager(EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager);
                    ServiceLevelPriorityEscalationTimeEntity objServiceLevelPriorityEscalationTimeNewEntity = (ServiceLevelPriorityEscalationTimeEntity)objServiceLevelPriorityEscalationTimeKeysManager.CreateEmptyEntity();
                    ServiceLevelPriorityEscalationTimeEntity objServiceLevelPriorityEscalationTimeFindEntity = (ServiceLevelPriorityEscalationTimeEntity)objServiceLevelPriorityEscalationTimeKeysManager.CreateEmptyEntity();
                    // The query pairs a row holding the service level ID with a row carrying 1 in
                    // that position and "false" in the string positions. It returns every
                    // escalation time for the level.
                    objServiceLevelPriorityEscalationTimeNewEntity.AddServiceLevel_PriorityEscalationTimeRow(0, row.ServiceLevelID, "", 0, "", 0, "", 0, 0);
                    objServiceLevelPriorityEscalationTimeFindEntity.AddServiceLevel_PriorityEscalationTimeRow(0, 1, "false", 0, "false", 0, "false", 0, 0);
                    FindEntityData objFindDataSi = new FindEntityData(objServiceLevelPriorityEscalationTimeNewEntity, objServiceLevelPriorityEscalationTimeFindEntity);
                    Hashtable objOrderBySi = new Hashtable();
                    // Ascending PriorityID order matters: the thresholds are added up in this
                    // order further down.
                    objOrderBySi.Add("PriorityID", enumOrderBy.Asc);
                    objFindDataSi.FindFilter.Add(enumFindEntity.OrderBy, objOrderBySi);
                    ServiceLevelPriorityEscalationTimeEntity objSLPET = (ServiceLevelPriorityEscalationTimeEntity)objServiceLevelPriorityEscalationTimeKeysManager.FindEntity(objFindDataSi);

                    bool nonZeroServiceLevelPriorityEscalationTimeExists = false;

                    // If every escalation time is zero hours and zero minutes, there is nothing to
                    // escalate toward, and the row is skipped.
                    foreach (ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow rowSLPET in objSLPET.ServiceLevel_PriorityEscalationTime)
                    {
                        if ((rowSLPET.HourValue != 0) || (rowSLPET.MinuteValue != 0))
                        {
                            nonZeroServiceLevelPriorityEscalationTimeExists = true;
                            break;
                        }
                    }

                    if (!nonZeroServiceLevelPriorityEscalationTimeExists)
                    {
                        counter++;
                        continue;
                    }

                    IEntityManager objWorkingHourManager = InternalFactory.CreateEntityManager(EntityManagerEnum.WorkingHourEntityManager);
                    WorkingHourEntity objPrimaryWorkingHourEntity = (WorkingHourEntity)objWorkingHourManager.CreateEmptyEntity();
                    WorkingHourEntity objSecondaryWorkingHourEntity = (WorkingHourEntity)objWorkingHourManager.CreateEmptyEntity();
                    // Working hours are looked up by the service level's ID, using the same
                    // value-and-marker pair pattern as the other queries.
                    objPrimaryWorkingHourEntity.AddWorkingHourRow(0, objServiceLevelEntity.ServiceLevel[0].ServiceLevelID, 0, DateTime.MinValue, DateTime.MinValue, true);
                    objSecondaryWorkingHourEntity.AddWorkingHourRow(0, 1, 0, DateTime.MinValue, DateTime.MinValue, true);

                    WorkingHourEntity objWorkingHourEntity = (WorkingHourEntity)objWorkingHourManager.FindEntity(new FindEntityData(objPrimaryWorkingHourEntity, objSecondaryWorkingHourEntity));

                    // Without any working hours no working time can be measured, so the row is
                    // skipped and no check is scheduled.
                    if (objWorkingHourEntity.WorkingHour.Count == 0)
                    {
                        counter++;
                        continue;
                    }

                    ArrayList slWeeklyStartTimeHour = new ArrayList();
                    ArrayList slWeeklyEndTimeHour = new ArrayList();
                    // Seven slots, one per weekday. A day with no working hour row stays null, and
                    // TimeIntervalSet receives it as null.
                    for (int i = 0; i < 7; i++)
                    {
                        slWeeklyStartTimeHour.Add(null);
                        slWeeklyEndTimeHour.Add(null);
                    }
                    foreach (WorkingHourDataSet.WorkingHourRow wRow in objWorkingHourEntity.WorkingHour)
                    {
                        // WeekDay is used as a 1-based index, so it must be 1 to 7. If two rows
                        // share a weekday, the later row overwrites the earlier one.
                        slWeeklyStartTimeHour[wRow.WeekDay - 1] = wRow.StartTime;
                        slWeeklyEndTimeHour[wRow.WeekDay - 1] = wRow.EndTime;
                    }

                    IEntityManager objIncidentHistoryManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

                    IncidentHistoryEntity objNewIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.CreateEmptyEntity();
                    IncidentHistoryEntity objFindIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.CreateEmptyEntity();

                    // Loads the incident's full history, newest first, using the same query
                    // pattern as HandleIncidentNotification but without the newest-two limit.
                    objNewIncidentHistoryEntity.AddIncidentHistoryRow((long)incidentIDs[counter]);
                    objFindIncidentHistoryEntity.AddIncidentHistoryRow(1);

                    FindEntityData objFindData = new FindEntityData(objNewIncidentHistoryEntity, objFindIncidentHistoryEntity);
                    Hashtable objOrderBy = new Hashtable();
                    objOrderBy.Add("ModifiedOn", enumOrderBy.Desc);
                    objFindData.FindFilter.Add(enumFindEntity.OrderBy, objOrderBy);

                    IncidentHistoryEntity objIncidentHistoryEntity = (IncidentHistoryEntity)objIncidentHistoryManager.FindEntity(objFindData);

                    // The last element is the oldest history entry. Its CreatedOn starts the
                    // window, and the window runs to now.
                    DateTime startTime = objIncidentHistoryEntity.IncidentHistory[objIncidentHistoryEntity.IncidentHistory.Count - 1].CreatedOn;
                    DateTime endTime = DateTime.Now;
                    // Built from the window and the weekly hours, so it holds only the parts of
                    // the window that fall inside the service level's working hours.
                    TimeIntervalSet slTimeIntervalSet = new TimeIntervalSet(startTime, endTime, slWeeklyStartTimeHour, slWeeklyEndTimeHour);

                    IEntityManager objBlockedDateManager = InternalFactory.CreateEntityManager(EntityManagerEnum.BlockedDateEntityManager);
                    BlockedDateEntity objPrimaryBlockedDateEntity = (BlockedDateEntity)objBlockedDateManager.CreateEmptyEntity();
                    BlockedDateEntity objSecondaryBlockedDateEntity = (BlockedDateEntity)objBlockedDateManager.CreateEmptyEntity();
                    objPrimaryBlockedDateEntity.AddBlockedDateRow(0, objServiceLevelEntity.ServiceLevel[0].ServiceLevelID, DateTime.MinValue);
                    objSecondaryBlockedDateEntity.AddBlockedDateRow(0, 1, DateTime.MinValue);
                    FindEntityData objFindDataBD = new FindEntityData(objPrimaryBlockedDateEntity, objSecondaryBlockedDateEntity);
                    Hashtable objOrderByBD = new Hashtable();
                    objOrderByBD.Add("BlockedDate", enumOrderBy.Asc);
                    objFindDataBD.FindFilter.Add(enumFindEntity.OrderBy, objOrderByBD);

                    BlockedDateEntity objBlockedDateEntity = (BlockedDateEntity)objBlockedDateManager.FindEntity(objFindDataBD);

                    ArrayList objTempList = new ArrayList();
                    foreach (BlockedDateDataSet.BlockedDateRow row2 in objBlockedDateEntity.BlockedDate)
                    {
                        // Each blocked date becomes a full-day interval from midnight to the next
                        // midnight. Any time of day stored in BlockedDate is dropped.
                        DateTime date1 = new DateTime(row2.BlockedDate.Year, row2.BlockedDate.Month, row2.BlockedDate.Day, 0, 0, 0);
                        DateTime date2 = date1 + new TimeSpan(24, 0, 0);

                        objTempList.Add(new TimeInterval(date1, date2));
                    }

                    TimeIntervalSet slBlockedDateTimeIntervalSet = new TimeIntervalSet(objTempList);
                    // Inverting the blocked days and intersecting them with the working hours
                    // leaves working time that falls on no blocked date.
                    slBlockedDateTimeIntervalSet.Invert();
                    slTimeIntervalSet = TimeIntervalSet.Intersect(slTimeIntervalSet, slBlockedDateTimeIntervalSet);

                    IEntityManager objIncidentStatusManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);

                    ArrayList objIncidentStatusIDs = new ArrayList();
                    ArrayList objIncidentStatusInterval = new ArrayList();
                    // Walks the history from oldest (Count-1) to newest (0). Each entry's status
                    // applies from its ModifiedOn until the next newer entry's ModifiedOn, or
                    // until now for the newest entry.
                    for (int i = objIncidentHistoryEntity.IncidentHistory.Count - 1; i >= 0; i--)
                    {
                        // The list is cleared and reused so each FindEntity call looks up a single
                        // status.
                        objIncidentStatusIDs.Clear();
                        objIncidentStatusIDs.Add(objIncidentHistoryEntity.IncidentHistory[i].IncidentStatusID);
                        IncidentStatusEntity objIncidentStatusEntity = (IncidentStatusEntity)objIncidentStatusManager.FindEntity(objIncidentStatusIDs);

                        // Only entries in the Active or Accountable category add time. Entries in
                        // other categories leave gaps, so that time does not count toward
                        // escalation.
                        if ((objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Active) ||
                            (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Accountable))
                        {
                            // apabila i = 0 artinya status terakhir adalah open dan prioritas harus dipropagate.
                            if (i != 0)
                                objIncidentStatusInterval.Add(new TimeInterval(objIncidentHistoryEntity.IncidentHistory[i].ModifiedOn, objIncidentHistoryEntity.IncidentHistory[i - 1].ModifiedOn));
                            else
                                objIncidentStatusInterval.Add(new TimeInterval(objIncidentHistoryEntity.IncidentHistory[i].ModifiedOn, DateTime.Now));
                        }
                    }

                    // Open periods intersected with working time give the time that counts. For
                    // example, open 08:00 to 20:00 against working hours of 09:00 to 17:00 gives 8
                    // hours.
                    TimeIntervalSet objOpenTimeIntervalSet = new TimeIntervalSet(objIncidentStatusInterval);
                    TimeIntervalSet objDurationIntervalSet = TimeIntervalSet.Intersect(objOpenTimeIntervalSet, slTimeIntervalSet);

                    TimeSpan objDuration = objDurationIntervalSet.Duration;
                    TimeSpan objMinimumSchedule = TimeSpan.MaxValue;
                    long priority = -1;
                    // Twenty seconds of slack: a threshold reached within 20 seconds after the
                    // measured duration still counts as reached, which helps a RunDaemon check
                    // that runs just before the boundary.
                    TimeSpan toleranceTime = new TimeSpan(0, 0, 20);
                    // Six slots indexed by PriorityID, so priority IDs from 0 to 5 are expected.
                    // The flags make only the first escalation row for each priority count.
                    bool[] isUpdated = new bool[6];
                    TimeSpan incrementTime = TimeSpan.Zero;
                    foreach (ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow rowSLPET in objSLPET.ServiceLevel_PriorityEscalationTime)
                    {
                        if (isUpdated[rowSLPET.PriorityID] == false)
                        {
                            // Thresholds add up. For example, 1h for priority 1, 2h for priority 2
                            // and 0h30 for priority 3 give cumulative marks of 1h, 3h and 3h30.
                            incrementTime += new TimeSpan(rowSLPET.HourValue, rowSLPET.MinuteValue, 0);
                            // With a duration of 1h30, mark 1h is reached, so priority becomes 1.
                            // Marks 3h and 3h30 are not reached and offer 1h30 and 2h until
                            // reached; the smaller, 1h30, becomes objMinimumSchedule.
                            if ((incrementTime <= (objDuration + toleranceTime)) && (rowSLPET.PriorityID > priority))
                            {
                                priority = rowSLPET.PriorityID;
                            }
                            else
                                if ((incrementTime - objDuration) < objMinimumSchedule)
                                    objMinimumSchedule = incrementTime - objDuration;
                            isUpdated[rowSLPET.PriorityID] = true;
                        }
                    }

                    // A reached threshold for priority P means escalating to P+1; in the example,
                    // 1 becomes 2. -1 means no threshold was reached, and it is left as -1 so the
                    // comparison below never escalates.
                    if (priority != -1)
                        priority += 1;

                    // The escalated priority never goes above Critical.
                    if (priority > (long)Renridor.ServiceDesk.BusinessEntities.PriorityEnum.Critical)
                        priority = (long)Renridor.ServiceDesk.BusinessEntities.PriorityEnum.Critical;

                    // Priority is only ever raised, never lowered. The status check below uses the
                    // incident's current status, not its history.
                    if (row.PriorityID < priority)
                    {
                        objIncidentStatusIDs.Clear();
                        objIncidentStatusIDs.Add(row.IncidentStatusID);
                        IncidentStatusEntity objIncidentStatusEntity = (IncidentStatusEntity)objIncidentStatusManager.FindEntity(objIncidentStatusIDs);

                        if ((objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Active) ||
                            (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Accountable))
                        {
                            ArrayList objPriorityIDs = new ArrayList();
                            objPriorityIDs.Add(priority);
                            IEntityManager objPriorityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
                            PriorityEntity objPriorityEntity = (PriorityEntity)objPriorityManager.FindEntity(objPriorityIDs);
                            // Copies every field of the row unchanged except the priority ID, the
                            // priority name from the priority lookup, and the modified time, which
                            // is set to now.
                            objUpdatedEntity.AddIncidentRow((long)incidentIDs[counter], row.CreatedByUserID, row.CreatedByUser, row.Title, row.ServiceUserID, row.ServiceUser, row.IncidentStatusID,
                                row.IncidentStatusName, priority, objPriorityEntity.Priority[0].PriorityName, row.GroupID, row.GroupName, row.AssigneeID, row.Assignee, row.ClosureClassificationID,
                                row.ClosureClassificationName, row.ServiceLevelID, row.ServiceLevelName, row.IncidentCategoryID, row.IncidentCategoryName, row.IncidentOriginID,
                                row.IncidentOriginName, row.BusinessUnitID, row.BusinessUnitName, row.ServiceID, row.ServiceName, row.SLAID, row.SLAName, row.Description, row.Resolution, row.Note, row.CreatedOn, DateTime.Now);

                            IncidentHistoryEntity objChildEntity = (IncidentHistoryEntity)objUpdatedEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
                            // Adds a history row as a child of the updated entity, so the priority
                            // change gets its own history entry when the update is written.
                            objChildEntity.AddIncidentHistoryRow(1, "", "", "");
                        }
                    }

                    // While the priority is below Critical, including the -1 case, an open
                    // incident gets another check queued. Once Critical is reached, no further
                    // check is scheduled.
                    if (priority < (long)Renridor.ServiceDesk.BusinessEntities.PriorityEnum.Critical)
                    {
                        objIncidentStatusIDs.Clear();
                        objIncidentStatusIDs.Add(row.IncidentStatusID);
                        IncidentStatusEntity objIncidentStatusEntity = (IncidentStatusEntity)objIncidentStatusManager.FindEntity(objIncidentStatusIDs);

                        if ((objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Active) ||
                            (objIncidentStatusEntity.IncidentStatus[0].IncidentStatusCategoryID == (int)IncidentStatusCategoryEnum.Accountable))
                        {
                            // Places objMinimumSchedule of working time starting now. The end of
                            // the last interval is the clock time when the nearest unreached
                            // threshold should be crossed.
                            TimeIntervalSet objNumberIntervalSet = new TimeIntervalSet(DateTime.Now, objMinimumSchedule, slWeeklyStartTimeHour, slWeeklyEndTimeHour);
                            DateTime minimumTime = objNumberIntervalSet.GetInterval(objNumberIntervalSet.IntervalCount - 1).End;

                            BusinessService objBusinessService = BusinessService.Get();
                            // Queues a RunDaemon command for this incident at that time. When it
                            // runs, OnBusinessEvent passes it to HandleIncidentPropagation, which
                            // calls this method again.
                            objBusinessService.GetInternalScheduler().InsertSchedulerCommand(ScheduleEntity.ScheduleCommandEnum.RunDaemon, ScheduleEntity.ScheduleEntityTypeEnum.Change, (long)incidentIDs[counter], minimumTime);
                        }
                    }
                }

                // Reached only by rows that were skipped by the first check, or that completed the
                // block; rows that used continue were already counted.
                counter++;
            }

            // The update is written only if at least one row was escalated.
            if (objUpdatedEntity.Incident.Count != 0)
            {
                foreach (long entityID in objUpdatedEntity.GetEntityID())
                {
                    // Marks the IDs before UpdateEntity and clears them after it, so propagation
                    // for these incidents is skipped while the update is running.
                    _internalUpdateIncidentID.Add(entityID, entityID);
                }
                // One call writes all escalated incidents and their new history rows.
                objIncidentManager.UpdateEntity(objUpdatedEntity);
                foreach (long entityID in objUpdatedEntity.GetEntityID())
                {
                    _internalUpdateIncidentID.Remove(entityID);
                }
            }
        }

        /// <summary>
        /// For each changed service level, finds the incidents that use it and reruns
        /// ScheduleIncidentPropagation on them. This recomputes their priority and next check under
        /// the new escalation times.
        /// </summary>
        public void HandleModifiedServiceLevel(ServiceLevelEntity objSLEntity)
        {
            foreach (ServiceLevelDataSet.ServiceLevelRow row in objSLEntity.ServiceLevel)
            {
                IEntityManager objIncidentManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
                IncidentEntity objNewIncidentEntity = (IncidentEntity)objIncidentManager.CreateEmptyEntity();
                IncidentEntity objFindIncidentEntity = (IncidentEntity)objIncidentManager.CreateEmptyEntity();
                // Value row for the search: every field is empty or zero except ServiceLevelID,
                // which holds the changed level's ID.
                objNewIncidentEntity.AddIncidentRow(0, 0, "", "", 0, "", 0, "", 0, "", 0, "", 0, "", 0, "", row.ServiceLevelID, "", 0, "", 0, "", 0, "", 0, "", 0, "",
                                                        "", "", "", DateTime.MinValue, DateTime.MinValue);
                // Marker row built in the same shape, with 1 in the ServiceLevelID position and
                // "false" or zero elsewhere. Paired with the value row, it forms the FindEntity
                // query for incidents on this service level.
                objFindIncidentEntity.AddIncidentRow(0, 0, "false", "false", 0, "false", 0, "false", 0, "false", 0, "false", 0, "false", 0, "false", 1, "false", 0, "false", 0,
                                            "false", 0, "false", 0, "false", 0, "false", "false", "false", "false", new DateTime(1, 1, 1, 0, 0, 0), new DateTime(1, 1, 1, 0, 0, 0));

                FindEntityData objFindData = new FindEntityData(objNewIncidentEntity, objFindIncidentEntity);

                IncidentEntity objFoundEntity = (IncidentEntity)objIncidentManager.FindEntity(objFindData);
                // The found entity's own IDs serve as the parallel ID list. If no incident uses
                // the level, the row loop does nothing.
                ScheduleIncidentPropagation(objFoundEntity, objFoundEntity.GetEntityID());
            }
        }
    }
}
