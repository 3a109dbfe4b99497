/*
 * Builds and sends SNMP v1, v2c and v3 messages for one session, and hands received datagrams to
 * an ipw61cv receiver. The public wrappers, such as v(), ad(), at(), b(int,int) and the trap
 * methods, all lead to v(int). v(int) calls Perform under the shared lock, which rejects a new
 * operation while asm is non-zero and then calls Send. Send picks the layout by version: community
 * plus PDU for v1/v2c, or header, USM parameters and an optionally encrypted scoped PDU for v3. It
 * then authenticates the finished packet and, when base.e is non-zero, waits for asp. The PDU body
 * comes from the 1-based object table held in asr, ass and ast, and engine IDs, engine-time
 * offsets and passwords set through accessors feed the v3 fields.
 */
using System;
using System.Security.Cryptography;

namespace nsoftware.core
{
    internal class ipw61b1 : ipw61ao
    {
        internal const int aqu = 0; // noError
        internal const int aqv = 1; // tooBig
        internal const int aqw = 2; // noSuchName
        internal const int aqx = 3; // badValue
        internal const int aqy = 4; // readOnly
        internal const int aqz = 5; // genError
        internal const int ara = 6; // noAccess
        internal const int arb = 7; // wrongType
        internal const int arc = 8; // wrongLength
        internal const int ard = 9; // wrongEncoding
        internal const int are = 10; // wrongValue
        internal const int arf = 11; // noCreation

        private const int MaxObjects = 0x0100;					// Max number of objects allowed.

        private const int GetNextRequestTag = 0xA1;
        private const int GetResponseTag = 0xA2;

        internal const int arj = 0;				// sasNoAuthNoPriv
        internal const int ark = 1;				// sasAuthNoPriv
        internal const int arl = 2;				// sasAuthPriv

        /// <summary>
        /// Built once with no entries and shared by every instance; Pdu uses it as the variable
        /// list for operations 8 and 9, so those requests carry no objects.
        /// </summary>
        private static ipw61e6 emptyVarBinds;

        private ipw61es security;

        static ipw61b1()
        {
            emptyVarBinds = new ipw61e6();
            // An ipw61cs thrown while finishing the empty list is swallowed, so class
            // initialization does not fail here.
            try
            {
                emptyVarBinds.o();
            }
            catch (ipw61cs)
            {
            }
        }

        /// <summary>
        /// ak() adds this offset to ipw61c.a()/10 to give the uptime in ticks; i(int) rewrites it,
        /// and the constructor's i(0) replaces this initial value.
        /// </summary>
        private long timeTicksOffset = 1000;
        private nsoftware.core.j2cs.ipw61aa community = nsoftware.core.j2cs.ipw61aa.a("public");
        /// <summary>
        /// Written to the error-index slot of a response PDU (operation 4); arq goes to the
        /// error-status slot and is the value named by av().
        /// </summary>
        internal int arp = 0;			// Default 0 (noError)
        internal int arq = 0;			// Default 0
        /// <summary>
        /// messageId feeds the v3 header and requestId the PDU; Perform increments both after each
        /// Send that returns without throwing.
        /// </summary>
        private int messageId = 1;
        private int requestId = 1;
        private nsoftware.core.j2cs.ipw61aa agentAddress = nsoftware.core.j2cs.ipw61aa.a("");
        private nsoftware.core.j2cs.ipw61aa enterprise = nsoftware.core.j2cs.ipw61aa.a("");
        /// <summary>
        /// These three and timeStamp are read only for the v1 Trap PDU; the trap method derives the
        /// two trap numbers from the trap OID.
        /// </summary>
        private int genericTrap = 0;
        private int specificTrap = 0;
        private int timeStamp = 0;
        /// <summary>
        /// Read only when building a GetBulk PDU (operation 6).
        /// </summary>
        private int nonRepeaters = 0;				// Default 0
        private int maxRepetitions = 0;				// Default 0
        /// <summary>
        /// Holds the wire value of the SNMP version (0 for v1, 1 for v2c, 3 for v3); g() and
        /// ad(int) translate to and from 1, 2 and 3.
        /// </summary>
        private int version = 0;

        /// <summary>
        /// 0xA2 is 162; the trap method passes it to ag() as the destination port for traps.
        /// </summary>
        public int asb = 0xA2;

        /// <summary>
        /// asc is the remote engine ID used by requests; f(host) and discovery clear it.
        /// </summary>
        internal byte[] asc = ipw61ez.p;

        /// <summary>
        /// asd is the local engine ID, used for responses, traps and reports.
        /// </summary>
        internal byte[] asd = ipw61ez.p;

        /// <summary>
        /// ase is chosen by SecurityParameters and read afterwards by ScopedPdu, DiscoveryScopedPdu
        /// and the security object.
        /// </summary>
        internal byte[] ase = ipw61ez.p;

        /// <summary>
        /// When asf is non-empty it replaces ase as the context engine ID; asg is sent as the
        /// context name.
        /// </summary>
        internal byte[] asf = ipw61ez.p;

        internal byte[] asg = ipw61ez.p;

        /// <summary>
        /// ash holds the v3 user name.
        /// </summary>
        internal byte[] ash = ipw61ez.p;

        /// <summary> Variables for Users AuthPassword.</summary>
        internal byte[] asi = ipw61ez.p;

        /// <summary> Variables for Users PrivacyPassword.</summary>
        internal byte[] ap = ipw61ez.p;

        /// <summary>
        /// asj is passed, together with the engine ID and both passwords, to the security object;
        /// q(int) sets it and creates a new security object.
        /// </summary>
        internal int asj = 1;
        /// <summary>
        /// When true, MessageFlags sets the 0x04 bit.
        /// </summary>
        internal bool ask = true;

        /// <summary>
        /// Non-zero while Send is running an operation; Perform refuses new operations then, and
        /// Send's finally block resets it.
        /// </summary>
        internal int asm = 0; 			// suOpNone
        /// <summary>
        /// asn and aso record the request and message IDs of the operation in flight; Send clears
        /// asp before sending and, when base.e is non-zero, waits until it turns true.
        /// </summary>
        internal int asn = 0;
        internal int aso = 0;
        internal bool asp = false;

        internal int asq = 0;			// # of objects

        /// <summary>
        /// Parallel 0-based arrays for object OIDs, type tags and values; the public accessors take
        /// 1-based indexes, and only the first asq entries count.
        /// </summary>
        internal nsoftware.core.j2cs.ipw61aa[] asr = new nsoftware.core.j2cs.ipw61aa[0x0100];
        internal int[] ass = new int[0x0100];
        internal byte[][] ast = new byte[0x0100][];

        /// <summary>
        /// Adding ipw61c.a()/1000 to either offset gives a 64-bit value whose high 32 bits are
        /// engine boots and low 32 bits engine time; asu is for the remote engine, where 0 means
        /// unknown, and asv is for the local one.
        /// </summary>
        internal long asu = 0;
        internal long asv = 0;

        internal int timeWindow = 150;

        /// <summary>
        /// CheckRole uses this: 0 allows every operation, 1 only requests and reports, 2 only
        /// responses, traps and reports.
        /// </summary>
        internal int role = 0;

        internal bool optionFlag = false;

        /// <summary>
        /// Fills the 8-byte salt for each encrypted v3 message.
        /// </summary>
        internal RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>
        /// When false, c(bool) retries a failed activation after ak(0).
        /// </summary>
        internal bool forceLocalPort = true;

        /// <summary>
        /// Receives each incoming datagram passed to h(byte[], host, port).
        /// </summary>
        internal ipw61cv receiver;

        public ipw61b1(object owner, object argument)
            : base(owner, argument)
        {
            // Starts the uptime at 0 ticks, selects v3 and sets asj to 1, which also creates the
            // security object.
            i(0);
            version = 3;
            q(1);
            // Local engine value with boots 1 in the high 32 bits.
            asv = 0x100000000;
            receiver = new ipw61cv(this);
        }

        /// <summary>*
        /// Handles configuration settings.
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        protected internal override nsoftware.core.j2cs.ipw61aa p(ipw61y setting)
        {
            // Only TimeWindow and ForceLocalPort are handled here, each with a read and a write
            // branch; any other setting name falls through to the base class.
            if (setting.a(nsoftware.core.j2cs.ipw61aa.a("TimeWindow")))
            {
                if (!setting.a())
                {
                    // set
                    p(ipw61em.f(setting.h()));
                    return ipw61ez.r;
                }
                else
                {
                    // get
                    return nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(ipw61ez.r) + am());
                }
            }
            else if (setting.a(nsoftware.core.j2cs.ipw61aa.a("ForceLocalPort")))
            {
                if (!setting.a())
                {
                    // set
                    e(setting.g());
                    return ipw61ez.r;
                }
                else
                {
                    // get
                    return nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(ipw61ez.r) + l());
                }
            }

            // call super
            return base.p(setting);
        }

        /// <summary>
        /// Operation 0 is the reset and interrupt path in Perform.
        /// </summary>
        public void a1()
        {
            v(0);
        }

        /// <summary>
        /// Stores the GetBulk counts before sending operation 6; s(int) turns a maxRepetitions
        /// below 1 into 0, while nonRepeaters is stored as given.
        /// </summary>
        public void b(int nonRepeatersValue, int maxRepetitionsValue)
        {
            k(nonRepeatersValue);
            s(maxRepetitionsValue);
            v(6);
        }

        /// <summary>
        /// Sends GetNextRequest (operation 2).
        /// </summary>
        public void ad()
        {
            v(2);
        }

        /// <summary>
        /// Sends GetRequest (operation 1).
        /// </summary>
        public void v()
        {
            v(1);
        }

        /// <summary>
        /// Sends GetResponse (operation 4), which CheckRole rejects in role 1.
        /// </summary>
        public void n()
        {
            v(4);
        }

        /// <summary>
        /// Sends InformRequest (operation 7).
        /// </summary>
        public void u()
        {
            v(7);
        }

        /// <summary>
        /// Sends SetRequest (operation 3).
        /// </summary>
        public void at()
        {
            v(3);
        }

        /// <summary>
        /// Sends a v3 trap with temporary credentials. It switches to version 3 and leaves it set,
        /// and the finally block resets the user name and auth password to empty even if sending
        /// throws. Perform takes the same lock, and C# locks are reentrant, so the nested
        /// acquisition succeeds.
        /// </summary>
        public void a(nsoftware.core.j2cs.ipw61aa host, nsoftware.core.j2cs.ipw61aa trapOid, nsoftware.core.j2cs.ipw61aa user, nsoftware.core.j2cs.ipw61aa password)
        {
            lock (((ipw61ez)this).ah)
            {
                ad(3);
                c(user);
                g(password);
                try
                {
                    a(host, trapOid);
                }
                finally
                {
                    c(nsoftware.core.j2cs.ipw61aa.a(""));
                    g(nsoftware.core.j2cs.ipw61aa.a(""));
                }
            }
        }

        /// <summary>
        /// Turns a trap name or OID into the fields each SNMP version needs, then sends operation 5
        /// to host.
        /// </summary>
        public void a(nsoftware.core.j2cs.ipw61aa host, nsoftware.core.j2cs.ipw61aa trapOid)
        {
            // The standard trap names map to OIDs under 1.3.6.1.6.3.1.1.5; any other input is kept
            // as given.
            if (trapOid.e("coldStart"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.1");
            }
            else if (trapOid.e("warmStart"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.2");
            }
            else if (trapOid.e("linkDown"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.3");
            }
            else if (trapOid.e("linkUp"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.4");
            }
            else if (trapOid.e("authenticationFailure"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.5");
            }
            else if (trapOid.e("egpNeighborLoss"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.6");
            }
            else if (trapOid.e("enterpriseSpecific"))
            {
                trapOid = nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5.7");
            }

            if (g() == 1)                // As per RFC 3584
            {
                // For an OID in the standard trap subtree, the enterprise becomes the subtree and
                // the generic trap is the next arc minus 1. For example, 1.3.6.1.6.3.1.1.5.3 gives
                // start 18, no later dot, arc 3, generic trap 2 and specific trap 0.
                if (trapOid.g("1.3.6.1.6.3.1.1.5"))
                {
                    a(nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.5"));
                    int start = "1.3.6.1.6.3.1.1.5".Length + 1;
                    int end = trapOid.b('.', start);
                    nsoftware.core.j2cs.ipw61aa generic = nsoftware.core.j2cs.ipw61aa.a(end == -1 ? trapOid.a(start) : trapOid.a(start, end));
                    u(int.Parse(nsoftware.core.j2cs.ipw61aa.a(generic)) - 1);
                    y(0);
                }
                else
                {
                    // Otherwise the text is read as generic.specific: "6.17" gives generic 6 and
                    // specific 17, and "6" gives generic 6 and specific 0. Non-numeric text makes
                    // int.Parse throw.
                    int dot = trapOid.f(".");
                    u(int.Parse(dot >= 0 ? trapOid.a(0, dot) : nsoftware.core.j2cs.ipw61aa.a(trapOid)));
                    y(dot >= 0 ? int.Parse(trapOid.a(dot + 1)) : 0);
                }
                // The v1 time stamp is the current uptime from ak().
                r(ak());
            }
            else
            {
                // For v2c and v3, the sysUpTime.0 (type 67) and snmpTrapOID.0 (type 6) bindings
                // are added only when the table is empty; objects the caller already set are sent
                // unchanged.
                if (@as() == 0)
                {
                    ac(2);
                    c(1, 67);
                    b(1, nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.2.1.1.3.0"));
                    a(1, ipw61em.c(nsoftware.core.j2cs.ipw61aa.a(""+ak())));
                    c(2, 6);
                    b(2, nsoftware.core.j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.4.1.0"));
                    a(2, ipw61em.c(trapOid));
                }
            }
			
            // A new host clears the remote engine state in f(host). Because asb sets the port to
            // 162, Send sees a non-zero port and leaves it in place after sending.
            f(host);
            ag(asb);
            v(5);
        }

        public nsoftware.core.j2cs.ipw61aa e(nsoftware.core.j2cs.ipw61aa name)
        {
            for (int index = 1; index <= @as(); index++)
            {
                if (aa(index).c(nsoftware.core.j2cs.ipw61aa.a(name)))
                {
                    return ipw61em.c(w(index));
                }
            }
            throw new SnmpException(301);
        }

        /// <summary>
        /// Uses operation 9 when an auth password is set and plain discovery (8) otherwise; when 9
        /// is chosen and no remote engine ID is known, Send runs an 8 first.
        /// </summary>
        public void a0()
        {
            v((asi.Length > 0) ? 9 : 8);
        }

        /// <summary>
        /// Same as a1: operation 0 resets or interrupts.
        /// </summary>
        public void k()
        {
            v(0);
        }

        public void p(int value)
        {
            timeWindow = value;
        }

        public int am()
        {
            int result = timeWindow;
            return result;
        }

        public void e(bool value)
        {
            forceLocalPort = value;
        }

        public bool l()
        {
            bool result = forceLocalPort;
            return result;
        }

        /// <summary>
        /// If enabling fails in the base class and forceLocalPort is false, it retries once after
        /// ak(0); otherwise the exception propagates.
        /// </summary>
        public void c(bool value)
        {
            try
            {
                base.c(value);
            }
            catch (ipw61cs ex)
            {
                if (value && !forceLocalPort)
                {
                    ak(0);
                    base.c(true);
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Maps the stored wire version to 1, 2 or 3; any other stored value gives 0.
        /// </summary>
        public int g()
        {
            switch (version)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 3:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Inverse of g(): only 1, 2 and 3 are accepted, and any other value throws ipw61cs.
        /// </summary>
        public void ad(int value)
        {
            int snmpVersion = value;
            switch (snmpVersion)
            {
                case 1:
                    version = 0;
                    break;
                case 2:
                    version = 1;
                    break;
                case 3:
                    version = 3;
                    break;
                default:
                    throw new ipw61cs(nsoftware.core.j2cs.ipw61aa.a("Bad SNMP version value."));
            }
        }

        /// <summary>
        /// Replaces the boots half of the remote engine value and keeps the running time. For
        /// example, at boots 1 and time 100, x(3) gives boots 3 and time 100, and asu is re-derived
        /// so time keeps counting. While asu is 0, x(0) changes nothing, so the engine stays
        /// unknown.
        /// </summary>
        public void x(int value)
        {
            if (asu == 0 && value == 0)
                return;
            long engineTime = asu + nsoftware.core.j2cs.ipw61c.a() / 1000;
            engineTime = ((long)value << 32) + (engineTime & 0x00000000FFFFFFFF);
            asu = engineTime - nsoftware.core.j2cs.ipw61c.a() / 1000;

        }

        /// <summary>
        /// Boots half of the remote engine value, or 0 while asu is 0.
        /// </summary>
        public int au()
        {
            if (asu == 0)
            {
                return 0;
            }
            long engineTime = asu + nsoftware.core.j2cs.ipw61c.a() / 1000;
            int boots = (int)(engineTime >> 32);
            return boots;
        }

        /// <summary>
        /// Replaces the low 32 bits with value; -4294967296 is the mask 0xFFFFFFFF00000000, so
        /// boots are kept.
        /// </summary>
        public void z(int value)
        {
            if (asu == 0 && value == 0)
                return;
            long engineTime = asu + nsoftware.core.j2cs.ipw61c.a() / 1000;
            engineTime = (engineTime & -4294967296) + value;
            asu = engineTime - nsoftware.core.j2cs.ipw61c.a() / 1000;
        }

        /// <summary>
        /// Time half of the remote engine value, or 0 while unknown.
        /// </summary>
        public int ai()
        {
            if (asu == 0)
            {
                return 0;
            }
            long engineTime = asu + nsoftware.core.j2cs.ipw61c.a() / 1000;
            int time = (int)(engineTime & 0x00000000FFFFFFFF);
            return time;
        }

        public int an()
        {
            int result = maxRepetitions;
            return result;
        }

        public void s(int value)
        {
            maxRepetitions = (value > 0) ? value : 0;
        }

        public int ax()
        {
            int result = nonRepeaters;
            return result;
        }

        public void k(int value)
        {
            nonRepeaters = value;
        }

        /// <summary>
        /// A null community is replaced with ipw61ez.r; the agentAddress and enterprise setters
        /// follow the same rule.
        /// </summary>
        public void b(nsoftware.core.j2cs.ipw61aa value)
        {
            community = (value != null) ? value : ipw61ez.r;
        }

        public nsoftware.core.j2cs.ipw61aa p()
        {
            return community;
        }

        public void l(int value)
        {
            arp = value;
        }

        public int ae()
        {
            return arp;
        }

        public void t(int value)
        {
            arq = value;
        }

        public int q()
        {
            return arq;
        }

        /// <summary>
        /// Name of the current error status arq, looked up through h(int).
        /// </summary>
        public nsoftware.core.j2cs.ipw61aa av()
        {
            return h(arq);
        }

        /// <summary>
        /// Maps the SNMP error-status codes 0 to 18 to their names; any other value gives
        /// "&lt;unknown error&gt;".
        /// </summary>
        public static nsoftware.core.j2cs.ipw61aa h(int errorStatus)
        {
            switch (errorStatus)
            {
                case 0x00: /* noError */
                    return nsoftware.core.j2cs.ipw61aa.a("noError");
                case 0x01: /* tooBig */
                    return nsoftware.core.j2cs.ipw61aa.a("tooBig");
                case 0x02: /* noSuchName */
                    return nsoftware.core.j2cs.ipw61aa.a("noSuchName");
                case 0x03: /* badValue */
                    return nsoftware.core.j2cs.ipw61aa.a("badValue");
                case 0x04: /* readOnly */
                    return nsoftware.core.j2cs.ipw61aa.a("readOnly");
                case 0x05: /* genError */
                    return nsoftware.core.j2cs.ipw61aa.a("genError");
                case 0x06: /* noAccess */
                    return nsoftware.core.j2cs.ipw61aa.a("noAccess");
                case 0x07: /* wrongType */
                    return nsoftware.core.j2cs.ipw61aa.a("wrongType");
                case 0x08: /* wrongLength */
                    return nsoftware.core.j2cs.ipw61aa.a("wrongLength");
                case 0x09: /* wrongEncoding */
                    return nsoftware.core.j2cs.ipw61aa.a("wrongEncoding");
                case 0x0A: /* wrongValue */
                    return nsoftware.core.j2cs.ipw61aa.a("wrongValue");
                case 0x0B: /* noCreation */
                    return nsoftware.core.j2cs.ipw61aa.a("noCreation");
                case 0x0C: /* inconsistentValue */
                    return nsoftware.core.j2cs.ipw61aa.a("inconsistentValue");
                case 0x0D: /* resourceUnavailable */
                    return nsoftware.core.j2cs.ipw61aa.a("resourceUnavailable");
                case 0x0E: /* commitFailed */
                    return nsoftware.core.j2cs.ipw61aa.a("commitFailed");
                case 0x0F: /* undoFailed */
                    return nsoftware.core.j2cs.ipw61aa.a("undoFailed");
                case 0x10: /* authorizationError */
                    return nsoftware.core.j2cs.ipw61aa.a("authorizationError");
                case 0x11: /* notWritable */
                    return nsoftware.core.j2cs.ipw61aa.a("notWritable");
                case 0x12: /* inconsistentName */
                    return nsoftware.core.j2cs.ipw61aa.a("inconsistentName");
                default:
                    return nsoftware.core.j2cs.ipw61aa.a("<unknown error>");
            }
        }

        public int aj()
        {
            return requestId;
        }

        public void j(int value)
        {
            messageId = value;
        }

        public void m(int value)
        {
            requestId = value;
        }

        public nsoftware.core.j2cs.ipw61aa m()
        {
            return agentAddress;
        }

        public void h(nsoftware.core.j2cs.ipw61aa value)
        {
            agentAddress = (value != null) ? value : ipw61ez.r;
        }

        public nsoftware.core.j2cs.ipw61aa ao()
        {
            return enterprise;
        }

        public void a(nsoftware.core.j2cs.ipw61aa value)
        {
            enterprise = (value != null) ? value : ipw61ez.r;
        }

        public int ar()
        {
            return genericTrap;
        }

        public void u(int value)
        {
            genericTrap = value;
        }

        public int a2()
        {
            return specificTrap;
        }

        public void y(int value)
        {
            specificTrap = value;
        }

        public int x()
        {
            return timeStamp;
        }

        public void r(int value)
        {
            timeStamp = value;
        }

        public void o(int value)
        {
            af(value);
        }

        /// <summary>
        /// ag() supplies the maximum-size value that HeaderData writes into the v3 header.
        /// </summary>
        public int ag()
        {
            return a6();
        }

        public void b(bool value)
        {
            optionFlag = value;
        }

        public bool j()
        {
            return optionFlag;
        }

        /// <summary>
        /// These set the remote engine ID asc; when asc is non-empty, operation 9 skips the
        /// discovery that would otherwise run first.
        /// </summary>
        public void e(byte[] value)
        {
            asc = ipw61em.j(value);
        }

        public void a(byte[] value, int offset, int length)
        {
            asc = ipw61em.g(value, offset, length);
        }

        public byte[] al()
        {
            return asc;
        }

        /// <summary>
        /// User name setters for the byte and text forms; ac() returns the name as text.
        /// </summary>
        internal  void c(byte[] value)
        {
            ash = ipw61em.j(value);
        }

        public  void c(nsoftware.core.j2cs.ipw61aa value)
        {
            ash = ipw61em.i(value);
        }

        public nsoftware.core.j2cs.ipw61aa ac()
        {
            return ipw61em.c(ash);
        }

        /// <summary>
        /// Auth password. A non-empty asi sets flag 0x01, and requests then need a known remote
        /// engine time.
        /// </summary>
        internal void d(byte[] value)
        {
            asi = ipw61em.j(value);
        }

        public void i(nsoftware.core.j2cs.ipw61aa value)
        {
            asi = ipw61em.i(value);
        }

        public nsoftware.core.j2cs.ipw61aa aw()
        {
            return ipw61em.c(asi);
        }

        /// <summary>
        /// Privacy password. A non-empty ap sets flag 0x02 and causes the scoped PDU to be
        /// encrypted.
        /// </summary>
        internal void f(byte[] value)
        {
            ap = ipw61em.j(value);
        }

        public void d(nsoftware.core.j2cs.ipw61aa value)
        {
            ap = ipw61em.i(value);
        }

        public nsoftware.core.j2cs.ipw61aa h()
        {
            return ipw61em.c(ap);
        }

        /// <summary>
        /// az() and g(ipw61aa) forward to the auth password getter and setter.
        /// </summary>
        public nsoftware.core.j2cs.ipw61aa az()
        {
            return aw();
        }

        public void g(nsoftware.core.j2cs.ipw61aa value)
        {
            i(value);
        }

        /// <summary>
        /// Index check used by setters: anything outside 1 to asq throws SnmpException 301, while
        /// the getters return defaults instead.
        /// </summary>
        private void g(int index)
        {
            if (index > asq || index < 1)
                throw new SnmpException(301, nsoftware.core.j2cs.ipw61aa.a("Bad Object Index."));
        }

        public void g(byte[] value)
        {
            asd = ipw61em.j(value);
        }

        public void b(byte[] value, int offset, int length)
        {
            asd = ipw61em.g(value, offset, length);
        }

        public byte[] ay()
        {
            return asd;
        }

        public void a(bool value)
        {
            ask = value;
        }

        public bool af()
        {
            return ask;
        }

        /// <summary>
        /// Sets the offset so that ak() returns value now; for example, i(500) followed by the
        /// clock rising 1000 gives ak() = 600.
        /// </summary>
        public void i(int value)
        {
            timeTicksOffset = value - nsoftware.core.j2cs.ipw61c.a() / 10;
        }

        /// <summary>
        /// The sum is cast to int before returning.
        /// </summary>
        public int ak()
        {
            int ticks = (int)(timeTicksOffset + nsoftware.core.j2cs.ipw61c.a() / 10);
            return ticks;
        }

        /// <summary>
        /// Sets the object count, up to 256. Slots from the old count upward are reset to an empty
        /// OID, type 4 and an empty value. Shrinking leaves old entries past asq in the arrays, and
        /// the next growth resets them.
        /// </summary>
        public void ac(int count)
        {
            if (count > MaxObjects)
                throw new SnmpException(302, nsoftware.core.j2cs.ipw61aa.a("Value exceeds maximum number of objects allowed."));

            for (int index = asq; index < count; index++)
            {
                asr[index] = ipw61ez.r;
                ass[index] = 4;
                ast[index] = ipw61ez.p;
            }

            asq = count;
        }

        public int @as()
        {
            return asq;
        }

        public void b(int index, nsoftware.core.j2cs.ipw61aa oid)
        {
            g(index);
            // The index is decremented to reach the 0-based slot only after the 1-based check has
            // passed.
            asr[--index] = (oid != null) ? oid : ipw61ez.r;
        }

        /// <summary>
        /// Out-of-range indexes return ipw61ez.r instead of throwing; ab and w do the same with 0
        /// and ipw61ez.p.
        /// </summary>
        public nsoftware.core.j2cs.ipw61aa aa(int index)
        {
            nsoftware.core.j2cs.ipw61aa oid = (index > 0 && index <= asq) ? (asr[--index]) : ipw61ez.r;
            return oid;
        }

        public void c(int index, int type)
        {
            g(index);
            ass[--index] = type;
        }

        public int ab(int index)
        {
            int type = (index > 0 && index <= asq) ? (ass[--index]) : 0;
            return type;
        }

        /// <summary>
        /// A null value stores ipw61ez.p; otherwise a new array sized to value is allocated and
        /// filled through ipw61c.a.
        /// </summary>
        public void a(int index, byte[] value)
        {
            g(index);
            if (value == null)
            {
                ast[--index] = ipw61ez.p;
            }
            else
            {
                ast[--index] = new byte[value.Length];
                nsoftware.core.j2cs.ipw61c.a(value, 0, ast[index], 0, value.Length);
            }
        }

        public void a(int index, byte[] value, int offset, int length)
        {
            g(index);
            if (value == null)
            {
                ast[--index] = ipw61ez.p;
            }
            else
            {
                ast[--index] = new byte[length];
                nsoftware.core.j2cs.ipw61c.a(value, offset, ast[index], 0, length);
            }
        }

        public byte[] w(int index)
        {
            byte[] value = (index > 0 && index <= asq) ? (ast[--index]) : ipw61ez.p;
            return value;
        }

        /// <summary>
        /// Changing the host clears the remote engine ID and time, so v3 requests with auth must
        /// discover again; the same host leaves both untouched.
        /// </summary>
        public void f(nsoftware.core.j2cs.ipw61aa host)
        {
            if (ipw61em.j(host).c(bb()))
            {
                return;
            }
            base.f(host);

            asc = ipw61ez.p;
            asu = 0;
        }

        /// <summary>
        /// Each call replaces the security object with a new ipw61ak tied to this instance.
        /// </summary>
        public void q(int value)
        {
            asj = value;
            security = new ipw61ak();
            security.i = this;
        }

        public int w()
        {
            return asj;
        }

        /// <summary>
        /// Community element tagged 0x04, the BER OCTET STRING tag, for v1 and v2c messages.
        /// </summary>
        private ipw61e6 CommunityElement()
        {
            ipw61e6 element = new ipw61e6();
            element.d(ipw61em.c(community));
            element.n(0x04);
            return element;
        }

        /// <summary>
        /// v3 msgFlags: 0x01 for auth when asi is set, 0x02 for privacy when ap is set, and 0x04
        /// for reportable when ask is true. With both passwords and ask true the result is 0x07.
        /// </summary>
        private byte MessageFlags()
        {
            byte flags = 0;
            if (asi.Length > 0) flags |= 0x01;
            if (ap.Length > 0) flags |= 0x02;
            if (ask) flags |= 0x04;
            return flags;
        }

        /// <summary>
        /// v3 header in order: message ID, maximum size from ag(), the flags as a one-byte string,
        /// and security model 3.
        /// </summary>
        private ipw61e6 HeaderData(int id, int flags)
        {
            ipw61e6 header = new ipw61e6();
            header.e(id);
            header.e(ag());
            byte[] flagBytes = new byte[1];
            flagBytes[0] = (byte)flags;
            header.c(flagBytes);
            header.e(0x03);
            header.o();
            return header;
        }

        /// <summary>
        /// Chooses the engine ID and boots/time for the USM fields and leaves the engine ID in ase
        /// for ScopedPdu and the security object, so it must run before those.
        /// </summary>
        private ipw61e6 SecurityParameters()
        {
            int boots = 0;
            int time = 0;
            ase = ipw61ez.p;
            long engineTime = 0;

            switch (asm)
            {
                // Requests go to the remote engine. With auth, its time must be known or
                // SnmpException 311 is thrown; without auth, boots and time stay 0.
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                    ase = asc;
                    if (asi.Length > 0)
                    {
                        if (asu == 0)
                        {
                            throw new SnmpException(311, nsoftware.core.j2cs.ipw61aa.a("RemoteEngineTime must be known in order to complete the requested operation. Perform a discover first."));
                        }
                        engineTime = asu + (nsoftware.core.j2cs.ipw61c.a() / 1000);
                    }
                    break;
                // Operation 9 uses the remote engine ID with zero boots and time.
                case 9:
                    ase = asc;
                    break;
                // Responses, traps and reports use the local engine ID and time.
                case 4:
                case 5:
                case 10:
                case 11:
                    ase = asd;
                    engineTime = asv + (nsoftware.core.j2cs.ipw61c.a() / 1000);
                    break;
            }
            // Splits the engine value, so 0x1_0000_0064 gives boots 1 and time 100. Operations not
            // listed, such as 8, send an empty engine ID with 0 and 0.
            boots = (int)(engineTime >> 32);
            time = (int)(engineTime & 0x00000000FFFFFFFF);

            // Placeholders for the auth and privacy fields; Send later locates ipw61dk.a4 in the
            // encoded packet and overwrites the placeholders with the digest and salt.
            byte[] authParameters = (asi.Length > 0) ? ipw61dk.a4 : ipw61ez.p;
            byte[] privParameters = (ap.Length > 0) ? ipw61dk.a5 : ipw61ez.p;

            ipw61e6 parameters = UsmParameters(ase, boots, time, ash, authParameters, privParameters);
            return parameters;
        }

        /// <summary>
        /// USM fields in order: engine ID, boots, time, user name, auth field and privacy field,
        /// wrapped in an OCTET STRING (0x04).
        /// </summary>
        private static ipw61e6 UsmParameters(byte[] engineId, int boots, int time, byte[] userName, byte[] authParameters, byte[] privParameters)
        {
            ipw61e6 sequence = new ipw61e6();
            sequence.c(engineId);
            sequence.e(boots);
            sequence.e(time);
            sequence.c(userName);
            sequence.c(authParameters);
            sequence.c(privParameters);
            sequence.o();

            ipw61e6 wrapper = new ipw61e6();
            wrapper.a(sequence);
            wrapper.n(0x04);
            return wrapper;
        }

        /// <summary>
        /// Fills the PDU fields by asm. Most operations write the request ID and two zeros,
        /// responses write arq then arp, GetBulk writes its two counts, and a v1 trap uses the trap
        /// layout.
        /// </summary>
        private ipw61e6 Pdu(int id)
        {
            ipw61e6 pdu = new ipw61e6();
            int tag = 0;

            switch (asm)
            {
                case 1:
                case 2:
                case 3:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    pdu.e(id);
                    pdu.e(0);
                    pdu.e(0);
                    break;

                case 4:
                    pdu.e(id);
                    pdu.e(arq);
                    pdu.e(arp);
                    break;

                // v1 Trap fields: enterprise, agent address as IpAddress (64 is 0x40), generic and
                // specific trap, and time stamp as TimeTicks (67 is 0x43).
                case 5:
                    if (version == 0)
                    {
                        pdu.b(enterprise);
                        // An empty agent address is filled from a5(), calling c(true) first when
                        // z() is false; the value then stays for later traps until operation 0
                        // clears it.
                        if (agentAddress.d() == 0)
                        {
                            if (!z())
                                c(true);

                            agentAddress = nsoftware.core.j2cs.ipw61aa.a(a5());
                        }
                        pdu.b(agentAddress, 64);
                        pdu.e(genericTrap);
                        pdu.e(specificTrap);
                        pdu.b(timeStamp, 67);
                    }
                    else
                    {
                        pdu.e(id);
                        pdu.e(0);
                        pdu.e(0);
                    }
                    break;

                case 6:
                    pdu.e(id);
                    pdu.e(nonRepeaters);
                    pdu.e(maxRepetitions);
                    break;
            }

            // Operations 8 and 9 are sent as GetRequests; an asm without a case leaves the tag at
            // 0.
            switch (asm)
            {
                case 1:
                case 8:
                case 9:
                    tag = 0xA0;	// GetRequest
                    break;
                case 2:
                    tag = 0xA1;	// GetNextRequest
                    break;
                case 3:
                    tag = 0xA3;	// SetRequest
                    break;
                case 4:
                    tag = 0xA2;	// GetResponse
                    break;
                case 5:
                    tag = (version == 0) ? 0xA4 : 0xA7;	// Trap / SNMPv2-Trap
                    break;
                case 6:
                    tag = 0xA5;	// GetBulkRequest
                    break;
                case 7:
                    tag = 0xA6;	// InformRequest
                    break;
                case 10:
                case 11:
                    tag = 0xA8;	// Report
                    break;
            }

            pdu.n(tag);
            // Operations 8 and 9 carry the shared empty list; all others encode the current object
            // table.
            pdu.a((asm == 8 || asm == 9) ? emptyVarBinds : VarBindList());

            ipw61e6 result = pdu;
            return result;
        }

        /// <summary>
        /// Context engine ID is asf when set, otherwise the ase chosen by SecurityParameters,
        /// followed by the context name asg and the PDU.
        /// </summary>
        private ipw61e6 ScopedPdu(int id)
        {
            ipw61e6 scoped = new ipw61e6();
            byte[] contextEngineId = (asf.Length > 0) ? asf : ase;
            scoped.c(contextEngineId);
            scoped.c(asg);
            scoped.a(Pdu(id));
            scoped.o();
            return scoped;
        }

        /// <summary>
        /// Same as ScopedPdu but with an empty context name; used for discovery.
        /// </summary>
        private ipw61e6 DiscoveryScopedPdu(int id)
        {
            ipw61e6 scoped = new ipw61e6();
            scoped.c((asf.Length > 0) ? asf : ase);
            scoped.c(ipw61ez.p);
            scoped.a(Pdu(id));
            scoped.o();
            return scoped;
        }

        /// <summary>
        /// Any role other than 0, 1 or 2 rejects every operation with SnmpException 319; reports
        /// (10 and 11) pass in both role 1 and role 2.
        /// </summary>
        private void CheckRole(int operation)
        {
            if (role == 0)
            {
                // Ok
            }
            else if (role == 1)
            {
                switch (operation)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        break;
                    default:
                        throw new SnmpException(319, nsoftware.core.j2cs.ipw61aa.a("Operation not permited in curent role."));
                }
            }
            else if (role == 2)
            {
                switch (operation)
                {
                    case 4:
                    case 5:
                    case 10:
                    case 11:
                        break;
                    default:
                        throw new SnmpException(319, nsoftware.core.j2cs.ipw61aa.a("Operation not permited in curent role."));
                }
            }
            else
            {
                throw new SnmpException(319, nsoftware.core.j2cs.ipw61aa.a("Operation not permited in curent role."));
            }
        }

        /// <summary>
        /// Sets or clears the mask bits; for example, SetFlag(0x07, 0x02, false) gives 0x05.
        /// </summary>
        private static byte SetFlag(byte value, int mask, bool set)
        {
            return set ? ((byte)(value | mask)) : ((byte)(value & ~mask));
        }

        public void v(int operation)
        {
            Perform(operation);
        }

        public int ah()
        {
            return asm;
        }

        private void Perform(int operation)
        {
            lock (((ipw61ez)this).ah)
            {
                // Operation 0 never sends. It empties the object table and trap fields and, when
                // asm is non-zero, passes an "Interrupted." ipw61cs to base.g.
                if (operation == 0)
                {
                    ac(0);
                    arp = arq = 0;
                    agentAddress = nsoftware.core.j2cs.ipw61aa.a("");
                    enterprise = nsoftware.core.j2cs.ipw61aa.a("");
                    genericTrap = specificTrap = 0;
                    timeStamp = 0;

                    if (asm != 0)
                        base.g(new ipw61cs(301, nsoftware.core.j2cs.ipw61aa.a("Interrupted.")));
                    return;
                }

                // A second operation while asm is non-zero fails with SnmpException 307.
                if (asm != 0)
                    throw new SnmpException(307, nsoftware.core.j2cs.ipw61aa.a("Busy performing current action."));

                ap();

                // The IDs advance only when Send returns normally; if it throws, the next
                // operation reuses them.
                Send(operation);
                requestId++;
                messageId++;
            }
        }

        private void Send(int operation)
        {
            // Operation 9 with auth needs the remote engine ID. If none is known, a discovery (8)
            // runs first, which requires a positive ((ipw61b7)this).c because the reply supplies
            // the ID.
            if (operation == 9 && asi.Length > 0 && asc.Length == 0)
            {
                if (((ipw61b7)this).c == 0)
                    throw new SnmpException(312, nsoftware.core.j2cs.ipw61aa.a("Timeout must be positive for the requested operation."));
                Send(8);
            }

            // CheckRole runs before asm is set, so a rejected operation leaves the instance idle.
            CheckRole(operation);
            asm = operation;
            asn = requestId;
            aso = messageId;
            asp = false;

            // With no port set, traps go to 162 and everything else to 161; the finally block then
            // puts the port back to 0.
            bool portAssigned = (bd() == 0);
            try
            {
                if (portAssigned)
                {
                    ag((operation == 5) ? 162 : 161);
                }

                // Calls c(true) first when z() is false.
                if (!z())
                    c(true);

                ipw61e6 message = new ipw61e6();
                // The wire version is the first field of every message.
                message.e(version);

                byte[] packet;
                switch (version)
                {
                    // v1 and v2c messages are version, community, then PDU.
                    case 0:
                    case 1:
                        message.a(CommunityElement());
                        message.a(Pdu(requestId));
                        message.o();

                        packet = message.h();
                        break;
                    case 3:
                        byte[] salt = null;
                        byte[] digest = null;
                        // Discovery forgets any remote engine ID and time, and sends only the
                        // reportable flag, an all-empty USM block and an empty context name.
                        if (operation == 8)
                        {
                            asc = ipw61ez.p;
                            asu = 0;

                            message.a(HeaderData(messageId, 0x04));
                            message.a(UsmParameters(ipw61ez.p, 0, 0, ipw61ez.p, ipw61ez.p, ipw61ez.p));
                            message.a(DiscoveryScopedPdu(requestId));
                            message.o();

                            packet = message.h();
                        }
                        else
                        {
                            // Operation 9 drops privacy and forgets the engine time, 11 clears all
                            // three flags, and 10 clears reportable.
                            byte flags = MessageFlags();
                            switch (operation)
                            {
                                case 9:
                                    asu = 0;
                                    flags = SetFlag(flags, 0x02, false);
                                    break;
                                case 11:
                                    flags = SetFlag(flags, 0x04, false);
                                    flags = SetFlag(flags, 0x01, false);
                                    flags = SetFlag(flags, 0x02, false);
                                    break;
                                case 10:
                                    flags = SetFlag(flags, 0x04, false);
                                    break;
                            }

                            message.a(HeaderData(messageId, flags));
                            // SecurityParameters must be built before ScopedPdu because it sets
                            // ase.
                            message.a(SecurityParameters());

                            ipw61e6 scopedPdu = ScopedPdu(requestId);
                            // With privacy, the security object is loaded with ase, asj and both
                            // passwords. A random 8-byte salt is used to encrypt the encoded
                            // scoped PDU, and the ciphertext replaces it as an OCTET STRING.
                            if ((flags & 0x02) != 0 && operation != 9)
                            {
                                security.a(ase, asj, asi, ap);
                                salt = new byte[8];
                                random.GetBytes(salt);
                                byte[] encrypted = security.a(scopedPdu.h(), salt);
                                scopedPdu = new ipw61e6();
                                scopedPdu.d(encrypted);
                                scopedPdu.n(0x04);
                            }
                            message.a(scopedPdu);
                            message.o();

                            packet = message.h();

                            // With auth, the salt is first written 14 bytes past the located auth
                            // placeholder, and only then is the digest computed over the whole
                            // packet, so the digest covers the salt. The first 12 digest bytes
                            // then overwrite the placeholder.
                            if ((flags & 0x01) != 0)
                            {
                                ipw61ap locator = new ipw61ap().c(packet);
                                int offset = locator.d(ipw61dk.a4);

                                if (salt != null)
                                {
                                    nsoftware.core.j2cs.ipw61c.a(salt, 0, packet, offset + 14, 8);
                                }

                                security.a(ase, asj, asi, ap);

                                digest = security.d(packet);
                                nsoftware.core.j2cs.ipw61c.a(digest, 0, packet, offset, 12);
                            }
                        }
                        break;
                    // For any other version no message is built, and Send returns without sending.
                    case 2:
                    default:
                        return;
                }

                // Calls the hook with direction 2 for the outgoing packet before base.a sends it;
                // incoming packets use 1.
                a(packet, 2, nsoftware.core.j2cs.ipw61aa.a(bb()), bd());
                base.a(packet);

                // When base.e is non-zero, keeps calling c0 until asp turns true.
                if (base.e != 0)
                {
                    while (!asp)
                    {
                        c0();
                    }
                }

            }
            finally
            {
                // Runs even on failure, so the next operation is not rejected as busy; errors
                // while resetting the port are ignored.
                asm = 0;
                if (portAssigned)
                {
                    try
                    {
                        ag(0);
                    }
                    catch (ipw61cs)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Incoming datagram: ignored when fp is non-null; otherwise the hook sees it with
        /// direction 1, and receiver then takes and handles it.
        /// </summary>
        public override void h(byte[] packet, nsoftware.core.j2cs.ipw61aa host, int port)
        {
            if (fp != null)
                return;

            a(packet, 1, host, port);
            receiver.a(packet, host, port);
            receiver.h();
        }

        /// <summary>
        /// Parses the text form of value as a long; a FormatException is rethrown wrapped in an
        /// ipw61cs.
        /// </summary>
        private static long ParseLong(byte[] value)
        {
            try
            {
                return long.Parse(nsoftware.core.j2cs.ipw61aa.a(ipw61em.a(value)));
            }
            catch (FormatException ex)
            {
                throw new ipw61cs(ex);
            }
        }

        /// <summary>
        /// Encodes each of the first asq objects as its OID plus a value shaped by its type tag;
        /// for example, type 0x02 with the text 42 becomes INTEGER 42.
        /// </summary>
        private ipw61e6 VarBindList()
        {
            ipw61e6 list = new ipw61e6();
            for (int index = 0; index < asq; index++)
            {
                ipw61e6 varBind = new ipw61e6();
                varBind.b(asr[index]);
                int type = ass[index];
                byte[] value = ast[index];

                switch (type)
                {
                    // 0x80 to 0x82 are the SNMPv2 exception values noSuchObject, noSuchInstance
                    // and endOfMibView. They are written as the tag followed by a zero byte, and
                    // the stored value is ignored.
                    case 0x80:
                    case 0x81:
                    case 0x82:
                        {
                            byte[] exception = new byte[2];
                            exception[0] = (byte)type;
                            varBind.d(exception);
                            break;
                        }
                    case 0x02:
                        varBind.b((int)ParseLong(value), type);
                        break;
                    case 0x04:
                        varBind.c(value, type);
                        break;
                    case 0x06:
                        varBind.a(ipw61em.a(value), type);
                        break;
                    // These types go through an int cast, so the text 4294967295 becomes -1,
                    // keeping the same 32 bits.
                    case 0x41:
                    case 0x42:
                    case 0x43:
                    case 0x47:
                        varBind.a((int)ParseLong(value), type);
                        break;
                    // Counter64 keeps the full long.
                    case 0x46:
                        varBind.a(ParseLong(value), type);
                        break;
                    // IpAddress (0x40) is written from its text form.
                    case 0x40:
                        varBind.b(ipw61em.a(value), type);
                        break;
                    case 0x05:
                        varBind.c(type);
                        break;
                    // Any other type writes the stored bytes under that tag.
                    default:
                        varBind.b(value, type);
                        break;
                }
                varBind.o();
                list.d(varBind.h());
            }

            list.o();
            ipw61e6 result = list;
            return result;
        }

        internal void aq()
        {
            nsoftware.core.j2cs.ipw61q.a(((ipw61ez)this).ah); 
        }

        /// <summary>
        /// Hook called with direction 2 for sent packets and 1 for received ones; it is empty here.
        /// </summary>
        public virtual void a(byte[] packet, int direction, nsoftware.core.j2cs.ipw61aa host, int port)
        {
        }

        /// <summary>
        /// Empty virtual hooks taking an ipw61cv; this class gives them no behavior, so overriding
        /// classes decide what happens.
        /// </summary>
        public virtual void d(ipw61cv message)
        {
        }

        public virtual void g(ipw61cv message)
        {
        }

        public virtual void h(ipw61cv message)
        {
        }

        public virtual void b(ipw61cv message)
        {
        }

        public virtual void c(ipw61cv message)
        {
        }

        public virtual void e(ipw61cv message)
        {
        }

        public virtual void f(ipw61cv message)
        {
        }

        /// <summary>
        /// Overrides the base g(int, description) with an empty body, so these calls have no effect
        /// on this class.
        /// </summary>
        public override void g(int code, nsoftware.core.j2cs.ipw61aa description)
        {
        }

        public virtual void i(ipw61cv message)
        {
        }

        public virtual void a(ipw61cv message)
        {
        }

        public virtual void b(ipw61cv message, bool[] flags)
        {
        }

        public virtual void c(ipw61cv message, bool[] flags)
        {
        }

        public virtual void e(ipw61cv message, bool[] flags)
        {
        }

        public virtual void a(ipw61cv message, bool[] flags)
        {
        }

        public virtual void d(ipw61cv message, bool[] flags)
        {
        }

        public virtual void a(nsoftware.core.j2cs.ipw61aa name, int count, nsoftware.core.j2cs.ipw61aa[] values)
        {
        }
    }
}
