/*
 * Base class for business-layer entity managers. Each one wraps a data-access manager, chosen by
 * the subclass's EnumEntityManager value, and adds workflow notifications and caching around each
 * operation. Every create, update, delete and find call fires a StartProcess message to the
 * workflow manager, works through the data-access object, then fires an EndProcess message
 * carrying the result. Exceptions from the data layer propagate, so the end message is skipped.
 * Create, update and delete first tell the caching configuration to drop dependent cached
 * entities, and the FindEntity overloads read from and fill that cache. ExportEntity turns a
 * search into an SQL query and renders it through a report path read from configuration.
 */
using System;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;
using System.Configuration;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent 
{
	/// <summary>
	/// Summary description for BusinessEntityManager.
	/// </summary>
	public abstract class BusinessEntityManager : IEntityManager
	{
		/// <summary>
		/// Identifier of the IEntityManager.
		/// This ID is from EntityManagerEnum object.
		/// Example: EntityManagerEnum.UserEntityManager
		/// </summary>

		private IEntityManager _objDALIEntityManager;

		/// <summary>
		/// Chooses the data-access manager in the constructor, prefixes the cache keys, and names
		/// the changed type for cache invalidation. The base constructor reads it before the
		/// derived constructor body runs, so an override must not depend on state set there.
		/// </summary>
		public abstract EntityManagerEnum EnumEntityManager {get;}

		/// <summary>
		/// Protected so derived managers can record errors in it; GetLastError hands out this same
		/// instance on every call.
		/// </summary>
		protected EntityErrorMessage EntityErrorMessage = new EntityErrorMessage();

		/// <summary>
		/// The constructor initializes being created the DALIEntityManager object to messaging
		/// against Data Acces Logic layer.
		/// </summary>
		public BusinessEntityManager()
		{
			IEntityManager objDALIEntityManager = 
				DataAccessLogicFactory.CreateEntityManager(EnumEntityManager);
			// Going through the virtual setter lets a derived class observe or replace the
			// data-access object. Every operation below delegates to the stored field, so an
			// override that skips the base call leaves it null.
			SetIEntityManager(objDALIEntityManager);
		}

		protected virtual void SetIEntityManager(IEntityManager objDALIEntityManager)
		{
			_objDALIEntityManager = objDALIEntityManager;
		}

		public virtual ArrayList CreateEntity(IEntity objEntity)
		{
			// start createEntity BusinessProcess
			{
				// The start message goes out before any cache or data work, so workflow handlers
				// see the request before it reaches the data layer.
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntity);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.CreateEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
            

			//Clear the cache for this entity
			BusinessFactory.CreateService().GetCachingConfigData().OnEntityChange(
				EnumEntityManager, CachingConfigData.EntityChangeActionEnum.Create);

			// The cache was cleared before this write, so dependent cached entities are dropped
			// even if the data layer then throws. The returned identifier list is both returned to
			// the caller and attached to the end message.
			ArrayList arrayEntityID = _objDALIEntityManager.CreateEntity(objEntity);

			// end createEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = 
					new EntityManagerEventArgs(objEntity, arrayEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.CreateEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

			return arrayEntityID;
		}


		public virtual IEntity CreateEmptyEntity()
		{

			// start createEmptyEntity BusinessProcess
			{
				// No input exists yet, so the start message carries null event arguments. There is
				// no cache invalidation because nothing is stored.
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.CreateEmptyEntity, BusinessProcessTypeEnum.StartProcess, null);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

			IEntity objEntity = _objDALIEntityManager.CreateEmptyEntity();

			// end createEmptyEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntity);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.CreateEmptyEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

			return objEntity;
		}

		public virtual void UpdateEntity(IEntity objEntity)
		{
			// start updateEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntity);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.UpdateEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}



			//Clear the cache for this entity
			BusinessFactory.CreateService().GetCachingConfigData().OnEntityChange(
				EnumEntityManager, CachingConfigData.EntityChangeActionEnum.Update);

			// Same order as CreateEntity: workflow start, invalidation with the Update action,
			// then the write. The end message carries only the entity that was passed in.
			_objDALIEntityManager.UpdateEntity(objEntity);

			// end updateEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntity);
				BusinessMessage objMessage =  new BusinessMessage(this, 
					BusinessEventEnum.UpdateEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
		}

		public virtual void DeleteEntity(ArrayList objEntityID)
		{
			// start deleteEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.DeleteEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}


			//Clear the cache for this entity
			BusinessFactory.CreateService().GetCachingConfigData().OnEntityChange(
				EnumEntityManager, CachingConfigData.EntityChangeActionEnum.Delete);


			// Delete works from the identifier list alone, so both messages carry that list rather
			// than an entity.
			_objDALIEntityManager.DeleteEntity(objEntityID);

			// end deleteEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.DeleteEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

		}

		public virtual IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// start findEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objFindEntityData);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}


			//See if the object has been cached
			string strCacheKey = BusinessFactory.CreateService().GetCachingConfigData().GenerateEntityCacheKey(
				this.EnumEntityManager, objFindEntityData);
			// The key is null when caching is off or the filter cannot be serialized.
			// FindCachedEntity then returns null, so the data layer is queried, and the null check
			// below keeps the result out of the cache.
			IEntity objEntity = BusinessFactory.CreateService().GetCachingConfigData().FindCachedEntity(strCacheKey);
			if (objEntity == null)
			{
				objEntity = _objDALIEntityManager.FindEntity(objFindEntityData);
				if (strCacheKey != null)
					BusinessFactory.CreateService().GetCachingConfigData().AddEntityToCache(
						strCacheKey, EnumEntityManager, objEntity);
			}


			// end findEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = 
					new EntityManagerEventArgs(objEntity, objFindEntityData);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
			return objEntity;
		}

		public virtual IEntity FindEntity(ArrayList objArrayEntityID)
		{
			// start findEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objArrayEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}


			//See if the object has been cached
			string strCacheKey = BusinessFactory.CreateService().GetCachingConfigData().GenerateEntityCacheKey(
				this.EnumEntityManager, objArrayEntityID);
			// The key is built from the type name and each identifier in list order, so the same
			// IDs in a different order give a different key.
			IEntity objEntity = BusinessFactory.CreateService().GetCachingConfigData().FindCachedEntity(strCacheKey);

			if (objEntity == null)
			{
				objEntity = _objDALIEntityManager.FindEntity(objArrayEntityID);
				if (strCacheKey != null)
					BusinessFactory.CreateService().GetCachingConfigData().AddEntityToCache(
						strCacheKey, EnumEntityManager, objEntity);
			}

			// end findEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = 
					new EntityManagerEventArgs(objEntity, objArrayEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
			return objEntity;
		}

		public virtual IInfoEntity FindInfoEntity(FindEntityData objFindEntityData)
		{
			// start findInfoEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objFindEntityData);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindInfoEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

			// Info lookups skip the cache entirely and always reach the data layer.
			IInfoEntity objEntity = _objDALIEntityManager.FindInfoEntity(objFindEntityData);
			// end findInfoEntity BusinessProcess
			{
				// Unlike the identifier overload, this end message carries only the search data,
				// not the found info entity.
				EntityManagerEventArgs objEventArgs = 
					new EntityManagerEventArgs(objFindEntityData);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindInfoEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
			return objEntity;
		}

		public virtual IInfoEntity FindInfoEntity(ArrayList objArrayEntityID)
		{
			// start findInfoEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = new EntityManagerEventArgs(objArrayEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindInfoEntity, BusinessProcessTypeEnum.StartProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}

			IInfoEntity objEntity = _objDALIEntityManager.FindInfoEntity(objArrayEntityID);

			// end findInfoEntity BusinessProcess
			{
				EntityManagerEventArgs objEventArgs = 
					new EntityManagerEventArgs(objEntity, objArrayEntityID);
				BusinessMessage objMessage = new BusinessMessage(this, 
					BusinessEventEnum.FindInfoEntity, BusinessProcessTypeEnum.EndProcess, objEventArgs);
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(objMessage);
			}
			return objEntity;
		}

		/// <summary>
		/// Turns the search into an SQL string and passes it as the single report parameter
		/// "SQLQuery". Returns null when the report type has no path, as the identifier-list
		/// export does.
		/// </summary>
		public byte[] ExportEntity(FindEntityData findEntityData, ExportReportEnum exportReport, string format)
		{
			byte[] binary = null;
			// Conversion goes straight to the data-access manager, the same call this class's
			// FindEntityData conversion method makes.
			string strSQLQuery = DALIEntityManager.ConvertFindEntityDataToSQLQuery(findEntityData);
			string reportPath = this.GetReportByType(exportReport);
			if (reportPath!=string.Empty)
			{
				ReportRenderer reportRenderer = new ReportRenderer();
				ParameterValue[] reportParameters = new ParameterValue[1];
				ParameterValue reportParameter = new ParameterValue();
				reportParameter.Name = "SQLQuery";
				reportParameter.Value = strSQLQuery;
				reportParameters[0] = reportParameter;
				// The format string is passed to the renderer unchanged, and its bytes become the
				// method's result.
				binary = reportRenderer.RenderReport(reportPath, reportParameters, format);
			}
			return binary;
		}

		public byte[] ExportEntity(ArrayList entityIDs, ExportReportEnum exportReport, string format)
		{
			byte[] binary = null;
			// The identifier list is converted by the data-access manager, not by this class's
			// list overload, which returns an empty string.
			string strSQLQuery = DALIEntityManager.ConvertFindEntityDataToSQLQuery(entityIDs);
			string reportPath = this.GetReportByType(exportReport);
			if (reportPath!=string.Empty)
			{
				ReportRenderer reportRenderer = new ReportRenderer();
				ParameterValue[] reportParameters = new ParameterValue[1];
				ParameterValue reportParameter = new ParameterValue();
				reportParameter.Name = "SQLQuery";
				reportParameter.Value = strSQLQuery;
				reportParameters[0] = reportParameter;
				binary = reportRenderer.RenderReport(reportPath, reportParameters, format);
			}
			return binary;
		}

		public string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			// Returns an empty string for any list without consulting the data-access manager.
			return string.Empty;
		}

		public string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			string query = _objDALIEntityManager.ConvertFindEntityDataToSQLQuery(objFindEntityData);
			return query;
		}

		private string GetReportByType(ExportReportEnum objenumExportReport)
		{
			// The ReportsExportPath app setting must be present, since Trim is called on it
			// directly. Slashes at both ends are trimmed and one added back on each side. For
			// example, "Reports/Export/" becomes "/Reports/Export/", and the Users type then
			// yields "/Reports/Export/AdministrationDesktop.Users".
			string strReportsExportPath = ConfigurationSettings.AppSettings["ReportsExportPath"];
			strReportsExportPath = "/" + strReportsExportPath.Trim("/".ToCharArray()) + "/";
			switch(objenumExportReport)
			{
				case ExportReportEnum.AdministrationDesktop_Users:
					return strReportsExportPath + "AdministrationDesktop.Users";
				case ExportReportEnum.AdministrationDesktop_UserEdit_UserGroups:
					return strReportsExportPath + "AdministrationDesktop.UserEdit.UserGroups";
				case ExportReportEnum.AdministrationDesktop_UserEdit_UserRoles:
					return strReportsExportPath + "AdministrationDesktop.UserEdit.UserRoles";
				case ExportReportEnum.AdministrationDesktop_UserEdit_UserIncidents:
					return strReportsExportPath + "AdministrationDesktop.UserEdit.UserIncidents";
				case ExportReportEnum.AdministrationDesktop_Roles:
					return strReportsExportPath + "AdministrationDesktop.Roles";
				case ExportReportEnum.AdministrationDesktop_RoleEdit_RoleUsers:
					return strReportsExportPath + "AdministrationDesktop.RoleEdit.RoleUsers";
				case ExportReportEnum.AdministrationDesktop_RoleEdit_RoleIncidentTemplates:
					return strReportsExportPath + "AdministrationDesktop.RoleEdit.IncidentTemplates";
                case ExportReportEnum.AdministrationDesktop_RoleEdit_RoleWorkOrderTemplates:
                    return strReportsExportPath + "AdministrationDesktop.RoleEdit.WorkOrderTemplates";
				// Groups and the group edit's general page share one report, as do Reports and
				// ReportEdit below.
				case ExportReportEnum.AdministrationDesktop_Groups:
				case ExportReportEnum.AdministrationDesktop_GroupEdit_General:
					return strReportsExportPath + "AdministrationDesktop.Groups";
				case ExportReportEnum.AdministrationDesktop_GroupEdit_Members:
					return strReportsExportPath + "AdministrationDesktop.GroupEdit.Members";
				case ExportReportEnum.AdministrationDesktop_IncidentTemplates:
					return strReportsExportPath + "AdministrationDesktop.IncidentTemplates";
				case ExportReportEnum.AdministrationDesktop_IncidentData_IncidentCategory:
					return strReportsExportPath + "AdministrationDesktop.IncidentData.IncidentCategory";
				case ExportReportEnum.AdministrationDesktop_IncidentData_IncidentOrigin:
					return strReportsExportPath + "AdministrationDesktop.IncidentData.IncidentOrigin";
				case ExportReportEnum.AdministrationDesktop_IncidentData_IncidentClosureClassification:
					return strReportsExportPath + "AdministrationDesktop.IncidentData.IncidentClosureClassification";
				case ExportReportEnum.AdministrationDesktop_Reports:
				case ExportReportEnum.AdministrationDesktop_ReportEdit:
					return strReportsExportPath + "AdministrationDesktop.Reports";
                case ExportReportEnum.AdministrationDesktop_BusinessUnits:
                    return strReportsExportPath + "AdministrationDesktop.BusinessUnits";
                case ExportReportEnum.AdministrationDesktop_BUEdit_BUMembers:
                    return strReportsExportPath + "AdministrationDesktop.BUEdit.BUMembers";
                case ExportReportEnum.AdministrationDesktop_WorkOrderTemplates:
                    return strReportsExportPath + "AdministrationDesktop.WorkOrderTemplates";
                case ExportReportEnum.AdministrationDesktop_Services:
					return strReportsExportPath + "AdministrationDesktop.Services";
				case ExportReportEnum.AdministrationDesktop_ServiceLevels:
					return strReportsExportPath + "AdministrationDesktop.ServiceLevels";
				case ExportReportEnum.AdministrationDesktop_ServiceLevelAgreements:
					return strReportsExportPath + "AdministrationDesktop.SLAs";
				case ExportReportEnum.ReportDesktop_Reports:
					return strReportsExportPath + "ReportsDesktop.Reports";
				case ExportReportEnum.IncidentManagementDesktop_Incidents:
					return strReportsExportPath + "IncidentManagementDesktop.IncidentsOther";
				case ExportReportEnum.IncidentManagementDesktop_IncidentsByStatus:
					return strReportsExportPath + "IncidentManagementDesktop.IncidentsByStatus";
				case ExportReportEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory:
					return strReportsExportPath + "IncidentManagementDesktop.IncidentDetails.IncidentHistory";
                case ExportReportEnum.IncidentManagementDesktop_IncidentDetails_WorkOrders:
                    return strReportsExportPath + "IncidentManagementDesktop.IncidentDetails.WorkOrders";
                case ExportReportEnum.IncidentManagementDesktop_WorkOrders:
                    return strReportsExportPath + "IncidentManagementDesktop.WorkOrders";
				// Unknown report types give an empty string, which both exports check for.
				default:
					return string.Empty;
			}
		}

		//proprienty loader for _objDALIEntityManager
		protected IEntityManager DALIEntityManager
		{
			get
			{
				// Gives derived managers read access to the data-access object stored by
				// SetIEntityManager.
				return _objDALIEntityManager;
			}
		}

		/////////////////////////////////////////////////////
		//
		//	IEntityManager implementation
		//
		/////////////////////////////////////////////////////
		public EntityErrorMessage GetLastError()
		{
			// Always the instance created with this manager, so callers see whatever was last
			// written into it.
			return EntityErrorMessage;
		}

		public virtual ValidationInfo Validate(IEntity entity)
		{
			// The base returns null for every entity; derived managers can override this to return
			// validation results.
			return null;
		}
	}
}
