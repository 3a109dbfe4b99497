// Stand-in for nsoftware.core.ipw61b7 (missing): the base of the library's engines. It keeps the
// owner (the component, which is also the event sink), the timeout and the Config settings.
using System;
using System.Collections;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61b7 : ipw61ez
	{
		protected object owner;
		private int timeout = 60;
		private readonly Hashtable settings = new Hashtable();

		internal ipw61b7(object owner)
		{
			this.owner = owner;
		}

		// Timeout in seconds (0: no time limit).
		internal virtual void al(int seconds)
		{
			if (seconds < 0)
				throw new ipw61cs(ipw61aa.a("Timeout cannot be negative."));
			timeout = seconds;
		}

		internal int cy()
		{
			return timeout;
		}

		// DoEvents: the engines here work synchronously, so there is nothing to dispatch.
		internal void cx()
		{
			Thread.Sleep(0);
		}

		// Config: "Name=Value" changes a setting, "Name" returns it.
		internal ipw61aa bi(ipw61aa setting)
		{
			return p(new ipw61y(setting));
		}

		protected internal virtual ipw61aa p(ipw61y property)
		{
			string key = ipw61aa.a(property.f()).ToLower();
			if (property.a()) {
				object v = settings[key];
				return ipw61aa.a(v == null ? "" : (string)v);
			}
			settings[key] = property.e();
			return ipw61ez.r;
		}

		internal virtual void Dispose()
		{
		}
	}
}
