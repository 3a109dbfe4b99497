/*
 * Holds one deferred event for the ipw61cc owner. Each setter records which event to raise and
 * keeps its arguments in fields. Later, b() raises that event by calling the matching owner method
 * and resets the operation to 0, which a() reports as idle. A setter called again before b()
 * replaces the pending event, so only the latest one fires.
 */
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.core {
	class ipw61bd {
		private const int OP_FIRE_DID_CONNECT = 2;
		private const int OP_FIRE_DID_RECEIVE_MESSAGE = 3;
		private const int OP_FIRE_ERROR_INFO = 4;
		private const int OP_FIRE_DID_PRESENCE = 5;
		private const int OP_FIRE_ERROR = 6;
		private const int OP_FIRE_IQ = 7;

		private ipw61cc owner;

		/// <summary>
		/// 0 means nothing is pending. The OP_ values start at 2, so the reset value never matches
		/// an event.
		/// </summary>
		private int operation;

		private ipw61cs info;
		private j2cs.ipw61aa iqId;
		private object sender;
		private object param;
		private byte[] body;
		private j2cs.ipw61aa from;
		private j2cs.ipw61aa to;
		private j2cs.ipw61aa type;
		private bool[] encrypted;

		internal ipw61bd(ipw61cc xmpp) {
			owner = xmpp;
		}

		internal void a(ipw61cs c) {
			operation = OP_FIRE_ERROR_INFO;
			info = c;
		}

		internal void a(j2cs.ipw61aa id, ipw61cs c) {
			operation = OP_FIRE_IQ;
			iqId = id;
			info = c;
		}

		internal void b(ipw61cs info) {
			operation = OP_FIRE_DID_PRESENCE;
			this.info = info;
		}

		internal void a(byte[] body, j2cs.ipw61aa from, j2cs.ipw61aa to, j2cs.ipw61aa type, bool[] encrypted) {
			operation = OP_FIRE_DID_RECEIVE_MESSAGE;

			this.body = body;
			this.from = from;
			this.to = to;
			this.type = type;
			this.encrypted = encrypted;
		}

		internal void a(j2cs.ipw61aa type) {
			operation = OP_FIRE_DID_CONNECT;

			this.type = type;
		}

		internal void a(ipw61cs e, object s, object p) {
			operation = OP_FIRE_ERROR;

			info = e;
			sender = s;
			param = p;
		}

		/// <summary>
		/// When operation is 0, no case matches, so calling b() while idle calls nothing on the
		/// owner.
		/// </summary>
		internal void b() {
			switch (operation) {
			case OP_FIRE_ERROR_INFO:
				owner.a(info);
				break;
			case OP_FIRE_IQ:
				owner.a(iqId, info);
				break;
			case OP_FIRE_DID_PRESENCE:
				owner.b(info);
				break;
			case OP_FIRE_DID_CONNECT:
				owner.a(type);
				break;
			case OP_FIRE_DID_RECEIVE_MESSAGE:
				owner.a(body, from, to, type, encrypted);
				break;
			case OP_FIRE_ERROR:
				owner.a(info, sender, param);
				break;
			}
			operation = 0;
		}

		internal bool a() {
			return operation == 0;
		}
	}
}
