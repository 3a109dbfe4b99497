using System;
using System.Collections;
using System.IO;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
	/// <summary>
	/// Runs the automations on every scheduler run: the e-mail automation (mails read from the
	/// POP3/IMAP mailboxes) and the XML file automation (incident files dropped in the directory
	/// of the XmlFileAutomationDirectory option).
	/// </summary>
	internal class AutomationLogicManager : IBusinessLogicManager
	{
		public AutomationLogicManager()
		{
		}

		public void OnBusinessEvent(BusinessMessage objBusinessMessage)
		{
			if (BusinessEventEnum.SchedulerExecuted == objBusinessMessage.BusinessEvent)
			{
				BusinessService.Get().GetEmailManager().ProcessEmails();
				ProcessXmlFiles();
			}
		}

		/// <summary>
		/// Each *.xml file of the directory holds incidents in the XML form of an incident entity
		/// (as DataSet.WriteXml writes it). A file becomes incidents once; the AutomationFile table
		/// records its name and the first incident created from it.
		/// </summary>
		private void ProcessXmlFiles()
		{
			IEntityManager optionsManager = InternalFactory.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			ArrayList optionIDs = new ArrayList();
			optionIDs.Add((long)OptionsEntityEnum.XmlFileAutomationDirectory);
			OptionsEntity options = (OptionsEntity)optionsManager.FindEntity(optionIDs);
			if (0 == options.Options.Count || !Directory.Exists(options.Options[0].OptionValue.Trim()))
			{
				return;
			}

			IEntityManager automationFileManager = InternalFactory.CreateEntityManager(EntityManagerEnum.AutomationFileEntityManager);
			IEntityManager incidentManager = InternalFactory.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			long userID = BusinessService.Get().GetIdentificationManager().LoggedUserID;

			foreach (string strFile in Directory.GetFiles(options.Options[0].OptionValue.Trim(), "*.xml"))
			{
				string strFileName = Path.GetFileName(strFile);

				AutomationFileEntity key = (AutomationFileEntity)automationFileManager.CreateEmptyEntity();
				key.AutomationFile.AddAutomationFileRow(0, strFileName, 0, DateTime.MinValue);
				AutomationFileEntity mask = (AutomationFileEntity)automationFileManager.CreateEmptyEntity();
				mask.AutomationFile.AddAutomationFileRow(0, "true", 0, DateTime.MinValue);
				AutomationFileEntity processed = (AutomationFileEntity)automationFileManager.FindEntity(new FindEntityData(key, mask));
				if (0 != processed.AutomationFile.Count)
				{
					continue;
				}

				try
				{
					IncidentEntity incidentEntity = (IncidentEntity)incidentManager.CreateEmptyEntity();
					incidentEntity.ReadXml(strFile);
					IncidentHistoryEntity historyEntity = (IncidentHistoryEntity)incidentEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
					foreach (IncidentDataSet.IncidentRow row in incidentEntity.Incident.Rows)
					{
						historyEntity.AddIncidentHistoryRow(0, 0, userID, row.Title, row.ServiceUserID, row.IncidentStatusID, row.PriorityID,
							row.GroupID, row.AssigneeID, row.ClosureClassificationID, row.ServiceLevelID, row.IncidentCategoryID,
							row.IncidentOriginID, row.BusinessUnitID, row.ServiceID, row.SLAID, row.Description, row.Resolution);
					}

					ArrayList incidentIDs = incidentManager.CreateEntity(incidentEntity);
					if (0 != incidentIDs.Count)
					{
						AutomationFileEntity automationFile = (AutomationFileEntity)automationFileManager.CreateEmptyEntity();
						automationFile.AutomationFile.AddAutomationFileRow(0, strFileName, (long)incidentIDs[0], DateTime.Now);
						automationFileManager.CreateEntity(automationFile);
					}
				}
				catch (Exception)
				{
					// A file that can't be read or refused by the incident rules is tried again on
					// the next run.
				}
			}
		}
	}
}
