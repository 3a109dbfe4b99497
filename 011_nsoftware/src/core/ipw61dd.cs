namespace nsoftware.core {
	using nsoftware.core.j2cs;

	/* Sends and receives syslog messages as defined in rfc 3164 over UDP, by default on port 514. */
	
	internal class ipw61dd : ipw61ao {
	
		private ipw61cw listener;
	
		/* Creates and initializes the class. */
		public ipw61dd(object A_0, object A_1) : base(A_0, A_1) {
			if (A_0 is ipw61cw) {
				listener = (ipw61cw) A_0;
			}
			try {
				al(0);
				ak(514);
				ag(514);
				f(nsoftware.core.j2cs.ipw61aa.a( /* "255.255.255.255" */ "\u0032\u0035\u0035\u002E\u0032\u0035\u0035\u002E\u0032\u0035\u0035\u002E\u0032\u0035\u0035"));
			}
			catch (ipw61cs) {
			}
		}
	
		/* Sends a syslog message. */
	
		/* The packet has the following format: */
	/*
		<pri>timestamp host message
	
		pri - ((facility << 3) & 0xf8) | (severity & 7)
		timestamp - The time of the message (MMM dd hh:mm:ss Space preceding single digit dates)
		host - Hostname of the sending machine
		message - the message from the caller 
	*/
		public void a(int facility, int severity, nsoftware.core.j2cs.ipw61aa text) {
			// Facility is shifted into the top five bits and severity kept in the low three. For
			// example, facility 4 and severity 2 give (4 << 3) | 2 = 34, written as "<34>". A
			// facility above 31 loses its high bits to the 0xf8 mask.
			byte pri = (byte)(((facility << 3) & 0xf8) | (severity & 7));
			System.DateTime now = System.DateTime.Now;
			// Month is zero based here because it indexes the avd table, where January sits at
			// index 0.
			int month = now.Month - 1;
			int day = now.Day;
			int hour = now.Hour;
			int minute = now.Minute;
			int second = now.Second;
			// Days below 10 are padded with a space, while hours, minutes and seconds are padded
			// with a zero. The 5th of March at 9:04:07 becomes "Mar  5 09:04:07 ", and the month
			// entry already carries its own trailing space.
			nsoftware.core.j2cs.ipw61aa timestamp = nsoftware.core.j2cs.ipw61aa.a(string.Concat(new object[] {
				nsoftware.core.j2cs.ipw61aa.a(avd[month], nsoftware.core.j2cs.ipw61aa.a(((day < 10) ? " " : ""))),
				day, " ",
				((hour < 10) ? "0" : ""), hour,
				":",
				((minute < 10) ? "0" : ""), minute,
				":",
				((second < 10) ? "0" : ""), second, " "
			}));
			nsoftware.core.j2cs.ipw61aa hostName = nsoftware.core.j2cs.ipw61aa.a("");
			// If the host name lookup fails, the packet is still sent with an empty host field
			// rather than failing the whole send.
			try {
				hostName = nsoftware.core.j2cs.ipw61aa.a(System.Net.Dns.GetHostName());
			}
			catch (System.Exception) {
				hostName = nsoftware.core.j2cs.ipw61aa.a("");
			}
			nsoftware.core.j2cs.ipw61aa packet = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<" + pri + ">")
			, timestamp), hostName)
			, nsoftware.core.j2cs.ipw61aa.a(" " /* " " */ )), text);
			/* Need to ensure that this method is not called in the middle of another action */
	
			lock(((ipw61ez)this).ah) {
				// The socket is activated on first use, so a message can be sent without a
				// separate setup call.
				if (!z()) {
					c(true);
				}
				a(packet.f());
			}

		}
	
		/// <summary>
		/// This method parses a received datagram. Every field is optional, so any parse failure is
		/// caught, and whatever follows the last accepted field is reported as the message. When no
		/// priority is found, the defaults are facility 1 and severity 5.
		/// </summary>
		public override void h(byte[] messageBytes, nsoftware.core.j2cs.ipw61aa hostFrom, int portFrom) {
			int priority = 0;
			int facility = 1;
			int severity = 5;
			nsoftware.core.j2cs.ipw61aa timestamp = nsoftware.core.j2cs.ipw61aa.a("");
			nsoftware.core.j2cs.ipw61aa hostName = nsoftware.core.j2cs.ipw61aa.a("");
			nsoftware.core.j2cs.ipw61aa message = nsoftware.core.j2cs.ipw61aa.a("");
			nsoftware.core.j2cs.ipw61aa monthName = nsoftware.core.j2cs.ipw61aa.a("");
			bool hadHeader = false;
			int pos = 0;
			int start = 0;
			int scan = 0;
			try {
				// The first byte must be '<' for a header to be present. An empty buffer throws
				// here and is absorbed by the catch below.
				if (hadHeader = (messageBytes[start++] == 60)) {
					scan = start;
					// At most four digits are scanned, from index 1 up to index 4, so the priority
					// can be at most 9999.
					while (scan < messageBytes.Length && scan < 5 && char.IsDigit((char)messageBytes[scan])) {
						scan++;
					}
				}
				// This check runs even when there was no '<'. In that case scan is still 0, so a
				// leading '>' alone counts as a header with an empty priority. int.Parse then
				// throws, and the whole buffer becomes the message.
				if (hadHeader = (messageBytes[scan] == 62)) {
					priority = int.Parse(nsoftware.core.j2cs.ipw61aa.a(new nsoftware.core.j2cs.ipw61aa(messageBytes, start, scan - start)));
					facility = ((priority >> 3) & 31);
					severity = (priority & 7);
					scan = scan + 1;
					pos = scan;
					start = scan;
					// A timestamp needs 15 bytes ("Mmm dd hh:mm:ss") plus at least one byte after
					// it. Shorter packets keep hadHeader false and skip the timestamp and host
					// parsing.
					if (hadHeader = (pos + 15 < messageBytes.Length)) {
						monthName = new nsoftware.core.j2cs.ipw61aa(messageBytes, pos, 4);
						scan = 0;
						while (scan < avd.Length) {
							// The month is matched together with its trailing space. Even when no
							// month matches, the loop leaves hadHeader false and the digit scan
							// below is skipped.
							hadHeader = avd[scan++].e(nsoftware.core.j2cs.ipw61aa.a(monthName));
							if (hadHeader) {
								break;
							}
						}
						// The remaining 11 timestamp bytes may only be digits, spaces or colons.
						// If any other byte appears, pos stays at the start of the timestamp and
						// the timestamp comes out empty.
						for (scan = pos + 4; scan < messageBytes.Length && scan < start + 15 && hadHeader; scan++) {
							hadHeader = char.IsDigit((char)messageBytes[scan]) || messageBytes[scan] == 32 || messageBytes[scan] == 58;
						}
						if (hadHeader) {
							pos = scan;
						}
						timestamp = new nsoftware.core.j2cs.ipw61aa(messageBytes, start, pos - start);
						if (messageBytes[pos] == 32) {
							pos++;
						}
						start = pos;
					}
					if (hadHeader) {
						// The host name runs up to the next space. That space is consumed but is
						// not part of the captured host.
						while (pos < messageBytes.Length && messageBytes[pos++] != 32) {
						}
						// If no space follows, the host is treated as missing and hadHeader is
						// reported as false.
						if (hadHeader = (pos < messageBytes.Length)) {
							hostName = new nsoftware.core.j2cs.ipw61aa(messageBytes, start, pos - start - 1);
						}
						if (messageBytes[pos] == 32) {
							pos++;
						}
					}
				}
			}
			catch (System.Exception) {
			}
			// pos marks where parsing stopped. The message is always the bytes from pos to the
			// end, even after an exception.
			message = new nsoftware.core.j2cs.ipw61aa(messageBytes, pos, messageBytes.Length - pos);
			a(facility, severity, timestamp, hostName, message, hadHeader, messageBytes, hostFrom, portFrom);
		}
	
		/* Fires when a message is received. */
	
		/* Reports the facility and severity together with their names, the timestamp, the sending host, the message content, whether a syslog header was found, the packet buffer and the endpoint the packet came from. */
		public void a(int facility, int severity, nsoftware.core.j2cs.ipw61aa timestamp, nsoftware.core.j2cs.ipw61aa host, nsoftware.core.j2cs.ipw61aa message, bool hadSyslogHeader, byte[] packetBuffer, nsoftware.core.j2cs.ipw61aa hostFrom, int portFrom) {
			if (listener != null) {
				nsoftware.core.j2cs.ipw61aa facilityName;
				// Facility and severity numbers outside the tables fall back to placeholder names
				// instead of failing the event.
				try {
					facilityName = b[facility];
				}
				catch (System.Exception) {
					facilityName = nsoftware.core.j2cs.ipw61aa.a( /* "<unknown facility>" */ "\u003Cunknown facility\u003E");
				}
				nsoftware.core.j2cs.ipw61aa severityName;
				try {
					severityName = c[severity];
				}
				catch (System.Exception) {
					severityName = nsoftware.core.j2cs.ipw61aa.a( /* "<unknown severity>" */ "\u003Cunknown severity\u003E");
				}
				listener.a(facility, facilityName, severity, severityName, timestamp, host, message, hadSyslogHeader, packetBuffer, hostFrom, portFrom);
			}
		}
	
		/// <summary>
		/// Each month entry includes a trailing space. Both the timestamp builder and the 4-byte
		/// month match in the parser rely on that.
		/// </summary>
		private static nsoftware.core.j2cs.ipw61aa[] avd = {
		nsoftware.core.j2cs.ipw61aa.a( /* "Jan " */ "\u004A\u0061\u006E\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Feb " */ "\u0046\u0065\u0062\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Mar " */ "\u004D\u0061\u0072\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Apr " */ "\u0041\u0070\u0072\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "May " */ "\u004D\u0061\u0079\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Jun " */ "\u004A\u0075\u006E\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Jul " */ "\u004A\u0075\u006C\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Aug " */ "\u0041\u0075\u0067\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Sep " */ "\u0053\u0065\u0070\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Oct " */ "\u004F\u0063\u0074\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Nov " */ "\u004E\u006F\u0076\u0020"), 
		nsoftware.core.j2cs.ipw61aa.a( /* "Dec " */ "\u0044\u0065\u0063\u0020")};
		/// <summary>
		/// Entries are indexed by facility number 0 to 23. Any larger facility value uses the
		/// placeholder name.
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa[] b = {
		 /* 0 - Kernel Messages */
		nsoftware.core.j2cs.ipw61aa.a( /* "Kernel" */ "\u004B\u0065\u0072\u006E\u0065\u006C"), 
		 /* 1 - User level Messages */
		nsoftware.core.j2cs.ipw61aa.a( /* "User-level" */ "\u0055\u0073\u0065\u0072\u002D\u006C\u0065\u0076\u0065\u006C"), 
		 /* 2 - Mail System */
		nsoftware.core.j2cs.ipw61aa.a( /* "Mail System" */ "\u004D\u0061\u0069\u006C\u0020\u0053\u0079\u0073\u0074\u0065\u006D"), 
		 /* 3 - System daemons */
		nsoftware.core.j2cs.ipw61aa.a( /* "System Daemons" */ "\u0053\u0079\u0073\u0074\u0065\u006D\u0020\u0044\u0061\u0065\u006D\u006F\u006E\u0073"), 
		 /* 4 - Security/Authorization */
		nsoftware.core.j2cs.ipw61aa.a( /* "Security/authorization" */ "\u0053\u0065\u0063\u0075\u0072\u0069\u0074\u0079\u002F\u0061\u0075\u0074\u0068\u006F\u0072\u0069\u007A\u0061\u0074\u0069\u006F\u006E"), 
		 /* 5 - Log Messages */
		nsoftware.core.j2cs.ipw61aa.a( /* "Internal" */ "\u0049\u006E\u0074\u0065\u0072\u006E\u0061\u006C"), 
		 /* 6 - print */
		nsoftware.core.j2cs.ipw61aa.a( /* "Line Printer Subsystem" */ "\u004C\u0069\u006E\u0065\u0020\u0050\u0072\u0069\u006E\u0074\u0065\u0072\u0020\u0053\u0075\u0062\u0073\u0079\u0073\u0074\u0065\u006D"), 
		 /* 7 - NNTP */
		nsoftware.core.j2cs.ipw61aa.a( /* "Network News Subsystem" */ "\u004E\u0065\u0074\u0077\u006F\u0072\u006B\u0020\u004E\u0065\u0077\u0073\u0020\u0053\u0075\u0062\u0073\u0079\u0073\u0074\u0065\u006D"), 
		 /* 8 - UUCP */
		nsoftware.core.j2cs.ipw61aa.a( /* "UUCP Subsystem" */ "\u0055\u0055\u0043\u0050\u0020\u0053\u0075\u0062\u0073\u0079\u0073\u0074\u0065\u006D"), 
		 /* 9 - clock daemon */
		nsoftware.core.j2cs.ipw61aa.a( /* "Clock Daemon" */ "\u0043\u006C\u006F\u0063\u006B\u0020\u0044\u0061\u0065\u006D\u006F\u006E"), 
		 /* 10 - security/authorization messages */
		nsoftware.core.j2cs.ipw61aa.a( /* "Security/Authorization" */ "\u0053\u0065\u0063\u0075\u0072\u0069\u0074\u0079\u002F\u0041\u0075\u0074\u0068\u006F\u0072\u0069\u007A\u0061\u0074\u0069\u006F\u006E"), 
		 /* 11 - FTP */
		nsoftware.core.j2cs.ipw61aa.a( /* "FTP" */ "\u0046\u0054\u0050"), 
		 /* 12 - NTP */
		nsoftware.core.j2cs.ipw61aa.a( /* "NTP Subsystem" */ "\u004E\u0054\u0050\u0020\u0053\u0075\u0062\u0073\u0079\u0073\u0074\u0065\u006D"), 
		 /* 13 - log audit */
		nsoftware.core.j2cs.ipw61aa.a( /* "Log Audit" */ "\u004C\u006F\u0067\u0020\u0041\u0075\u0064\u0069\u0074"), 
		 /* 14 - log alert */
		nsoftware.core.j2cs.ipw61aa.a( /* "Log Alert" */ "\u004C\u006F\u0067\u0020\u0041\u006C\u0065\u0072\u0074"), 
		 /* 15 - clock daemon */
		nsoftware.core.j2cs.ipw61aa.a( /* "Clock Daemon" */ "\u0043\u006C\u006F\u0063\u006B\u0020\u0044\u0061\u0065\u006D\u006F\u006E"), 
		 /* 16 - local use 0 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 0" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0030"), 
		 /* 17 - local use 1 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 1" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0031"), 
		 /* 18 - local use 2 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 2" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0032"), 
		 /* 19 - local use 3 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 3" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0033"), 
		 /* 20 - local use 4 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 4" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0034"), 
		 /* 21 - local use 5 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 5" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0035"), 
		 /* 22 - local use 6 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 6" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0036"), 
		 /* 23 - local use 7 */
		nsoftware.core.j2cs.ipw61aa.a( /* "Local Use 7" */ "\u004C\u006F\u0063\u0061\u006C\u0020\u0055\u0073\u0065\u0020\u0037")};
		/// <summary>
		/// Entries are indexed by severity 0 to 7. A 3-bit severity always falls inside this table.
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa[] c = {
		 /* 0 - emergency */
		nsoftware.core.j2cs.ipw61aa.a( /* "Emergency: System Is Unusable" */ "\u0045\u006D\u0065\u0072\u0067\u0065\u006E\u0063\u0079\u003A\u0020\u0053\u0079\u0073\u0074\u0065\u006D\u0020\u0049\u0073\u0020\u0055\u006E\u0075\u0073\u0061\u0062\u006C\u0065"), 
		 /* 1 - alert */
		nsoftware.core.j2cs.ipw61aa.a( /* "Alert: Action Must Be Taken Immediately" */ "\u0041\u006C\u0065\u0072\u0074\u003A\u0020\u0041\u0063\u0074\u0069\u006F\u006E\u0020\u004D\u0075\u0073\u0074\u0020\u0042\u0065\u0020\u0054\u0061\u006B\u0065\u006E\u0020\u0049\u006D\u006D\u0065\u0064\u0069\u0061\u0074\u0065\u006C\u0079"), 
		 /* 2 - critical */
		nsoftware.core.j2cs.ipw61aa.a( /* "Critical Condition" */ "\u0043\u0072\u0069\u0074\u0069\u0063\u0061\u006C\u0020\u0043\u006F\u006E\u0064\u0069\u0074\u0069\u006F\u006E"), 
		 /* 3 - error */
		nsoftware.core.j2cs.ipw61aa.a( /* "Error Condition" */ "\u0045\u0072\u0072\u006F\u0072\u0020\u0043\u006F\u006E\u0064\u0069\u0074\u0069\u006F\u006E"), 
		 /* 4 - warning */
		nsoftware.core.j2cs.ipw61aa.a( /* "Warning Condition" */ "\u0057\u0061\u0072\u006E\u0069\u006E\u0067\u0020\u0043\u006F\u006E\u0064\u0069\u0074\u0069\u006F\u006E"), 
		 /* 5 - notice */
		nsoftware.core.j2cs.ipw61aa.a( /* "Notice: Normal But Significant Condition" */ "\u004E\u006F\u0074\u0069\u0063\u0065\u003A\u0020\u004E\u006F\u0072\u006D\u0061\u006C\u0020\u0042\u0075\u0074\u0020\u0053\u0069\u0067\u006E\u0069\u0066\u0069\u0063\u0061\u006E\u0074\u0020\u0043\u006F\u006E\u0064\u0069\u0074\u0069\u006F\u006E"), 
		 /* 6 - info */
		nsoftware.core.j2cs.ipw61aa.a( /* "Informational Message" */ "\u0049\u006E\u0066\u006F\u0072\u006D\u0061\u0074\u0069\u006F\u006E\u0061\u006C\u0020\u004D\u0065\u0073\u0073\u0061\u0067\u0065"), 
		 /* 7 - debug */
		nsoftware.core.j2cs.ipw61aa.a( /* "Debug-level Messages" */ "\u0044\u0065\u0062\u0075\u0067\u002D\u006C\u0065\u0076\u0065\u006C\u0020\u004D\u0065\u0073\u0073\u0061\u0067\u0065\u0073")};
	}
}
