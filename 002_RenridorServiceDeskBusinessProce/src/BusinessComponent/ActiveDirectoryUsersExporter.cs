using System;
using System.Collections;
using System.DirectoryServices;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Imports users found by a directory search; Dispose releases the searcher.
	/// </summary>
	public class ActiveDirectoryUsersExporter : UserExporterBase, IDisposable
	{
		private DirectorySearcher		_directorySearcher		= null;

		/// <summary>
		/// Creates an instance of a new user exporter object that can import users from a directory service.
		/// </summary>
		public ActiveDirectoryUsersExporter(string strPath, string strUsername, string strPassword, string strFilter, string strTranslationScript)
		{
			// Path and translation script are required; null for either throws from the Length
			// check instead.
			if (0 == strPath.Length || 0 == strTranslationScript.Length)
			{
				throw new ApplicationException("A path and a translation table must be specified.");
			}

			_directorySearcher = new DirectorySearcher();

			_databaseTranslationTable = new DatabaseTranslationTable(strTranslationScript);

			// The entry is kept as the searcher's search root and released in Dispose.
			DirectoryEntry directoryEntry = new DirectoryEntry(strPath, strUsername, strPassword);
			{
				_directorySearcher.SearchRoot = directoryEntry;
				_directorySearcher.Filter = strFilter;
				_directorySearcher.PropertyNamesOnly = true;
				_directorySearcher.CacheResults = true;

				//
				// Only load the properties that can be translated.
				//
				foreach (string strPropertyName in _databaseTranslationTable.Keys)
				{
					_directorySearcher.PropertiesToLoad.Add(strPropertyName);
				}
			}
		}

		/// <summary>
		/// Imports users from the directory service into the datastore.
		/// </summary>
		public void ImportInto(long lGroupId, long lRoleId)
		{
			//
			// Start the importing process (the start event for the business event).
			//
			BusinessMessage	businessMessage = new BusinessMessage(	this, 
																	BusinessEventEnum.ImportingUsers, 
																	BusinessProcessTypeEnum.StartProcess,
																	null);

			BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);

			try
			{
				IEntityManager	userEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

				UserEntity			userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;

				// Skips the search entirely if errors were already recorded on this exporter.
				if (0 == _entityErrorMessage.Messages.Count)
				{
					using (SearchResultCollection searchResultCollection = _directorySearcher.FindAll())
					{
						foreach (SearchResult searchResult in searchResultCollection)
						{
							UserDataSet.UsersRow usersRow = CreateNewRow(userEntity);

							// The properties asked for; Mono's SearchResultCollection does not implement PropertiesLoaded.
							foreach (string strPropertyName in _directorySearcher.PropertiesToLoad)
							{
								AddColumnData(usersRow, strPropertyName, searchResult);
							}

							//
							// Only add if we have a valid user name because if we don't
							// we won't be able to log in so it's pointless.
							//
							if (String.Empty != usersRow.UserName)
							{
								usersRow.UserID = 0;

								userEntity.Users.Rows.Add(usersRow);

								userEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member).Add(lGroupId);
								userEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add(lRoleId);

								ArrayList	processedEntities = userEntityManager.CreateEntity(userEntity);

								//
								// Check for any errors
								//
								if (0 == processedEntities.Count)
								{
									AddErrorMessage(usersRow);
								}

								userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
							}
						}
					}
				}
			}
			finally
			{
				//
				// End the importing process (the end event for the business event).
				//
				businessMessage = new BusinessMessage(	this, 
														BusinessEventEnum.ImportingUsers, 
														BusinessProcessTypeEnum.EndProcess,
														null);

				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);
			}
		}

		/// <summary>
		/// Releases the directory searcher used by the exporter.
		/// </summary>
		public void Dispose()
		{
			if (null != _directorySearcher.SearchRoot)
			{
				_directorySearcher.SearchRoot.Dispose();
			}
			_directorySearcher.Dispose();
		}

		private void AddColumnData(UserDataSet.UsersRow userRow, string strFromColumn, SearchResult searchResult)
		{
			string		strTo = _databaseTranslationTable.Translate(strFromColumn);

			if (null != strTo)
			{
				DirectoryEntry	directoryEntry = searchResult.GetDirectoryEntry();

				// Multi-valued or non-string properties give null here and are left out.
				string		strData = directoryEntry.Properties[strFromColumn].Value as string;

				if (null != strData)
				{
					string		strMethod = _databaseTranslationTable.Method(strFromColumn);

					if ("AddDomainPrefix" == strMethod)
					{
						//
						// Prefix the value with the first domain component of the entry's path.
						//
						string		strDomain = directoryEntry.Path.Substring(directoryEntry.Path.IndexOf("DC=", StringComparison.OrdinalIgnoreCase));

						strDomain = strDomain.Replace("DC=", "").Replace("dc=", "");

						strDomain = strDomain.Split(new char[] { ',' })[0];

						strData = strDomain + "\\" + strData;
					}
					else if (null != strMethod && String.Empty != strMethod.Trim())
					{
						strData = strMethod + "\\" + strData;
					}

					base.AddColumnData(userRow, strData, strTo);
				}
			}
		}
	}
}
