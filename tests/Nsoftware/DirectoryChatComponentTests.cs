using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using nsoftware.BribeNex;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Nsoftware
{
	/// <summary>
	/// The directory, network management and chat components of the vendored nsoftware part, each
	/// against a peer on this machine: Ldap against the slapd of scripts/directory
	/// (RENRIDOR_LDAP_PORT), Snmpmgr against the snmpd of scripts/snmpserver (RENRIDOR_SNMP_PORT),
	/// Snmpagent against Snmpmgr and Debian's snmpget, Xmpp against the prosody of
	/// scripts/xmppserver (RENRIDOR_XMPP_PORT). Ldap's licence provider admits a component made
	/// anywhere; those of Snmpmgr, Snmpagent and Xmpp find no key, so, as their own code decides,
	/// they are made inside a web request from this machine.
	/// </summary>
	public class DirectoryChatComponentTests
	{
		const int Wait = 5000;
		const string Base = "dc=renridor,dc=test";

		// Makes a component inside a web request from this machine.
		static T InLocalRequest<T>(Func<T> make)
		{
			T made = default(T);
			MailNewsComponentTests.InLocalRequest(delegate { made = make(); });
			return made;
		}

		static Ldap Directory(string dn, string password)
		{
			Ldap ldap = new Ldap();
			ldap.ServerName = "127.0.0.1";
			ldap.ServerPort = MailNewsComponentTests.Port("RENRIDOR_LDAP_PORT", 10389);
			ldap.LDAPVersion = 3;
			ldap.DN = dn;
			ldap.Password = password;
			ldap.Bind();
			return ldap;
		}

		// The DN and the attributes (type=value) of each entry a search returns, in order.
		static ArrayList Search(Ldap ldap, string dn, string filter, params string[] types)
		{
			ArrayList entries = new ArrayList();
			Ldap.OnSearchResultHandler found = delegate(object sender, LdapSearchResultEventArgs e)
			{
				StringBuilder entry = new StringBuilder(e.DN);
				for (int i = 1; i <= ldap.AttrCount; i++)
					entry.Append(" " + ldap.AttrType[i] + "=" + ldap.AttrValue[i]);
				entries.Add(entry.ToString());
			};
			ldap.OnSearchResult += found;
			ldap.DN = dn;
			ldap.AttrCount = types.Length;
			for (int i = 0; i < types.Length; i++)
				ldap.AttrType[i + 1] = types[i];
			ldap.Search(filter);
			ldap.OnSearchResult -= found;
			entries.Sort();
			return entries;
		}

		[Fact]
		public void LdapBindsSearchesAddsAndDeletesAnEntry()
		{
			Ldap ldap = Directory("cn=admin," + Base, "secret");
			Assert.Equal(0, ldap.ResultCode);
			Assert.Equal(new object[] { "uid=alice,ou=people," + Base + " cn=Alice Archer mail=alice@renridor.test",
				"uid=bob,ou=people," + Base + " cn=Bob Baker mail=bob@renridor.test" },
				Search(ldap, "ou=people," + Base, "(|(uid=alice)(uid=b*))", "cn", "mail").ToArray());

			string cn = "nsoftware-" + Guid.NewGuid().ToString("N");
			ldap.DN = "cn=" + cn + "," + Base;
			ldap.AttrCount = 3;
			ldap.AttrType[1] = "objectClass";
			ldap.AttrValue[1] = "organizationalRole";
			ldap.AttrType[2] = "cn";
			ldap.AttrValue[2] = cn;
			ldap.AttrType[3] = "description";
			ldap.AttrValue[3] = "Added by the test";
			ldap.Add();
			Assert.Equal(0, ldap.ResultCode);
			Assert.Equal(new object[] { "cn=" + cn + "," + Base + " description=Added by the test" },
				Search(ldap, Base, "(cn=" + cn + ")", "description").ToArray());

			ldap.DN = "cn=" + cn + "," + Base;
			ldap.Delete();
			Assert.Equal(0, ldap.ResultCode);
			Assert.Empty(Search(ldap, Base, "(cn=" + cn + ")"));
			ldap.Unbind();
			Assert.False(ldap.Connected);
		}

		[Fact]
		public void LdapReportsTheServersResultsPagesASearchAndRefusesABadFilter()
		{
			Ldap refused = Directory("uid=alice,ou=people," + Base, "wrong");
			Assert.Equal(49, refused.ResultCode);

			Ldap ldap = Directory("uid=alice,ou=people," + Base, "secret");
			ldap.DN = "uid=alice,ou=people," + Base;
			ldap.AttrCount = 1;
			ldap.AttrType[1] = "sn";
			ldap.AttrValue[1] = "Archer";
			ldap.Compare();
			Assert.Equal(6, ldap.ResultCode);
			ldap.AttrValue[1] = "Baker";
			ldap.Compare();
			Assert.Equal(5, ldap.ResultCode);

			int pages = 0;
			ldap.OnSearchPage += delegate { pages++; };
			ldap.PageSize = 2;
			ArrayList people = Search(ldap, "ou=people," + Base, "(uid=*)", "uid");
			Assert.Equal(new object[] { "uid=alice,ou=people," + Base + " uid=alice", "uid=bob,ou=people," + Base + " uid=bob",
				"uid=carol,ou=people," + Base + " uid=carol" }, people.ToArray());
			Assert.Equal(1, pages);

			BribeNexLdapException bad = Assert.Throws<BribeNexLdapException>(delegate { ldap.Search("(uid=alice"); });
			Assert.Equal(335, bad.Code);
			Assert.True(ldap.Idle);
		}

		static Snmpmgr Manager(int port)
		{
			Snmpmgr manager = InLocalRequest(delegate { return new Snmpmgr(); });
			manager.LocalPort = 0;
			manager.RemoteHost = "127.0.0.1";
			manager.RemotePort = port;
			manager.Timeout = 5;
			return manager;
		}

		// Asks for objects; gives back "id=value" of each object of the response.
		static string[] Get(Snmpmgr manager, params string[] ids)
		{
			manager.ObjCount = 0;
			manager.ObjCount = ids.Length;
			for (int i = 0; i < ids.Length; i++)
				manager.ObjId[i + 1] = ids[i];
			manager.SendGetRequest();
			string[] values = new string[manager.ObjCount];
			for (int i = 0; i < values.Length; i++)
				values[i] = manager.ObjId[i + 1] + "=" + manager.ObjValue[i + 1];
			return values;
		}

		[Fact]
		public void SnmpmgrReadsTheSystemGroupOfAnAgent()
		{
			Snmpmgr manager = Manager(MailNewsComponentTests.Port("RENRIDOR_SNMP_PORT", 10161));
			Assert.Equal(new string[] { "1.3.6.1.2.1.1.4.0=helpdesk@renridor.test", "1.3.6.1.2.1.1.6.0=Renridor test lab" },
				Get(manager, "1.3.6.1.2.1.1.4.0", "1.3.6.1.2.1.1.6.0"));
			manager.ObjCount = 1;
			manager.ObjId[1] = "1.3.6.1.2.1.1";
			manager.SendGetNextRequest();
			Assert.Equal("1.3.6.1.2.1.1.1.0", manager.ObjId[1]);
			Assert.StartsWith("Linux", manager.ObjValue[1]);
		}

		[Fact]
		public void SnmpmgrSignsSnmpV3RequestsAndAWrongPasswordGetsOnlyAReport()
		{
			Snmpmgr manager = Manager(MailNewsComponentTests.Port("RENRIDOR_SNMP_PORT", 10161));
			manager.SNMPVersion = (SnmpmgrSNMPVersions)3;
			manager.User = "renridor";
			manager.Password = "renridor-secret";
			manager.Discover();
			Assert.NotEmpty(manager.RemoteEngineIdB);
			Assert.Equal(new string[] { "1.3.6.1.2.1.1.4.0=helpdesk@renridor.test" }, Get(manager, "1.3.6.1.2.1.1.4.0"));

			int responses = 0, reports = 0;
			manager.OnResponse += delegate { responses++; };
			manager.OnReport += delegate { reports++; };
			manager.Password = "wrong-secret";
			Get(manager, "1.3.6.1.2.1.1.4.0");
			Assert.Equal(0, responses);
			Assert.Equal(1, reports);
		}

		[Fact]
		public void SnmpagentAnswersAGetFromSnmpmgrAndFromSnmpget()
		{
			Snmpagent agent = InLocalRequest(delegate { return new Snmpagent(); });
			ArrayList communities = ArrayList.Synchronized(new ArrayList());
			agent.OnGetRequest += delegate(object sender, SnmpagentGetRequestEventArgs e)
			{
				communities.Add(e.Community);
				for (int i = 1; i <= agent.ObjCount; i++)
				{
					if (agent.ObjId[i] != "1.3.6.1.2.1.1.5.0")
					{
						e.ErrorStatus = 2;
						e.ErrorIndex = i;
						continue;
					}
					agent.ObjType[i] = (SnmpagentObjTypes)4;
					agent.ObjValue[i] = "renridor-agent";
				}
			};
			agent.LocalHost = "127.0.0.1";
			agent.LocalPort = 0;
			agent.Active = true;
			try
			{
				Snmpmgr manager = Manager(agent.LocalPort);
				Assert.Equal(new string[] { "1.3.6.1.2.1.1.5.0=renridor-agent" }, Get(manager, "1.3.6.1.2.1.1.5.0"));
				int status = -1, index = -1;
				manager.OnResponse += delegate(object sender, SnmpmgrResponseEventArgs e) { status = e.ErrorStatus; index = e.ErrorIndex; };
				Get(manager, "1.3.6.1.2.1.1.5.0", "1.3.6.1.2.1.1.77.0");
				Assert.Equal(2, status);
				Assert.Equal(2, index);

				ProcessStartInfo start = new ProcessStartInfo("snmpget", "-v2c -c renridor -r 0 -On 127.0.0.1:" + agent.LocalPort + " 1.3.6.1.2.1.1.5.0");
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				using (Process snmpget = Process.Start(start))
				{
					Assert.Equal(".1.3.6.1.2.1.1.5.0 = STRING: \"renridor-agent\"", snmpget.StandardOutput.ReadToEnd().Trim());
					snmpget.WaitForExit();
				}
				Assert.Equal(new object[] { "public", "public", "renridor" }, communities.ToArray());
			}
			finally
			{
				agent.Active = false;
			}
		}

		static Xmpp Chat(string user, string password)
		{
			Xmpp xmpp = InLocalRequest(delegate { return new Xmpp(); });
			xmpp.IMServer = "localhost";
			xmpp.IMPort = MailNewsComponentTests.Port("RENRIDOR_XMPP_PORT", 15222);
			xmpp.Timeout = 5;
			xmpp.Connect(user, password);
			return xmpp;
		}

		[Fact]
		public void XmppLogsInAndSendsAMessageThatASecondConnectionReceives()
		{
			Xmpp bob = Chat("bob", "secret");
			string text = "hello <bob> & " + Guid.NewGuid().ToString("N");
			ArrayList received = ArrayList.Synchronized(new ArrayList());
			bob.OnMessageIn += delegate(object sender, XmppMessageInEventArgs e) { received.Add(e.From + "@" + e.Domain + ": " + e.MessageText); };
			Xmpp alice = Chat("alice", "secret");
			Assert.True(alice.Connected);
			alice.Status = "Out & back <soon>";
			alice.MessageText = text;
			alice.SendMessage("bob");
			DateTime end = DateTime.Now.AddMilliseconds(Wait);
			while (received.Count == 0 && DateTime.Now < end)
				Thread.Sleep(20);
			Assert.Equal(new object[] { "alice@localhost: " + text }, received.ToArray());
			alice.Disconnect();
			bob.Disconnect();
			Assert.False(alice.Connected);
		}

		[Fact]
		public void XmppReportsARefusedLogIn()
		{
			Xmpp xmpp = InLocalRequest(delegate { return new Xmpp(); });
			ArrayList errors = ArrayList.Synchronized(new ArrayList());
			xmpp.OnError += delegate(object sender, XmppErrorEventArgs e) { errors.Add(e.ErrorCode); };
			xmpp.IMServer = "localhost";
			xmpp.IMPort = MailNewsComponentTests.Port("RENRIDOR_XMPP_PORT", 15222);
			xmpp.Timeout = 2;
			Assert.Throws<BribeNexXmppException>(delegate { xmpp.Connect("alice", "wrong"); });
			Assert.Equal(new object[] { 600 }, errors.ToArray());
			xmpp.Disconnect();
		}

		[Fact]
		public void XmppSetsTheNumberOfRegistrationFields()
		{
			Xmpp xmpp = InLocalRequest(delegate { return new Xmpp(); });
			xmpp.SetUserInfoField("name", "Alice Archer");
			xmpp.UserInfoCount = 3;
			xmpp.UserInfoFields[3] = "email";
			Assert.Equal(new string[] { "name", "", "email" }, new string[] { xmpp.UserInfoFields[1], xmpp.UserInfoFields[2], xmpp.UserInfoFields[3] });
			xmpp.UserInfoCount = 0;
			Assert.Equal(0, xmpp.UserInfoCount);
		}

		[Fact]
		public void ComponentsWhoseLicenceProviderFindsNoKeyRefuseOutsideAWebRequest()
		{
			Assert.Throws<LicenseException>(delegate { new Snmpmgr(); });
			Assert.Throws<LicenseException>(delegate { new Snmpagent(); });
			Assert.Throws<LicenseException>(delegate { new Xmpp(); });
		}
	}
}
