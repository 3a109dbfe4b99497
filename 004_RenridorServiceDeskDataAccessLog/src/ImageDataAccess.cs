using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data access of the images inserted into knowledge base articles (table Image)
	/// </summary>
	public class ImageDataAccess : IEntityManagerImplementation
	{
		#region Private Variables

		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Image(ImageName, Image, ImageType) VALUES(@ImageName, @Image, @ImageType); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		private const string _SqlSelect = "SELECT ImageID, ImageName, Image, ImageType FROM Image";
		private const string _SqlUpdate = "UPDATE Image SET ImageName=@ImageName, Image=@Image, ImageType=@ImageType WHERE ImageID=@ImageID;";
		/// <summary>
		/// The link rows in Image_KnowledgeBaseItem are deleted first, so no link is left pointing
		/// at a removed image.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM Image_KnowledgeBaseItem WHERE ImageID=@ImageID; DELETE FROM Image WHERE ImageID=@ImageID;";

		private const string _parameterImageID = "@ImageID";
		private const string _parameterImageName = "@ImageName";
		private const string _parameterImage = "@Image";
		private const string _parameterImageType = "@ImageType";

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// All rows of the first result table go into one ImageEntity. An empty result gives an
		/// empty entity, not null.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ImageEntity objImageEntity = new ImageEntity();

			try
			{
				foreach (DataRow row in objDataSet.Tables[0].Select())
				{
					// Columns are read by position in the order of _SqlSelect (ImageID, ImageName,
					// Image, ImageType), so reordering that select list breaks this mapping. A
					// NULL Image arrives as DBNull and fails the byte[] cast.
					objImageEntity.Image.AddImageRow(Convert.ToInt64(row[0]), Convert.ToString(row[1]), (byte[])row[2], Convert.ToString(row[3]));
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return objImageEntity;
		}

		private static SqlParameter[] GetParameters(ImageDataSet.ImageRow imageRow, string sqlCommand)
		{
			// The parameter array is cached per command text and the same instances are reused, so
			// every call overwrites the values of the previous one. Indexes 0 to 3 must keep the
			// order of the array built below.
			SqlParameter[] commandParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if (commandParameters == null)
				{
					commandParameters = new SqlParameter[] {
						new SqlParameter(_parameterImageID, SqlDbType.BigInt),
						new SqlParameter(_parameterImageName, SqlDbType.NVarChar, 500),
						new SqlParameter(_parameterImage, SqlDbType.Image),
						new SqlParameter(_parameterImageType, SqlDbType.NVarChar, 100)
					};

					SqlHelperParameterCache.CacheParameters(sqlCommand, commandParameters);
				}

				commandParameters[0].Value = imageRow.ImageID;
				commandParameters[1].Value = imageRow.ImageName;
				commandParameters[2].Value = imageRow.Image;
				commandParameters[3].Value = imageRow.ImageType;
			}
			catch (Exception e)
			{
				throw e;
			}

			return commandParameters;
		}

		#endregion

		#region IEntityManagerImplementation Members

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without querying the database.
				if (entityIDs.Count > 0)
				{
					DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect + DataAccessUtility.GenerateWhereClause("ImageID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
				new string[] {"ImageID", "ImageName", "ImageType"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar},
				objFindEntityData);

			try
			{
				DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect + whereClause);
				return EntityDataMapping(objDataSet);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new ImageEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			ArrayList returnIDs = new ArrayList();

			try
			{
				foreach (ImageDataSet.ImageRow imageRow in ((ImageEntity)objEntity).Image.Rows)
				{
					// One insert per row. The returned IDs follow the order of the rows.
					returnIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(imageRow, _SqlInsert), _SqlInsert));
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return returnIDs;
		}

		public override void UpdateEntity(IEntity objEntity)
		{
			try
			{
				foreach (ImageDataSet.ImageRow imageRow in ((ImageEntity)objEntity).Image.Rows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(imageRow, _SqlUpdate));
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{
			try
			{
				foreach (object imageID in entityIDs)
				{
					SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(_parameterImageID, SqlDbType.BigInt) };
					// Each ID is deleted in its own command, so an ID that fails conversion stops
					// the loop after the earlier IDs are already gone.
					commandParameters[0].Value = Convert.ToInt64(imageID);
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlDelete, commandParameters);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		#endregion
	}
}
