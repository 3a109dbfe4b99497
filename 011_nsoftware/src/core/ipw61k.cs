/*
 * Runs an FTP client session over its own connection plus a separate data connection. Public
 * methods turn requests into numbered actions that Execute runs one at a time under the lock in
 * ah. Execute logs on first when bs() is false, dispatches to SendCommand or to the transfer and
 * listing helpers, closes any data connection and puts currentAction back. SendCommand writes one
 * command and reads reply lines until it gets a final one of class 1, 2 or 3, throwing on any
 * other. Transfers and listings open the data connection passively from a PASV or EPSV reply, or
 * actively through a listener announced with PORT, sending REST first when resuming. Replies,
 * progress and errors go to the owner when it is an ipw61c.
 */
using System;
using System.IO;
using System.Net.Sockets;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal partial class ipw61k : nsoftware.core.ipw61e3 {
		
		/// <summary>
		/// Values 0 to 20 equal, in order, the action numbers Execute switches on, so sx matches
		/// the bx() path and tr the SIZE query.
		/// </summary>
		internal const int sx=0;
		internal const int sy=1;
		internal const int sz=2;
		internal const int ta=3;
		internal const int tb=4;
		internal const int tc=5;
		internal const int td=6;
		internal const int te=7;
		internal const int tf=8;
		internal const int tg=9;
		internal const int th=10;
		internal const int ti=11;
		internal const int tj=12;
		internal const int tk=13;
		internal const int tl=14;
		internal const int tm=15;
		internal const int tn=16;
		internal const int to=17;
		internal const int tp=18;
		internal const int tq=19;
		internal const int tr=20;
		/// <summary>
		/// Of these, 1 and 2 are the transfer modes that e(int) sends as TYPE A and TYPE I.
		/// </summary>
		internal const int ts=0;
		internal const int tt=1;
		internal const int tu=2;
		/// <summary>
		/// Equal the 2 and 3 that ListDirectory hands to the data connection after NLST and LIST.
		/// </summary>
		private const int ShortListing=2;
		private const int LongListing=3;
		/// <summary>
		/// Same value as the 21 the constructor passes to ap.
		/// </summary>
		internal const int tx=21;
		internal const int ty=990;
		/// <summary>
		/// Replaced on each passive or active open and not cleared by CloseDataConnection; the
		/// buffer and timeout setters forward to it while it is non-null.
		/// </summary>
		private ipw61dy dataConnection=null;
		private nsoftware.core.j2cs.ipw61aa user;
		private nsoftware.core.j2cs.ipw61aa password;
		private nsoftware.core.j2cs.ipw61aa account;
		private nsoftware.core.j2cs.ipw61aa remoteDirectory;
		private nsoftware.core.j2cs.ipw61aa remoteFile;
		private nsoftware.core.j2cs.ipw61aa renameTarget;
		private nsoftware.core.j2cs.ipw61aa reservedText;
		private nsoftware.core.j2cs.ipw61aa rawCommand=nsoftware.core.j2cs.ipw61aa.a("");
		/// <summary>
		/// 0 while idle, otherwise the running action number; it becomes 1 when an abort arrives
		/// during another action.
		/// </summary>
		private int currentAction=0;
		/// <summary>
		/// Transfer mode set by e(int), 1 or 2; Logon re-sends it, and Upload passes aj == 1 to the
		/// data connection.
		/// </summary>
		internal int aj=0;
		/// <summary>
		/// The text "0" means no resume: REST goes out only for actions 4 and 5 when this differs
		/// from "0", and i() maps null or empty back to "0".
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa restartOffset=nsoftware.core.j2cs.ipw61aa.a("0");
		private bool passiveMode=false;
		/// <summary>
		/// Set while a5 reads a reply, so a second read waits in c0() until the first has finished.
		/// </summary>
		private bool readingReply=false;
		/// <summary>
		/// Comma-separated list read by NextPort; lastPort keeps the port last handed out, so each
		/// active open moves on to the next one.
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa portRange=ipw61ez.r;
		private int lastPort=0;
		private bool overwrite=true;
		private bool useEprt=false;
		private bool useEpsv=false;
		/// <summary>
		/// When true, the passive data socket opens before REST and the transfer command are sent;
		/// when false, they are sent first.
		/// </summary>
		private bool connectDataFirst=true;
		
	  /// <summary>
	  /// Set only when the owner is an ipw61c; every event method does nothing while this is null.
	  /// </summary>
	  ipw61c FTPListener=null;
		
		/// <summary>
		/// Each setting has its own try, so an ipw61cs from one still lets the later ones and
		/// ClearProperties run.
		/// </summary>
		public ipw61k(Object owner, Object context) : base(owner, context) {
			if (owner is ipw61c) {
				FTPListener = (ipw61c) owner;
			}
			try {
				this.ap(21);
			}
			catch (ipw61cs) {
			}
			try {
				this.v(20480);
			}
			catch (ipw61cs) {
			}
			try {
				this.u(20480);
			}
			catch (ipw61cs) {
			}
			ClearProperties();
			base.j(ipw61ez.y);
			this.j(true);
		}
		
		/// <summary>
		/// Action 1 is the abort request, the one action Execute admits besides 14 and 15 while
		/// another action runs.
		/// </summary>
		public void ae() {
			this.d(1);
		}
		
		public void y() {
			this.d(12);
		}
		
		/// <summary>
		/// k, n and g store the path as remoteFile first because DELE, MKD and RMD in Execute take
		/// their argument from that field.
		/// </summary>
		public void k(nsoftware.core.j2cs.ipw61aa path) {
			this.j(path);
			this.d(6);
		}
		
		public void u() {
			this.d(4);
		}
		
		public void af() {
			this.d(0);
		}
		
		public void r() {
			this.d(8);
		}
		
		public void ab() {
			this.d(9);
		}
		
		public void t() {
			this.d(3);
		}
		
		public void v() {
			this.d(2);
		}
		
		public void n(nsoftware.core.j2cs.ipw61aa path) {
			this.j(path);
			this.d(10);
		}
		
		public void g(nsoftware.core.j2cs.ipw61aa path) {
			this.j(path);
			this.d(11);
		}
		
		/// <summary>
		/// RNFR sends remoteFile and RNTO this name, in that order; each must get a final reply
		/// before the next goes out.
		/// </summary>
		public void h(nsoftware.core.j2cs.ipw61aa newName) {
			renameTarget = newName;
			this.d(7);
		}
		
		public void w() {
			this.d(13);
		}
		
		public void p() {
			this.d(5);
		}
		
		/// <summary>
		/// For PortRange and ConnectDIFirst, config.a() true returns the current value after
		/// ipw61ez.r, while false stores config's value and returns ipw61ez.r; any other key goes
		/// to the base class.
		/// </summary>
		protected internal override nsoftware.core.j2cs.ipw61aa p(ipw61y config) {
			if (config.a(nsoftware.core.j2cs.ipw61aa.a("PortRange"))) {
				if (!config.a()) {
					this.p(config.h());
					return ipw61ez.r;
				}
				else {
					return nsoftware.core.j2cs.ipw61aa.a(ipw61ez.r, this.ah());
				}
			}
			else if (config.a(nsoftware.core.j2cs.ipw61aa.a("ConnectDIFirst"))) {
				if (config.a()) {
					return nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(ipw61ez.r) + GetConnectDIFirst());
				}
				else {
					this.SetConnectDIFirst(config.g());
					return ipw61ez.r;
				}
			}
			else {
				return base.p(config);
			}
		}
		
		private bool GetConnectDIFirst() {
			return connectDataFirst;
		}
		
		private void SetConnectDIFirst(bool value) {
			connectDataFirst = value;
		}
		
		/// <summary>
		/// Also applies the value to the open data connection, if any, under the shared lock.
		/// </summary>
		public void al(int value) {
			lock(((ipw61ez) this).ah) {
				if (dataConnection != null) {
					dataConnection.al(value);
				}
				base.n(value);
			}
		}
		
		/// <summary>
		/// u and v set the base value first, then the open data connection's.
		/// </summary>
		public override void u(int value) {
			lock(((ipw61ez) this).ah) {
				base.u(value);
				if (dataConnection != null) {
					dataConnection.u(value);
				}
			}
		}
		
		public override void v(int value) {
			lock(((ipw61ez) this).ah) {
				base.v(value);
				if (dataConnection != null) {
					dataConnection.v(value);
				}
			}
		}
		
		private void ClearProperties() {
			user = ipw61ez.r;
			password = ipw61ez.r;
			account = ipw61ez.r;
			base.m = ipw61ez.r;
			remoteDirectory = ipw61ez.r;
			remoteFile = ipw61ez.r;
			reservedText = ipw61ez.r;
		}
		
		public void b(bool value) {
			overwrite = value;
		}
		
		public bool m() {
			return overwrite;
		}
		
		/// <summary>
		/// With readOnly set, nothing is sent, and the method returns at once if b4() leaves base.l
		/// null; otherwise the command goes out through h. The loop then demands a final reply. For
		/// example, "230-Hello" records "230", and later lines are read on with a5() until one
		/// matches that code through g. "230 Done" then has a space at index 3 and class '2', so
		/// the method returns. Lines under four characters, classes 4 and 5, or a non-digit code
		/// before '-' throw error 141 quoting the line.
		/// </summary>
		private void SendCommand(nsoftware.core.j2cs.ipw61aa command, bool readOnly) {
			// The level 0 log entry shows any PASS command as asterisks; the wire still carries
			// the real command.
			if (command != null)
				this.a(0, nsoftware.core.j2cs.ipw61aa.a(command).StartsWith("PASS ") ? nsoftware.core.j2cs.ipw61aa.a("PASS ********") : command);
			if (readOnly) {
				b4();
				if (base.l == null) {
					return;
				}
			}
			else {
				h(command, ipw61ez.u);
			}
			bool failed=false;
			nsoftware.core.j2cs.ipw61aa multilineCode=nsoftware.core.j2cs.ipw61aa.a("");
			while (true) {
				this.a(1, base.l);
				// After an abort the reply is still logged and checked; this only adds a level 2
				// note.
				if (currentAction == 1) {
					this.a(2, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("Ignoring reply \""), base.l), nsoftware.core.j2cs.ipw61aa.a("\" due to client abort request.")));
				}
				// A matching line ends the multiline block and is then judged as a final reply
				// just below.
				if (multilineCode.d() > 0 && base.l.g(nsoftware.core.j2cs.ipw61aa.a(multilineCode))) {
					multilineCode = ipw61ez.r;
				}
				if (multilineCode.d() == 0) {
					if (base.l.d() < 4) {
						failed = true;
					}
					else if ('-' != base.l.b(3)) {
						char replyClass = base.l.b(0);
						if (replyClass == '1' || replyClass == '2' || replyClass == '3') {
							return;
						}
						failed = true;
					}
					else {
						try {
							// int.Parse only checks that the three characters are digits; its
							// value is unused.
							int.Parse(base.l.a(0, 3));
							multilineCode = nsoftware.core.j2cs.ipw61aa.a(base.l.a(0, 3));
						}
						catch (System.FormatException) {
							failed = true;
						}
					}
				}
				if (failed) {
					throw new ipw61ca(141, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("FTP protocol error. "), base.l), nsoftware.core.j2cs.ipw61aa.a(".")));
				}
				this.a5();
			}
		}
		
		public void m(nsoftware.core.j2cs.ipw61aa value) {
			user = value != null ? value : ipw61ez.r;
		}
		
		public nsoftware.core.j2cs.ipw61aa x() {
			return user;
		}
		
		public void o(nsoftware.core.j2cs.ipw61aa value) {
			password = value != null ? value : ipw61ez.r;
		}
		
		public nsoftware.core.j2cs.ipw61aa n() {
			return password;
		}
		
		public void e(nsoftware.core.j2cs.ipw61aa value) {
			account = value != null ? value : ipw61ez.r;
		}
		
		public nsoftware.core.j2cs.ipw61aa ak() {
			return account;
		}
		
		/// <summary>
		/// While bs() is true, the server moves at once through action 16, which sends CDUP for
		/// ".." and CWD otherwise; when bs() is false only the field changes.
		/// </summary>
		public void l(nsoftware.core.j2cs.ipw61aa value) {
			lock(((ipw61ez) this).ah) {
				remoteDirectory = value != null ? value : ipw61ez.r;
				if (bs()) {
					this.Execute(16);
				}
			}
		}
		
		/// <summary>
		/// While bs() is true, the value is refreshed with PWD and the text between the first two
		/// double quotes taken, so 257 "/pub" is current yields /pub. Any failure leaves an empty
		/// string.
		/// </summary>
		public nsoftware.core.j2cs.ipw61aa z() {
			lock(((ipw61ez) this).ah) {
				if (bs()) {
					try {
						int start;
						int end;
						this.Execute(17);
						start = base.l.f("\"") + 1;
						end = base.l.b("\"", start);
						remoteDirectory = nsoftware.core.j2cs.ipw61aa.a(base.l.a(start, end));
					}
					catch (System.Exception) {
						remoteDirectory = nsoftware.core.j2cs.ipw61aa.a("");
					}
				}
				return remoteDirectory;
			}
		}
		
		public void j(nsoftware.core.j2cs.ipw61aa value) {
			remoteFile = value != null ? value : ipw61ez.r;
		}
		
		public nsoftware.core.j2cs.ipw61aa l() {
			return remoteFile;
		}
		
		/// <summary>
		/// Expects at least 14 digits: year in 0-4, then month, day, hour and minute, with seconds
		/// from 12 to the end; a short or non-numeric string throws, and aa turns that into
		/// ipw61ez.r. The DateTime has no kind, so ToLocalTime treats it as UTC before formatting
		/// in the current culture.
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa FormatModifiedTime(nsoftware.core.j2cs.ipw61aa timestamp) {
			
			var modified = new System.DateTime(int.Parse(timestamp.a(0, 4)), int.Parse(timestamp.a(4, 6)), int.Parse(timestamp.a(6, 8)), int.Parse(timestamp.a(8, 10)), int.Parse(timestamp.a(10, 12)), int.Parse(timestamp.a(12)));
			return nsoftware.core.j2cs.ipw61aa.a(modified.ToLocalTime().ToString());
		}
		
		/// <summary>
		/// Sends MDTM for remoteFile and drops the first four reply characters, the code and its
		/// space; every exception, a refused command included, gives ipw61ez.r.
		/// </summary>
		public nsoftware.core.j2cs.ipw61aa aa() {
			lock(((ipw61ez) this).ah) {
				try {
					this.Execute(19);
					return FormatModifiedTime(nsoftware.core.j2cs.ipw61aa.a(base.l.a(4)));
				}
				catch (System.Exception) {
					return ipw61ez.r;
				}
			}
		}
		
		/// <summary>
		/// Same reply layout as MDTM, so "213 1024" gives 1024.
		/// </summary>
		public int ai() {
			lock(((ipw61ez) this).ah) {
				try {
					this.Execute(20);
					return int.Parse(base.l.a(4));
				}
				catch (ipw61cs) {
					throw;
				}
				catch (System.Exception error) {
					// A reply that is no int (a file of 2 GB or more) is an error 700, as in Execute.
					throw new ipw61ca(700, nsoftware.core.j2cs.ipw61aa.a(error.Message));
				}
			}
		}
		
		public virtual void c(bool value) {
			passiveMode = value;
		}
		
		public bool ad() {
			return passiveMode;
		}
		
		/// <summary>
		/// Types go out only while bs() is true: 1 sends TYPE A, 2 sends TYPE I, and any other
		/// value is just stored. aj changes only if the command succeeds, and Logon re-sends it, so
		/// a mode set while offline still takes effect.
		/// </summary>
		public void e(int transferMode) {
			lock(((ipw61ez) this).ah) {
				if (bs()) {
					if (transferMode == 1) {
						this.Execute(14);
					}
					else if (transferMode == 2) {
						this.Execute(15);
					}
				}
				aj = transferMode;
			}
		}
		
		public int q() {
			return aj;
		}
		
		public nsoftware.core.j2cs.ipw61aa k() {
			return restartOffset;
		}
		
		public void i(nsoftware.core.j2cs.ipw61aa value) {
			restartOffset = value == null || value.d() == 0 ? nsoftware.core.j2cs.ipw61aa.a("0") : value;
		}
		
		public nsoftware.core.j2cs.ipw61aa ah() {
			return portRange;
		}
		
		public void p(nsoftware.core.j2cs.ipw61aa value) {
			portRange = value == null ? ipw61ez.r : value;
		}
		
		/// <summary>
		/// The reply is trimmed from index 4 to its first digit and back from the end to its last
		/// digit, with end then made exclusive. For EPSV, the host comes from bt() and the digits
		/// are the port, so (|||50000|) gives 50000. For PASV, the first four comma fields form a
		/// dotted host and the port is fifth*256+sixth, so 195 and 80 give 49920+80=50000. Fewer
		/// than six fields or non-numeric port fields throw 141.
		/// </summary>
		private void OpenPassiveData(nsoftware.core.j2cs.ipw61aa command) {
			this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(useEpsv ? "EPSV" : "PASV"), false);
			nsoftware.core.j2cs.ipw61aa host;
			int port;
			int start = 4;
			int end = base.l.d() - 1;
			while (!char.IsDigit(base.l.b(start))) {
				start++;
			}
			while (!char.IsDigit(base.l.b(end))) {
				end--;
			}
			end++;
			if (useEpsv) {
				host = bt();
				try {
					port = int.Parse(base.l.a(start, end));
				}
				catch (System.FormatException) {
					throw new ipw61ca(141);
				}
			}
			else {
				const string separator = ",";
				var separatorText = nsoftware.core.j2cs.ipw61aa.a(separator);
				var addressText = nsoftware.core.j2cs.ipw61aa.a(base.l.a(start, end));
				var parts = new nsoftware.core.j2cs.ipw61h(addressText, separatorText);
				if (parts.e() < 6) {
					throw new ipw61ca(141);
				}
				nsoftware.core.j2cs.ipw61b address = new nsoftware.core.j2cs.ipw61b();
				for (int octet = 0; octet < 3; octet++) {
					address.a(nsoftware.core.j2cs.ipw61aa.a(parts.d())).a(".");
				}
				address.a(nsoftware.core.j2cs.ipw61aa.a(parts.d()));
				host = address.b();
				try {
					port = int.Parse(nsoftware.core.j2cs.ipw61aa.a(parts.d())) * 256 + int.Parse(nsoftware.core.j2cs.ipw61aa.a(parts.d()));
				}
				catch (System.FormatException) {
					throw new ipw61ca(141);
				}
			}
			// The new data connection shares the lock in ah and takes e and the values of cz, cd,
			// cm, cl and cq before it opens.
			dataConnection = new ipw61dy(this, ((ipw61ez) this).ah);
			((ipw61b7) dataConnection).e = ((ipw61b7) this).e;
			dataConnection.k(cz());
			dataConnection.ba(cd());
			dataConnection.be(host);
			dataConnection.ap(port);
			dataConnection.@as(cm());
			dataConnection.bg(cl());
			dataConnection.ar(cq());
			// REST is sent only for actions 4 and 5 with a non-zero offset, in both orderings.
			if (!connectDataFirst) {
				if (currentAction == 5 || currentAction == 4) {
					if (!restartOffset.c("0")) {
						this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("REST "), restartOffset), false);
					}
				}
				a8(nsoftware.core.j2cs.ipw61aa.a(command, ipw61ez.u));
				this.a(0, command);
			}
			// After opening, base.l is cleared so the loop can tell whether a reply has come in.
			// Until the data connection reports h, the control side is polled with c0, and any
			// reply is read without sending, which throws if the server refuses the command. The
			// finally reads the command's first reply if none has arrived, even when opening
			// failed.
			try {
				((ipw61cc) dataConnection).g(false);
				((ipw61cc) dataConnection).a(true, false);
				base.l = (nsoftware.core.j2cs.ipw61aa) null;
				if (connectDataFirst) {
					if (currentAction == 5 || currentAction == 4) {
						if (!restartOffset.c("0")) {
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("REST "), restartOffset), false);
						}
					}
					a8(nsoftware.core.j2cs.ipw61aa.a(command, ipw61ez.u));
					this.a(0, command);
				}
				while (bs() && !dataConnection.h) {
					c0();
					if (base.l == null) {
						this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, true);
					}
				}
			}
			finally {
				if (base.l == null) {
					this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
				}
			}
		}
		
		/// <summary>
		/// Listens on the next port from portRange at the address from cd(), then announces it with
		/// PORT. Each dot-separated address part is followed by a comma, then the listener's own
		/// port as high and low byte, so port 50000 ends the argument with 195,80. Accept is
		/// retried while bs() holds and fp is null. Each ipw61w from accept gives the control side
		/// a poll, so a refusing reply ends the wait with an exception.
		/// </summary>
		private void OpenActiveData(nsoftware.core.j2cs.ipw61aa command) {
			nsoftware.core.j2cs.ipw61p portListener = null;
			try {
				try {
					System.Net.IPAddress localAddress = nsoftware.core.j2cs.ipw61v.c(cd());
					lastPort = NextPort(portRange, lastPort);
					portListener = new nsoftware.core.j2cs.ipw61p(lastPort, 50, localAddress);
					portListener.a(100);
					var addressText = nsoftware.core.j2cs.ipw61aa.a(localAddress.ToString());
					var addressParts = new nsoftware.core.j2cs.ipw61h(addressText, nsoftware.core.j2cs.ipw61aa.a("."));
					var portArgument = new nsoftware.core.j2cs.ipw61b();
					while (addressParts.f()) {
						portArgument.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(addressParts.d(), nsoftware.core.j2cs.ipw61aa.a(","))));
					}
					int listenPort = portListener.b();
					portArgument.a((object)(listenPort / 256)).a(",").a((object)(listenPort % 256));
					this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("PORT "), portArgument.b()), false);
					if (currentAction == 5 || currentAction == 4) {
						if (!restartOffset.c("0")) {
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("REST "), restartOffset), false);
						}
					}
					a8(nsoftware.core.j2cs.ipw61aa.a(command, ipw61ez.u));
					this.a(0, command);
					base.l = (nsoftware.core.j2cs.ipw61aa) null;
					while (bs() && fp == null) {
						try {
							System.Net.Sockets.Socket acceptedSocket;
							acceptedSocket = portListener.c();
							dataConnection = new ipw61dy(this, acceptedSocket, ((ipw61ez) this).ah);
							((ipw61b7) dataConnection).e = ((ipw61b7) this).e;
							dataConnection.k(cz());
							dataConnection.ca();
							break;
						}
						catch (nsoftware.core.j2cs.ipw61w) {
							lock(((ipw61ez) this).ah) {
								c0();
								if (base.l == null) {
									this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, true);
								}
							}
						}
					}
					if (base.l == null) {
						this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
					}
				}
				catch (ipw61cs error) {
					throw error;
				}
				catch (System.Exception error) {
					throw new ipw61ca(700, nsoftware.core.j2cs.ipw61aa.a(error.Message));
				}
			}
			finally {
				if (portListener != null) {
					try {
						portListener.a();
					}
					catch (System.IO.IOException) {
					}
				}
			}
		}
		
		/// <summary>
		/// passiveMode picks which side opens the socket; either path sends REST and the command
		/// and reads the command's first reply before returning.
		/// </summary>
		private void OpenDataConnection(nsoftware.core.j2cs.ipw61aa command) {
			if (passiveMode) {
				OpenPassiveData(command);
			}
			else {
				OpenActiveData(command);
			}
		}
		
		/// <summary>
		/// The overwrite and remoteFile checks run before any command is sent, giving 144 and 146.
		/// An offset that int.Parse rejects is not applied to the data connection, though REST was
		/// already sent with it. An error from c() is held in dataConnection.i and rethrown here.
		/// The finally always reads the closing reply, so a server error there replaces it.
		/// </summary>
		private void Download() {
			if (!overwrite && base.m.d() > 0 && new nsoftware.core.j2cs.ipw61x(nsoftware.core.j2cs.ipw61aa.a(base.m)).h()) {
				throw new ipw61ca(144);
			}
			if (remoteFile.d() == 0) {
				throw new ipw61ca(146);
			}
			this.OpenDataConnection(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("RETR "), remoteFile));
			dataConnection.m = base.m;
			try {
				dataConnection.g = int.Parse(nsoftware.core.j2cs.ipw61aa.a(restartOffset));
			}
			catch (System.Exception) {
			}
			dataConnection.u(ce());
			dataConnection.aq(65536);
			try {
				dataConnection.c();
				if (dataConnection.i != null) {
					throw dataConnection.i;
				}
			}
			finally {
				this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
			}
		}
		
		/// <summary>
		/// STOU (13) sends no name, so only STOR (5) and APPE (12) need remoteFile. al() is raised
		/// before data moves, and ag() only after the transfer and reply finish without an
		/// exception. The data connection closes before the final reply is read, because in stream
		/// mode closing it marks the end of the file for the server.
		/// </summary>
		private void Upload(int action) {
			nsoftware.core.j2cs.ipw61aa command = null;
			if (action == 13) {
				command = nsoftware.core.j2cs.ipw61aa.a("STOU");
			}
			else {
				if (remoteFile.d() == 0) {
					throw new ipw61ca(146);
				}
				if (action == 5) {
					command = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("STOR "), remoteFile);
				}
				else if (action == 12) {
					command = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("APPE "), remoteFile);
				}
			}
			this.OpenDataConnection(command);
			dataConnection.m = base.m;
			try {
				dataConnection.q = int.Parse(nsoftware.core.j2cs.ipw61aa.a(restartOffset));
			}
			catch (System.Exception) {
			}
			al();
			try {
				dataConnection.v(cp());
				dataConnection.a(2, aj == 1);
			}
			finally {
				CloseDataConnection();
				this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
			}
			ag();
		}
		
		/// <summary>
		/// Errors from closing are dropped so the caller's own result or error stands.
		/// </summary>
		private void CloseDataConnection() {
			lock(((ipw61ez) this).ah) {
				if (dataConnection != null) {
					try {
						((ipw61cc) dataConnection).a(false, false);
					}
					catch (ipw61cs) {
					}
				}
			}
		}
		
		/// <summary>
		/// Listings are read in ASCII. If binary mode (2) is set, e(1) switches to ASCII, which
		/// Execute allows during actions 8 and 9, and the finally switches back even after a
		/// failure. remoteFile is appended after a space only when non-empty.
		/// </summary>
		private void ListDirectory(int action) {
			bool switchedFromBinary = aj == 2;
			try {
				if (switchedFromBinary) {
					e(1);
				}
				switch (action) {
				case 8:
					this.OpenDataConnection(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("NLST"), remoteFile.d() > 0 ? nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" "), remoteFile) : ipw61ez.r));
					dataConnection.a(2);
					break;
				case 9:
					this.OpenDataConnection(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("LIST"), remoteFile.d() > 0 ? nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" "), remoteFile) : ipw61ez.r));
					dataConnection.a(3);
					break;
				}
				this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
			}
			finally {
				if (switchedFromBinary) {
					e(2);
				}
			}
		}
		
		/// <summary>
		/// Connects and reads the greeting only when bs() is false, then sends USER, PASS and ACCT,
		/// each only when set; a refusal at any step stops with error 141. It ends by re-sending
		/// the stored transfer type.
		/// </summary>
		private void Logon() {
			if (!bs()) {
				this.a(2, nsoftware.core.j2cs.ipw61aa.a("Connecting to FTP server."));
				this.ca();
				this.SendCommand((nsoftware.core.j2cs.ipw61aa) null, false);
			}
			if (user.d() > 0) {
				this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("USER "), user), false);
			}
			if (password.d() > 0) {
				this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("PASS "), password), false);
			}
			if (account.d() > 0) {
				this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("ACCT "), account), false);
			}
			this.e(aj);
		}
		
		/// <summary>
		/// Going offline also closes any data connection.
		/// </summary>
		public void e(bool connected) {
			base.e(connected);
			if (!connected) {
				CloseDataConnection();
			}
		}
		
		private void Logoff() {
			// QUIT errors are ignored, and the finally still runs g(null) and e(false), which also
			// closes the data connection.
			if (bs()) {
				try {
					try {
						this.a(2, nsoftware.core.j2cs.ipw61aa.a("Forcing disconnection from FTP server."));
						this.SendCommand(nsoftware.core.j2cs.ipw61aa.a("QUIT"), false);
					}
					catch (ipw61cs) {
					}
				}
				finally {
					((ipw61b7) this).g(null);
					this.e(false);
				}
			}
		}
		
		/// <summary>
		/// The flag makes a second caller wait in c0() until the first read is done; the finally
		/// clears it even when the read throws.
		/// </summary>
		internal override void a5() {
			lock(((ipw61ez) this).ah) {
				while (readingReply) {
					c0();
				}
				try {
					readingReply = true;
					base.a5();
				}
				finally {
					readingReply = false;
				}
			}
		}
		
		/// <summary>
		/// A null command is sent as ipw61ez.r through action 18 and is checked like any other.
		/// </summary>
		public void f(nsoftware.core.j2cs.ipw61aa command) {
			rawCommand = command != null ? command : ipw61ez.r;
			this.Execute(18);
		}
		
		internal override void bx() {
			lock(((ipw61ez) this).ah) {
				base.bx();
				if (dataConnection != null) {
					dataConnection.bx();
				}
			}
		}
		
		public bool ac() {
			return currentAction == 0;
		}
		
		public int s() {
			return currentAction;
		}
		
		public void d(int action) {
			this.Execute(action);
		}
		
		
		/// <summary>
		/// Action 0 runs bx() directly, with no state change. Otherwise the first locked block
		/// admits the action. An abort is dropped when bs() is false or nothing runs. While busy,
		/// anything but 14, 15 and 1 throws 143, and those are ignored unless the running action is
		/// a logon, transfer or listing. Any action but logon, logoff or abort on a closed session
		/// runs Execute(2) first. For example, a download while offline logs on, runs with
		/// currentAction 4, then returns it to 0.
		/// </summary>
		private void Execute(int action) {
			if (action == 0) {
				this.bx();
			}
			else {
				int previousAction = currentAction;
				ipw61cs error = null;
				lock(((ipw61ez) this).ah) {
					if (action == 1) {
						if (!bs() || currentAction == 0) {
							return;
						}
					}
					if (currentAction != 0) {
						if (action != 14 && action != 15 && action != 1) {
							throw new ipw61ca(143);
						}
						if (currentAction != 2 && currentAction != 5 && currentAction != 4 && currentAction != 8 && currentAction != 9 && currentAction != 12 && currentAction != 13) {
							return;
						}
					}
					this.ap();
					if (!bs() && action != 2 && action != 3 && action != 1) {
						this.Execute(2);
					}
					currentAction = action;
				}
				lock(((ipw61ez) this).ah) {
					error = null;
					try {
						switch (action) {
						case 1:
							this.a();
							break;
						case 2:
							this.Logon();
							break;
						case 3:
							this.Logoff();
							break;
						case 4:
							this.Download();
							break;
						case 5:
						case 12:
						case 13:
							this.Upload(action);
							break;
						case 6:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("DELE "), remoteFile), false);
							break;
						case 7:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("RNFR "), remoteFile), false);
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("RNTO "), renameTarget), false);
							break;
						case 8:
						case 9:
							this.ListDirectory(action);
							break;
						case 10:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("MKD "), remoteFile), false);
							break;
						case 11:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("RMD "), remoteFile), false);
							break;
						case 14:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a("TYPE A"), false);
							break;
						case 15:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a("TYPE I"), false);
							break;
						case 16:
							if (remoteDirectory.c("..")) {
								this.SendCommand(nsoftware.core.j2cs.ipw61aa.a("CDUP"), false);
							}
							else {
								this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("CWD "), remoteDirectory), false);
							}
							break;
						case 17:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a("PWD"), false);
							break;
						case 19:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("MDTM "), remoteFile), false);
							break;
						case 20:
							this.SendCommand(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("SIZE "), remoteFile), false);
							break;
						case 18:
							this.SendCommand(rawCommand, false);
							break;
						}
					}
					catch (ipw61cs caught) {
						error = caught;
					}
					// Every action but the abort ends with its data connection closed, whether or
					// not it failed.
					if (action != 1)
						this.CloseDataConnection();
					// A non-null fp replaces any error from the action.
					if (fp != null)
						error = fp;
					// currentAction is 1 here only if an abort came in during this action: the
					// abort call itself succeeds, and the interrupted action reports 148.
					if (currentAction == 1) {
						error = action == 1 ? null : new ipw61ca(148);
					}
					try {
						if (error != null) {
							// Code 201 first gets base.a(false, true), and a failure there is
							// ignored.
							if (error.c() == 201) {
								try {
									base.a(false, true);
								}
								catch (ipw61cs) {
								}
							}
							throw error;
						}
					}
					finally {
						// Nested calls, such as e(1) inside a listing, restore the outer action.
						// After an abort, the abort call leaves 1 and the interrupted action
						// resets it to 0, so the session is idle once both return.
						if (currentAction != 1) {
							currentAction = previousAction;
						}
						else if (action != 1) {
							currentAction = 0;
						}
						bw();
					}
				}
			}
		}
		
		/// <summary>
		/// Reads entries "n", "-n" (1 to n), "a-b" and "a-" (a to 65535), skipping any that fail to
		/// parse. If current lies inside an entry below its end, the result is current+1. Otherwise
		/// it is the lowest start of any entry ending above current, then the lowest start overall,
		/// wrapping round, and failing all else 0. With "5000-5002,6000": 0 gives 5000, 5001 gives
		/// 5002, 5002 gives 6000, and 6000 wraps to 5000.
		/// </summary>
		private static int NextPort(nsoftware.core.j2cs.ipw61aa range, int current) {
			
			var entries = new nsoftware.core.j2cs.ipw61h(range, nsoftware.core.j2cs.ipw61aa.a(","));
			int nextStart = 65536;
			int lowestStart = 65536;
			while (entries.a()) {
				var entry = entries.d().b();
				int first = 0;
				int last = 0;
				var dash = entry.b('-');
				try {
					if (dash == -1) {
						first = last = int.Parse(nsoftware.core.j2cs.ipw61aa.a(entry));
					}
					else if (dash == 0) {
						first = 1;
						last = int.Parse(entry.a(1));
					}
					else if (dash < entry.d() - 1) {
						first = int.Parse(entry.a(0, dash));
						last = int.Parse(entry.a(dash + 1));
					}
					else {
						first = int.Parse(entry.a(0, dash));
						last = 65535;
					}
				}
				catch (System.Exception) {
					continue;
				}
				if (current < last) {
					if (first <= current) {
						return current + 1;
					}
					if (first < nextStart) {
						nextStart = first;
					}
				}
				if (first < lowestStart) {
					lowestStart = first;
				}
			}
			return nextStart < 65536 ? nextStart : lowestStart < 65536 ? lowestStart : 0;
		}
		
		/// <summary>
		/// Reaches the listener even while fp is set, and detail is not passed on.
		/// </summary>
		public override void a(nsoftware.core.j2cs.ipw61aa source, int code, nsoftware.core.j2cs.ipw61aa description, nsoftware.core.j2cs.ipw61aa detail) {
			if (FTPListener != null) {
				FTPListener.a(source, code, description);
			}
		}
		
		/// <summary>
		/// Log events reach the listener only while fp is null; this one, al() and ag() also take
		/// the lock in ah.
		/// </summary>
		public virtual void a(int level, nsoftware.core.j2cs.ipw61aa message) {
			lock(((ipw61ez) this).ah) {
				if (fp == null && FTPListener != null) {
					FTPListener.b(level, message);
				}
			}
		}
		
		public virtual void al() {
			lock(((ipw61ez) this).ah) {
				if (fp == null && FTPListener != null) {
					FTPListener.b();
				}
			}
		}
		
		/// <summary>
		/// Called without the lock, unlike the log, start and end events.
		/// </summary>
		public override void a(long count, byte[] data) {
			if (fp == null && FTPListener != null) {
				FTPListener.a(count, data);
			}
		}
		
		public virtual void ag() {
			lock(((ipw61ez) this).ah) {
				if (fp == null && FTPListener != null) {
					FTPListener.a();
				}
			}
		}
		
		public virtual void a(nsoftware.core.j2cs.ipw61aa entry, nsoftware.core.j2cs.ipw61aa fileName, bool isDirectory, long fileSize, nsoftware.core.j2cs.ipw61aa fileTime) {
			if (fp == null && FTPListener != null) {
				FTPListener.a(entry, fileName, isDirectory, fileSize, fileTime);
			}
		}
		
		/// <summary>
		/// A null error is reported as code 0 with "OK".
		/// </summary>
		public override void r(ipw61cs error) {
			if (fp == null && FTPListener != null) {
				if (error != null) {
					FTPListener.a(error.c(), error.a());
				}
				else {
					FTPListener.a(0, nsoftware.core.j2cs.ipw61aa.a("OK"));
				}
			}
		}
		
		/// <summary>
		/// Byte forms of the FTP reply codes 220 and 234 and of the AUTH TLS and AUTH SSL commands
		/// with ipw61ez.u appended, built once when the class loads.
		/// </summary>
		protected internal static byte[] tz = ipw61em.b(nsoftware.core.j2cs.ipw61aa.a("220"));
		protected internal static byte[] ua = ipw61em.b(nsoftware.core.j2cs.ipw61aa.a("234"));
		protected internal static byte[] ub = ipw61em.b(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("AUTH TLS"), ipw61ez.u));
		protected internal static byte[] uc = ipw61em.b(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("AUTH SSL"), ipw61ez.u));
	}
}
