// Stand-in for Microsoft SQL Server: a small server that accepts the TDS protocol as Mono's
// System.Data.SqlClient speaks it on 127.0.0.1 and runs every statement on a local PostgreSQL
// (one PostgreSQL database per database name, SQL Server logins are PostgreSQL roles).
// Settings (environment): RENRIDOR_SQL_PORT (default 1433), RENRIDOR_PG_HOST (default 127.0.0.1),
// RENRIDOR_PG_PORT (default 5433). scripts/database starts it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
	public class Program
	{
		public static string PostgresHost;
		public static int PostgresPort;

		public static int Main(string[] args)
		{
			int port = Setting("RENRIDOR_SQL_PORT", 1433);
			PostgresHost = Environment.GetEnvironmentVariable("RENRIDOR_PG_HOST");
			if (PostgresHost == null || PostgresHost.Length == 0)
			{
				PostgresHost = "127.0.0.1";
			}
			PostgresPort = Setting("RENRIDOR_PG_PORT", 5433);

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in on 127.0.0.1," + port + " -> PostgreSQL " + PostgresHost + ":" + PostgresPort);
			try
			{
				// "localhost" may resolve to ::1 first
				TcpListener listener6 = new TcpListener(IPAddress.IPv6Loopback, port);
				listener6.Start();
				Thread thread = new Thread(new ParameterizedThreadStart(Accept));
				thread.IsBackground = true;
				thread.Start(listener6);
			}
			catch (SocketException)
			{
			}
			Accept(listener);
			return 0;
		}

		private static void Accept(object state)
		{
			TcpListener listener = (TcpListener)state;
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread thread = new Thread(new ParameterizedThreadStart(Serve));
				thread.IsBackground = true;
				thread.Start(client);
			}
		}

		private static void Serve(object state)
		{
			TcpClient client = (TcpClient)state;
			try
			{
				client.NoDelay = true;
				new TdsSession(client.GetStream()).Run();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("session ended: " + e.Message);
			}
			finally
			{
				client.Close();
			}
		}

		private static int Setting(string name, int defaultValue)
		{
			string value = Environment.GetEnvironmentVariable(name);
			if (value == null || value.Length == 0)
			{
				return defaultValue;
			}
			return int.Parse(value);
		}
	}
}
