using System;
using System.IO;
using System.Xml;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.BusinessProcesses.Utilities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Reads and writes Access XML user files through one caller-supplied stream; Dispose closes
	/// that stream, so the caller gives up ownership on construction.
	/// </summary>
	public class AccessXmlUsersExporter : UserExporterBase, IDisposable
	{
		private Stream				_stream				= null;

		/// <summary>
		/// Creates an instance of a new user exporter object that can import users from an XML file created by Microsoft Office Access.
		/// </summary>
		public AccessXmlUsersExporter(Stream stream, string strTranslationScript)
				:base()
		{
			_stream = stream;
			// The translation table maps source column names to user columns; names it cannot
			// translate are skipped during import.
			_databaseTranslationTable = new DatabaseTranslationTable(strTranslationScript);
		}

		/// <summary>
		/// Imports users from Microsoft Office Access XML format into the datastore.
		/// </summary>
		/// <param name="lGroupId"></param>
		public void ImportInto(long lGroupId, long lRoleId)
		{
			try
			{
				//
				// Start the importing process (the start event for the business event).
				//
				BusinessMessage	businessMessage = new BusinessMessage(	this, 
																		BusinessEventEnum.ImportingUsers, 
																		BusinessProcessTypeEnum.StartProcess,
																		null);

				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);

				//
				// Import all the group members into the database
				//
				IEntityManager	userEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

				UserEntity			userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
				
				// The stream is rewound so an import or export always starts at the beginning,
				// even after a previous pass.
				_stream.Position = 0;
				
				XmlTextReader xmlTextReader = new XmlTextReader(_stream);

				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				xmlTextReader.XmlResolver = null;

				//
				// First find out if the contents of the stream is Office Access XML.
				//
				while (false == (false == xmlTextReader.Read() || 
								 XmlNodeType.Element == xmlTextReader.NodeType && 
								 "dataroot" == xmlTextReader.Name));
				
				// Either the element name or the Office namespace attribute is enough to accept
				// the file.
				if (false == (	"dataroot" == xmlTextReader.Name || 
								"urn:schemas-microsoft-com:officedata" == xmlTextReader.GetAttribute("xmlns:od")))
				{
					throw new ApplicationException("Invalid MS Access XML file.");
				}

				while (true == xmlTextReader.Read())
				{
					if (XmlNodeType.Element == xmlTextReader.NodeType)
					{
						// Each child element of dataroot is one table row; its name marks where
						// the row ends.
						string strTableName = xmlTextReader.Name;

						UserDataSet.UsersRow usersRow = CreateNewRow(userEntity);

						// Reads the row's column elements until the matching end tag of the table
						// element.
						while (true == xmlTextReader.Read())
						{
							if (XmlNodeType.Element == xmlTextReader.NodeType)
							{
								//
								// Got a valid element, add it to the row.
								//
								AddColumnData(usersRow, xmlTextReader);
							}
							else if	(	XmlNodeType.EndElement == xmlTextReader.NodeType &&
										strTableName == xmlTextReader.Name)
							{
								//
								// Here's the end of the table, create the entity.
								//
								break;
							}
						}
						
						//
						// Only add if we have a valid user name because if we don't
						// we won't be able to log in so it's pointless.
						//
						if (String.Empty != usersRow.UserName)
						{
							// Zero lets the datastore assign the new user's identifier.
							usersRow.UserID = 0;

							userEntity.Users.Rows.Add(usersRow);
								
							// Group and role links go on the entity before CreateEntity so the
							// user is created already attached to both.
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
						}
						else
						{
							AddErrorMessage(usersRow);
						}

						// A fresh entity per row keeps each CreateEntity call to a single user
						// with its own group and role links.
						userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
					}
				}
			}
			finally
			{
				//
				// End the importing process (the end event for the business event).
				//
				BusinessMessage	businessMessage = new BusinessMessage(	this, 
																		BusinessEventEnum.ImportingUsers, 
																		BusinessProcessTypeEnum.EndProcess,
																		null);

				// Runs in finally so the end event always pairs with the start event, even when
				// the file is rejected.
				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);
			}
		}

		/// <summary>
		/// Exports the users of a group from the datastore into Microsoft Office Access XML format.
		/// </summary>
		/// <param name="lGroupId"></param>
		public void ExportInto(long lGroupId)
		{
			IEntityManager			groupEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.GroupEntityManager);

			ArrayList				groupArrayList = new ArrayList();

			groupArrayList.Add(lGroupId);

			GroupEntity				groupEntity = groupEntityManager.FindEntity(groupArrayList) as GroupEntity;

			// The group's user IDs are loaded in one FindEntity call rather than one per user.
			ArrayList				userArrayList = groupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

			IEntityManager			userEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

			UserEntity				userEntity = userEntityManager.FindEntity(userArrayList) as UserEntity;

			_stream.Position = 0;

			// Writing starts at position 0 without truncating, so a shorter export over longer
			// stream content leaves trailing bytes.
			XmlTextWriter			xmlTextWriter = new XmlTextWriter(_stream, System.Text.Encoding.UTF8);

			xmlTextWriter.WriteStartElement("dataroot");
			xmlTextWriter.WriteAttributeString("xmlns:od", "urn:schemas-microsoft-com:officedata");

			//
			// Add each row to the xml stream.
			//
			foreach (UserDataSet.UsersRow userRow in userEntity.Users.Rows)
			{
				// Every user is written as a "table" element, so a re-import reads it back as one
				// row per element.
				xmlTextWriter.WriteStartElement("table");

				xmlTextWriter.WriteStartElement(_strUserNameColumn);
				xmlTextWriter.WriteString(userRow.UserName);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strPasswordColumn);
				xmlTextWriter.WriteString(userRow.Password);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strEmailColumn);
				xmlTextWriter.WriteString(userRow.Email);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strTitleColumn);
				xmlTextWriter.WriteString(userRow.Title);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strFirstNameColumn);
				xmlTextWriter.WriteString(userRow.FirstName);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strLastNameColumn);
				xmlTextWriter.WriteString(userRow.LastName);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strNotesColumn);
				xmlTextWriter.WriteString(userRow.Notes);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strTelephoneNumberColumn);
				xmlTextWriter.WriteString(userRow.TelephoneNumber);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strWebPageColumn);
				xmlTextWriter.WriteString(userRow.WebPage);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strStreetColumn);
				xmlTextWriter.WriteString(userRow.Street);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strCityColumn);
				xmlTextWriter.WriteString(userRow.City);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strStateProvinceColumn);
				xmlTextWriter.WriteString(userRow.StateProvince);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strPOBoxColumn);
				xmlTextWriter.WriteString(userRow.POBox);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strZIPPostalCodeColumn);
				xmlTextWriter.WriteString(userRow.ZIPPostalCode);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteStartElement(_strCountryRegionNameColumn);
				xmlTextWriter.WriteString(userRow.CountryRegionName);
				xmlTextWriter.WriteEndElement();

				xmlTextWriter.WriteEndElement();
			}
			
			xmlTextWriter.WriteEndElement();

			// Closing the writer also closes the underlying stream.
			xmlTextWriter.Close();
		}

		/// <summary>
		/// Closes the stream opened by the exporter.
		/// </summary>
		public void Dispose()
		{
			_stream.Close();
		}

		private void AddColumnData(UserDataSet.UsersRow usersRow, XmlTextReader xmlTextReader)
		{
			string		strTo = _databaseTranslationTable.Translate(xmlTextReader.Name);

			if (null != strTo)
			{
				// Moves onto the element's text node; an empty element has no text node and
				// keeps its own empty value.
				if (false == xmlTextReader.IsEmptyElement)
				{
					xmlTextReader.Read();
				}

				string		strData = xmlTextReader.Value.Trim();

				AddColumnData(usersRow, strData, strTo);
			}
		}
	}
}
