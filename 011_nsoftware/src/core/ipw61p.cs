/*
 * Looks up the mail servers for an address by sending a DNS MX query through the base class and
 * parsing the reply. d builds the query for the part after '@' and sends it with qg as its ID.
 * When the timeout c is positive, d then waits on the shared ah lock until pendingRequestId is
 * cleared or time runs out. h decodes each reply and reports every MX record through a, which
 * releases the waiting caller and forwards to the owner's ipw61q. mailServer ends up with the
 * lowest-preference host and statusText with the outcome.
 */
namespace nsoftware.core {
internal class ipw61p : ipw61ao
{
	/// <summary>
	/// Standard DNS port, passed to o by the constructor.
	/// </summary>
	private const int DnsPort = 53;

	private nsoftware.core.j2cs.ipw61aa mailServer = nsoftware.core.j2cs.ipw61aa.a("");
	private nsoftware.core.j2cs.ipw61aa queriedAddress = nsoftware.core.j2cs.ipw61aa.a("");
	/// <summary>
	/// ID for the next query, kept in 1..32767 by p(int) and by the increment in d.
	/// </summary>
	protected internal int qg = 1;
	/// <summary>
	/// ID of the query d is waiting on, or 0 when nothing is awaited; x() reports idle from it.
	/// </summary>
	private int pendingRequestId = 0;
	private nsoftware.core.j2cs.ipw61aa statusText = nsoftware.core.j2cs.ipw61aa.a("");
	private ipw61q events = null;

	public ipw61p(object owner, object context) : base(owner, context)
	{
		// Only an owner implementing ipw61q receives record and error callbacks; otherwise results
		// are only kept in the fields.
		if (owner is ipw61q) {
			events = (ipw61q)owner;
		}
		// An ipw61cs from setting the port is swallowed so construction does not fail.
		try {
			o(DnsPort);
		}
		catch (ipw61cs) {
		}
	}

	public void e(nsoftware.core.j2cs.ipw61aa address)
	{
		d(address);
	}

	/// <summary>
	/// Null takes d's reset branch, which clears results and pending state and calls c(false).
	/// </summary>
	public void b()
	{
		d(null);
	}

	public int v()
	{
		int result = 0;
		result = bd();
		return result;
	}

	public void o(int port)
	{
		ag(port);
	}

	public nsoftware.core.j2cs.ipw61aa p()
	{
		nsoftware.core.j2cs.ipw61aa result = null;
		result = nsoftware.core.j2cs.ipw61aa.a(bb());
		return result;
	}

	public void a(nsoftware.core.j2cs.ipw61aa server)
	{
		f(server);
	}

	public nsoftware.core.j2cs.ipw61aa q()
	{
		nsoftware.core.j2cs.ipw61aa result = null;
		result = queriedAddress;
		return result;
	}

	public bool x()
	{
		bool result = false;
		result = pendingRequestId == 0;
		return result;
	}

	public nsoftware.core.j2cs.ipw61aa u()
	{
		nsoftware.core.j2cs.ipw61aa result = null;
		result = mailServer;
		return result;
	}

	public int w()
	{
		int result = 0;
		lock (((ipw61ez)this).ah)
		{
			result = qg;
		}
		return result;
	}

	public void p(int requestId)
	{
		lock (((ipw61ez)this).ah)
		{
			// Masks to 15 bits and maps non-positive values to 1, e.g. 40000 becomes 7232 and -5
			// becomes 1.
			qg = requestId > 0 ? requestId & 32767 : 1;
		}
	}

	public nsoftware.core.j2cs.ipw61aa a()
	{
		nsoftware.core.j2cs.ipw61aa result = null;
		result = statusText;
		return result;
	}

	/// <summary>
	/// Appends the dotted name at offset to name and returns where the caller should resume. After
	/// a compression pointer, that is just past the first pointer, not past the target's labels.
	/// Bad lengths or pointers end parsing at packet.Length, and steps caps the walk so pointer
	/// cycles stop.
	/// </summary>
	private int ReadName(byte[] packet, int offset, nsoftware.core.j2cs.ipw61b name)
	{
		int pointerEnd = 0;
		int next = 0;
		int steps = 0;
		if (offset >= packet.Length) {
			next = packet.Length;
		}
		else {
			pointerEnd = 0;
			while (offset < packet.Length && packet[offset] != 0) {
				if (++steps > packet.Length) {
					offset = packet.Length;
					break;
				}
				// Either top bit marks a compression pointer whose low 14 bits are an absolute
				// packet offset.
				if ((packet[offset] & 192) > 0) {
					if (offset + 2 > packet.Length) {
						offset = packet.Length;
						break;
					}
					// Only the first pointer fixes the resume point, e.g. a pointer at 30 returns
					// 32 however many pointers follow.
					if (pointerEnd == 0) {
						pointerEnd = offset + 2;
					}
					offset = ipw61em.e(packet, offset, 2) & 16383;
				}
				else {
					if (offset + 1 + packet[offset] > packet.Length) {
						offset = packet.Length;
						break;
					}
					if (name.a() > 0) {
						name.a('.');
					}
					name.a(nsoftware.core.j2cs.ipw61aa.a(ipw61em.a(packet, offset + 1, (int)packet[offset])));
					offset += packet[offset] + 1;
				}
			}
			// Plain names resume after the zero terminator, and a name running off the end returns
			// packet.Length.
			next = pointerEnd > 0 ? pointerEnd : (offset < packet.Length ? offset + 1 : packet.Length);
		}
		return next;
	}

	public override void h(byte[] packet, nsoftware.core.j2cs.ipw61aa source, int port)
	{
		nsoftware.core.j2cs.ipw61b questionName = new nsoftware.core.j2cs.ipw61b();
		// Replies shorter than the 12-byte DNS header are ignored.
		if (packet.Length < 12) {
		}
		else {
			int requestId = ipw61em.e(packet, 0, 2);
			// Low four bits of the second flags byte are the DNS response code.
			int responseCode = packet[3] & 15;
			int offset = 12;
			bool isLast = false;
			int questionCount = 0;
			int answerCount = 0;
			int questionIndex = 0;
			nsoftware.core.j2cs.ipw61aa bestServer = null;
			int bestPreference = 0;
			int answerIndex = 0;
			nsoftware.core.j2cs.ipw61b serverName = null;
			int recordType = 0;
			int recordClass = 0;
			int timeToLive = 0;
			int dataLength = 0;
			int preference = 0;
			// A nonzero code gives one final callback with an empty server and the code's text.
			if (responseCode != 0) {
				switch(responseCode) {

				case 1:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Format error");
					break;
				case 2:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Server failure");
					break;
				case 3:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Name error");
					break;
				case 4:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Not implemented");
					break;
				case 5:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Refused");
					break;
				default:
					statusText = nsoftware.core.j2cs.ipw61aa.a("Unknown Error");
					break;
				}
				ReadName(packet, offset, questionName);
				isLast = true;
				a(requestId, questionName.b(), nsoftware.core.j2cs.ipw61aa.a(""), 0, 0, responseCode, statusText, isLast);
			}
			else {
				questionCount = ipw61em.e(packet, 4, 2);
				answerCount = ipw61em.e(packet, 6, 2);
				// No answers is reported as status 100 with an empty server.
				if (answerCount == 0) {
					statusText = nsoftware.core.j2cs.ipw61aa.a("No mail servers were found.");
					ReadName(packet, offset, questionName);
					isLast = true;
					a(requestId, questionName.b(), nsoftware.core.j2cs.ipw61aa.a(""), 0, 0, 100, statusText, isLast);
				}
				else {
					for (questionIndex = 0; questionIndex < questionCount; questionIndex++) {
						// Each question is a name followed by a 2-byte type and a 2-byte class,
						// hence + 4.
						offset = ReadName(packet, offset, questionName) + 4;
					}
					bestServer = nsoftware.core.j2cs.ipw61aa.a("");
					bestPreference = 65535;
					for (answerIndex = 0; answerIndex < answerCount; answerIndex++) {
						serverName = new nsoftware.core.j2cs.ipw61b();
						offset = ReadName(packet, offset, serverName);
						// Each answer needs 10 fixed bytes after its name (type, class, 4-byte
						// TTL, data length), so a truncated packet stops the loop.
						if (offset + 10 > packet.Length) {
							break;
						}
						recordType = ipw61em.e(packet, offset, 2);
						offset += 2;
						recordClass = ipw61em.e(packet, offset, 2);
						offset += 2;
						timeToLive = ipw61em.e(packet, offset, 4);
						offset += 4;
						dataLength = ipw61em.e(packet, offset, 2);
						offset += 2;
						// Only IN-class MX records whose data fits the packet are reported, and
						// others are skipped by dataLength.
						if (recordType == 15 && recordClass == 1 && dataLength >= 2 && offset + dataLength <= packet.Length) {
							preference = ipw61em.e(packet, offset, 2);
							serverName = new nsoftware.core.j2cs.ipw61b();
							ReadName(packet, offset + 2, serverName);
							// Strictly smaller, so among equal preferences the first one seen
							// stays in bestServer.
							if (preference < bestPreference) {
								bestPreference = preference;
								bestServer = serverName.b();
							}
							isLast = answerIndex == answerCount - 1;
							a(requestId, questionName.b(), serverName.b(), preference, timeToLive, responseCode, nsoftware.core.j2cs.ipw61aa.a("OK"), isLast);
						}
						offset += dataLength;
					}
					// Stays empty when no answer was an MX record.
					mailServer = bestServer;
					statusText = nsoftware.core.j2cs.ipw61aa.a("OK");
				}
			}
		}
	}

	public void d(nsoftware.core.j2cs.ipw61aa address)
	{
		byte[] addressBytes;
		int labelStart = 0;
		int dotIndex = 0;
		int labelLength = 0;
		byte[] query;
		int position = 0;
		long startTime = 0;
		int remaining = 0;
		lock (((ipw61ez)this).ah)
		{
			// A null or empty address resets state instead of querying.
			if (address == null || address.d() == 0) {
				mailServer = nsoftware.core.j2cs.ipw61aa.a("");
				statusText = nsoftware.core.j2cs.ipw61aa.a("");
				pendingRequestId = 0;
				try {
					c(false);
				}
				catch (ipw61cs) {
				}
				return;
			}
			// One lookup at a time: a call while another is awaited throws 530.
			if (pendingRequestId != 0) {
				throw new ipw61e2(530);
			}
			// With a positive timeout c the call waits for the reply; otherwise pendingRequestId
			// stays 0 and d returns right after sending.
			if (((ipw61b7)this).c > 0) {
				pendingRequestId = qg;
			}
		}
		mailServer = nsoftware.core.j2cs.ipw61aa.a("");
		statusText = nsoftware.core.j2cs.ipw61aa.a("");
		queriedAddress = address;
		addressBytes = ipw61em.c(address);
		labelStart = address.a('@') + 1;
		query = new byte[13 + address.d() - labelStart + 5];
		position = 0;
		// The ID goes in big-endian, flags 0x0100 request recursion, the question count is 1 and
		// the other counts are 0.
		query[position++] = (byte)(qg >> 8);
		query[position++] = (byte)(qg & 255);
		query[position++] = 1;
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 1;
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 0;
		// Writes each dot-separated label as a length byte followed by its bytes, and moving
		// labelStart past dotIndex steps to the next label.
		do {
			dotIndex = address.b('.', labelStart);
			if (dotIndex == -1) {
				labelLength = address.d() - labelStart;
			}
			else {
				labelLength = dotIndex - labelStart;
			}
			query[position++] = (byte)labelLength;
			nsoftware.core.j2cs.ipw61c.a(addressBytes, labelStart, query, position, labelLength);
			position += labelLength;
			labelStart = dotIndex + 1;
		}
		while (dotIndex != -1);
		// Name terminator, then type 15 (MX) and class 1 (IN).
		query[position++] = 0;
		query[position++] = 0;
		query[position++] = 15;
		query[position++] = 0;
		query[position++] = 1;
		// The next query gets a new ID that wraps within 15 bits and skips 0, since 0 means
		// nothing pending.
		qg++;
		qg &= 32767;
		if (qg == 0) {
			qg++;
		}
		try {
			startTime = nsoftware.core.j2cs.ipw61c.a();
			if (!z()) {
				c(true);
			}
			base.a(query);
			lock (((ipw61ez)this).ah)
			{
				while (z() && pendingRequestId != 0) {
					// Milliseconds left of the c-second budget counted from before sending; the
					// loop also ends once z() is false.
					remaining = (int)(startTime + ((ipw61b7)this).c * 1000 - nsoftware.core.j2cs.ipw61c.a());
					if (remaining <= 0) {
						throw new ipw61cs(201, nsoftware.core.j2cs.ipw61aa.a("Timed out."));
					}
					am(remaining);
				}
			}
		}
		finally {
			// Clearing here, even after a timeout or a failed send, keeps the next d from being
			// rejected with 530.
			lock (((ipw61ez)this).ah)
			{
				pendingRequestId = 0;
			}
		}
	}

	public int c() {
		int result = 0;
		return result;
	}

	public virtual void a(int requestId, nsoftware.core.j2cs.ipw61aa domain, nsoftware.core.j2cs.ipw61aa server, int preference, int timeToLive, int statusCode, nsoftware.core.j2cs.ipw61aa description, bool isLast)
	{
		// A reply with the awaited ID clears it and signals ah so d's wait loop exits; replies
		// with other IDs are only forwarded.
		if (requestId == pendingRequestId) {
			pendingRequestId = 0;
			nsoftware.core.j2cs.ipw61q.a(((ipw61ez)this).ah);
		}
		if (events != null) {
			events.a(requestId, domain, server, preference, timeToLive, statusCode, description, isLast);
		}
	}

	public override void g(int errorCode, nsoftware.core.j2cs.ipw61aa description)
	{
		// Errors also clear the pending ID, so d's wait loop ends on its next check.
		pendingRequestId = 0;
		if (events != null) {
			events.a(errorCode, description);
		}
	}
}
}
