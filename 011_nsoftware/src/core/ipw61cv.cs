/*
 * Handles one received SNMP packet from start to finish. a(packet, host, port) resets the
 * per-packet state, and h() then runs the checks in a fixed order: g parses the message wrapper
 * and the SNMPv3 header, c reads the PDU and its bindings, f enforces the role, d matches a
 * pending request, j checks the engine ID and time window, and l checks authentication. k always
 * runs last and hands the results to the owning t. Failures caught in h are kept in at, while v
 * records which SNMPv3 discovery case applies, and k chooses its branch from both.
 */
using System;

using nsoftware.core.j2cs;
using nsoftware;

namespace nsoftware.core {
internal class ipw61cv {

   /// <summary>
   /// Wire values of the version field read in g; i() maps them to 1, 2 and 3.
   /// </summary>
   private const int VERSION_1  = 0;
   private const int VERSION_2C = 1;
   private const int VERSION_3  = 3;

   /// <summary>
   /// PDU tags, compared with ak, which c sets from x.w().
   /// </summary>
   private const int PDU_GET         = 160;
   private const int PDU_GET_NEXT    = 161;
   private const int PDU_RESPONSE    = 162;
   private const int PDU_SET         = 163;
   private const int PDU_TRAP        = 164;
   private const int PDU_GET_BULK    = 165;
   private const int PDU_INFORM      = 166;
   private const int PDU_SNMPV2_TRAP = 167;
   private const int PDU_REPORT      = 168;

   /// <summary>
   /// Value type tags stored per binding in ao; a(ipw61e6) chooses each value's conversion by
   /// these.
   /// </summary>
   private const int TYPE_INTEGER          = 2;
   private const int TYPE_BIT_STRING       = 3;
   private const int TYPE_OCTET_STRING     = 4;
   private const int TYPE_NULL             = 5;
   private const int TYPE_OBJECT_ID        = 6;
   private const int TYPE_IP_ADDRESS       = 64;
   private const int TYPE_COUNTER32        = 65;
   private const int TYPE_GAUGE32          = 66;
   private const int TYPE_TIMETICKS        = 67;
   private const int TYPE_OPAQUE           = 68;
   private const int TYPE_NSAP_ADDRESS     = 69;
   private const int TYPE_COUNTER64        = 70;
   private const int TYPE_UNSIGNED32       = 71;
   private const int TYPE_NO_SUCH_OBJECT   = 128;
   private const int TYPE_NO_SUCH_INSTANCE = 129;
   private const int TYPE_END_OF_MIB_VIEW  = 130;

   /// <summary>
   /// Compared with t.role in f; ROLE_ANY skips the check.
   /// </summary>
   private const int ROLE_ANY     = 0;
   private const int ROLE_MANAGER = 1;
   private const int ROLE_AGENT   = 2;

   /// <summary>
   /// aq is created here and linked back to t through aq.i; it survives across packets, while
   /// a(packet, ...) resets the rest.
   /// </summary>
   internal ipw61cv(ipw61b1 t) {
      this.t = t;
      aq = new ipw61ak();
      aq.i = t;
   }

   /// <summary>
   /// Must run before h: it sets w, which g parses, and stores u, asz and ata, which l and k read.
   /// New an, ao and ap arrays are made for each packet because k hands these same array references
   /// to t, so reusing them would overwrite what t holds for the previous packet.
   /// </summary>
   internal void a(byte[] packet, j2cs.ipw61aa remoteHost, int remotePort) {
      this.u = packet;
      this.asz = remoteHost;
      this.ata = remotePort;

      atb = 0;
      atc = 0;
      atd = 0;
      ate = 0;
      atf = asx;
      atg = 0;
      ath = asx;
      m = asy;
      n = asx;
      o = asx;
      p = asx;
      q = 1;
      r = asx;
      s = asx;
      v = 0;
      w = new ipw61e6(packet);
      x = null;
      y = null;
      z = 0;
      aa = -1;
      ab = -1;
      ac = j2cs.ipw61aa.a("");
      ad = j2cs.ipw61aa.a("");
      ae = j2cs.ipw61aa.a("");
      af = 0;
      ag = 0;
      ah = 0;
      ai = 0;
      aj = 0;
      ak = 0;
      al = 0;
      am = 0;
      an = new j2cs.ipw61aa[256];
      ao = new int[256];
      ap = new byte[256][];
      ar = 0;
      @as = null;
      at = null;
   }

   /// <summary>
   /// Turns the wire code in al into the plain version number, so al = 1 (VERSION_2C) gives 2; an
   /// unknown code gives 0.
   /// </summary>
   public int i() {
      int ret;

      switch (al) {
         case VERSION_1:
            ret = 1;
            break;
         case VERSION_2C:
            ret = 2;
            break;
         case VERSION_3:
            ret = 3;
            break;
         default:
            ret = 0;
            break;
      }

      return ret;
   }

   /// <summary>
   /// For SNMPv1 the trap OID is built from the trap fields read in c. When the c check of ad
   /// passes, the result is ad, a dot and af + 1, so ad = 1.3.6.1.6.3.1.1.5 with af = 2 gives
   /// 1.3.6.1.6.3.1.1.5.3. Otherwise it is ad, a dot, af, a dot and ag.
   /// </summary>
   public j2cs.ipw61aa b() {
      if (al == VERSION_1) {
         if (ad.c("1.3.6.1.6.3.1.1.5")) {
            return j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(ad, j2cs.ipw61aa.a("."))) + (af + 1));
         } else {
            return j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(ad, j2cs.ipw61aa.a("."))) + af + "." + ag);
         }
      }

      // Versions 2c and 3 carry the trap OID as the value of the snmpTrapOID.0 binding.
      byte[] valueBytes = this.a(j2cs.ipw61aa.a("1.3.6.1.6.3.1.1.4.1.0"));
      return ipw61em.c(valueBytes);
   }

   /// <summary>
   /// SNMPv1 uses the trap time stamp ah; other versions read the sysUpTime.0 binding, which is the
   /// empty array when absent.
   /// </summary>
   public int e() {
      if (al == VERSION_1) {
         return ah;
      }

      byte[] valueBytes = this.a(j2cs.ipw61aa.a("1.3.6.1.2.1.1.3.0"));
      return ipw61em.e(valueBytes, 0, valueBytes.Length);
   }

   /// <summary>
   /// Linear search over the first am bindings, where the first matching name wins; a miss returns
   /// the shared empty array asx, not null.
   /// </summary>
   private byte[] a(j2cs.ipw61aa oid) {
      for (int k = 0; k < am; k++) {
         if (an[k].c(j2cs.ipw61aa.a(oid))) {
            return ap[k];
         }
      }
      return asx;
   }

   /// <summary>
   /// Parses the outer message and leaves x at the PDU for c. A 447 failure from w.t() becomes 317
   /// with t.a6() in the text; any other failure propagates unchanged.
   /// </summary>
   internal void g() {

      try {
         w.t();
      }
      catch (ipw61bl x) {
         if (x.g == 447) {
            throw new SnmpException(317, j2cs.ipw61aa.a("Buffer size (" + t.a6() + ") might be too small."));
         } else {
            throw x;
         }
      }

      // Element 0 is the version; VERSION_2C shares the v1 layout of version, community and PDU.
      al = w.h(0);

      switch (al) {
         case VERSION_1:
         case VERSION_2C:

            ac = ipw61em.a(w.l(1));
            x = w.m(2);
            break;

         case VERSION_3:

            // Header data in element 1 holds the message ID, the maximum size, the first byte of
            // the flags and the security model. Flag bits 1, 2 and 4 (authentication, privacy,
            // reportable) are tested in j, l, h and k.
            ipw61e6 vm = w.m(1);
            atb = vm.h(0);
            atc = vm.h(1);
            ate = vm.l(2)[0];
            atd = vm.h(3);

            // Only security model 3 is handled; the parameters below are read in that layout.
            if (atd != 3) {
               throw new SnmpException(316, j2cs.ipw61aa.a("Security model used in incoming packed is not supported."));
            }

            // Element 2 is an octet string containing its own encoding, so it is wrapped and
            // parsed separately.
            ipw61e6 sp = new ipw61e6(w.l(2));
            sp.t();
            atf = sp.l(0);
            // Boots go in the high 32 bits and time in the low 32, so boots 2 and time 100 give 2
            // * 4294967296 + 100 = 8589934692; the mask keeps a negative int time from subtracting
            // from the boots part.
            atg = (((long)sp.h(1)) << 32) + (sp.h(2) & 0xFFFFFFFFL);
            ath = sp.l(3);
            m = ipw61em.c(ath);
            n = sp.l(4);
            o = sp.l(5);

            // With an empty user name this step is skipped, and l then lets a signed message
            // through only when v is 1 and the PDU is GET or REPORT.
            if (ath.Length != 0) {
               t.a(this);
               aq.a(atf, q, r, s);
            }

            // a() sets @as to the scoped PDU, passing it through aq.c first when privacy
            // parameters are present.
            a();

            // The scoped PDU holds the context engine ID, the context name and then the PDU
            // itself.
            p = @as.l(0);
            byte[] contextName = @as.l(1);
            x = @as.m(2);
            break;

         default:
            throw new SnmpException(305, j2cs.ipw61aa.a("Unsupported SNMP version (" + al + ")."));
      }
   }

   /// <summary>
   /// Needs x from g. It reads the fields for each PDU type into z, aa, ab, ai, aj or the v1 trap
   /// fields, then parses the bindings in y. An unknown tag fails with 306 before any binding is
   /// read, though ak is already set.
   /// </summary>
   internal void c() {

      ak = x.w();

      switch (ak) {
         case PDU_RESPONSE:
         case PDU_REPORT:

            // Response and report carry the error status and error index after the request ID.
            aa = x.h(1);
            ab = x.h(2);

            z = x.h(0);
            y = x.m(3);

            break;

         case PDU_GET:
         case PDU_GET_NEXT:
         case PDU_SET:
         case PDU_INFORM:

            z = x.h(0);
            y = x.m(3);

            break;

         case PDU_GET_BULK:

            z = x.h(0);
            // GetBulk uses those two slots for non-repeaters (ai) and max-repetitions (aj).
            ai = x.h(1);
            aj = x.h(2);
            y = x.m(3);

            break;

         case PDU_TRAP:
         case PDU_SNMPV2_TRAP:

            // An SNMPv1 trap has no request ID, so z is -1. Its bindings sit at element 5, after
            // enterprise, agent address, generic trap, specific trap and time stamp.
            if (al == VERSION_1) {
               z = -1;
               ad = x.f(0);
               ae = x.b(1);
               af = x.h(2);
               ag = x.h(3);
               ah = x.h(4);
               y = x.m(5);
            } else {
               z = x.h(0);
               y = x.m(3);
            }

            break;

         default:
            throw new SnmpException(306, j2cs.ipw61aa.a("Unknown PDU type."));
      }

      a(y);
   }

   /// <summary>
   /// Fills an, ao and ap from the binding list and leaves the count in am. The end of the list
   /// shows up as an ipw61cs with code 447 from p.m, which ends the loop; any other error
   /// propagates. At most asw (256) bindings are read, so a longer list is cut there without error.
   /// </summary>
   internal void a(ipw61e6 p) {
      am = 0;

      for (; am < 256; am++) {

         ipw61e6 v;
         try {
            v = p.m(am);
         }
         catch (ipw61cs x) {
            if (x.c() == 447) {
               break;
            }
            throw x;
         }

         an[am] = v.f(0);
         int vf = v.a(1);
         ao[am] = vf;

         // Each value is stored as bytes. The three exception types become fixed error texts,
         // numbers become decimal text through ToString (INTEGER -5 becomes "-5"), OIDs and IP
         // addresses go through ipw61em.c, NULL becomes the empty array, and the rest stay raw.
         switch (vf) {
            case TYPE_NO_SUCH_OBJECT:
               ap[am] = ipw61em.b(j2cs.ipw61aa.a("Error: noSuchObject"));
               continue;
            case TYPE_NO_SUCH_INSTANCE:
               ap[am] = ipw61em.b(j2cs.ipw61aa.a("Error: noSuchInstance"));
               continue;
            case TYPE_END_OF_MIB_VIEW:
               ap[am] = ipw61em.b(j2cs.ipw61aa.a("Error: endOfMibView"));
               continue;
            case TYPE_INTEGER:
               ap[am] = a(v.h(1));
               continue;
            case TYPE_OCTET_STRING:
               ap[am] = v.l(1);
               continue;
            case TYPE_OBJECT_ID:
               ap[am] = ipw61em.c(v.f(1));
               continue;
            case TYPE_COUNTER32:
            case TYPE_GAUGE32:
            case TYPE_TIMETICKS:
            case TYPE_UNSIGNED32:
               ap[am] = a(v.k(1));
               continue;
            case TYPE_COUNTER64:
               ap[am] = a(v.j(1));
               continue;
            case TYPE_IP_ADDRESS:
               // Any failure converting an IP address value becomes SnmpException 303.
               try {
                  ap[am] = ipw61em.c(v.b(1));
               }
               catch (Exception) {
                  throw new SnmpException(303);
               }
               continue;
            case TYPE_NULL:
               ap[am] = asx;
               continue;
            case TYPE_BIT_STRING:
            case TYPE_OPAQUE:
            case TYPE_NSAP_ADDRESS:
            default:
               ap[am] = v.l(1);
               continue;
         }
      }
   }

   /// <summary>
   /// Capacity of an, ao and ap.
   /// </summary>
   private const int asw = 256;

   /// <summary>
   /// With privacy parameters o present, s must be nonempty (else 314) and the result of aq.c on
   /// element 3 must parse (else 313); without them, element 3 is used as is. The error is thrown
   /// after the branch as an ipw61cs.
   /// </summary>
   private void a() {
      int errorCode = 0;

      if (o.Length != 0) {
         if (s.Length != 0) {
            @as = new ipw61e6(aq.c(w.l(3), o));

            try {
               @as.t();
            }
            catch (ipw61cs) {
               errorCode = 313;
            }
         } else {
            errorCode = 314;
         }
      } else {
         @as = w.m(3);
      }

      if (errorCode != 0) {
         throw new ipw61cs(errorCode);
      }
   }

   /// <summary>
   /// Rejects with 319 any PDU type the role may not receive. A manager accepts responses, both
   /// trap kinds, informs and reports; an agent accepts get, get-next, set, get-bulk and reports,
   /// so an inform reaching an agent fails here.
   /// </summary>
   internal void f() {
      if (t.role == ROLE_ANY) {
         return;
      }

      if ((t.role == ROLE_MANAGER && (ak == PDU_RESPONSE || ak == PDU_TRAP || ak == PDU_INFORM || ak == PDU_SNMPV2_TRAP || ak == PDU_REPORT)) || (t.role == ROLE_AGENT && (ak == PDU_GET || ak == PDU_GET_NEXT || ak == PDU_SET || ak == PDU_GET_BULK || ak == PDU_REPORT))) {
         return;
      }

      throw new SnmpException(319, j2cs.ipw61aa.a("Operation not permited in curent role."));
   }

   /// <summary>
   /// Runs for SNMPv3 only, needs ak from c, and must precede l, which reads v. Responses, reports
   /// and traps are checked against t.asc and t.asu; requests and informs are checked against t.asd
   /// and t.asv. v becomes 1 when the packet's engine ID is empty or fails ipw61ap.a, and 2 when an
   /// authenticated packet falls outside the time window.
   /// </summary>
   internal void j() {

      if (al != VERSION_3) {
         return;
      }

      long timeOffset   = 0;
      byte[] engineId   = asx;

      switch (ak) {
         case PDU_RESPONSE:
         case PDU_REPORT:

            engineId = t.asc;
            timeOffset = t.asu;
            break;

         case PDU_TRAP:
         case PDU_SNMPV2_TRAP:

            engineId = t.asc;
            timeOffset = t.asu;
            break;

         case PDU_GET:
         case PDU_GET_NEXT:
         case PDU_SET:
         case PDU_GET_BULK:
         case PDU_INFORM:

            engineId = t.asd;
            timeOffset  = t.asv;
            break;

      }

      if (atf.Length == 0 || !ipw61ap.a(engineId, atf)) {
         v = 1;
      } else if (!((ate & 1) == 0)) {

         long engineTime = nsoftware.core.j2cs.ipw61c.a() / 1000 + timeOffset;

         // atg == 0 also counts as outside the window. With timeWindow 150 and engineTime 1000,
         // atg 800 fails (800 + 150 < 1000), while atg 900 passes both bounds.
         if (atg + t.timeWindow < engineTime || engineTime + t.timeWindow < atg || atg == 0) {
            v = 2;
         } else if (engineId == t.asc) {
            t.asu = engineTime - nsoftware.core.j2cs.ipw61c.a() / 1000;

            if (t.asu == 0) {
               t.asu++;
            }
         }
      }
   }

   internal void a(j2cs.ipw61aa remoteHost, int remotePort) {
      if (!t.bf() && t.asm == 0) {
         return;
      }

      bool matches = remoteHost.c(t.a9()) && remotePort == t.bd();

      if (al == VERSION_3) {
         matches &= (ath.Length == 0) || (t.ash.Length == 0) || ipw61ap.a(ath, t.ash);
         matches &= (t.asc.Length == 0) || ipw61ap.a(atf, t.asc);
      }
   }

   /// <summary>
   /// Applies only when t.asm is nonzero and the PDU is not a trap. The SNMPv3 message ID must
   /// equal t.aso and the request ID must equal t.asn, else 320. t.asp is set only after both pass,
   /// and the catch in h checks it before forwarding errors to ipw61b7.g.
   /// </summary>
   internal void d() {
      if (t.asm == 0 || (ak == PDU_SNMPV2_TRAP || ak == PDU_TRAP)) {
         return;
      }

      if (al == VERSION_3 && atb != t.aso) {
         throw new SnmpException(320);
      }

      if (z != t.asn) {
         throw new SnmpException(320);
      }

      t.asp = true;
      t.aq();
   }

   /// <summary>
   /// Runs for SNMPv3 only, after j. The authentication flag and the local credentials must agree
   /// (else 321 or 309), and a signed packet must carry n (else 310). A signed packet with an empty
   /// user name passes only when v is 1 and the PDU is GET or REPORT; otherwise it fails with 308.
   /// </summary>
   internal void l() {
      if (al != VERSION_3) {
         return;
      }

      bool rr = !((ate & 1) == 0);

      if (!rr && (r.Length > 0)) {
         throw new SnmpException(321, j2cs.ipw61aa.a("An authenticated message was expected, but the received message is not signed."));
      }

      if (rr && r.Length == 0) {
         throw new SnmpException(309, j2cs.ipw61aa.a("User authentication failed (incoming packet claims to be signed but local user credentials do not provide an authentication password)."));
      }

      if (rr && n.Length == 0) {
         throw new SnmpException(310, j2cs.ipw61aa.a("User authentication failed (incoming packet claims to be signed but it is missing the signature)."));
      }

      if (rr && ath.Length == 0) {
         if ((v == 1) && ((ak == PDU_REPORT) || (ak == PDU_GET))) {
            return;
         }

         throw new SnmpException(308, j2cs.ipw61aa.a("User authentication failed (signature of incoming packet could not be verified with the local user credentials)."));

      } else if (rr) {

         // The signature offset is found in the raw packet u by searching for n. ipw61c.a then
         // receives ipw61dk.a4, u, that offset and length 12 before aq.b checks u against n.
         int signatureOffset = new ipw61ap().a(u).d(n);
         nsoftware.core.j2cs.ipw61c.a(ipw61dk.a4, 0, u, signatureOffset, 12);

         if (!aq.b(u, n)) {
            throw new SnmpException(308, j2cs.ipw61aa.a("User authentication failed (signature of incoming packet could not be verified with the local user credentials)."));
         }

         // On success ar holds bit 1 for authenticated plus bit 2 when the privacy flag is set, so
         // flags 3 give ar = 3.
         q   = aq.f;
         ar  = 1;

         if (((ate & 2) != 0)) {
            ar |= 2;
         }

      }
   }

   /// <summary>
   /// Called by h even after a failure. For v of 3, 1 or 2, only GET or REPORT are handled and
   /// anything else goes to ipw61dr.a with 320 before returning. Otherwise the bindings and error
   /// fields are published to t and the handler for the PDU type is called. A nonzero st3rslt then
   /// sends this packet's header and user fields to t, followed by t.v(st3rslt).
   /// </summary>
   internal void k() {

      int st3rslt = 0;

      switch (v) {
         case 3:

            if (ak == PDU_GET) {

               // The one-element array lets the call on t change the flag, which starts from the
               // reportable bit. a((ipw61cs)null) then clears the recorded error so the at check
               // below does not fire.
               bool[] res31 = {!((ate & 4) == 0)};
               t.b(this, res31);

               a((ipw61cs)null);

               if (res31[0]) {
                  st3rslt = 11;
               }
            } else {
               ((ipw61dr)t).a(320, j2cs.ipw61aa.a("Malformed packet. Ignored."));
               return;
            }

            break;

         case 1:

            if (ak == PDU_GET) {

               bool[] res1 = {!((ate & 4) == 0)};
               t.c(this, res1);

               a((ipw61cs)null);

               if (res1[0]) {
                  st3rslt = 10;
               }

            } else if (ak == PDU_REPORT) {

               // Here the flag starts true when t.asm is 8; if it stays true, the packet's engine
               // ID atf becomes t.asc.
               bool[] res1 = { t.asm == 8 };
               t.e(this, res1);

               a((ipw61cs)null);

               if (res1[0]) {
                  t.asc = atf;
               } 

            } else {
               ((ipw61dr)t).a(320, j2cs.ipw61aa.a("Invalid or unknown EngineId in packet. Packet ignored."));
               return;
            }

            break;

         case 2:

            if (ak == PDU_GET) {

               bool[] res5 = {!((ate & 4) == 0)};
               t.a(this, res5);

               a((ipw61cs)null);

               if (res5[0]) {
                  st3rslt = 10;
               } 

            } else if (ak == PDU_REPORT) {

               bool[] res2 = { t.asm == 9 };
               t.d(this, res2);

               a((ipw61cs)null);

               if (res2[0]) {
                  // Sets the offset so that ipw61c.a() / 1000 plus t.asu equals atg, the way j
                  // computes engineTime; a result of 0 is bumped to 1.
                  t.asu = atg - nsoftware.core.j2cs.ipw61c.a() / 1000;

                  if (t.asu == 0) {
                     t.asu++;
                  }
               }
            } else {
               ((ipw61dr)t).a(320, j2cs.ipw61aa.a("Invalid packet timing paramters. Packet ignored."));
               return;
            }

            break;

         default:

            // These are the same array references, which is why a(packet, ...) allocates new ones
            // for the next packet.
            t.asq = am;
            t.asr = an;
            t.ass = ao;
            t.ast = ap;
            t.arp = ab;
            t.arq = aa;

            switch (ak) {

               case PDU_GET:

                  t.b(this);
                  st3rslt = 4;
                  break;

               case PDU_GET_NEXT:

                  t.h(this);
                  st3rslt = 4;
                  break;

               case PDU_RESPONSE:

                  t.c(this);
                  break;

               case PDU_INFORM:

                  t.d(this);
                  break;

               case PDU_SET:

                  t.e(this);
                  st3rslt = 4;
                  break;

               case PDU_GET_BULK:

                  t.g(this);
                  st3rslt = 4;
                  break;

               case PDU_TRAP:
               case PDU_SNMPV2_TRAP:

                  t.f(this);
                  break;

               case PDU_REPORT:

                  t.i(this);
                  break;

               default:

                  aa = -1;
                  break;
            }

            break;
      }

      // An error still kept in at, one that no branch cleared, is passed to t.b with a fresh flag.
      if (at != null) {
         t.b(this, new bool[1]);
      }

      // Skipped unless a branch set st3rslt; a failure in these calls goes to ipw61dr.a with its
      // code and text.
      if (st3rslt != 0) {

         try {
            t.ad(i());
            t.j(atb);
            t.m(z);
            t.c(ath);
            t.q(q);
            t.d(r);
            t.f(s);
            // Host and port are passed only when t.bf() is false.
            if (!t.bf()) {
               t.f(asz);
               t.ag(ata);
            }
            t.t(aa);
            t.l(ab);
            t.v(st3rslt);
         }
         catch (ipw61cs x) {
            ((ipw61dr)t).a(x.c(), x.a());
         }
      }
   }

   /// <summary>
   /// Runs the steps in dependency order: g sets x for c, c sets ak for the later checks, and j
   /// sets v before l reads it. An ipw61cs stops the chain, is kept through a(x), and with the
   /// reportable bit set turns v to 3. k runs whenever the error is an ipw61cs or nothing fails.
   /// </summary>
   internal void h() {
      try {
         g();
         a(asz, ata);
         c();
         f();
         d();
         j();
         l();
      }
      catch (ipw61cs x) {

         if (t.asm != 0 && t.asp) {
            ((ipw61b7)t).g(x);
         }

         a(x);

         if ((ate & 4) != 0) {
            v = 3;
         }
      }

      k();
   }

   /// <summary>
   /// Keeps the first error: at changes only when it is null or x is null, so a(e1) then a(e2)
   /// keeps e1, and a(null) clears it.
   /// </summary>
   internal void a(ipw61cs x) {
      if (at == null || x == null) {
         at = x;
      }
   }

   /// <summary>
   /// Shared empty array used as the default for byte fields and lookup misses.
   /// </summary>
   private static byte[] asx = new byte[0];
   private static j2cs.ipw61aa asy = j2cs.ipw61aa.a("");

   /// <summary>
   /// Both overloads render the number as decimal text with ToString and pass it through ipw61em.c.
   /// </summary>
   private static byte[] a(ulong number) {
      byte[] v = ipw61em.c(j2cs.ipw61aa.a(number.ToString()));
      return v;
   }

   private static byte[] a(long number) {
      byte[] v = ipw61em.c(j2cs.ipw61aa.a(number.ToString()));
      return v;
   }

   internal j2cs.ipw61aa m      = asy;
   internal byte[]  n      = asx;
   internal byte[]  o      = asx;
   internal byte[]  p      = asx;
   internal int     q      = 1;
   internal byte[]  r      = asx;
   internal byte[]  s      = asx;
   internal j2cs.ipw61aa asz;
   internal int     ata;
   internal int     atb    = 0;
   internal int     atc    = 0;
   internal int     atd    = 0;
   internal int     ate    = 0;
   internal byte[]  atf    = asx;
   internal long    atg    = 0;
   internal byte[]  ath    = asx;
   internal ipw61b1 t;
   internal byte[]  u;
   /// <summary>
   /// Discovery state: 0 normal, 1 engine ID mismatch, 2 outside the time window, 3 reportable
   /// error.
   /// </summary>
   internal int     v      = 0;
   internal ipw61e6 w;
   internal ipw61e6 x;
   internal ipw61e6 y;
   internal int     z      = 0;
   internal int     aa     = -1;
   internal int     ab     = -1;
   internal j2cs.ipw61aa ac     = j2cs.ipw61aa.a("");
   internal j2cs.ipw61aa ad     = j2cs.ipw61aa.a("");
   internal j2cs.ipw61aa ae     = j2cs.ipw61aa.a("");
   internal int     af     = 0;
   internal int     ag     = 0;
   internal int     ah     = 0;
   internal int     ai     = 0;
   internal int     aj     = 0;
   internal int     ak     = 0;
   internal int     al     = 0;
   internal int     am     = 0;
   /// <summary>
   /// Parallel binding arrays by index (name, type tag, value bytes); only the first am entries are
   /// valid.
   /// </summary>
   internal j2cs.ipw61aa[] an   = new j2cs.ipw61aa[asw];
   internal int[]   ao     = new int[asw];
   internal byte[][] ap    = new byte[asw][];
   /// <summary>
   /// Bits set by l: 1 authenticated, 2 privacy flag.
   /// </summary>
   internal int     ar     = 0;
   internal ipw61es aq;
   internal ipw61e6 @as;
   /// <summary>
   /// First error recorded by a(ipw61cs); null when none.
   /// </summary>
   internal ipw61cs at = null;
}

} 
