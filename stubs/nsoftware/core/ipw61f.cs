// Stand-in for nsoftware.core.ipw61f (missing): the engine of the Ipinfo component. Host look-ups
// (setting HostName or HostAddress, ResolveName, ResolveAddress) go to the system's resolver
// through System.Net.Dns, each numbered (RequestId) and reported by RequestComplete; service
// look-ups (ServiceName, ServicePort) read the system's services file; the adapter properties come
// from System.Net.NetworkInformation (AdapterIndex counts the system's interfaces from 1), a MAC
// address from the interfaces or the system's ARP table. Values the system does not give (WINS,
// DHCP leases) are empty; releasing or renewing a DHCP lease is refused.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61f : ipw61b7
	{
		private const string ServicesFile = "/etc/services";
		private const string ArpTable = "/proc/net/arp";

		private readonly ipw61bw sink;
		private int adapterIndex = 1;
		private int requestId;
		private int pending;
		private string hostName = "";
		private string hostAddress = "";
		private string hostAliases = "";
		private string otherAddresses = "";
		private string serviceName = "";
		private int servicePort;
		private string serviceProtocol = "";
		private string serviceAliases = "";

		internal ipw61f(object owner, object context) : base(owner)
		{
			sink = owner as ipw61bw;
		}

		// Host look-ups.
		private void Resolve(string host, bool byAddress)
		{
			int id;
			lock (((ipw61ez)this).ah) {
				id = ++requestId;
				pending++;
			}
			int status = 0;
			string description = "OK";
			try {
				IPHostEntry entry;
				try {
					entry = byAddress ? System.Net.Dns.GetHostEntry(IPAddress.Parse(host)) : System.Net.Dns.GetHostEntry(host);
				} catch (Exception ex) {
					throw new ipw61cs(11001, j2cs.ipw61aa.a("Cannot resolve " + host + ": " + ex.Message));
				}
				ArrayList addresses = new ArrayList();
				foreach (IPAddress a in entry.AddressList)
					if (a.AddressFamily == AddressFamily.InterNetwork)
						addresses.Add(a.ToString());
				hostName = entry.HostName;
				hostAddress = byAddress ? host : (addresses.Count > 0 ? (string)addresses[0] : "");
				addresses.Remove(hostAddress);
				otherAddresses = String.Join(" ", (string[])addresses.ToArray(typeof(string)));
				hostAliases = String.Join(" ", entry.Aliases);
			} catch (ipw61cs ex) {
				status = ex.c();
				description = j2cs.ipw61aa.a(ex.a());
				throw;
			} finally {
				lock (((ipw61ez)this).ah)
					pending--;
				if (sink != null)
					sink.a(id, status, j2cs.ipw61aa.a(description));
			}
		}

		internal void f(string value)
		{
			if (value == null || value.Length == 0) {
				hostName = "";
				return;
			}
			Resolve(value, false);
		}

		internal string m() { return hostName; }

		internal void b(string value)
		{
			if (value == null || value.Length == 0) {
				hostAddress = "";
				return;
			}
			IPAddress parsed;
			if (!IPAddress.TryParse(value, out parsed))
				throw new ipw61cs(11002, j2cs.ipw61aa.a("Invalid address: " + value));
			Resolve(value, true);
		}

		internal string x() { return hostAddress; }
		internal string at() { return hostAliases; }
		internal string ar() { return otherAddresses; }

		// ResolveName and ResolveAddress.
		internal string g(string name)
		{
			f(name);
			return hostAddress;
		}

		internal string c(string address)
		{
			b(address);
			return hostName;
		}

		// PendingRequests (look-ups run until they are done, so none is left to cancel) and
		// RequestId.
		internal int ax() { return pending; }
		internal new void b(int value) { }
		internal int g() { return requestId; }

		// Service look-ups in the services file: "name port/protocol aliases...".
		private bool FindService(string name, int port)
		{
			string[] lines;
			try {
				lines = File.ReadAllLines(ServicesFile);
			} catch (IOException ex) {
				throw new ipw61cs(11003, j2cs.ipw61aa.a("Cannot read " + ServicesFile + ": " + ex.Message));
			}
			foreach (string raw in lines) {
				string line = raw;
				int hash = line.IndexOf('#');
				if (hash >= 0)
					line = line.Substring(0, hash);
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length < 2 || f[1].IndexOf('/') < 0)
					continue;
				string[] pp = f[1].Split('/');
				if (serviceProtocol.Length > 0 && String.Compare(pp[1], serviceProtocol, true) != 0)
					continue;
				int at = Array.IndexOf(f, name);
				if (name != null ? at == 1 || at < 0 : pp[0] != port.ToString())
					continue;
				serviceName = f[0];
				servicePort = Int32.Parse(pp[0]);
				serviceProtocol = pp[1];
				string[] aliases = new string[f.Length - 2];
				Array.Copy(f, 2, aliases, 0, aliases.Length);
				serviceAliases = String.Join(" ", aliases);
				return true;
			}
			return false;
		}

		internal void a(string value)
		{
			serviceName = value == null ? "" : value;
			if (serviceName.Length > 0 && !FindService(serviceName, 0))
				throw new ipw61cs(11004, j2cs.ipw61aa.a("Service not found: " + serviceName));
		}

		internal string q() { return serviceName; }

		internal void a(int value)
		{
			servicePort = value;
			if (value != 0 && !FindService(null, value))
				throw new ipw61cs(11004, j2cs.ipw61aa.a("Service not found for port " + value + "."));
		}

		internal int s() { return servicePort; }
		internal void e(string value) { serviceProtocol = value == null ? "" : value; }
		internal string l() { return serviceProtocol; }
		internal string au() { return serviceAliases; }

		// Reset: clears the results of the look-ups.
		internal void y()
		{
			hostName = hostAddress = hostAliases = otherAddresses = "";
			serviceName = serviceProtocol = serviceAliases = "";
			servicePort = 0;
		}

		// The local host name.
		internal string ag() { return System.Net.Dns.GetHostName(); }

		// Adapters.
		private static NetworkInterface[] Adapters()
		{
			return NetworkInterface.GetAllNetworkInterfaces();
		}

		private NetworkInterface Adapter()
		{
			NetworkInterface[] all = Adapters();
			if (adapterIndex < 1 || adapterIndex > all.Length)
				throw new ipw61cs(11005, j2cs.ipw61aa.a("Invalid AdapterIndex: " + adapterIndex + "."));
			return all[adapterIndex - 1];
		}

		private static string Join(IEnumerable items, int skip)
		{
			ArrayList list = new ArrayList();
			foreach (object item in items)
				if (skip-- <= 0)
					list.Add(item is GatewayIPAddressInformation ? ((GatewayIPAddressInformation)item).Address.ToString() : item.ToString());
			return String.Join(" ", (string[])list.ToArray(typeof(string)));
		}

		// The adapter's IPv4 addresses.
		private ArrayList Unicast()
		{
			ArrayList list = new ArrayList();
			foreach (UnicastIPAddressInformation u in Adapter().GetIPProperties().UnicastAddresses)
				if (u.Address.AddressFamily == AddressFamily.InterNetwork)
					list.Add(u);
			return list;
		}

		internal int aa() { return Adapters().Length; }
		internal int j() { return adapterIndex; }
		internal void d(int value) { adapterIndex = value; }
		internal string n() { return Adapter().Description; }
		internal int al() { return Adapter().GetIPProperties().GetIPv4Properties().Index; }
		internal bool a() { return Adapter().GetIPProperties().GetIPv4Properties().IsDhcpEnabled; }
		internal string ad() { return Join(Adapter().GetIPProperties().DhcpServerAddresses, 0); }
		internal string r() { return Join(Adapter().GetIPProperties().GatewayAddresses, 0); }

		internal string ah()
		{
			ArrayList u = Unicast();
			return u.Count > 0 ? ((UnicastIPAddressInformation)u[0]).Address.ToString() : "";
		}

		internal string d()
		{
			ArrayList u = Unicast();
			ArrayList rest = new ArrayList();
			for (int i = 1; i < u.Count; i++)
				rest.Add(((UnicastIPAddressInformation)u[i]).Address);
			return Join(rest, 0);
		}

		internal string ao()
		{
			ArrayList u = Unicast();
			return u.Count > 0 ? ((UnicastIPAddressInformation)u[0]).IPv4Mask.ToString() : "";
		}

		// DHCP lease times: not given by this system.
		internal string ab() { return ""; }
		internal string u() { return ""; }
		internal string ae() { return Adapter().Name; }

		internal string am()
		{
			return Mac(Adapter().GetPhysicalAddress().GetAddressBytes());
		}

		private static string Mac(byte[] bytes)
		{
			return BitConverter.ToString(bytes);
		}

		internal string aq() { return Join(Adapter().GetIPProperties().WinsServersAddresses, 0); }
		internal string an() { return Join(Adapter().GetIPProperties().WinsServersAddresses, 1); }
		internal string z() { return Adapter().NetworkInterfaceType.ToString(); }
		internal bool ak() { return Adapter().GetIPProperties().GetIPv4Properties().UsesWins; }
		internal bool ai() { return Adapter().GetIPProperties().IsDnsEnabled; }
		internal string aw()
		{
			IPAddressCollection dns = Adapter().GetIPProperties().DnsAddresses;
			return dns.Count > 0 ? dns[0].ToString() : "";
		}

		internal string c() { return Join(Adapter().GetIPProperties().DnsAddresses, 1); }
		internal bool aj() { return Adapter().GetIPProperties().GetIPv4Properties().IsForwardingEnabled; }

		// System-wide: ARP proxy, DHCP scope, domain, node type.
		internal new bool b() { return IPGlobalProperties.GetIPGlobalProperties().IsWinsProxy; }
		internal string av() { return IPGlobalProperties.GetIPGlobalProperties().DhcpScopeName; }
		internal string @as() { return IPGlobalProperties.GetIPGlobalProperties().DomainName; }
		internal string af() { return IPGlobalProperties.GetIPGlobalProperties().NodeType.ToString(); }

		// GetMAC: the physical address of a local interface's address or of a neighbour in the
		// ARP table.
		internal string d(string address)
		{
			foreach (NetworkInterface i in Adapters())
				foreach (UnicastIPAddressInformation u in i.GetIPProperties().UnicastAddresses)
					if (u.Address.ToString() == address)
						return Mac(i.GetPhysicalAddress().GetAddressBytes());
			if (File.Exists(ArpTable)) {
				foreach (string line in File.ReadAllLines(ArpTable)) {
					string[] f = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (f.Length >= 4 && f[0] == address)
						return f[3].Replace(':', '-').ToUpper();
				}
			}
			throw new ipw61cs(11006, j2cs.ipw61aa.a("No physical address known for " + address + "."));
		}

		// DHCPRelease and DHCPRenew: this stand-in changes no lease of the system.
		internal void ac()
		{
			throw new ipw61cs(11007, j2cs.ipw61aa.a("Releasing a DHCP lease is not supported."));
		}

		internal void k()
		{
			throw new ipw61cs(11007, j2cs.ipw61aa.a("Renewing a DHCP lease is not supported."));
		}
	}
}
