using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Renridor.ServiceDesk.Tests.SqlServer
{
	/// <summary>
	/// A database made by the setup scripts, run through the SQL Server stand-in (scripts/database
	/// must have started it) batch by batch, split on GO as the installer sends them.
	/// </summary>
	public class SetupDatabase : IDisposable
	{
		public const string Name = "RenridorStandInTest";
		public const string NewLogin = "renridor_test_user";
		public const string NewPassword = "Test-1";

		public SetupDatabase()
		{
			// Create drops a database left by an earlier run, so each fixture starts from the
			// scripts alone.
			Create(Name);
			try
			{
				RunScript("JalroRio_Database_CreateNewLogin.sql", Name);
			}
			catch (SqlException)
			{
				// the login is left from an earlier run: the installer ignores this error too
				string script = "EXEC sp_grantdbaccess N'@User@'\nGO\nEXEC sp_addrolemember N'db_owner', N'@User@'\nGO\n";
				// Only the database user and its db_owner role are made, for the login that
				// already exists.
				foreach (string batch in Batches(script.Replace("@User@", NewLogin)))
				{
					Execute(ConnectionString(Name), batch);
				}
			}
		}

		/// <summary>
		/// A fresh database of the given name: the setup scripts' objects and seed rows
		/// </summary>
		public static void Create(string database)
		{
			using (SqlConnection connection = new SqlConnection(ConnectionString("master")))
			{
				connection.Open();
				// The name goes unquoted into DROP and CREATE below, so it must be a plain
				// identifier.
				SqlCommand exists = new SqlCommand("SELECT COUNT(*) FROM master..sysdatabases WHERE name = @name", connection);
				exists.Parameters.Add("@name", SqlDbType.NVarChar, 128).Value = database;
				if ((int)exists.ExecuteScalar() > 0)
				{
					new SqlCommand("DROP DATABASE " + database, connection).ExecuteNonQuery();
				}
				new SqlCommand("CREATE DATABASE " + database, connection).ExecuteNonQuery();
			}
			// The objects come first, then the seed rows that fill them.
			RunScript("JalroRio_Database_CreateObjects.sql", database);
			RunScript("JalroRio_Database_Initialize.sql", database);
		}

		public static string ConnectionString(string database)
		{
			return ConnectionString(database, "sa", Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor"));
		}

		public static string ConnectionString(string database, string user, string password)
		{
			return "server=127.0.0.1," + Setting("RENRIDOR_SQL_PORT", "1433") + ";database=" + database + ";user id=" + user + ";password=" + password;
		}

		private static string Setting(string name, string defaultValue)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return value == null || value.Length == 0 ? defaultValue : value;
		}

		private static void RunScript(string file, string database)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test assembly to the checkout folder that holds the installer.
			while (!Directory.Exists(Path.Combine(folder, "003_RenridorServiceDeskInstaller")))
			{
				// The trailing separator is trimmed so GetDirectoryName goes one folder up, not
				// just drop the separator.
				folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
				Assert.True(folder != null, "no checkout above the test assembly");
			}
			string script = File.ReadAllText(Path.Combine(folder, "003_RenridorServiceDeskInstaller/Setup/Database/SQLScripts/" + file));
			// The placeholders are replaced before splitting, so every batch gets the same login,
			// password and database.
			script = script.Replace("@User@", NewLogin).Replace("@Password@", NewPassword).Replace("@DatabaseName@", database);
			foreach (string batch in Batches(script))
			{
				Execute(ConnectionString(database), batch);
			}
		}

		private static string[] Batches(string script)
		{
			// GO splits only when it stands alone on a line, in any case and with surrounding
			// blanks; Multiline lets ^ and $ match at line ends. "A\nGO\nB" gives "A\n" and "\nB".
			return Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
		}

		private static void Execute(string connectionString, string batch)
		{
			// The text around a GO can be blank, as after the last one; such a batch is skipped,
			// not sent.
			if (batch.Trim().Length == 0)
			{
				return;
			}
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();
				new SqlCommand(batch, connection).ExecuteNonQuery();
			}
		}

		public void Dispose()
		{
		}
	}

	public class SqlServerStandInTests : IClassFixture<SetupDatabase>
	{
		private static DataTable Query(string connectionString, string sql)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				DataSet result = new DataSet();
				new SqlDataAdapter(sql, connection).Fill(result);
				return result.Tables[0];
			}
		}

		[Fact]
		public void SetupScriptsGiveTheSeedRowsTheCodeUses()
		{
			string connectionString = SetupDatabase.ConnectionString(SetupDatabase.Name);
			DataTable system = Query(connectionString, "SELECT UserID, Password FROM Users WHERE UserName='SYSTEM'");
			// 1L because UserID is a bigint column and comes back as long.
			Assert.Equal(1L, system.Rows[0]["UserID"]);
			// The SYSTEM password is stored as the SHA-1 hash of "system" that FormsAuthentication
			// produces.
			Assert.Equal(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("system", "sha1"), system.Rows[0]["Password"]);
			Assert.Equal(2L, Query(connectionString, "SELECT UserID FROM Users WHERE UserName='administrator'").Rows[0][0]);
			Assert.Equal("4.1.7.1", Query(connectionString, "SELECT VersionNumber FROM DatabaseVersion").Rows[0][0]);
			Assert.Equal("English (United States)", Query(connectionString, "SELECT LanguageName FROM Languages WHERE LanguageID=40").Rows[0][0]);
			// COUNT(*) comes back as int, so the expected value is an int.
			Assert.Equal(58, Query(connectionString, "SELECT COUNT(*) FROM Item INNER JOIN Permission ON Item.ItemID = Permission.ItemID WHERE Permission.RoleID=2 AND Item.Active=1").Rows[0][0]);
			DataTable licence = Query(connectionString, "SELECT ApplicationTypeID, NamedLicences, ConcurentLicences, LicenseKey FROM License");
			Assert.Equal(1, licence.Rows.Count);
			// The seed has one licence row with zero named and concurrent licences and an empty
			// key; the shorts match smallint columns.
			Assert.Equal(new object[] { 1L, (short)0, (short)0, "" }, licence.Rows[0].ItemArray);

			// the login made by CreateNewLogin works, and new rows get ids after the seeded ones
			string newLogin = SetupDatabase.ConnectionString(SetupDatabase.Name, SetupDatabase.NewLogin, SetupDatabase.NewPassword);
			using (SqlConnection connection = new SqlConnection(newLogin))
			{
				connection.Open();
				// The insert, @@IDENTITY and @@ERROR go in one batch and come back as a single
				// row.
				SqlCommand insert = new SqlCommand("Declare @ID bigint; Declare @ERR int; INSERT INTO Priority(PriorityName) VALUES(@PriorityName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;SELECT @ID, @ERR", connection);
				insert.Parameters.Add("@PriorityName", SqlDbType.NVarChar, 100).Value = "Urgent";
				using (SqlDataReader reader = insert.ExecuteReader())
				{
					reader.Read();
					// 6 is the first id after the seeded priorities; only this test adds to
					// Priority in the shared database.
					Assert.Equal(6L, reader.GetInt64(0));
					Assert.Equal(0, reader.GetInt32(1));
				}
			}
		}

		[Fact]
		public void ParameterisedInsertAndSelectKeepNullsAndTypes()
		{
			using (SqlConnection connection = new SqlConnection(SetupDatabase.ConnectionString(SetupDatabase.Name)))
			{
				connection.Open();
				// The insert must carry the transaction, and it is committed before the select
				// runs on the same connection.
				SqlTransaction transaction = connection.BeginTransaction();
				SqlCommand insert = new SqlCommand("Declare @ID bigint; Declare @ERR int; INSERT INTO Announcement(Title, Body, InputDate, ExpiryDate, AuthorID, AssignedGroupID, Active) VALUES(@Title, @Body, @InputDate, @ExpiryDate, @AuthorID, @AssignedGroupID, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;SELECT @ID, @ERR", connection, transaction);
				insert.Parameters.Add("@Title", SqlDbType.NVarChar, 200).Value = "Mail server down";
				// The typed Sql nulls are sent as NULL and come back as DBNull.Value in the row
				// below.
				insert.Parameters.Add("@Body", SqlDbType.NText).Value = SqlString.Null;
				insert.Parameters.Add("@InputDate", SqlDbType.DateTime).Value = new DateTime(2006, 1, 5, 10, 30, 15);
				insert.Parameters.Add("@ExpiryDate", SqlDbType.DateTime).Value = SqlDateTime.Null;
				insert.Parameters.Add("@AuthorID", SqlDbType.BigInt).Value = 2L;
				insert.Parameters.Add("@AssignedGroupID", SqlDbType.BigInt).Value = SqlInt64.Null;
				insert.Parameters.Add("@Active", SqlDbType.Bit).Value = true;
				long id;
				using (SqlDataReader reader = insert.ExecuteReader())
				{
					reader.Read();
					id = reader.GetInt64(0);
				}
				transaction.Commit();

				// 'SERVER' matching "Mail server down" checks that LIKE compares without regard to
				// case.
				SqlCommand select = new SqlCommand("SELECT Title, Body, InputDate, ExpiryDate, AssignedGroupID, Active FROM Announcement WHERE AnnouncementID=@ID AND Active=1 AND Title LIKE '%SERVER%'", connection);
				select.Parameters.Add("@ID", SqlDbType.BigInt).Value = id;
				DataSet result = new DataSet();
				new SqlDataAdapter(select).Fill(result);
				object[] row = result.Tables[0].Rows[0].ItemArray;
				Assert.Equal(new object[] { "Mail server down", DBNull.Value, new DateTime(2006, 1, 5, 10, 30, 15), DBNull.Value, DBNull.Value, true }, row);
			}
		}

		[Fact]
		public void SyntaxErrorComesBackAsSqlException()
		{
			using (SqlConnection connection = new SqlConnection(SetupDatabase.ConnectionString(SetupDatabase.Name)))
			{
				connection.Open();
				// The syntax error surfaces from ExecuteReader as a SqlException.
				SqlException error = Assert.Throws<SqlException>(() => new SqlCommand("SELECT UserName FROM Users WHERE", connection).ExecuteReader());
				Assert.Contains("syntax", error.Message);
				// the connection stays usable after the error
				Assert.Equal(2, new SqlCommand("SELECT COUNT(*) FROM Users", connection).ExecuteScalar());
			}
		}
	}
}
