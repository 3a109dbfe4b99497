using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace Renridor.ServiceDesk.Installer.Tools
{
	/// <summary>
	/// The SQL Server work of the installer: databases on a server (list, exists, create, drop),
	/// scripts, the stored database version and the licence data.
	/// </summary>
	public class SqlServerManager
	{
		/// <summary>
		/// Long enough for the scripts that create and fill a whole database.
		/// </summary>
		private const int ScriptTimeout = 600;

		public static bool SQLDatabaseExists(string databaseName, string sqlServer, bool integratedSecurity, string adminLogin, string adminPassword)
		{
			using (SqlConnection connection = new SqlConnection(ServerConnectionString(sqlServer, integratedSecurity, adminLogin, adminPassword)))
			{
				SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM master..sysdatabases WHERE name = @name", connection);
				command.Parameters.Add("@name", SqlDbType.NVarChar, 128).Value = databaseName;
				connection.Open();
				return Convert.ToInt32(command.ExecuteScalar()) > 0;
			}
		}

		public static ArrayList GetDatabaseList(string sqlServer, bool integratedSecurity, string adminLogin, string adminPassword)
		{
			ArrayList databases = new ArrayList();
			using (SqlConnection connection = new SqlConnection(ServerConnectionString(sqlServer, integratedSecurity, adminLogin, adminPassword)))
			{
				SqlCommand command = new SqlCommand("SELECT name FROM master..sysdatabases ORDER BY name", connection);
				connection.Open();
				using (SqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						databases.Add(reader.GetString(0));
					}
				}
			}
			return databases;
		}

		public static void CreateSqlDatabase(string adminConnectionStringToServer, string databaseName)
		{
			ExecuteSqlScript(adminConnectionStringToServer, "CREATE DATABASE " + QuoteName(databaseName));
		}

		public static void DeleteSqlDatabase(string adminConnectionStringToServer, string databaseName)
		{
			ExecuteSqlScript(adminConnectionStringToServer, "DROP DATABASE " + QuoteName(databaseName));
		}

		/// <summary>
		/// Runs a script batch by batch, as the query tools do: a line holding only GO ends a batch,
		/// and a batch that fails does not stop the ones after it. The first error is thrown at the
		/// end.
		/// </summary>
		public static void ExecuteSqlScript(string connectionString, string script)
		{
			SqlException firstError = null;
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();
				StringReader reader = new StringReader(script + "\r\nGO");
				System.Text.StringBuilder batch = new System.Text.StringBuilder();
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (string.Compare(line.Trim(), "GO", true) != 0)
					{
						batch.Append(line).Append("\r\n");
					}
					else if (batch.ToString().Trim().Length > 0)
					{
						SqlCommand command = new SqlCommand(batch.ToString(), connection);
						command.CommandTimeout = ScriptTimeout;
						batch.Length = 0;
						try
						{
							command.ExecuteNonQuery();
						}
						catch (SqlException e)
						{
							if (firstError == null)
							{
								firstError = e;
							}
						}
					}
				}
			}
			if (firstError != null)
			{
				throw firstError;
			}
		}

		/// <summary>
		/// The version number of the latest row of DatabaseVersion, e.g. "4.1.7.1".
		/// </summary>
		public static string GetDatabaseVersion(string connectionStringToDatabase)
		{
			using (SqlConnection connection = new SqlConnection(connectionStringToDatabase))
			{
				SqlCommand command = new SqlCommand("SELECT TOP 1 VersionNumber FROM DatabaseVersion ORDER BY DatabaseVersionID DESC", connection);
				connection.Open();
				return Convert.ToString(command.ExecuteScalar());
			}
		}

		/// <summary>
		/// Stores the licence key and the data decoded from it in the licence row of the database,
		/// or adds that row when there is none.
		/// </summary>
		public static void InsertLicenseKeyData(string connectionStringToDatabase, string licenseKey, string applicationType, string namedLicences, string concurentLicences)
		{
			using (SqlConnection connection = new SqlConnection(connectionStringToDatabase))
			{
				connection.Open();
				SqlCommand command = new SqlCommand("UPDATE License SET ApplicationTypeID = @ApplicationTypeID, NamedLicences = @NamedLicences, ConcurentLicences = @ConcurentLicences, LicenseKey = @LicenseKey, InstalledOn = GETDATE()", connection);
				command.Parameters.Add("@ApplicationTypeID", SqlDbType.BigInt).Value = Convert.ToInt64(applicationType);
				command.Parameters.Add("@NamedLicences", SqlDbType.SmallInt).Value = Convert.ToInt16(namedLicences);
				command.Parameters.Add("@ConcurentLicences", SqlDbType.SmallInt).Value = Convert.ToInt16(concurentLicences);
				command.Parameters.Add("@LicenseKey", SqlDbType.NVarChar, 3000).Value = licenseKey;
				if (command.ExecuteNonQuery() == 0)
				{
					command.CommandText = "INSERT INTO License (ApplicationTypeID, NamedLicences, ConcurentLicences, LicenseKey, InstalledOn) VALUES (@ApplicationTypeID, @NamedLicences, @ConcurentLicences, @LicenseKey, GETDATE())";
					command.ExecuteNonQuery();
				}
			}
		}

		private static string ServerConnectionString(string sqlServer, bool integratedSecurity, string adminLogin, string adminPassword)
		{
			DatabaseData databaseData = new DatabaseData();
			databaseData.SqlServer = sqlServer;
			databaseData.IntegratedSecurity = integratedSecurity;
			databaseData.AdminLogin = adminLogin;
			databaseData.AdminPassword = adminPassword;
			return databaseData.AdminConnectionStringToServer;
		}

		/// <summary>
		/// A database name as a bracketed identifier.
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
	}
}
