/*
 * Builds SQL text and runs it against the connection string from SqlHelper. GenerateWhereClause
 * walks paired entity and mask tables row by row, and ProcessEntityRow turns each row's enabled
 * columns into predicates. The predicates are joined by an inner operator within a row and an
 * outer operator between rows, then prefixed with the connection keyword and followed by an ORDER
 * BY built from the filter's OrderBy entry. A second GenerateWhereClause overload turns an ID list
 * into an OR chain. ExecuteSqlCommandOnEntity returns a generated key, ExecuteSqlUpdateCommand
 * runs a non-query inside a transaction, and FixString escapes every quoted literal built here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;


namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for DataAccessUtility.
	/// </summary>
	public class DataAccessUtility
	{
		#region Subroutine - FixString

		/// <summary>
		/// Example: O'Brien becomes O''Brien; callers then wrap the result in single quotes
		/// themselves. A null SourceString throws from Replace.
		/// </summary>
		public static string FixString(string SourceString)
		{
			// This procedure fixes a string so that the string
			// can be inserted into the database without SQL Server interpreting
			// the ' (single quote) sign as the end of a string.
			// Replace every ' (single quote) with two single quotes.

			string ReplaceValue="'";
			string ReplaceWithValue="''";

			SourceString = SourceString.Replace(ReplaceValue, ReplaceWithValue);

			return SourceString;

		}

		#endregion //Subroutine - FixString


		#region Subroutine - CompareArrayLists
		// This procedure compares New and Old, then returns ArrayLists
		// with element to Insert and element to Delele.
		// It is mostly used for Inserting and Deleting \ Updating relational data
		// in the database.
		public static void CompareArrayLists(ArrayList New, ArrayList Old, ArrayList Insert, ArrayList Delete)
		{			
			// Go through and find every element in New and Old. Insert any
			// element found in New but not Old. Delete any element found in
			// old but not new.
			foreach(Int64 BillID in New)
			{
				// Both lists must hold boxed Int64 values: the foreach cast throws for other
				// types, and Contains matches by Equals. Example: New {1,2,3} and Old {2,4} add 1
				// and 3 to Insert and 4 to Delete. Insert and Delete are only appended to, never
				// cleared, and a duplicate in New that is missing from Old is added twice.
				if (!(Old.Contains(BillID)))
				{
					Insert.Add(BillID);
				}
			}

			foreach(Int64 BillID in Old)
			{
				if (!(New.Contains(BillID)))
				{
					Delete.Add(BillID);
				}
			}
		}
		#endregion // Subroutine - CompareArrayLists


		#region Subroutine - ConvertArrayListToSqlInStatement
		// This procedure converts an arraylist object to a SQL IN
		// statement. When inserted into the string, it only returns the
		// ArrayList values seperated by commas.
		public static string ConvertArrayListToSqlInStatement(ArrayList EntityID)
		{
			// Example: [5, 7, 9] gives "5, 7, 9"; an empty list gives "". The caller supplies the
			// surrounding parentheses.
			string Temp="";
			bool IDBlank=true;

			foreach(Object Accession in EntityID)
			{
				// The flag keeps the separator off the first element, so no leading comma appears.
				if (IDBlank)
				{
					Temp = Accession.ToString();
					IDBlank=false;
				}
				else
				{
					Temp = Temp + ", " + Accession.ToString();
				}
			}

			return Temp;
		}


		#endregion //Sub - Convert.....


		/**********************************************************
		 * ENTITY data access routines
		 * 
		 * Routines for reading and writing entity based data
		 * 
		 * *********************************************************/
		#region Subroutine - ExecuteSqlCommand

        public static Int64 ExecuteSqlCommandOnEntity(SqlParameter[] objSqlParameters, string sqlCommandText)
		{
			// This function performs a statement on the database using a command and a text string
			// as the SQL query. 
			// The text string must have the following two fields in its output parameters:
			// "ID" and "ERR". The error parameter, if a number other than 0, will throw an error.

			Int64 Key = 0;
			SqlConnection objSqlConnection;

			SqlCommand objCommand = new SqlCommand();

			// Add the parameters to the Command object
			foreach (SqlParameter objParameter in objSqlParameters)
			{
				objCommand.Parameters.Add(objParameter);
			}

			objSqlConnection = new SqlConnection(SqlHelper.GetConnectionString());

			try
			{
				// Open the connection
				objSqlConnection.Open();

				objCommand.Connection = objSqlConnection;
				objCommand.CommandType = CommandType.Text;
				// The SELECT is appended with no separator, so sqlCommandText must end with
				// whitespace or a semicolon, and @ID and @ERR must exist either as supplied
				// parameters or as variables declared in the text.
				objCommand.CommandText = sqlCommandText + @"SELECT @ID, @ERR";

				// Execute the command
				using (SqlDataReader objDataReader = objCommand.ExecuteReader(CommandBehavior.CloseConnection))
				{
					objDataReader.Read();

					// Column 1 is read as a 32-bit error code and column 0 as a 64-bit key, so the
					// batch must yield those types; any nonzero code aborts with the integrity
					// message.
					if (objDataReader.GetInt32(1) != 0) // Error code - not blank
					{
						throw new Exception("DATA INTEGRITY ERROR ON INSERT - ROLLBACK ISSUED");
					}
					else
					{
						try 
						{
							// A NULL or non-bigint ID makes GetInt64 throw, which is turned into
							// the same integrity exception.
							Key = objDataReader.GetInt64(0);
						}
						catch
						{
							throw new Exception("DATA INTEGRITY ERROR ON INSERT - ROLLBACK ISSUED");
						}
					}
				}

				// A SqlParameter can belong to only one parameter collection, so clearing releases
				// the caller's objects for reuse; this runs only on success.
				objCommand.Parameters.Clear();

			}  // try

			finally
			{
				if (objSqlConnection != null)
				{
					// CloseConnection already closes the connection when the reader is disposed;
					// Dispose here also covers the paths that throw before or during reading.
					objSqlConnection.Dispose();
				}
			}

			return Key;
		}


		#endregion //Sub - Execute...

		#region Subroutine - ExecuteDataSet
		public static DataSet ExecuteDataSet(string commandText, SqlParameter[] commandParameters)
		{
			// Uses the connection string from SqlHelper, so every call opens its own connection.
			return SqlHelper.ExecuteDataset(SqlHelper.GetConnectionString(), CommandType.Text, commandText, commandParameters);
		}

		#endregion //Sub - Execute...


        public static void ExecuteSqlUpdateCommnad(string sqlCommandText)
        {
            // Same as ExecuteSqlUpdateCommand with no parameters.
            DataAccessUtility.ExecuteSqlUpdateCommand(sqlCommandText, null);
        }

        public static void ExecuteSqlUpdateCommand(string sqlCommandText, SqlParameter[] sqlParameters)
        {
            using (SqlConnection connection = new SqlConnection(SqlHelper.GetConnectionString()))
            {
                connection.Open();
                // The whole statement batch runs in one transaction: any exception rolls
                // everything back and is rethrown with its original stack, and the using blocks
                // dispose the transaction and connection either way.
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        SqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sqlCommandText, sqlParameters);
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        throw;
                    }

                }
            }
        }


		/**********************************************************
		 * WHERE & ORDER BY clause routines
		 * 
		 * Routines for generating WHERE & ORDER BY clauses
		 * for SELECT statements
		 * 
		 * *********************************************************/


		#region Sub - GenerateWhereClause

		public static string GenerateWhereClause(enumWhereClauseConnectionKeyword whereClauseConnectionKeyword, string[] availabileColumns, SqlDbType[] sqlDbTypeEnum, FindEntityData findEntityData)
		{
			// The display names double as the real column names.
			return GenerateWhereClause(whereClauseConnectionKeyword, availabileColumns, availabileColumns, sqlDbTypeEnum, findEntityData);
		}


		public static string GenerateWhereClause(enumWhereClauseConnectionKeyword whereClauseConnectionKeyword, string[] availabileColumns, string[] realColumnNames, SqlDbType[] sqlDbTypeEnum, FindEntityData findEntityData)
		{
			// Validate length of string arrays and enums array
			if (availabileColumns.Length != realColumnNames.Length || realColumnNames.Length != sqlDbTypeEnum.Length)
			{
				// The three arrays are matched by position: availabileColumns[k] is emitted as
				// realColumnNames[k] and interpreted with sqlDbTypeEnum[k].
				throw new Exception("Length of argument arrays does not match!");
			}

			// Return variable 
			string returnString = "";

			// Hastable containing filters
			Hashtable findFilterHashtable = findEntityData.FindFilter;

			// Current enitity (Align to EntityFind parameters)
			DataTable dataTableEntity = findEntityData.Entity.GetTable();

			// Mask for comparing enity (Align to EntityFind MASK parameters)
			DataTable dataTableMask = findEntityData.EntityMask.GetTable();

			// Get inner entity operator
			string innerEntityOption = GetLogicalOperator(findFilterHashtable[enumFindEntity.InnerEntityOperator]);

			// Get outer entity operator
			string outerEntityOption = GetLogicalOperator(findFilterHashtable[enumFindEntity.BetweenEntitiesOperator]);

			int columnsCountToCompare = 0;

			// Align entity and mask
			if (dataTableEntity.Columns.Count == dataTableMask.Columns.Count)
			{
				// Rows are paired by index, so the mask table needs at least as many rows as the
				// entity table; each entity row becomes one parenthesised group.
				columnsCountToCompare = dataTableEntity.Columns.Count;
				for (Int32 i = 0; i < dataTableEntity.Rows.Count; i++)
				{
				    // The outer operator is inserted only once earlier text exists.
				    if (returnString == "")
				    {
				        returnString = ProcessEntityRow(dataTableEntity.Rows[i], dataTableMask.Rows[i], columnsCountToCompare, availabileColumns, realColumnNames, sqlDbTypeEnum, innerEntityOption);
				    }
				    else
				    {
				        returnString += outerEntityOption + ProcessEntityRow(dataTableEntity.Rows[i], dataTableMask.Rows[i], columnsCountToCompare, availabileColumns, realColumnNames, sqlDbTypeEnum, innerEntityOption);
				    }
				}

				if (returnString != "")
				{
					// Example with WHERE and Or between rows: " WHERE ((ID=5) OR (ID=7))". The
					// leading space lets callers append this directly to their SELECT text.
					returnString = " " + whereClauseConnectionKeyword.ToString() + " (" + returnString + ")";
				}
			}
			else
			{
				throw new Exception("Number of columns in entity and mask does not match!");
			}

			// Add Order By clause here
			object sortExpressionsObject;
			// The entry may be a Hashtable or a SortedList; any other value, or a missing key,
			// adds no ORDER BY. Sorting is appended even when there is no WHERE part.
			sortExpressionsObject = findFilterHashtable[enumFindEntity.OrderBy];

			if (sortExpressionsObject is Hashtable)
			{
				returnString += CreateOrderByClause((Hashtable)sortExpressionsObject, availabileColumns, realColumnNames);
			}
			else if (sortExpressionsObject is SortedList)
			{
				returnString += CreateOrderByClause((SortedList)sortExpressionsObject, availabileColumns, realColumnNames);
			}
			return returnString;
		}

        /// <summary>
        /// Entity column i and mask column i are matched by position. The entity column's name
        /// selects the index into the name and type arrays, and columns not listed there are
        /// skipped.
        /// </summary>
        private static string ProcessEntityRow(DataRow EntityRow, DataRow MaskRow, Int32 ColumnsCount, string[] AvailabileColumnNames, string[] RealColumnNames, SqlDbType[] ColumnTypes, string InnerEntityOperator)
		{
			Int32 availabileColumnIndex = 0;
			string returnString = "";
			string relationshipOperator;

			for(Int32 i = 0; i < ColumnsCount; i++)
			{
				// Only process columns that are available for compare
				availabileColumnIndex = (IsStringPartOfArray(EntityRow.Table.Columns[i].ColumnName, AvailabileColumnNames));
				if (availabileColumnIndex > -1)  // Column is available for compare
				{
					// For integer types the mask holds a numeric operator code, and a value above
					// zero enables the column. For Bit the mask is a boolean, and the comparison
					// is always equality.
					if ((int)ColumnTypes[availabileColumnIndex] == ((int) SqlDbType.BigInt) ||
                        ColumnTypes[availabileColumnIndex] == SqlDbType.Int ||
                        ColumnTypes[availabileColumnIndex] == SqlDbType.SmallInt ||
                        ColumnTypes[availabileColumnIndex] == SqlDbType.TinyInt ||
                        ColumnTypes[availabileColumnIndex] == SqlDbType.Bit)
					{
						bool canCompare = false;
						relationshipOperator = RelationshipOperator.EqualTo;

                        if (ColumnTypes[availabileColumnIndex] == SqlDbType.Bit)
						{
							if (Convert.ToBoolean(MaskRow[i]))
							{
								canCompare = true;
							}
						}
						else
						{
							if (Convert.ToInt64(MaskRow[i]) > 0) 
							{
								canCompare = true;
							}
							// A code with no matching case falls back to EqualTo.
							relationshipOperator = GetRelationshipOperator(Convert.ToInt64(MaskRow[i]));
						}

						if (canCompare)
						{
							if (returnString != "")
							{
								returnString += InnerEntityOperator;
							}

							if (ColumnTypes[availabileColumnIndex] != SqlDbType.Bit)
							{
								// The IsNull operator text stands alone, so no value follows it.
								if (relationshipOperator != RelationshipOperator.IsNull)
								{
									returnString += RealColumnNames[availabileColumnIndex] + relationshipOperator + EntityRow[i];
								}
								else
								{
									returnString += RealColumnNames[availabileColumnIndex] + relationshipOperator;
								}
							}
							else
							{
								// Convert.ToInt16 of a boolean yields 1 or 0, giving for example
								// Active=1.
								returnString += RealColumnNames[availabileColumnIndex] + "=" + Convert.ToInt16(EntityRow[i]);
							}
						}
					}
					else if ((ColumnTypes[availabileColumnIndex] == SqlDbType.NVarChar) ||
                        (ColumnTypes[availabileColumnIndex] == SqlDbType.NText) )
					{
						string ColumnValue;
						string[] ColumnValues;
						int index;

						// The mask is matched case-insensitively. "true" gives exact equality for
						// NVarChar but a LIKE match for NText, since SQL Server does not allow =
						// on ntext. Any other mask text, such as "false", skips the column.
						if (MaskRow[i].ToString().ToLower() == "true")
						{
							if (returnString != "")
							{
								returnString += InnerEntityOperator;
							}

                            if (ColumnTypes[availabileColumnIndex] == SqlDbType.NVarChar)
							{
								returnString += RealColumnNames[availabileColumnIndex] + "=" + "'" + FixString(EntityRow[i].ToString()) + "'";
							}
							else
							{
								returnString += RealColumnNames[availabileColumnIndex] + " LIKE " + "'%" + FixString(EntityRow[i].ToString()) + "%'";
							}
						}
						else if (MaskRow[i].ToString().ToLower() == "substring")
						{
							if (returnString != "")
							{
								returnString += InnerEntityOperator;
							}
							returnString += RealColumnNames[availabileColumnIndex] + " LIKE " + "'%" + FixString(EntityRow[i].ToString()) + "%'";
						}
						else if (MaskRow[i].ToString().ToLower() == "collate")
						{
							if (returnString != "")
							{
								returnString += InnerEntityOperator;
							}
							// The collation is case-insensitive and accent-sensitive, so 'Smith'
							// also matches 'SMITH'.
							returnString += RealColumnNames[availabileColumnIndex] + "=" + "'" + FixString(EntityRow[i].ToString()) + "'" + " COLLATE SQL_Latin1_General_CP1_CI_AS";
						}
						else if (MaskRow[i].ToString().ToLower() == "parse")
						{
							ColumnValue = EntityRow[i].ToString();

							// Split always returns at least one element. Consecutive spaces or an
							// empty value produce empty parts, which become LIKE '%%' and match
							// any non-null value.
							ColumnValues = ColumnValue.Split(' ');

							if (ColumnValues.Length > 0)
							{
								if (returnString != "")
								{
									returnString += InnerEntityOperator;
								}
								returnString += "(";

								for (index = 0; index < (ColumnValues.Length - 1); index++)
								{
									// Every word gets its own LIKE joined by the inner operator;
									// with AND, "disk full" gives (Col LIKE '%disk%' AND Col LIKE
									// '%full%').
									returnString += RealColumnNames[availabileColumnIndex] + " LIKE " + "'%" + FixString(ColumnValues[index]) + "%'";
									returnString += InnerEntityOperator;
								}

								returnString += RealColumnNames[availabileColumnIndex] + " LIKE " + "'%" + FixString(ColumnValues[ColumnValues.Length - 1]) + "%'";
								returnString += ")";
							}
						
						}
					}
					else if ((ColumnTypes[availabileColumnIndex] == SqlDbType.DateTime) && (Convert.ToDateTime(MaskRow[i]) != Convert.ToDateTime((string)null)))
					{
						// Here the mask is a DateTime, and any mask other than DateTime.MinValue
						// (the result of Convert.ToDateTime of a null string) enables the column.
						if (returnString != "")
						{
							returnString += InnerEntityOperator;
						}
						// The mask's Year number is used as the operator code, so an unrecognised
						// year compares with EqualTo.
						var relationOpValue = Convert.ToDateTime(MaskRow[i]).Year;
						string relationOp = GetRelationshipOperator(relationOpValue);
						

                        // Parts are not zero-padded, and milliseconds are dropped: month 3, day 5
                        // at 9:07:00 gives '-3-5 9:7:0' after the year, which CONVERT reads with
                        // style 102.
                        returnString += RealColumnNames[availabileColumnIndex] + relationOp + "CONVERT(DATETIME, '" + Convert.ToDateTime(EntityRow[i]).Year + "-" + Convert.ToDateTime(EntityRow[i]).Month + "-" + Convert.ToDateTime(EntityRow[i]).Day + " " +
                                        Convert.ToDateTime(EntityRow[i]).Hour + ":" + Convert.ToDateTime(EntityRow[i]).Minute + ":" + Convert.ToDateTime(EntityRow[i]).Second + "', 102)";


					}

				}
			}
	
			if (returnString != "")
			{
				// The brackets keep this row's inner operator from mixing with the outer operator
				// between rows.
				returnString = "(" + returnString + ")";
			}

			return returnString;
		}

		#endregion // Sub - GenerateWhereClause

		#region Sub - GetLogicalOperator
		/// <summary>
		/// A missing filter entry arrives as null from the Hashtable, and like any non-enum value
		/// it defaults to And.
		/// </summary>
		private static string GetLogicalOperator(object OperatorValue)
		{
			string returnString = "";
			if ((OperatorValue is enumLogicalOperator))
			{
				if ((enumLogicalOperator) OperatorValue == enumLogicalOperator.Or)
				{
					returnString = LogicalOperator.Or;
				}
				else
				{
					returnString = LogicalOperator.And;
				}
			}
			else
			{
				returnString = LogicalOperator.And;
			}

			return returnString;
		}

		#endregion //Sub GetLogicalOperator

		#region Sub - GetRelationshipOperator
		private static string GetRelationshipOperator(long MaskValue)
		{
			switch (MaskValue)
			{
				case (long) enumLogicalRelationshipOperator.CompareEquals:
					return RelationshipOperator.EqualTo;
				case (long) enumLogicalRelationshipOperator.CompareGreaterThan:
					return RelationshipOperator.GreaterThan;
				case (long) enumLogicalRelationshipOperator.CompareGreaterThanEqualTo:
					return RelationshipOperator.GreaterThanOrEqualTo;
				case (long) enumLogicalRelationshipOperator.CompareLessThan:
					return RelationshipOperator.LessThan;
				case (long) enumLogicalRelationshipOperator.CompareLessThanEqualTo:
					return RelationshipOperator.LessThanOrEqualTo;
				case (long) enumLogicalRelationshipOperator.CompareNotEqualTo:
					return RelationshipOperator.NotEqualTo;
				case (long) enumLogicalRelationshipOperator.CompareIsNull:
					return RelationshipOperator.IsNull;
				default:
					return RelationshipOperator.EqualTo;
			}
		}

		#endregion //Sub - GetRelationshipOperator

		#region Sub - CreateOrderByClause
		/// <summary>
		/// Hashtable enumeration order is not defined, so the priority between several sort columns
		/// is not fixed. SortingSequence chooses between the " ORDER BY " and ", " prefixes.
		/// </summary>
		private static string CreateOrderByClause(Hashtable SortExpressionsHashtable, string[] AvailabileColumnNames, string[] RealColumnNames)
		{
			Int32 SortingSequence = 0;
			Int32 ColumnIndex;
			string OrderByClause = "";

			
			foreach(DictionaryEntry ColumnHashtable in SortExpressionsHashtable)
			{
				ColumnIndex = (IsStringPartOfArray(ColumnHashtable.Key.ToString(), AvailabileColumnNames));
				if (ColumnIndex > -1)
				{
					if ((ColumnHashtable.Value) is enumOrderBy)
					{
						enumOrderBy OrderingOption = (enumOrderBy) ColumnHashtable.Value;
						if (SortingSequence==0)
						{
							OrderByClause += " ORDER BY "+RealColumnNames[ColumnIndex]+ " " + GetSortOrder(OrderingOption);
						}
						else
						{
							OrderByClause += ", " +RealColumnNames[ColumnIndex]+ " " + GetSortOrder(OrderingOption);
						}
					}
					SortingSequence += 1;
				}

			}


			return OrderByClause;
		}

		/// <summary>
		/// Entries are read by index, which follows the SortedList's key order, so that order sets
		/// the sort priority. An empty clause so far chooses the " ORDER BY " prefix.
		/// </summary>
		private static string CreateOrderByClause(SortedList SortExpressionsSortedList, string[] AvailabileColumnNames, string[] RealColumnNames)
		{
			Int32 ColumnIndex;
			string OrderByClause = "";
			
			for (Int32 i = 0; i < SortExpressionsSortedList.Count; i++)
			{
				ColumnIndex = (IsStringPartOfArray(SortExpressionsSortedList.GetKey(i).ToString(), AvailabileColumnNames));
				if (ColumnIndex > -1)
				{
					if ((SortExpressionsSortedList.GetByIndex(i)) is enumOrderBy)
					{
						enumOrderBy OrderingOption = (enumOrderBy) SortExpressionsSortedList.GetByIndex(i);
						if (OrderByClause == "")
						{
							OrderByClause += " ORDER BY "+RealColumnNames[ColumnIndex]+ " " + GetSortOrder(OrderingOption);
						}
						else
						{
							OrderByClause += ", " +RealColumnNames[ColumnIndex]+ " " + GetSortOrder(OrderingOption);
						}
					}
				}

			}

			return OrderByClause;
		}


		#endregion //Sub - CreateOrderByClause

		#region Sub - GetSortOrder		
		private static string GetSortOrder(object SortOrder)
		{
			// Any value other than Desc sorts ascending; a value that is not an enumOrderBy makes
			// the cast throw.
			enumOrderBy eOrderBy = (enumOrderBy) SortOrder;

			switch (eOrderBy)
			{
				case (enumOrderBy.Asc):
					return "ASC";

				case (enumOrderBy.Desc):
					return "DESC";

				default:
					return "ASC";
			}
		}


		#endregion //Sub - GetSortOrder






		/// <summary>
		/// Example: fieldName "T.ID", IDs [3, 8] and WHERE give " WHERE (T.ID=3 OR T.ID=8);". Every
		/// result ends in a semicolon that terminates the statement.
		/// </summary>
		public static string GenerateWhereClause(string fieldName, enumWhereClauseConnectionKeyword whereClauseConnectionKeyword, ArrayList entityIDs)
		{
			string whereClauseSql = "";

			// make sure there are entities selected for the wherre Clause
			if (entityIDs.Count > 0)
			{
				// if there is one entity and it has an ID of zero - its not real, just dummy it.
				if ((entityIDs.Count == 1) && (Convert.ToInt64(entityIDs[0]) == 0))
				{
					// A single zero ID adds no filter, so the caller's SELECT returns every row.
					whereClauseSql += ";";
				}
				else
				{	
					// Make the where clause for all entities
					for(int i = 0; i < entityIDs.Count; i++)
					{
						if (i==0)
						{
							whereClauseSql += (" " + whereClauseConnectionKeyword.ToString() +" (" +fieldName+ "=" + GenerateWhereClause_SearchValue(entityIDs[i]));
						}
						else
						{
							whereClauseSql += (" OR " +fieldName+ "=" + GenerateWhereClause_SearchValue(entityIDs[i]));
						}
					}
					whereClauseSql += ");";
				}
			}
			else
			{
				// An empty list filters on -1, which returns no rows unless a row holds that ID.
				whereClauseSql += (" " + whereClauseConnectionKeyword.ToString() + " (" + fieldName + "=-1);");
			}

			return whereClauseSql;
		}


        private static int IsStringPartOfArray(string testString, string[] stringArray)
		{
			// Matching is exact and case-sensitive, and the first match wins; -1 means not found.
			for (int i=0 ; i < stringArray.Length ; i++)
			{
				if (testString == stringArray[i])
				{
					return i;
				}
			}
			return -1;
		}

		private static string GenerateWhereClause_SearchValue(Object searchValue)
		{
			bool isNumber = false;

			try
			{
				// Any value Convert.ToInt64 accepts, including numeric strings such as "42", is
				// emitted unquoted. Everything else is escaped and quoted, for example 'O''Brien'.
				Convert.ToInt64(searchValue);
				isNumber = true;
			}
			catch
			{
				isNumber = false;
			}

			if (isNumber)
			{
				return searchValue.ToString();
			}
			else
			{
				return "'" + FixString(searchValue.ToString()) + "'";
			}
		}
	}
}
