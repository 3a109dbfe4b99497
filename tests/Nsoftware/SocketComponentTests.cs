using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using nsoftware.BribeNex;
using Dns = nsoftware.BribeNex.Dns;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Nsoftware
{
	/// <summary>
	/// The socket components of the vendored nsoftware part, each against a peer on this machine:
	/// Ipport, Telnet, Whois and Ftp against an Ipdaemon, Dns against a DNS server of the test,
	/// Rshell against the rsh server of scripts/rshserver (RENRIDOR_RSH_PORT), Ipinfo against the
	/// system's resolver and services file, Ipmonitor on the loopback interface, Udpport's local
	/// address and options. The components run outside a web request: their licence providers
	/// admit that.
	/// </summary>
	public class SocketComponentTests
	{
		const int Wait = 5000;

		// A daemon on 127.0.0.1 (any port unless given) that answers each line with answer(line)
		// (null: no answer) and closes the connection after the answer when close is set.
		static Ipdaemon Daemon(int port, Converter<string, string> answer, bool close)
		{
			Ipdaemon daemon = new Ipdaemon();
			daemon.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) {
				daemon.EOL[e.ConnectionId] = "\r\n";
			};
			daemon.OnDataIn += delegate(object sender, IpdaemonDataInEventArgs e) {
				string reply = answer(e.Text);
				if (reply != null)
					daemon.SendLine(e.ConnectionId, reply);
				if (close)
					daemon.Disconnect(e.ConnectionId);
			};
			daemon.LocalHost = "127.0.0.1";
			daemon.LocalPort = port;
			daemon.Listening = true;
			return daemon;
		}

		static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddMilliseconds(Wait);
			while (!done() && DateTime.Now < end)
				Thread.Sleep(20);
			Assert.True(done(), "timed out");
		}

		[Fact]
		public void IpportExchangesLinesWithAnIpdaemonAndTheDaemonCanRefuseAConnection()
		{
			Ipdaemon daemon = Daemon(0, delegate(string line) { return "echo " + line; }, false);
			ArrayList lines = ArrayList.Synchronized(new ArrayList());
			Ipport client = new Ipport();
			client.OnDataIn += delegate(object sender, IpportDataInEventArgs e) {
				lines.Add(e.Text + (e.EOL ? "|" : "~"));
			};
			client.EOL = "\r\n";
			client.Connect("127.0.0.1", daemon.LocalPort);
			WaitFor(delegate { return daemon.ConnectionCount == 1; });
			client.DataToSend = "one\r\ntwo\r\nth";
			client.SendLine("ree");
			WaitFor(delegate { return lines.Count == 3; });
			Assert.Equal(new object[] { "echo one|", "echo two|", "echo three|" }, lines.ToArray());

			bool disconnected = false;
			client.OnDisconnected += delegate { disconnected = true; };
			client.Disconnect();
			WaitFor(delegate { return daemon.ConnectionCount == 0; });

			daemon.OnConnectionRequest += delegate(object sender, IpdaemonConnectionRequestEventArgs e) { e.Accept = false; };
			Ipport refused = new Ipport();
			refused.OnDisconnected += delegate { disconnected = true; };
			disconnected = false;
			refused.Connect("127.0.0.1", daemon.LocalPort);
			WaitFor(delegate { return disconnected; });
			Assert.Equal(0, daemon.ConnectionCount);
			daemon.Shutdown();
		}

		[Fact]
		public void TelnetNegotiatesOptionsAndExchangesTextWithAnIpdaemon()
		{
			ArrayList received = ArrayList.Synchronized(new ArrayList());
			Ipdaemon daemon = new Ipdaemon();
			daemon.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) {
				// IAC DO ECHO, IAC WILL SUPPRESS-GO-AHEAD, then a prompt with a doubled IAC in it.
				daemon.DataToSendB[e.ConnectionId] = new byte[] { 255, 253, 1, 255, 251, 3, (byte)'>', 255, 255 };
			};
			daemon.OnDataIn += delegate(object sender, IpdaemonDataInEventArgs e) {
				received.Add(BitConverter.ToString(e.TextB));
			};
			daemon.LocalHost = "127.0.0.1";
			daemon.Listening = true;

			ArrayList events = ArrayList.Synchronized(new ArrayList());
			Telnet telnet = new Telnet();
			telnet.OnDo += delegate(object sender, TelnetDoEventArgs e) {
				events.Add("do " + e.OptionCode);
				telnet.WontOption = e.OptionCode;
			};
			telnet.OnWill += delegate(object sender, TelnetWillEventArgs e) {
				events.Add("will " + e.OptionCode);
				telnet.DoOption = e.OptionCode;
			};
			telnet.OnDataIn += delegate(object sender, TelnetDataInEventArgs e) {
				events.Add("data " + BitConverter.ToString(e.TextB));
			};
			telnet.RemotePort = daemon.LocalPort;
			telnet.Connect("127.0.0.1");
			WaitFor(delegate { return events.Count == 3; });
			Assert.Equal(new object[] { "do 1", "will 3", "data 3E-FF" }, events.ToArray());
			telnet.DataToSend = "hi";
			WaitFor(delegate { return String.Join(" ", (string[])received.ToArray(typeof(string))).Contains("68-69"); });
			// The answers to the options reached the daemon before the text: IAC WONT ECHO, IAC DO SGA.
			Assert.StartsWith("FF-FC-01", (string)received[0]);
			Assert.Contains("FF-FD-03", String.Join("-", (string[])received.ToArray(typeof(string))));
			telnet.Disconnect();
			daemon.Shutdown();
		}

		[Fact]
		public void WhoisAsksTheRootServerForTheRegistrarAndReadsItsAnswerToTheEnd()
		{
			ArrayList asked = ArrayList.Synchronized(new ArrayList());
			Ipdaemon daemon = Daemon(43, delegate(string line) {
				asked.Add(line);
				if (line.StartsWith("domain "))
					return "   Whois Server: 127.0.0.1";
				return "Domain Name: " + line.ToUpper() + "\r\nRegistrar: Test registrar";
			}, true);
			try {
				Whois whois = new Whois();
				whois.DefaultServer = "127.0.0.1";
				whois.Timeout = 10;
				whois.Query("renridor-test.example");
				Assert.Equal("127.0.0.1", whois.Server);
				Assert.Equal("Domain Name: RENRIDOR-TEST.EXAMPLE\r\nRegistrar: Test registrar\r\n", whois.DomainInfo);
				Assert.Equal(new object[] { "domain renridor-test.example", "renridor-test.example" }, asked.ToArray());

				// With the registrar known, the next query goes there alone.
				whois.Query("other.example");
				Assert.Equal(3, asked.Count);
				Assert.Contains("OTHER.EXAMPLE", whois.DomainInfo);
			} finally {
				daemon.Shutdown();
			}
		}

		[Fact]
		public void IpinfoResolvesLocalhostAndServicesAndReportsAFailedLookup()
		{
			ArrayList completed = new ArrayList();
			Ipinfo info = new Ipinfo();
			info.OnRequestComplete += delegate(object sender, IpinfoRequestCompleteEventArgs e) {
				completed.Add(e.RequestId + ":" + e.StatusCode);
			};
			info.HostName = "localhost";
			Assert.Equal("127.0.0.1", info.HostAddress);
			Assert.Equal("localhost", info.ResolveAddress("127.0.0.1"));

			info.ServiceName = "smtp";
			Assert.Equal(25, info.ServicePort);
			Assert.Equal("tcp", info.ServiceProtocol);
			info.ServiceProtocol = "udp";
			info.ServicePort = 53;
			Assert.Equal("domain", info.ServiceName);

			Assert.Throws<BribeNexIpinfoException>(delegate { info.HostName = "no-such-host.invalid"; });
			Assert.Equal(3, completed.Count);
			Assert.Equal("1:0", completed[0]);
			Assert.NotEqual("3:0", completed[2]);
			Assert.Equal(3, info.RequestId);
		}

		[Fact]
		public void UdpportSetsALocalHostThatCannotBeResolvedWithoutWaitingForever()
		{
			Udpport udp = new Udpport();
			Thread set = new Thread(delegate() {
				try { udp.LocalHost = "no-such-host.invalid"; } catch (BribeNexUdpportException) { }
			});
			set.IsBackground = true;
			set.Start();
			Assert.True(set.Join(Wait), "LocalHost still waits for an address");
		}

		[Fact]
		public void UdpportSetsDontRouteOnAnActiveSocket()
		{
			Udpport udp = new Udpport();
			udp.LocalHost = "127.0.0.1";
			udp.Active = true;
			try {
				udp.DontRoute = true;
				Assert.True(udp.DontRoute);
			} finally {
				udp.Active = false;
			}
		}

		// A DNS server on 127.0.0.1 that answers each query with one record in each section: the
		// answer A 10.0.0.1, the authority NS (the queried name) and the additional A 10.0.0.2.
		static UdpClient DnsServer()
		{
			UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
			Thread answer = new Thread(delegate() {
				try {
					while (true) {
						IPEndPoint from = null;
						byte[] query = server.Receive(ref from);
						ArrayList reply = new ArrayList(new byte[] { query[0], query[1], 0x81, 0x80, 0, 1, 0, 1, 0, 1, 0, 1 });
						for (int i = 12; i < query.Length; i++)
							reply.Add(query[i]);
						reply.AddRange(new byte[] { 0xC0, 12, 0, 1, 0, 1, 0, 0, 0, 60, 0, 4, 10, 0, 0, 1 });
						reply.AddRange(new byte[] { 0xC0, 12, 0, 2, 0, 1, 0, 0, 0, 60, 0, 2, 0xC0, 12 });
						reply.AddRange(new byte[] { 0xC0, 12, 0, 1, 0, 1, 0, 0, 0, 60, 0, 4, 10, 0, 0, 2 });
						server.Send((byte[])reply.ToArray(typeof(byte)), reply.Count, from);
					}
				} catch (SocketException) {
				} catch (ObjectDisposedException) {
				}
			});
			answer.IsBackground = true;
			answer.Start();
			return server;
		}

		static Dns Resolver(UdpClient server)
		{
			Dns dns = new Dns();
			dns.DNSServer = "127.0.0.1";
			dns.DNSPort = ((IPEndPoint)server.Client.LocalEndPoint).Port;
			dns.Timeout = 5;
			return dns;
		}

		[Fact]
		public void DnsListsTheRecordsOfAllSections()
		{
			using (UdpClient server = DnsServer()) {
				Dns dns = Resolver(server);
				dns.Query("host.renridor.test");
				dns.RecordSource = (DnsRecordSources)3;
				string[] records = new string[dns.RecordCount];
				for (int i = 0; i < records.Length; i++)
					records[i] = dns.RecordTypeName[i + 1] + " " + dns.RecordFieldValue[i + 1];
				Assert.Equal(new string[] { "A 10.0.0.1", "NS host.renridor.test", "A 10.0.0.2" }, records);
			}
		}

		[Fact]
		public void DnsQueriesANameOf256BytesOrMore()
		{
			using (UdpClient server = DnsServer()) {
				Dns dns = Resolver(server);
				string label = new string('a', 60);
				dns.Query(String.Join(".", new string[] { label, label, label, label, label }));
				Assert.Equal(1, dns.RecordCount);
			}
		}

		[Fact]
		public void FtpReportsAFileSizeItCannotReadAsAnError()
		{
			Ipdaemon daemon = Daemon(0, delegate(string line) {
				if (line.StartsWith("USER "))
					return "331 Password required";
				if (line == "SIZE small.txt")
					return "213 1234";
				if (line == "SIZE big.iso")
					return "213 3000000000";
				if (line.StartsWith("SIZE "))
					return "550 No such file";
				return "200 OK";
			}, false);
			daemon.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) { daemon.SendLine(e.ConnectionId, "220 Ready"); };
			try {
				Ftp ftp = new Ftp();
				ftp.RemoteHost = "127.0.0.1";
				ftp.RemotePort = daemon.LocalPort;
				ftp.User = "helpdesk";
				ftp.Password = "secret";
				ftp.Timeout = 10;
				ftp.Logon();
				ftp.RemoteFile = "small.txt";
				Assert.Equal(1234, ftp.FileSize);
				// Neither a size past an int nor a refused SIZE reads as a size of 0.
				ftp.RemoteFile = "big.iso";
				Assert.Throws<BribeNexFtpException>(delegate { ftp.FileSize.ToString(); });
				ftp.RemoteFile = "missing.txt";
				Assert.Throws<BribeNexFtpException>(delegate { ftp.FileSize.ToString(); });
				ftp.Logoff();
			} finally {
				daemon.Shutdown();
			}
		}

		[Fact]
		public void RshellRunsACommandOnTheLocalRshServer()
		{
			string port = Environment.GetEnvironmentVariable("RENRIDOR_RSH_PORT");
			ArrayList output = new ArrayList();
			Rshell rshell = new Rshell();
			rshell.OnStdout += delegate(object sender, RshellStdoutEventArgs e) { output.Add(e.Text); };
			rshell.RemoteHost = "127.0.0.1";
			rshell.RemotePort = String.IsNullOrEmpty(port) ? 514 : Int32.Parse(port);
			rshell.LocalUser = "renridor-rsh";
			rshell.RemoteUser = "renridor-rsh";
			rshell.EOL = "\n";
			rshell.Execute("echo hello; id -un");
			Assert.Equal(new object[] { "hello", "renridor-rsh" }, output.ToArray());
			Assert.False(rshell.Connected);
		}

		[Fact]
		public void IpmonitorSeesAUdpDatagramSentToThisMachine()
		{
			Ipmonitor monitor = new Ipmonitor();
			string seen = null;
			monitor.OnIPPacket += delegate(object sender, IpmonitorIPPacketEventArgs e) {
				if (e.IPProtocol == 17 && e.DestinationPort == 17123)
					seen = e.SourceAddress + " " + e.DestinationAddress + " " + Encoding.ASCII.GetString(e.PayloadB, 8, e.PayloadB.Length - 8);
			};
			monitor.LocalHost = "127.0.0.1";
			monitor.Active = true;
			try {
				using (UdpClient udp = new UdpClient())
					udp.Send(new byte[] { (byte)'p', (byte)'i', (byte)'n', (byte)'g' }, 4, new IPEndPoint(IPAddress.Loopback, 17123));
				WaitFor(delegate { return seen != null; });
				Assert.Equal("127.0.0.1 127.0.0.1 ping", seen);
			} finally {
				monitor.Active = false;
			}
		}
	}
}
