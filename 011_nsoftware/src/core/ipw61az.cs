/*
 * Runs a two-step WHOIS lookup on port 43. If no server is set, it sends "domain <query>" to the
 * root server and scans the reply lines for "whois server:" to learn the registrar server. It then
 * sends the bare query to that server and collects every reply line into the response buffer. A
 * state flag, guarded by the shared lock ah, allows one lookup at a time, and the server setters
 * are refused while a lookup runs. Base-class events are forwarded to the owner when the owner is
 * an ipw61do.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	class ipw61az : ipw61e3
	{
		new public const int ayq = 125;

		new public const int ayr = 531;



		/// <summary>
		/// Empty means no server is known yet. c() then learns it from the root server and keeps it
		/// for later lookups.
		/// </summary>
		private j2cs.ipw61aa server = j2cs.ipw61aa.a("");

		private const int WhoisPort = 43;



		private const int StateIdle = 0;


		private const int StateBusy = 1;



		internal ipw61do k;


		private int state = StateIdle;

		private j2cs.ipw61aa domain = j2cs.ipw61aa.a("");
		private j2cs.ipw61aa rootServer = j2cs.ipw61aa.a("whois.internic.net");
		private ipw61b response = new ipw61b();
		public ipw61az(object owner, object context) : base(owner, context)
		{
			if (owner is ipw61do)
			{
				k = (ipw61do) owner;
			}
			// Errors while setting the default port and mode are swallowed, so construction still
			// succeeds.
			try
			{
				ap(WhoisPort);
				j(ipw61ez.x);
			}
			catch (ipw61cs)
			{
			}
		}


		public void a()
		{
			bx();
		}

		public void d(j2cs.ipw61aa query)
		{
			c(query);
		}
		public j2cs.ipw61aa d()
		{
			j2cs.ipw61aa value;

			value = domain;
			return value;
		}
		public void c(j2cs.ipw61aa query)
		{
			int start;
			int end;
			j2cs.ipw61aa message;

			// A null query does nothing. An empty one calls bx() instead of starting a lookup.
			if (query == null)
			{
				return;
			}

			if (query.d() == 0)
			{
				bx();
			}
			else
			{
				// The busy check and the switch to StateBusy happen together under ah, so two
				// callers cannot both start. The finally block below puts state back to StateIdle.
				lock (((ipw61ez) this).ah)
				{

					if (state != StateIdle)
					{
						throw new ipw61cs(ayr, j2cs.ipw61aa.a("Busy performing current action."));
					}
					ap();
					state = StateBusy;
					domain = query;

				}

				try
				{
					if (server.d() == 0)
					{
						be(rootServer);
						lock (((ipw61ez) this).ah)
						{
							a(true, true);
						}

						h(ipw61em.c(j2cs.ipw61aa.a(j2cs.ipw61aa.a("domain "), query)));
						h(ipw61ez.y);
						// Reads one line per pass until a referral line appears. Trace for "
						// whois server: host.example": start moves past the colon and the blank,
						// and end walks forward until reading past the end throws (caught). End is
						// then the line length, so server becomes "host.example".
						while (server.d() == 0)
						{
							a5();
							start = l.e().IndexOf("whois server:");
							end = 0;
							if (start != -1)
							{
								try
								{
									start += "whois server:".Length;
									for (; l.b(start) == ' ' || l.b(start) == '\t'; start++)
									{

									}
								}
								catch (Exception)
								{

								}
								try
								{
									end = start;
									for (; l.b(end) != ' ' && l.b(end) != '\t'; end++)
									{

									}
								}
								catch (Exception)
								{

								}
								server = j2cs.ipw61aa.a(l.a(start, end));

							}
						}
						lock (((ipw61ez) this).ah)
						{
							a(false, false);
						}

					}
					response.b(0);
					be(server);
					lock (((ipw61ez) this).ah)
					{
						a(true, true);
					}

					h(ipw61em.c(query));
					h(ipw61ez.y);
					// Each line is appended, followed by ipw61ez.u. The read that raises error
					// code 32000 ends the loop normally; any other code propagates.
					try
					{
						for (; ; )
						{
							a5();
							response.a(j2cs.ipw61aa.a(l)).a(j2cs.ipw61aa.a(ipw61ez.u));
						}
					}
					catch (ipw61cs ex)
					{
						if (ex.c() != 32000)
						{
							throw ex;
						}
					}

				}
				finally
				{
					lock (((ipw61ez) this).ah)
					{
						try
						{
							a(false, true);
						}
						catch (ipw61cs)
						{

						}
						state = StateIdle;
						bw();
					}
					// Runs after state is reset. If no referral was found and no server was
					// supplied, the lookup fails with code ayq.
					if (server.d() == 0)
					{
						message = j2cs.ipw61aa.a("Can't find registrar server for domain. Please supply in the Server property.");
						throw new ipw61cs(ayq, message);
					}
				}
			}
		}
		public j2cs.ipw61aa b()
		{
			j2cs.ipw61aa value;

			value = response.b();
			return value;
		}
		public j2cs.ipw61aa g()
		{
			j2cs.ipw61aa value;

			value = server;
			return value;
		}
		public void b(j2cs.ipw61aa value)
		{
			lock (((ipw61ez) this).ah)
			{
				if (state != StateIdle)
				{
					throw new ipw61cs(ayr, j2cs.ipw61aa.a("Busy performing current action."));
				}
				// Null is replaced by ipw61ez.r.
				server = value != null ? value : ipw61ez.r;
			}
		}
		public j2cs.ipw61aa c()
		{
			j2cs.ipw61aa value;

			value = rootServer;
			return value;
		}
		public void a(j2cs.ipw61aa value)
		{
			lock (((ipw61ez) this).ah)
			{
				if (state != StateIdle)
				{
					throw new ipw61cs(ayr, j2cs.ipw61aa.a("Busy performing current action."));
				}
				rootServer = value != null ? value : ipw61ez.r;
			}
		}

		public override void d(int code, j2cs.ipw61aa text)
		{
			if (k != null)
			{
				k.a(code, text);
			}
		}

		public override void a(j2cs.ipw61aa host, int port, j2cs.ipw61aa text, j2cs.ipw61aa extra)
		{
			if (k != null)
			{
				k.a(host, port, text);
			}
		}
		public override void b(int code, j2cs.ipw61aa text)
		{
			if (k != null)
			{
				k.b(code, text);
			}
		}
		public override void r(ipw61cs error)
		{
			if (k != null)
			{
				k.c(error.c(), error.a());
			}
		}
	}
}
