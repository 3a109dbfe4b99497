// Stand-in for nsoftware.core.ipw61b7 (missing): the base of the library's engines. It keeps the
// owner (the component, also the event sink), the timeout (c, seconds), the start of the current
// operation (e, milliseconds; 0 when none or interrupted), a pending error (fp), the Config
// settings, and the hooks through which the socket classes hand on data and errors.
using System;
using System.Collections;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61b7 : ipw61ez
	{
		protected object owner;
		protected internal int c = 60;
		protected internal long e;
		protected internal ipw61cs fp;
		protected internal bool fr;
		private bool absoluteTimeout;
		protected System.Threading.Thread pumpThread;
		private readonly Hashtable settings = new Hashtable();

		internal ipw61b7(object owner)
		{
			this.owner = owner;
		}

		// Timeout in seconds (0: no time limit).
		internal virtual void al(int seconds)
		{
			if (seconds < 0)
				throw new ipw61cs(j2cs.ipw61aa.a("Timeout cannot be negative."));
			c = seconds;
		}

		internal int cy()
		{
			return c;
		}

		// AbsoluteTimeout: when false, activity (au) restarts the timeout.
		internal void l(bool value)
		{
			absoluteTimeout = value;
		}

		internal bool c2()
		{
			return absoluteTimeout;
		}

		// DoEvents: the engines here work on their own threads, so there is nothing to dispatch.
		internal void cx()
		{
			Thread.Sleep(0);
		}

		// Starts a timed operation.
		internal void ap()
		{
			lock (ah) {
				e = nsoftware.core.j2cs.ipw61c.a();
				fr = true;
				fp = null;
			}
		}

		internal virtual void bv()
		{
			ap();
		}

		// Interrupt: ends the current operation and wakes whoever waits for it.
		internal virtual void bx()
		{
			lock (ah) {
				e = 0;
				fr = false;
				Monitor.PulseAll(ah);
			}
		}

		// Activity of count bytes.
		internal void au(int count)
		{
			if (!absoluteTimeout && e != 0)
				e = nsoftware.core.j2cs.ipw61c.a();
		}

		// Waits (holding the lock) at most the given milliseconds for a notification.
		internal void am(int milliseconds)
		{
			Monitor.Wait(ah, Math.Max(milliseconds, 1));
		}

		// Waits (holding the lock, which it takes when the caller does not) for a notification
		// within the current operation's timeout, first waking the other threads that wait on the
		// lock (one may wait for what this one has just handed on).
		internal void c0()
		{
			lock (ah) {
				Monitor.PulseAll(ah);
				if (e == 0)
					throw new ipw61cs(j2cs.ipw61aa.a("Operation interrupted."));
				if (c == 0) {
					Monitor.Wait(ah);
				} else {
					long left = e + c * 1000L - nsoftware.core.j2cs.ipw61c.a();
					if (left <= 0)
						throw new ipw61cs(201, j2cs.ipw61aa.a("Timeout."));
					Monitor.Wait(ah, (int)left);
				}
			}
		}

		// The thread that drives this engine's socket (it reads the data when AcceptData is set).
		internal void a(Thread thread)
		{
			pumpThread = thread;
		}

		// End of an action: no thread drives the socket any more.
		internal void bw()
		{
			pumpThread = null;
		}

		// Reports an error through the component's Error event.
		internal void g(ipw61cs error)
		{
			if (error != null)
				g(error.c(), error.a());
		}

		// Hooks: data received, errors (the default hands errors on to j).
		public virtual void h(byte[] data, j2cs.ipw61aa host, int port)
		{
		}

		public virtual void g(int code, j2cs.ipw61aa description)
		{
			j(code, description);
		}

		public virtual void j(int code, j2cs.ipw61aa description)
		{
		}

		// Config: "Name=Value" changes a setting, "Name" returns it.
		internal j2cs.ipw61aa bi(j2cs.ipw61aa setting)
		{
			return p(new ipw61y(setting));
		}

		protected internal virtual j2cs.ipw61aa p(ipw61y property)
		{
			string key = j2cs.ipw61aa.a(property.f()).ToLower();
			if (property.a()) {
				object v = settings[key];
				return j2cs.ipw61aa.a(v == null ? "" : (string)v);
			}
			settings[key] = j2cs.ipw61aa.a(property.b());
			return ipw61ez.r;
		}

		// Action: runs an engine's action code through the system's own services. Its caller is
		// the dial-up engine ipw61bj, with the codes its component hands on (0 Interrupt,
		// 1 Connect, 2 Disconnect, 3 ListPhonebook, 4 ListConnections, 5 ListDevices,
		// 6 CreateEntry, 7 DeleteEntry; the engine's own constant names number them otherwise).
		// This system has no dial-up networking (see nsoftware.Sys.Internal.Private.Ras): there
		// is nothing to hang up or list, no entry to delete, and dialing or creating an entry is
		// refused.
		internal void b(int action)
		{
			int error = 0;
			switch (action) {
			case 1:
			case 6:
				error = nsoftware.Sys.Internal.Private.CSystem.NotSupported;
				break;
			case 7:
				error = nsoftware.Sys.Internal.Private.Ras.CannotFindPhonebookEntry;
				break;
			}
			if (error != 0)
				throw new ipw61cs(error, j2cs.ipw61aa.a(ipw61dp.a(error)));
		}

		// Teardown: an engine that holds more (a connection) releases it, then calls n.
		internal virtual void d(bool vdel)
		{
			n(vdel);
		}

		internal void n(bool vdel)
		{
			bx();
		}

		internal virtual void Dispose()
		{
			d(true);
		}
	}
}
