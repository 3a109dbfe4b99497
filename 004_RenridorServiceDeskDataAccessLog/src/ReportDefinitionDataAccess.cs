/*
 * Publishes a report definition to a report server instead of writing to the database; only
 * creation and empty-entity construction are overridden.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo;
namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for ReportDefinitionDataAccess.
	/// </summary>
	public class ReportDefinitionDataAccess:IEntityManagerImplementation
	{
		#region Override methods
		
		


		public override IEntity CreateEmptyEntity()
		{
			return new ReportDefinitionEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			ReportDefinitionEntity report = (ReportDefinitionEntity)objEntity;
			String ReportServerPath=ConfigurationSettings.AppSettings["ReportServerPath"];
			String ReportsSummaryPath=ConfigurationSettings.AppSettings["ReportsSummaryPath"];
			
			ReportPublisher publisher = new ReportPublisher(ReportServerPath);
			// The server and target folder come from the ReportServerPath and ReportsSummaryPath
			// app settings. The definition is passed by ref, and the method returns an empty list.
			publisher.PublishReport(report.ReportName,ReportsSummaryPath,ref report.ReprotDefinition);
			
			return new ArrayList();
		}

		
	
		#endregion
	}
}
