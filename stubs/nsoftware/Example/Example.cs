// Example (not part of the build) for components of the vendored nsoftware part that no job of
// the program uses, each against a peer on this machine: a UDP echo with two Udpport components; a
// TCP echo server (Ipdaemon) with an Ipport client, watched by Ipmonitor (raw sockets: root only);
// a Telnet client that negotiates an option with an Ipdaemon; a Whois query answered by an Ipdaemon
// on the whois port 43 (root only); host and service look-ups with Ipinfo. Given "mx" and a DNS
// server ("host:port", e.g. a local dnsmasq) and a domain, an MX lookup with the Mx component; given
// "rsh", an rsh server ("host:port", e.g. scripts/rshserver), a user and a command, the command's
// output through Rshell. Given "smtp", an SMTP server ("host:port", e.g. that of scripts/mailserver)
// and a recipient, a mail from each of Smtp, Filemailer (with an attached file) and Htmlmailer
// (with an embedded image); given "nntp", a news server ("host:port", e.g. scripts/newsserver) and a
// group, Nntp lists the groups, posts an article to the group and reads it back. Given "web" and the
// web application's address (scripts/start), Http gets its first page, following the redirect, and
// logs in as the administrator, and Webupload sends a one-user file, with Http's session, to the user
// import page, which adds the user; Webform posts the log-in form and follows its redirect. Given
// "dav" and the WebDAV server's address (scripts/davserver), Http puts a feed file there and gets it
// back; Webdav makes a folder, puts, lists, gets and deletes a file in it; Rss reads the feed file
// and lists its items. The mail, news, Webform, Webdav and Rss components take no licence check only
// inside a web request from this machine: these sections run in one.
// An SNMP agent (Snmpagent) answers a get from an SNMP manager (Snmpmgr). Given "ldap", an LDAP
// server ("host:port", e.g. scripts/directory), a DN and its password, Ldap binds, lists the
// people below the DN's parent, adds an entry there and deletes it; given "snmp", an SNMP agent
// ("host:port", e.g. scripts/snmpserver) and a community, Snmpmgr reads its system group; given
// "xmpp", an XMPP server ("domain:port", e.g. scripts/xmppserver) and two accounts
// ("user:password"), the first sends the second a message through Xmpp. Snmpagent, Snmpmgr and
// Xmpp find no licence key either: they are made inside a web request from this machine (outside,
// it shows, they refuse).
//   mcs -r:build/nsoftware.BribeNex/nsoftware.BribeNex.dll -r:System.Web.dll \
//       -out:build/nsoftware.BribeNex/Example.exe stubs/nsoftware/Example/Example.cs
//   MONO_IOMAP=all mono build/nsoftware.BribeNex/Example.exe [mx 127.0.0.1:53 example.org]
//       [rsh 127.0.0.1:514 renridor-rsh "echo hello"] [smtp 127.0.0.1:10025 someone@example.org]
//       [nntp 127.0.0.1:10119 renridor.test] [web http://127.0.0.1:8080/ -]
//       [dav http://127.0.0.1:10080/ -] [snmp 127.0.0.1:10161 public]
//       [ldap 127.0.0.1:10389 cn=admin,dc=renridor,dc=test secret]
//       [xmpp localhost:15222 alice:secret bob:secret]
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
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

		// TCP: an echo server and a client, watched by Ipmonitor.
		Ipmonitor monitor = new Ipmonitor();
		int packets = 0;
		monitor.OnIPPacket += delegate(object sender, IpmonitorIPPacketEventArgs e) {
			if (e.IPProtocol == 6 && (e.DestinationPort == 17008 || e.SourcePort == 17008))
				packets++;
		};
		try {
			monitor.LocalHost = "127.0.0.1";
			monitor.Active = true;
		} catch (BribeNexIpmonitorException e) {
			Console.WriteLine("Ipmonitor: " + e.Message);
		}
		Ipdaemon daemon = new Ipdaemon();
		daemon.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) { daemon.EOL[e.ConnectionId] = "\r\n"; };
		daemon.OnDataIn += delegate(object sender, IpdaemonDataInEventArgs e) { daemon.SendLine(e.ConnectionId, "echo: " + e.Text); };
		daemon.LocalHost = "127.0.0.1";
		daemon.LocalPort = 17008;
		daemon.Listening = true;
		Ipport port = new Ipport();
		port.OnDataIn += delegate(object sender, IpportDataInEventArgs e) {
			Console.WriteLine("TCP reply: " + e.Text);
			answered.Set();
		};
		port.EOL = "\r\n";
		port.Connect("127.0.0.1", 17008);
		port.SendLine("hello");
		answered.WaitOne(5000, false);
		port.Disconnect();
		Thread.Sleep(200);
		if (monitor.Active) {
			monitor.Active = false;
			Console.WriteLine("Ipmonitor: " + packets + " TCP packets of port 17008");
		}

		// Telnet: the daemon asks the client to echo; the client refuses, then sends a line.
		Telnet telnet = new Telnet();
		telnet.OnDo += delegate(object sender, TelnetDoEventArgs e) {
			Console.WriteLine("Telnet: DO " + e.OptionCode + ", answered WONT");
			telnet.WontOption = e.OptionCode;
		};
		telnet.OnDataIn += delegate(object sender, TelnetDataInEventArgs e) {
			Console.WriteLine("Telnet: " + e.Text.Trim());
			answered.Set();
		};
		daemon.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) { daemon.DataToSendB[e.ConnectionId] = new byte[] { 255, 253, 1 }; };
		telnet.RemotePort = 17008;
		telnet.Connect("127.0.0.1");
		telnet.DataToSend = "hello\r\n";
		answered.WaitOne(5000, false);
		telnet.Disconnect();
		daemon.Shutdown();

		// Whois: a server on port 43 that names itself as the registrar, then answers.
		Ipdaemon whoisServer = new Ipdaemon();
		whoisServer.OnConnected += delegate(object sender, IpdaemonConnectedEventArgs e) { whoisServer.EOL[e.ConnectionId] = "\r\n"; };
		whoisServer.OnDataIn += delegate(object sender, IpdaemonDataInEventArgs e) {
			whoisServer.SendLine(e.ConnectionId, e.Text.StartsWith("domain ") ? "Whois Server: 127.0.0.1" : "Domain Name: " + e.Text);
			whoisServer.Disconnect(e.ConnectionId);
		};
		try {
			whoisServer.LocalHost = "127.0.0.1";
			whoisServer.LocalPort = 43;
			whoisServer.Listening = true;
			Whois whois = new Whois();
			whois.DefaultServer = "127.0.0.1";
			whois.Query("example.org");
			Console.WriteLine("Whois (registrar " + whois.Server + "): " + whois.DomainInfo.Trim());
			whoisServer.Shutdown();
		} catch (BribeNexIpdaemonException e) {
			Console.WriteLine("Whois: no server on port 43: " + e.Message);
		}

		// Ipinfo: a host and a service.
		Ipinfo info = new Ipinfo();
		info.HostName = "localhost";
		info.ServiceName = "telnet";
		Console.WriteLine("Ipinfo: localhost is " + info.HostAddress + ", telnet is port " + info.ServicePort + "/" + info.ServiceProtocol);

		// SNMP: an agent that names itself answers a manager.
		try {
			new Snmpagent();
		} catch (LicenseException e) {
			Console.WriteLine("Snmpagent outside a web request: " + e.Message);
		}
		Snmpagent agent = InLocalRequest(delegate { return new Snmpagent(); });
		agent.OnGetRequest += delegate(object sender, SnmpagentGetRequestEventArgs e) {
			for (int i = 1; i <= agent.ObjCount; i++) {
				agent.ObjType[i] = (SnmpagentObjTypes)4;
				agent.ObjValue[i] = agent.ObjId[i] == "1.3.6.1.2.1.1.5.0" ? "renridor-example" : "";
			}
		};
		agent.LocalHost = "127.0.0.1";
		agent.LocalPort = 0;
		agent.Active = true;
		Snmpmgr manager = InLocalRequest(delegate { return new Snmpmgr(); });
		manager.LocalPort = 0;
		manager.RemoteHost = "127.0.0.1";
		manager.RemotePort = agent.LocalPort;
		manager.Timeout = 5;
		manager.ObjCount = 1;
		manager.ObjId[1] = "1.3.6.1.2.1.1.5.0";
		manager.SendGetRequest();
		Console.WriteLine("SNMP agent's sysName: " + manager.ObjValue[1]);
		agent.Active = false;

		for (int i = 0; i + 2 < args.Length; i += 3) {
			string[] server2 = args[i + 1].Split(':');
			if (args[i] == "rsh" && i + 3 < args.Length) {
				Rshell rshell = new Rshell();
				rshell.OnStdout += delegate(object sender, RshellStdoutEventArgs e) { Console.WriteLine("Rshell: " + e.Text); };
				rshell.RemoteHost = server2[0];
				if (server2.Length > 1)
					rshell.RemotePort = Int32.Parse(server2[1]);
				rshell.LocalUser = rshell.RemoteUser = args[i + 2];
				rshell.EOL = "\n";
				rshell.Execute(args[i + 3]);
				i++;
				continue;
			}
			if (args[i] == "ldap" && i + 3 < args.Length) {
				Ldap ldap = new Ldap();
				ldap.ServerName = server2[0];
				if (server2.Length > 1)
					ldap.ServerPort = Int32.Parse(server2[1]);
				ldap.LDAPVersion = 3;
				ldap.DN = args[i + 2];
				ldap.Password = args[i + 3];
				ldap.Bind();
				Console.WriteLine("LDAP bind as " + ldap.DN + ": result " + ldap.ResultCode);
				string parent = ldap.DN.Substring(ldap.DN.IndexOf(',') + 1);
				ldap.OnSearchResult += delegate(object sender, LdapSearchResultEventArgs e) {
					Console.WriteLine("LDAP " + e.DN + ": " + ldap.AttrType[1] + "=" + ldap.AttrValue[1]);
				};
				ldap.DN = parent;
				ldap.AttrCount = 1;
				ldap.AttrType[1] = "cn";
				ldap.Search("(objectClass=inetOrgPerson)");
				ldap.DN = "cn=nsoftware-example," + parent;
				ldap.AttrCount = 2;
				ldap.AttrType[1] = "objectClass";
				ldap.AttrValue[1] = "organizationalRole";
				ldap.AttrType[2] = "cn";
				ldap.AttrValue[2] = "nsoftware-example";
				ldap.Add();
				Console.WriteLine("LDAP add " + ldap.DN + ": result " + ldap.ResultCode);
				ldap.Delete();
				Console.WriteLine("LDAP delete: result " + ldap.ResultCode);
				ldap.Unbind();
				i++;
				continue;
			}
			if (args[i] == "snmp") {
				Snmpmgr system = InLocalRequest(delegate { return new Snmpmgr(); });
				system.LocalPort = 0;
				system.RemoteHost = server2[0];
				if (server2.Length > 1)
					system.RemotePort = Int32.Parse(server2[1]);
				system.Community = args[i + 2];
				system.Timeout = 5;
				system.ObjCount = 5;
				int[] objects = { 1, 3, 4, 5, 6 };
				for (int n = 0; n < objects.Length; n++)
					system.ObjId[n + 1] = "1.3.6.1.2.1.1." + objects[n] + ".0";
				system.SendGetRequest();
				for (int n = 1; n <= system.ObjCount; n++)
					Console.WriteLine("SNMP " + system.ObjId[n] + " = " + system.ObjValue[n]);
				continue;
			}
			if (args[i] == "xmpp" && i + 3 < args.Length) {
				string[] user = args[i + 2].Split(':'), peer = args[i + 3].Split(':');
				Xmpp receiver = Chat(server2, peer);
				receiver.OnMessageIn += delegate(object sender, XmppMessageInEventArgs e) {
					Console.WriteLine("XMPP message to " + peer[0] + " from " + e.From + "@" + e.Domain + ": " + e.MessageText);
					answered.Set();
				};
				Xmpp chat = Chat(server2, user);
				chat.MessageText = "hello from the example";
				chat.SendMessage(peer[0]);
				if (!answered.WaitOne(5000, false))
					Console.WriteLine("XMPP: no message");
				chat.Disconnect();
				receiver.Disconnect();
				i++;
				continue;
			}
			if (args[i] == "smtp" || args[i] == "nntp" || args[i] == "web" || args[i] == "dav") {
				HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "Example.aspx", "", TextWriter.Null));
				if (args[i] == "smtp")
					Mail(server2, args[i + 2]);
				else if (args[i] == "nntp")
					News(server2, args[i + 2]);
				else if (args[i] == "web")
					Web(args[i + 1]);
				else
					Dav(args[i + 1]);
				HttpContext.Current = null;
				continue;
			}
			if (args[i] != "mx")
				continue;
			Mx mx = new Mx();
			mx.DNSServer = server2[0];
			if (server2.Length > 1)
				mx.DNSPort = Int32.Parse(server2[1]);
			mx.Timeout = 5;
			mx.OnResponse += delegate(object sender, MxResponseEventArgs e) {
				Console.WriteLine("MX " + e.Domain + ": " + e.MailServer + " (preference " + e.Precedence + ")");
			};
			mx.Resolve("postmaster@" + args[i + 2]);
		}
		return 0;
	}

	// Makes a component inside a web request from this machine.
	static T InLocalRequest<T>(Func<T> make)
	{
		HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "Default.aspx", "", TextWriter.Null));
		try {
			return make();
		} finally {
			HttpContext.Current = null;
		}
	}

	// An Xmpp component logged in to a server ("domain:port") with an account ("user:password").
	static Xmpp Chat(string[] server, string[] account)
	{
		Xmpp xmpp = InLocalRequest(delegate { return new Xmpp(); });
		xmpp.IMServer = server[0];
		if (server.Length > 1)
			xmpp.IMPort = Int32.Parse(server[1]);
		xmpp.Timeout = 10;
		xmpp.Connect(account[0], account[1]);
		return xmpp;
	}

	// The hidden and text fields, the text areas and the first option of each list of a page's form.
	static NameValueCollection Fields(string page)
	{
		NameValueCollection fields = new NameValueCollection();
		foreach (Match input in Regex.Matches(page, "<input type=\"(?:hidden|text)\"[^>]*>"))
			fields[Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
		foreach (Match area in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
			fields[area.Groups[1].Value] = HttpUtility.HtmlDecode(area.Groups[2].Value);
		foreach (Match list in Regex.Matches(page, "<select name=\"([^\"]*)\"[^>]*>\\s*<option[^>]*value=\"([^\"]*)\""))
			fields[list.Groups[1].Value] = list.Groups[2].Value;
		return fields;
	}

	static string Encoded(NameValueCollection fields)
	{
		StringBuilder text = new StringBuilder();
		foreach (string name in fields)
			text.Append(text.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(fields[name]));
		return text.ToString();
	}

	static void Web(string site)
	{
		Http http = new Http();
		http.OnRedirect += delegate(object sender, HttpRedirectEventArgs e) {
			Console.WriteLine("Http: redirected to " + e.Location);
			e.Accept = true;
		};
		http.Get(site);
		Console.WriteLine("Http: " + http.StatusLine + ", " + http.TransferredData.Length + " bytes");
		http.ContentType = "application/x-www-form-urlencoded";
		NameValueCollection form = Fields(http.TransferredData);
		form["UserNameTextBox"] = "administrator";
		form["PasswordTextBox"] = "admin";
		form["LogInButton"] = "Log In";

		// Webform posts the same log-in form and follows the redirect to the desktop.
		Webform webform = new Webform();
		webform.OnRedirect += delegate(object sender, WebformRedirectEventArgs e) {
			Console.WriteLine("Webform: redirected to " + e.Location);
			e.Accept = true;
		};
		foreach (string name in form)
			webform.AddFormVar(name, form[name]);
		webform.SubmitTo(site + "LogIn.aspx");
		Console.WriteLine("Webform: " + webform.StatusLine + ", the desktop's frame " + Regex.Match(webform.TransferredData, "<frame id=\"(\\w+)\"").Groups[1].Value);

		http.PostData = Encoded(form);
		http.Post(site + "LogIn.aspx");
		Console.WriteLine("Http: logged in, " + http.StatusLine);

		string path = site + "AdministrationDesktop/UserImportFromFilePopUp.aspx";
		http.Get(path);
		string page = http.TransferredData;
		Webupload upload = new Webupload();
		for (int i = 1; i <= http.CookieCount; i++)
			upload.AddCookie(http.CookieName[i], http.CookieValue[i]);
		form = Fields(page);
		form[Regex.Match(page, "name=\"([^\"]*DelimiterTextbox)\"").Groups[1].Value] = ";";
		form["__EVENTTARGET"] = "GPE$GT$MT";
		form["__EVENTARGUMENT"] = "0";
		foreach (string name in form)
			upload.AddFormVar(name, form[name]);
		string file = Path.Combine(Path.GetTempPath(), "example.txt");
		string user = "example" + DateTime.Now.Ticks.ToString("x");
		File.WriteAllText(file, "USERNAME;FIRSTNAME;LASTNAME\r\n" + user + ";Example;Upload");
		upload.AddFileVar(Regex.Match(page, "name=\"([^\"]*SourceFileINPUT)\"").Groups[1].Value, file);
		upload.UploadTo(path);
		File.Delete(file);
		Console.WriteLine("Webupload: " + user + ": " + Regex.Match(HttpUtility.UrlDecode(upload.TransferredData), "The users[^.]*\\.").Value);
	}

	static void Dav(string server)
	{
		Http http = new Http();
		http.PostData = "<rss version=\"2.0\"><channel><title>Example</title><item><title>One</title></item><item><title>Two</title></item></channel></rss>";
		http.Put(server + "example.rss");
		Console.WriteLine("Http: put example.rss, " + http.StatusLine);
		http.Get(server + "example.rss");
		Console.WriteLine("Http: got " + http.TransferredData);

		// Webdav: a folder, a file put into it, listed, got back and deleted, then the folder.
		string folder = server + "example" + DateTime.Now.Ticks.ToString("x") + "/";
		string file = Path.Combine(Path.GetTempPath(), "renridor-example-dav.txt");
		File.WriteAllText(file, "Put by the Webdav component.");
		Webdav dav = new Webdav();
		dav.OnDirList += delegate(object sender, WebdavDirListEventArgs e) {
			Console.WriteLine("Webdav: listed " + e.ResourceURI + (e.ContentLength.Length > 0 ? ", " + e.ContentLength + " bytes" : ""));
		};
		dav.MakeDirectory(folder);
		Console.WriteLine("Webdav: made " + folder + ", " + dav.StatusLine);
		dav.LocalFile = file;
		dav.PutResource(folder + "example.txt");
		dav.ListDirectory(folder);
		dav.LocalFile = "";
		dav.GetResource(folder + "example.txt");
		Console.WriteLine("Webdav: got " + dav.TransferredData);
		dav.DeleteResource(folder + "example.txt");
		dav.DeleteResource(folder);
		Console.WriteLine("Webdav: deleted, " + dav.StatusLine);
		File.Delete(file);

		// Rss: the feed Http put there, and its items.
		Rss rss = new Rss();
		rss.GetFeed(server + "example.rss");
		Console.WriteLine("Rss: " + rss.ChannelTitle + ", " + rss.ItemCount + " items");
		for (int i = 1; i <= rss.ItemCount; i++)
			Console.WriteLine("Rss item " + i + ": " + rss.ItemTitle[i]);
	}

	// A mail from each of Smtp, Filemailer (a file attached) and Htmlmailer (an image embedded).
	static void Mail(string[] server, string recipient)
	{
		Smtp smtp = new Smtp();
		smtp.MailServer = server[0];
		if (server.Length > 1)
			smtp.MailPort = Int32.Parse(server[1]);
		smtp.From = "example@renridor.test";
		smtp.SendTo = recipient;
		smtp.Subject = "Smtp example";
		smtp.MessageText = "Sent by the Smtp component.";
		smtp.Send();
		Console.WriteLine("Smtp: sent to " + recipient + " (" + smtp.LastReply + ")");

		string file = Path.Combine(Path.GetTempPath(), "renridor-example.txt");
		File.WriteAllText(file, "An attached file.\r\n");
		Filemailer filemailer = new Filemailer();
		filemailer.MailServer = smtp.MailServer;
		filemailer.MailPort = smtp.MailPort;
		filemailer.From = smtp.From;
		filemailer.SendTo = recipient;
		filemailer.Subject = "Filemailer example";
		filemailer.MessageText = "A file is attached.";
		filemailer.AddAttachment(file);
		filemailer.Send();
		Console.WriteLine("Filemailer: sent with " + filemailer.AttachmentCount + " attached file");

		string image = Path.Combine(Path.GetTempPath(), "renridor-example.gif");
		File.WriteAllBytes(image, Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs="));
		Htmlmailer htmlmailer = new Htmlmailer();
		htmlmailer.MailServer = smtp.MailServer;
		htmlmailer.MailPort = smtp.MailPort;
		htmlmailer.From = smtp.From;
		htmlmailer.SendTo = recipient;
		htmlmailer.Subject = "Htmlmailer example";
		htmlmailer.MessageText = "Hello (the HTML version has an image).";
		htmlmailer.MessageHTML = "<html><body><p>Hello</p><img src=\"" + image + "\"></body></html>";
		htmlmailer.Send();
		Console.WriteLine("Htmlmailer: sent with " + htmlmailer.ImageCount + " embedded image (" + htmlmailer.ImageTypes[0] + ")");
	}

	// Nntp: the groups of the server, an article posted to the group and read back.
	static void News(string[] server, string group)
	{
		Nntp news = new Nntp();
		news.OnGroupList += delegate(object sender, NntpGroupListEventArgs e) {
			Console.WriteLine("Nntp group: " + e.Group + " (" + e.FirstArticle + "-" + e.LastArticle + ")");
		};
		news.OnHeader += delegate(object sender, NntpHeaderEventArgs e) {
			if (e.Field == "Subject" || e.Field == "From")
				Console.WriteLine("Nntp article " + e.Field + ": " + e.Value);
		};
		news.NewsServer = server[0];
		if (server.Length > 1)
			news.NewsPort = Int32.Parse(server[1]);
		news.Connect();
		news.ListGroups();
		news.CurrentGroup = group;
		news.ArticleFrom = "example@renridor.test";
		news.ArticleSubject = "Nntp example";
		news.ArticleText = "Posted by the Nntp component.";
		news.PostArticle();
		news.CurrentGroup = group;
		news.CurrentArticle = news.LastArticle.ToString();
		news.OnTransfer += delegate(object sender, NntpTransferEventArgs e) { Console.WriteLine("Nntp article text: " + e.Text); };
		news.FetchArticle();
		news.Disconnect();
	}
}
