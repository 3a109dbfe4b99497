/*
 * Connects a socket to an ipw61cc component: each callback that the ipw61h base overrides is
 * passed straight on to the matching method of that component, with its arguments unchanged.
 */
using System.Net.Sockets;

namespace nsoftware.core {
	internal class ipw61a7 : ipw61h {
		private ipw61cc owner;

		public ipw61a7(ipw61cc component, Socket sock, object state) : base(component, sock, state) {
			owner = component;
		}

		public override void b(ipw61cs s) {
			owner.f(s);
		}

		public override void a(ipw61cs s) {
			owner.e(s);
		}

		public override void a(byte[] dat, bool last) {
			owner.e(dat, last);
		}

		public override void c(ipw61cs s) {
			owner.d(s);
		}

		public override void a() {
			owner.ct();
		}

		public override void a(int code, byte[] dat) {
			owner.b(code, dat);
		}
    }
}
