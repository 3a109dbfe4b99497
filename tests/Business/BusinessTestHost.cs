using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.Tests.SqlServer;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Business
{
	/// <summary>
	/// A database made by the setup scripts (scripts/database must have started the SQL Server
	/// stand-in), and an application domain whose configuration file names it under the
	/// connectionString key (and the system account's password under SystemUserPassword), as the web
	/// application's web.config does: the business layer runs in that domain.
	/// </summary>
	public class BusinessDomain : IDisposable
	{
		public const string Database = "RenridorBusinessTest";
		protected readonly AppDomain domain;
		readonly string configuration;

		public BusinessDomain() : this(Database)
		{
			SetupDatabase.Create(Database);
		}

		// A domain on a database that is there already (the web application's, for the web tests).
		protected BusinessDomain(string database)
		{
			configuration = Path.Combine(Path.GetTempPath(), database + ".config");
			File.WriteAllText(configuration, "<?xml version=\"1.0\"?>\n<configuration>\n  <appSettings>\n    <add key=\"connectionString\" value=\""
				+ SetupDatabase.ConnectionString(database) + "\" />\n    <add key=\"SystemUserPassword\" value=\"system\" />\n  </appSettings>\n</configuration>\n");
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = configuration;
			domain = AppDomain.CreateDomain(database, null, setup);
		}

		public static string Checkout
		{
			get
			{
				string folder = AppDomain.CurrentDomain.BaseDirectory;
				while (!Directory.Exists(Path.Combine(folder, "003_RenridorServiceDeskInstaller")))
				{
					folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
				}
				return folder;
			}
		}

		// Runs a test in the business domain; what goes wrong there comes back as its text.
		public void Run(CrossAppDomainDelegate test)
		{
			Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
			runner.Run(test);
		}

		public void Dispose()
		{
			AppDomain.Unload(domain);
			File.Delete(configuration);
		}

		class Runner : MarshalByRefObject
		{
			static bool webConfiguration = false;

			public void Run(CrossAppDomainDelegate test)
			{
				if (!webConfiguration)
				{
					// Outside a web host the first use of System.Web (HttpUtility, the mail components,
					// which are web controls) puts System.Web's configuration in place of the domain's,
					// and its appSettings are empty: they are given the settings here, as a web
					// application's web.config gives them.
					NameValueCollection settings = new NameValueCollection(ConfigurationSettings.AppSettings);
					new HttpRuntime();
					ConfigurationSettings.AppSettings.Add(settings);
					webConfiguration = true;
				}
				try
				{
					test();
				}
				catch (Exception e)
				{
					throw new Exception(e.ToString());
				}
			}
		}
	}

	[CollectionDefinition("Business", DisableParallelization = true)]
	public class BusinessCollection : ICollectionFixture<BusinessDomain>
	{
	}

	// What the web application hands the business layer: session and application state.
	class MemoryPersistenceProvider : IPersistenceProvider
	{
		readonly Hashtable session = new Hashtable();
		static readonly Hashtable application = new Hashtable();

		public void SaveObject(string key, object value) { session[key] = value; }
		public object LoadObject(string key) { return session[key]; }
		public bool Exists(string key) { return session.ContainsKey(key); }
		public void SaveObjectApplicationWide(string key, object value) { application[key] = value; }
		public object LoadObjectApplicationWide(string key) { return application[key]; }
		public bool ExistsApplicationWide(string key) { return application.ContainsKey(key); }
	}

	static class BusinessTestHost
	{
		public const string AdministratorName = "administrator";
		public const string AdministratorPassword = "admin";

		// A new session: its own business service, nobody logged in.
		public static IBusinessService NewSession()
		{
			BusinessFactory.PersistenceProvider = new MemoryPersistenceProvider();
			return BusinessFactory.CreateService();
		}

		public static IBusinessService LoggedInAdministrator()
		{
			IBusinessService service = NewSession();
			Assert.Equal(LogInResult.Success, service.GetIdentificationManager().LogIn("", AdministratorName, AdministratorPassword, false));
			return service;
		}

		// Sets an option and gives back its former value.
		public static string SetOption(IBusinessService service, OptionsEntityEnum option, string value)
		{
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity options = (OptionsEntity)manager.FindEntity(new ArrayList(new object[] { (long)option }));
			string former = options.Options[0].OptionValue;
			options.Options[0].OptionValue = value;
			manager.UpdateEntity(options);
			return former;
		}

		public static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		// A service user who receives e-mail.
		public static long NewUser(IBusinessService service, string userName, string password, string email)
		{
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			ArrayList ids = CreateUser(manager, userName, password, email, (long)RoleEntityEnum.ServiceUser);
			Assert.True(1 == ids.Count, manager.GetLastError().ToString());
			return (long)ids[0];
		}

		// A user of the role in the group Service Users, as the manager saves it: the new key, or none when refused.
		public static ArrayList CreateUser(IEntityManager manager, string userName, string password, string email, long roleID)
		{
			UserEntity user = (UserEntity)manager.CreateEmptyEntity();
			user.AddUsersRow(0, "Test", userName, "", "", "", email, "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "",
				password, userName, "", 0, "", "", true, true);
			user.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add(roleID);
			user.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member).Add((long)GroupEntityEnum.ServiceUsers);
			return manager.CreateEntity(user);
		}
	}

	// A mail server on this machine that keeps what it is sent.
	class SmtpSink : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly List<string> messages = new List<string>();

		public SmtpSink()
		{
			listener.Start();
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public string[] Messages { get { lock (messages) { return messages.ToArray(); } } }

		void Serve()
		{
			try
			{
				while (true)
				{
					using (TcpClient client = listener.AcceptTcpClient())
					using (NetworkStream stream = client.GetStream())
					{
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
						writer.NewLine = "\r\n";
						writer.AutoFlush = true;
						writer.WriteLine("220 localhost");
						StringBuilder message = new StringBuilder();
						string line;
						while (null != (line = reader.ReadLine()))
						{
							string command = line.ToUpperInvariant();
							if (command.StartsWith("DATA"))
							{
								writer.WriteLine("354 go on");
								while (null != (line = reader.ReadLine()) && "." != line)
								{
									message.Append(line).Append("\n");
								}
								lock (messages) { messages.Add(message.ToString()); }
								message.Length = 0;
								writer.WriteLine("250 ok");
							}
							else if (command.StartsWith("QUIT"))
							{
								writer.WriteLine("221 bye");
								break;
							}
							else
							{
								if (command.StartsWith("RCPT TO"))
								{
									message.Append(line).Append("\n");
								}
								writer.WriteLine("250 ok");
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}
