using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Renridor.ServiceDesk.DataAccessHelper
{
	/// <summary>
	/// Runs the SQL texts of the data access classes against the database named by the
	/// "connectionString" key of appSettings (as the setup writes it into Web.config).
	/// </summary>
	public sealed class SqlHelper
	{
		private SqlHelper()
		{
		}

		/// <summary>
		/// The connection string from the "connectionString" key of appSettings; a program without
		/// that setting (the setup's language import) reads it from the web.config that the setup
		/// copies beside the assemblies.
		/// </summary>
		public static string GetConnectionString()
		{
			string connectionString = ConfigurationSettings.AppSettings["connectionString"];
			string webConfig = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(SqlHelper).Assembly.Location), "web.config");
			if (null == connectionString && System.IO.File.Exists(webConfig))
			{
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				document.Load(webConfig);
				System.Xml.XmlNode value = document.SelectSingleNode("/configuration/appSettings/add[@key='connectionString']/@value");
				connectionString = (null == value) ? null : value.Value;
			}
			return connectionString;
		}

		/// <summary>
		/// Runs a text command on a connection of its own and returns its result sets;
		/// a text that returns no rows (DELETE, UPDATE) gives a DataSet without tables.
		/// </summary>
		public static DataSet ExecuteDataset(string commandText)
		{
			return ExecuteDataset(GetConnectionString(), CommandType.Text, commandText, null);
		}

		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();

				SqlCommand command = new SqlCommand(commandText, connection);
				command.CommandType = commandType;
				AttachParameters(command, commandParameters);

				DataSet dataSet = new DataSet();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
				dataAdapter.Fill(dataSet);

				command.Parameters.Clear();
				return dataSet;
			}
		}

		/// <summary>
		/// Runs a command inside the given transaction; the caller commits or rolls back.
		/// </summary>
		public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			if (transaction == null)
			{
				throw new ArgumentNullException("transaction");
			}

			SqlCommand command = new SqlCommand(commandText, transaction.Connection, transaction);
			command.CommandType = commandType;
			AttachParameters(command, commandParameters);

			int rowsAffected = command.ExecuteNonQuery();

			// the parameters may be cached and used again by another command
			command.Parameters.Clear();
			return rowsAffected;
		}

		/// <summary>
		/// Adds the parameters to the command; a null value or a null SqlTypes value goes as NULL.
		/// </summary>
		private static void AttachParameters(SqlCommand command, SqlParameter[] commandParameters)
		{
			if (commandParameters == null)
			{
				return;
			}

			foreach (SqlParameter parameter in commandParameters)
			{
				if (parameter == null)
				{
					continue;
				}
				if (parameter.Value == null || (parameter.Value is INullable && ((INullable)parameter.Value).IsNull))
				{
					parameter.Value = DBNull.Value;
				}
				command.Parameters.Add(parameter);
			}
		}
	}

	/// <summary>
	/// Keeps parameter arrays by command text. Callers fill in the values of the arrays they get,
	/// so every caller gets copies of the cached parameters.
	/// </summary>
	public sealed class SqlHelperParameterCache
	{
		private static Hashtable parameterCache = Hashtable.Synchronized(new Hashtable());

		private SqlHelperParameterCache()
		{
		}

		public static void CacheParameters(string commandText, SqlParameter[] commandParameters)
		{
			parameterCache[commandText] = commandParameters;
		}

		/// <summary>
		/// Copies of the parameters cached under the command text, or null when none are cached
		/// </summary>
		public static SqlParameter[] GetCachedParameters(string commandText)
		{
			SqlParameter[] cachedParameters = (SqlParameter[])parameterCache[commandText];

			if (cachedParameters == null)
			{
				return null;
			}

			SqlParameter[] clonedParameters = new SqlParameter[cachedParameters.Length];
			for (int i = 0; i < cachedParameters.Length; i++)
			{
				clonedParameters[i] = (SqlParameter)((ICloneable)cachedParameters[i]).Clone();
			}
			return clonedParameters;
		}
	}
}
