// Example (not part of the build) for components of the vendored nsoftware part that no job of
// the program uses: a UDP echo on 127.0.0.1 with two Udpport components and, when a DNS server
// is given ("host:port", e.g. a local dnsmasq), an MX lookup with the Mx component.
//   mcs -r:build/nsoftware.BribeNex/nsoftware.BribeNex.dll -r:System.Web.dll \
//       -out:build/nsoftware.BribeNex/Example.exe stubs/nsoftware/Example/Example.cs
//   MONO_IOMAP=all mono build/nsoftware.BribeNex/Example.exe [127.0.0.1:53 example.org]
using System;
using System.Text;
using System.Threading;
using nsoftware.BribeNex;

class Example
{
	static int Main(string[] args)
	{
		Udpport server = new Udpport();
		server.LocalHost = "127.0.0.1";
		server.LocalPort = 17007;
		server.OnDataIn += delegate(object sender, UdpportDataInEventArgs e) {
			server.RemoteHost = e.SourceAddress;
			server.RemotePort = e.SourcePort;
			server.Send(Encoding.ASCII.GetBytes("echo: " + e.Datagram));
		};
		server.Active = true;

		AutoResetEvent answered = new AutoResetEvent(false);
		Udpport client = new Udpport();
		client.OnDataIn += delegate(object sender, UdpportDataInEventArgs e) {
			Console.WriteLine("UDP reply from " + e.SourceAddress + ":" + e.SourcePort + ": " + e.Datagram);
			answered.Set();
		};
		client.RemoteHost = "127.0.0.1";
		client.RemotePort = 17007;
		client.Active = true;
		client.Send(Encoding.ASCII.GetBytes("hello"));
		bool ok = answered.WaitOne(5000, false);
		client.Active = false;
		server.Active = false;
		if (!ok) {
			Console.WriteLine("no UDP reply");
			return 1;
		}

		if (args.Length >= 2) {
			string[] server2 = args[0].Split(':');
			Mx mx = new Mx();
			mx.DNSServer = server2[0];
			if (server2.Length > 1)
				mx.DNSPort = Int32.Parse(server2[1]);
			mx.Timeout = 5;
			mx.OnResponse += delegate(object sender, MxResponseEventArgs e) {
				Console.WriteLine("MX " + e.Domain + ": " + e.MailServer + " (preference " + e.Precedence + ")");
			};
			mx.Resolve("postmaster@" + args[1]);
		}
		return 0;
	}
}
