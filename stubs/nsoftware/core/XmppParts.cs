// Stand-ins for the missing parts of the present XMPP engine XmppClient: its event interface
// ipw61cr (declared from the Xmpp component's explicit implementations), a Jabber id ipw61ag
// (user, domain and resource; bbc is the full id) and a roster entry ipw61bt.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Xmpp: BuddyUpdate, Connected, ConnectionStatus, Disconnected, Error, IQ, MessageIn, PITrail,
	// Presence, SubscriptionRequest, Sync.
	internal interface ipw61cr
	{
		void a(int buddyIndex);
		void a(int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void b(int statusCode, j2cs.ipw61aa description);
		void c(int errorCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa iq);
		void a(j2cs.ipw61aa from, j2cs.ipw61aa domain, j2cs.ipw61aa resource, j2cs.ipw61aa messageText, j2cs.ipw61aa messageHtml);
		void d(int direction, j2cs.ipw61aa text);
		void a(j2cs.ipw61aa user, j2cs.ipw61aa domain, j2cs.ipw61aa resource, int availability, j2cs.ipw61aa status);
		void a(j2cs.ipw61aa from, j2cs.ipw61aa domain, bool[] accept);
		void a();
	}

	// A Jabber id, user@domain/resource.
	internal class ipw61ag
	{
		internal j2cs.ipw61aa b = ipw61ez.r;
		internal j2cs.ipw61aa c = ipw61ez.r;
		internal j2cs.ipw61aa d = ipw61ez.r;

		internal ipw61ag(j2cs.ipw61aa user, j2cs.ipw61aa domain, j2cs.ipw61aa resource)
		{
			a(user, domain, resource);
		}

		// An id, in the domain given when it names none.
		internal ipw61ag(j2cs.ipw61aa id, j2cs.ipw61aa domain)
		{
			a(id, domain, ipw61ez.r);
		}

		internal ipw61ag(j2cs.ipw61aa id)
		{
			a(id, ipw61ez.r, ipw61ez.r);
		}

		internal void a()
		{
			b = c = d = ipw61ez.r;
		}

		// Sets the parts; a full id given as the user gives its own domain and resource.
		internal void a(j2cs.ipw61aa user, j2cs.ipw61aa domain, j2cs.ipw61aa resource)
		{
			string id = user == null ? "" : j2cs.ipw61aa.a(user);
			int slash = id.IndexOf('/');
			string own = slash < 0 ? "" : id.Substring(slash + 1);
			if (slash >= 0)
				id = id.Substring(0, slash);
			int at = id.IndexOf('@');
			b = j2cs.ipw61aa.a(at < 0 ? id : id.Substring(0, at));
			c = at >= 0 ? j2cs.ipw61aa.a(id.Substring(at + 1)) : domain == null ? ipw61ez.r : domain;
			d = own.Length > 0 ? j2cs.ipw61aa.a(own) : resource == null ? ipw61ez.r : resource;
		}

		// The full id.
		internal j2cs.ipw61aa bbc
		{
			get
			{
				string id = j2cs.ipw61aa.a(b);
				if (c.d() > 0)
					id = (id.Length > 0 ? id + "@" : "") + j2cs.ipw61aa.a(c);
				if (d.d() > 0)
					id += "/" + j2cs.ipw61aa.a(d);
				return j2cs.ipw61aa.a(id);
			}
		}
	}

	// A roster entry: its Jabber id, name, subscription, groups (separated by commas) and pending
	// request (ask).
	internal class ipw61bt
	{
		internal j2cs.ipw61aa bbb = ipw61ez.r;
		internal j2cs.ipw61aa b = ipw61ez.r;
		internal int c;
		internal j2cs.ipw61aa d = ipw61ez.r;
		internal j2cs.ipw61aa e = ipw61ez.r;

		// Whether this entry is another one or has an id (compared without case).
		internal bool a(object other)
		{
			ipw61bt entry = other as ipw61bt;
			string id = entry != null ? j2cs.ipw61aa.a(entry.bbb) : other == null ? "" : other.ToString();
			return String.Compare(j2cs.ipw61aa.a(bbb), id, StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}
