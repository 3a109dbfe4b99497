#region Using directives

using System;
using System.Globalization;

using nsoftware.core.j2cs;
using nsoftware.Sys.Internal.Private;

#endregion


namespace nsoftware.core
{
	/// <summary>
	/// Connects to a time server and retrieves the time, or retrieves it and
	/// sets the system time.
	/// </summary>
	internal class ipw61dt : ipw61ao
	{
		/*
		* data members.
		*/
		private const int TimePort = 37;
		private const int ActionNone = 0;
		private const int ActionGetTime = 1;
		private const int ActionSetTime = 2;
		private static long epochDifference = 2208970800000L;
		/*
		* Difference between GMT and EST, without DST.
		* 5 hours * 60 minutes/hour * 60 seconds/minute * 1000 milliseconds/second
		*/
		private static long estOffset = 18000000L;
		private static long estEpochDifference = epochDifference + estOffset;
		private ipw61ej listener;
		private int currentAction = 0;
		private j2cs.ipw61aa utcTime = j2cs.ipw61aa.a("");
		private j2cs.ipw61aa localTime = j2cs.ipw61aa.a("");

		/// <summary>
		/// The default time server.
		/// </summary>
		private static j2cs.ipw61aa defaultTimeServer = j2cs.ipw61aa.a("clock.psu.edu");

		/// <summary>
		/// Constructor.
		/// </summary>
		public ipw61dt(Object owner, Object context) : base(owner, context)
		{
			// Events are forwarded only when the owner implements ipw61ej. Otherwise they are
			// dropped.
			if (owner is ipw61ej)
			{
				listener = (ipw61ej) owner;
			}
			// Errors while setting the default port and host are ignored, so construction always
			// succeeds.
			try
			{
				ag(TimePort);
				f(defaultTimeServer);
			}
			catch (ipw61cs)
			{
			}
		}

		/// <summary>
		/// Resets the component and cancels the current operation.
		/// </summary>
		public void l()
		{
			b(ActionNone);
		}

		/// <summary>
		/// Retrieves the time from the time server and then sets the system time.
		/// </summary>
		public void k()
		{
			b(ActionSetTime);
		}

		/// <summary>
		/// Retrieves the time from the time server.
		/// </summary>
		public void j()
		{
			b(ActionGetTime);
		}

		/// <summary>
		/// The operation in progress, or zero when the component is idle.
		/// </summary>
		public int h()
		{
			int ao = currentAction;
			return ao;
		}

		internal void ap()
		{
			utcTime = localTime = j2cs.ipw61aa.a("");
			base.ap();
		}

		internal override void bx()
		{
			lock (((ipw61ez) this).ah)
			{
				base.bx();
				utcTime = localTime = j2cs.ipw61aa.a("");
				nsoftware.core.j2cs.ipw61q.a(((ipw61ez) this).ah);
			}
		}

		public bool a()
		{
			bool ao = currentAction == 0;
			return ao;
		}

		public void b(int action)
		{
			Perform(action);
		}

		private void Perform(int action)
		{
			if (action == ActionNone)
			{
				bx();
			}
			else
			{
				// The busy check and the action change happen under the same lock, so two calls
				// cannot both start an operation.
				lock (((ipw61ez) this).ah)
				{
					if (currentAction != 0)
					{
						throw new ipw61cd(1000,
							j2cs.ipw61aa.a("Control is busy performing current action."));
					}
					// Clears the previous times, so the wait below ends only on a fresh reply.
					ap();
					currentAction = action;
				}
				try
				{
					c(true);
					base.a(ipw61em.b(j2cs.ipw61aa.a("time?")));
					lock (((ipw61ez) this).ah)
					{
						// An empty utcTime means no reply has arrived yet. It is set only by the
						// data event.
						while (utcTime.d() == 0)
						{
							c0();
						}
					}
				}
				finally
				{
					currentAction = ActionNone;
					c(false);
				}
			}
		}

		/// <summary>
		/// The local time as obtained from the time server.
		/// </summary>
		/// <remarks>
		/// The format is MM/dd/yyyy HH:mm:ss, for example 11/20/2011 15:24:23.
		/// </remarks>
		public j2cs.ipw61aa g()
		{
			j2cs.ipw61aa ao = localTime;
			return ao;
		}

		/// <summary>
		/// The time as UTC obtained from the time server.
		/// </summary>
		/// <remarks>
		/// The format is MM/dd/yyyy HH:mm:ss.
		/// </remarks>
		public j2cs.ipw61aa d()
		{
			j2cs.ipw61aa ao = utcTime;
			return ao;
		}

		/// <summary>
		/// The port of the time server.
		/// </summary>
		public int b()
		{
			int ao = bd();
			return ao;
		}
	
		/// <summary>
		/// The port of the time server.
		/// </summary>
		public void c(int port)
		{
			ag(port);
		}

		/// <summary>
		/// The host of the time server.
		/// </summary>
		public j2cs.ipw61aa c()
		{
			j2cs.ipw61aa ao = j2cs.ipw61aa.a(bb());
			return ao;
		}
	
		/// <summary>
		/// The host of the time server.
		/// </summary>
		public void a(j2cs.ipw61aa host)
		{
			f(host);
		}
		
		/*
		* Event-related messages.
		*/
		/// <summary>
		/// This event is fired when control information is received.
		/// </summary>
		public override void g(int code, j2cs.ipw61aa description)
		{
			if (listener != null)
				listener.a(code, description);
		}

		/// <summary>
		/// This event is fired when a block of data is received.
		/// </summary>
		public override void h(byte[] data, j2cs.ipw61aa text, int length)
		{
			try
			{
				c(false);
			}
			catch (ipw61cs)
			{
			}
			/* 
			* The server returns the number of seconds since January 1, 1900 (UTC)
			* as a 32-bit unsigned integer.
			*/
			long time = ipw61em.d(data, 0, 4) & 4294967295L;
			System.Globalization.CultureInfo gregorianCalendarInstance = new System.Globalization.CultureInfo("en-US", false);
			System.DateTime microsoftTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0, gregorianCalendarInstance.Calendar);
			/* 
			* start at midnight of January 1, 1900 and add the returned time.
			*/
			microsoftTime = microsoftTime.AddMilliseconds(time * 1000);
			System.DateTime localDateTime = microsoftTime.ToLocalTime();
			
			try
			{
				if (currentAction == ActionSetTime)
				{
					CSystemTime.SetSystemTime(localDateTime);
				}
			}
			catch (Exception ex)
			{
				g(new ipw61cs(700, j2cs.ipw61aa.a(ex.Message)));
			}
			/* 
			* set all the properties.
			*/
			utcTime = j2cs.ipw61aa.a(microsoftTime.ToString("MM/dd/yyyy HH:mm:ss"));
			localTime = j2cs.ipw61aa.a(localDateTime.ToString("MM/dd/yyyy HH:mm:ss"));
		}
	}
}
