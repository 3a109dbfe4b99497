using System;
using System.IO;
using System.Text;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.BusinessProcesses.Utilities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Reads and writes delimited text user files through one caller-supplied stream, which Dispose
	/// closes.
	/// </summary>
	public class TextFileUsersExporter : UserExporterBase, IDisposable
	{
		private Stream				_stream				= null;

		/// <summary>
		/// Header names in file order; a data field's column index looks up its name here.
		/// </summary>
		private	ArrayList			_columnNamesArrayList = new ArrayList();

		/// <summary>
		/// Creates an instance of a new user exporter object that can import users from a delimited text file using the specified character as the delimiter.
		/// </summary>
		public TextFileUsersExporter(Stream stream, string strTranslationScript)
				:base()
		{
			_stream = stream;
			_databaseTranslationTable = new DatabaseTranslationTable(strTranslationScript);
		}

		/// <summary>
		/// Imports users from a delimited text form into the datastore.
		/// </summary>
		/// <param name="lGroupId"></param>
		public void ImportInto(string strDelimiter, long lGroupId, long lRoleId)
		{
			try
			{
				//
				// Start the importing process (the start event for the business event).
				//
				BusinessMessage	businessMessage = new BusinessMessage(this, 
																	  BusinessEventEnum.ImportingUsers, 
																	  BusinessProcessTypeEnum.StartProcess,
																	  null);

				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);

				//
				// Import all the group members into the database
				//
				IEntityManager	userEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

				UserEntity			userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
				
				UserDataSet.UsersRow usersRow = CreateNewRow(userEntity);
				
				int				iColumnIndex		= 0;
				// Only the first character of the delimiter string is used; an empty string throws
				// here.
				char			chColumnDelimiter	= strDelimiter.ToCharArray()[0];

				// The first row of the text file holds the column names.
				bool		bColumnNamesRow = true;

				// Inside a quoted value, and right after the quote that closed one.
				bool		bInQuotes = false;
				bool		bQuoteEnded = false;

				StringBuilder	columnDataStringBuilder = new StringBuilder();

				// Now open the text file and start translating it to the database.
				int iNumberOfBytesRead = 0;

				// The file is read in 1024-byte chunks and decoded as UTF-8, the encoding
				// ExportInto writes.
				byte[] prmByteArray = new byte[1024];
				char[] prmCharArray = new char[Encoding.UTF8.GetMaxCharCount(prmByteArray.Length)];
				Decoder decoder = Encoding.UTF8.GetDecoder();
				bool bEndOfData = false;

				while (!bEndOfData)
				{
					iNumberOfBytesRead = _stream.Read(prmByteArray, 0, prmByteArray.Length);
					bEndOfData = (0 == iNumberOfBytesRead);
					int iNumberOfCharsRead = decoder.GetChars(prmByteArray, 0, iNumberOfBytesRead, prmCharArray, 0);

					int	iStartIndex = 0;

					// iStartIndex tracks the character within the chunk and rises with iIndex;
					// one extra pass at the end of the data completes the last line.
					for (int iIndex = 0; iIndex < iNumberOfCharsRead || (bEndOfData && 0 == iIndex); iIndex++)
					{
						if (iIndex == prmCharArray.Length)
						{
							break;	
						}

						char ch = bEndOfData ? '\0' : prmCharArray[iStartIndex];

						// A quote at the start of a value opens it and the next one closes it; a quote
						// right after the closing one is a quote of the value, which ExportInto doubles.
						if ('"' == ch && (bInQuotes || bQuoteEnded || 0 == columnDataStringBuilder.Length))
						{
							if (bQuoteEnded)
							{
								columnDataStringBuilder.Append(ch);
							}
							bQuoteEnded = bInQuotes;
							bInQuotes = !bInQuotes;
						}
						// Outside quotes, tab always separates columns as well as the chosen delimiter.
						else if (!bInQuotes && ('\t' == ch || chColumnDelimiter == ch))
						{
							if (bColumnNamesRow)
							{
								_columnNamesArrayList.Add(columnDataStringBuilder.ToString().Trim());
							}
							else
							{
								// The field is matched to a header by position; a row with more
								// fields than headers throws when indexing the header list.
								AddColumnData(usersRow, iColumnIndex, columnDataStringBuilder.ToString());
							}

							columnDataStringBuilder.Remove(0, columnDataStringBuilder.Length);
							
							iColumnIndex++;
						}
						else if	(	(('\n' == ch ||
									  '\r' == ch) && 0 != iColumnIndex && !bInQuotes) ||
									(bEndOfData && (0 != iColumnIndex || 0 != columnDataStringBuilder.Length)))
						{
							if (bColumnNamesRow)
							{
								_columnNamesArrayList.Add(columnDataStringBuilder.ToString().Trim());
							}
							else
							{
								AddColumnData(usersRow, iColumnIndex, columnDataStringBuilder.ToString());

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

									ArrayList processedEntities = userEntityManager.CreateEntity(userEntity);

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

								userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
								usersRow = CreateNewRow(userEntity);
							}

							// After the first line ends, every later line is treated as data.
							bColumnNamesRow = false;
							iColumnIndex = 0;
							columnDataStringBuilder.Remove(0, columnDataStringBuilder.Length);
						}
						else if	(	bInQuotes ||
									('"'	!= ch &&
									'\n' != ch &&
									'\r' != ch))
						{
							columnDataStringBuilder.Append(ch);
						}

						bQuoteEnded = bQuoteEnded && '"' == ch;
						iStartIndex++;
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

				BusinessService.Get().GetBusinessWorkFlowManager().FireBusinessEvent(businessMessage);
			}
		}

		/// <summary>
		/// Exports the users of a group from the datastore into a delimited text form.
		/// </summary>
		/// <param name="lGroupId"></param>
		public void ExportInto(long lGroupId)
		{
			IEntityManager			groupEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.GroupEntityManager);

			ArrayList				groupArrayList = new ArrayList();

			groupArrayList.Add(lGroupId);

			GroupEntity				groupEntity = groupEntityManager.FindEntity(groupArrayList) as GroupEntity;

			ArrayList				userArrayList = groupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

			IEntityManager			userEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

			UserEntity				userEntity = userEntityManager.FindEntity(userArrayList) as UserEntity;

			_stream.Position = 0;

			// Uses StreamWriter's default UTF-8 encoding; closing it also closes the stream.
			StreamWriter			streamWriter = new StreamWriter(_stream);

			//
			// Print the column headers.
			//
			OutputEntry(streamWriter, _strUserNameColumn);
			// Headers are tab-separated, matching the tab the importer always accepts.
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strPasswordColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strEmailColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strTitleColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strFirstNameColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strLastNameColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strNotesColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strTelephoneNumberColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strWebPageColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strStreetColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strCityColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strStateProvinceColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strPOBoxColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strZIPPostalCodeColumn);
			streamWriter.Write("\t");

			OutputEntry(streamWriter, _strCountryRegionNameColumn);
			// Lines end with "\n" then "\r"; the importer ignores the trailing "\r" because the
			// column index is zero by then.
			streamWriter.Write("\n");

			streamWriter.Write("\r");

			foreach (UserDataSet.UsersRow userRow in userEntity.Users.Rows)
			{
				OutputEntry(streamWriter, userRow.UserName);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.Password);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.Email);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.Title);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.FirstName);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.LastName);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.Notes);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.TelephoneNumber);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.WebPage);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.Street);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.City);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.StateProvince);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.POBox);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.ZIPPostalCode);
				streamWriter.Write("\t");

				OutputEntry(streamWriter, userRow.CountryRegionName);
				streamWriter.Write("\n");

				streamWriter.Write("\r");
			}

			streamWriter.Close();
		}

		/// <summary>
		/// Closes the stream opened by the exporter.
		/// </summary>
		public void Dispose()
		{
			_stream.Close();
		}

		private void OutputEntry(StreamWriter streamWriter, string strText)
		{
			// Values are wrapped in quotes and a quote inside is written doubled, so the importer
			// reads tabs, line ends and quotes of a value back as they were.
			streamWriter.Write("\"" + strText.Replace("\"", "\"\"") + "\"");
		}


		private void AddColumnData(UserDataSet.UsersRow userRow, int iColumnIndex, string strName)
		{
			string		strFrom = (string)_columnNamesArrayList[iColumnIndex];

			string		strTo = _databaseTranslationTable.Translate(strFrom);

			if (null != strTo)
			{
				AddColumnData(userRow, strName, strTo);
			}
		}
	}
}
