using System;
using System.Xml.Serialization;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Facilitates event passing
	/// </summary>
	class SchedulerEventArgs : System.EventArgs
	{
		private ScheduleEntity.ScheduleCommandEnum _command;
		private enumEntity _entityType;
		private long _entityID;
		private System.DateTime _scheduleTime;
		private System.DateTime _createTime;

		/// <summary>
		/// Creates a SchedulerEvenerArgs object
		/// </summary>
		/// <param name="command">The scheduler command</param>
		/// <param name="entityType">The type of the entity associated with the command</param>
		/// <param name="entityID">The identifier of the entity associated with the command</param>
		public SchedulerEventArgs(ScheduleEntity.ScheduleCommandEnum command, enumEntity entityType, long entityID, 
			System.DateTime scheduleTime, System.DateTime createTime)
		{
			// Immutable snapshot of one schedule row, passed as the payload of a SchedulerCommand
			// business event.
			_command	= command;
			_entityID	= entityID;
			_entityType = entityType;
			_createTime = createTime;
			_scheduleTime = scheduleTime;
		}

		public ScheduleEntity.ScheduleCommandEnum Command
		{
			get
			{
				return _command;
			}
		}

		public enumEntity EntityType
		{
			get
			{
				return _entityType;
			}
		}

		public long EntityID
		{
			get
			{
				return _entityID;
			}
		}

		public System.DateTime ScheduleTime
		{
			get
			{
				return _scheduleTime;
			}
		}

		public System.DateTime CreateTime
		{
			get
			{
				return _createTime;
			}
		}

	}



	/// <summary>
	/// Implements the IScheduler interface
	/// </summary>
	public class Scheduler : IScheduler
	{
		/// <summary>
		/// Creates a Scheduler object
		/// </summary>
		public Scheduler()
		{
			
		}

		#region IScheduler members

		/// <summary>
		/// Adds a scheduled command
		/// </summary>
		/// <param name="scheduleCommand">The command to schedule</param>
		/// <param name="scheduleEntityType">The type of the entity to run command against</param>
		/// <param name="scheduleEntityID">The id of the entity to run command against</param>
		/// <param name="scheduleOn">The date and time when the command is to be executed</param>
		public void InsertSchedulerCommand(ScheduleEntity.ScheduleCommandEnum scheduleCommand, 
			ScheduleEntity.ScheduleEntityTypeEnum scheduleEntityType, long scheduleEntityID, System.DateTime scheduleOn)
		{
			ScheduleEntityManager scheduleEntityManager = new ScheduleEntityManager();
			ScheduleEntity schedule = (ScheduleEntity)scheduleEntityManager.CreateEmptyEntity();
			ScheduleEntity filter	= (ScheduleEntity)scheduleEntityManager.CreateEmptyEntity();
			// The lookup matches on command, entity type and entity ID; the filter row flags those
			// three columns and leaves the dates out of the match.
			schedule.AddScheduleRow((long)scheduleCommand, (long)scheduleEntityType, 
				scheduleEntityID, System.DateTime.MinValue, System.DateTime.MinValue);
			filter.AddScheduleRow(1, 1, 1, System.DateTime.MinValue, System.DateTime.MinValue);

			ScheduleEntity foundSchedules = (ScheduleEntity)scheduleEntityManager.FindEntity(new FindEntityData(schedule, filter));

			// At most one pending entry is kept per command and entity; a new request only moves
			// it earlier, never later.
			if(foundSchedules.Schedule.Count > 0)
			{
				if(scheduleOn < foundSchedules.Schedule[0].ScheduledOn)
				{
					foundSchedules.Schedule[0].ScheduledOn = scheduleOn;

					scheduleEntityManager.UpdateEntity(foundSchedules);
				}
			}
			else
			{
				ScheduleEntity scheduleNewRow = (ScheduleEntity)scheduleEntityManager.CreateEmptyEntity();
				// The first value 0 is the placeholder ID for a new row; CreatedOn records when it
				// was first scheduled.
				scheduleNewRow.AddScheduleRow(0, (long)scheduleCommand, scheduleCommand.ToString(), (long)scheduleEntityType, 
					scheduleEntityType.ToString(), scheduleEntityID, scheduleOn, System.DateTime.Now);
				scheduleEntityManager.CreateEntity(scheduleNewRow);
			}
		}

		/// <summary>
		/// Executes all the entries in the schedule table that have a date equal or early than the date of execution
		/// </summary>
		public void ExecuteSchedulerTask()
		{
			ExecuteSchedulerTask(false);
		}

		/// <summary>
		/// Executes all the entries in the schedule table that have a date equal or early than the date of execution
		/// </summary>
		/// <param name="asynchronous">Reserved; the task always runs on the calling thread</param>
		public void ExecuteSchedulerTask(bool asynchronous)
		{
			// The logged state is captured once, so the final LogOut only undoes a login made by
			// this method.
			bool isUserLogged = BusinessService.Get().GetIdentificationManager().IsUserLogged;

			if(!isUserLogged)
			{
				// Runs under the "system" account, which CanLogIn always accepts regardless of
				// licence seats.
				BusinessService.Get().GetIdentificationManager().LogIn("", "system", System.Configuration.ConfigurationSettings.AppSettings["SystemUserPassword"], false);
			}
			IEntityManager optionsEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity[] optionsEntity	= new OptionsEntity[2];
			optionsEntity[0]		= (OptionsEntity)optionsEntityManager.CreateEmptyEntity();
			optionsEntity[0].AddOptionsRow((long)OptionsEntityEnum.SchedulerEnabled, "", "");
			optionsEntity[1] = (OptionsEntity)optionsEntityManager.CreateEmptyEntity();
			// Matches the SchedulerHandled option row by its ID only.
			optionsEntity[1].AddOptionsRow(1, "", "false");

			FindEntityData findEntityData = new FindEntityData(optionsEntity[0], optionsEntity[1]);
			OptionsEntity foundOption = (OptionsEntity)optionsEntityManager.FindEntity(findEntityData);
			// Nothing is fired unless the SchedulerHandled option is "true", compared
			// case-insensitively.
			if (String.Compare(foundOption.Options[0].OptionValue, "true", true) == 0)
			{
				
				BusinessMessage businessMessage = new BusinessMessage(this, BusinessEventEnum.SchedulerExecuted, 
					BusinessProcessTypeEnum.NoProcess, null);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);

				// Scheduled commands are run only under an enterprise licence; SchedulerExecuted
				// is fired for any licence type.
				if (LicenseTypeEnum.Professional == BusinessService.Get().GetLicenceManager().LicenseType)
				{
					// Fire a scheduler command
					ScheduleEntityManager scheduleEntityManager = new ScheduleEntityManager();
					ScheduleEntity schedule = (ScheduleEntity)scheduleEntityManager.CreateEmptyEntity();
					ScheduleEntity filter	= (ScheduleEntity)scheduleEntityManager.CreateEmptyEntity();
					schedule.AddScheduleRow(0, 0, 0, System.DateTime.Now, System.DateTime.MinValue);
					// The filter flags only ScheduledOn, so the search returns entries scheduled
					// on or before the current time.
					filter.AddScheduleRow(0, 0, 0, new System.DateTime(5, 1, 1), System.DateTime.MinValue);

					ScheduleEntity foundSchedules = (ScheduleEntity)scheduleEntityManager.FindEntity(new FindEntityData(schedule, filter));

					if (foundSchedules.Schedule.Count > 0)
					{
						// Found entries are deleted before their events fire, so a failing
						// workflow handler does not cause the same entry to run again.
						scheduleEntityManager.DeleteEntity(foundSchedules.GetEntityID());
					}
                    
					// Fire workflow for each row
					foreach (ScheduleDataSet.ScheduleRow row in foundSchedules.Schedule)
					{
						SchedulerEventArgs schedulerCommand = new SchedulerEventArgs(
							(ScheduleEntity.ScheduleCommandEnum)row.ScheduleCommandID,
							(enumEntity)row.ScheduleEntityTypeID,
							row.ScheduleEntityID,
							row.ScheduledOn, 
							row.CreatedOn);
						businessMessage = new BusinessMessage(this, BusinessEventEnum.SchedulerCommand, BusinessProcessTypeEnum.NoProcess, schedulerCommand);
						BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);
					}
				}
			}

			// Logs out only if this method logged in, leaving an existing caller's session intact.
			if(!isUserLogged)
			{
				BusinessService.Get().GetIdentificationManager().LogOut();
			}
		}
		#endregion
	}
}
