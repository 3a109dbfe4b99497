/*
 * Builds DNS query packets, sends them through the base class, and turns the reply into per-record
 * tables that are read back by one-based index. b(name) encodes a single-question query from
 * queryType and recursionDesired and waits, under the lock on ah, until h has handled a reply and
 * set resultMessage. h decodes the header, skips the question section, and for each resource
 * record stores its type, TTL, name offset and data offset, keeping the raw reply in response. The
 * accessors map an index through ToArrayIndex according to recordSource, and a(index, field) walks
 * a record's data in wire order to format one field as text bytes. Results and errors go to the
 * owning ipw61bp when the constructor was given one.
 */
namespace nsoftware.core {
using nsoftware.core.j2cs;

/// <summary>
/// Holds the query settings and the last parsed reply; the per-record arrays are overwritten by
/// each reply handled in h.
/// </summary>
internal class ipw61dn : ipw61p {
  /// <summary>
  /// qj doubles as zero and as the empty-slot marker in the record tables; qk to qo are the codes
  /// thrown for a bad record index, a bad field index, a bad record source, an unknown record type
  /// and a missing DNS server.
  /// </summary>
  protected internal const int qj = 0;
  protected internal const int qk = 220;
  protected internal const int ql = 221;
  protected internal const int qm = 222;
  protected internal const int qn = 223;
  protected internal const int qo = 224;

  /// <summary>
  /// Record type codes as carried in the DNS TYPE field; only types listed here can be split into
  /// fields by a(index, field).
  /// </summary>
  private const int TypeA = 1;
  private const int TypeNs = 2;
  private const int TypeMd = 3;
  private const int TypeMf = 4;
  private const int TypeCname = 5;
  private const int TypeSoa = 6;
  private const int TypeMb = 7;
  private const int TypeMg = 8;
  private const int TypeMr = 9;
  private const int TypeNull = 10;
  private const int TypeWks = 11;
  private const int TypePtr = 12;
  private const int TypeHinfo = 13;
  private const int TypeMinfo = 14;
  private const int TypeMx = 15;
  private const int TypeTxt = 16;
  private const int TypeRp = 17;
  private const int TypeAfsdb = 18;
  private const int TypeX25 = 19;
  private const int TypeIsdn = 20;
  private const int TypeRt = 21;
  private const int TypeAaaa = 28;
  private const int TypeSrv = 33;
  /// <summary>
  /// Bounds the recursion depth in AppendName, which grows by one per label and per followed
  /// pointer, so it is not a byte length.
  /// </summary>
  private const int MaxNameSize = 280;  // max name size.
  /// <summary>
  /// Multiplier for assembling big-endian integers from bytes, and also the capacity of the
  /// per-record arrays.
  /// </summary>
  private const int ByteBase = 256;
  /// <summary>
  /// recordSource values; the first three also index recordCounts, while AllSections does not.
  /// </summary>
  private const int AnswerSection = 0;    // answer section
  private const int AuthoritySection = 1;    // authority section
  private const int AdditionalSection = 2;    // additional section
  private const int AllSections = 3;    // all sections

  /// <summary>
  /// Set only when the constructor receives an ipw61bp; without it, reply data and errors are not
  /// passed anywhere.
  /// </summary>
  private ipw61bp owner;

  /// <summary>
  /// Searched linearly by Code in e, h and k. FieldCount must not exceed the FieldNames length,
  /// because k indexes FieldNames with fieldIndex-1 after checking only against FieldCount.
  /// </summary>
  private DnsRecordType[] recordTypes = new DnsRecordType[] {  // all supported record types.
  new DnsRecordType(TypeA, j2cs.ipw61aa.a("A"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("ADDRESS") }),
  new DnsRecordType(TypeNs, j2cs.ipw61aa.a("NS"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("DNAME") }),
  new DnsRecordType(TypeMd, j2cs.ipw61aa.a("MD"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MADNAME") }),
  new DnsRecordType(TypeMf, j2cs.ipw61aa.a("MF"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MADNAME") }),
  new DnsRecordType(TypeCname, j2cs.ipw61aa.a("CNAME"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("CNAME") }),
  new DnsRecordType(TypeSoa, j2cs.ipw61aa.a("SOA"), 7, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MNAME"),
    j2cs.ipw61aa.a("RNAME"),
    j2cs.ipw61aa.a("SERIAL"),
    j2cs.ipw61aa.a("REFRESH"),
    j2cs.ipw61aa.a("RETRY"),
    j2cs.ipw61aa.a("EXPIRE"),
    j2cs.ipw61aa.a("MINIMUM") }),
  new DnsRecordType(TypeMb, j2cs.ipw61aa.a("MB"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MADNAME") }),
  new DnsRecordType(TypeMg, j2cs.ipw61aa.a("MG"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MGMNAME") }),
  new DnsRecordType(TypeMr, j2cs.ipw61aa.a("MR"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("NEWNAME") }),
  new DnsRecordType(TypeNull, j2cs.ipw61aa.a("NULL"), 0, new j2cs.ipw61aa[] {}),
  new DnsRecordType(TypeWks, j2cs.ipw61aa.a("WKS"), 3, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("ADDRESS"),
    j2cs.ipw61aa.a("PROTOCOL"),
    j2cs.ipw61aa.a("SERVICEMAP") }),
  new DnsRecordType(TypePtr, j2cs.ipw61aa.a("PTR"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("") }),
  new DnsRecordType(TypeHinfo, j2cs.ipw61aa.a("HINFO"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("CPU"),
    j2cs.ipw61aa.a("OS") }),
  new DnsRecordType(TypeMinfo, j2cs.ipw61aa.a("MINFO"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("RMAILBX"),
    j2cs.ipw61aa.a("EMAILBX") }),
  new DnsRecordType(TypeMx, j2cs.ipw61aa.a("MX"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("PREFERENCE"),
    j2cs.ipw61aa.a("EXCHANGE") }),
  new DnsRecordType(TypeTxt, j2cs.ipw61aa.a("TXT"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("TXT") }),
  new DnsRecordType(TypeRp, j2cs.ipw61aa.a("RP"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("MBOXDNAME"),
    j2cs.ipw61aa.a("") }),
  new DnsRecordType(TypeAfsdb, j2cs.ipw61aa.a("AFSDB"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("SUBTYPE"),
    j2cs.ipw61aa.a("HOSTNAME") }),
  new DnsRecordType(TypeX25, j2cs.ipw61aa.a("X25"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("PSDNADDRESS") }),
  new DnsRecordType(TypeIsdn, j2cs.ipw61aa.a("ISDN"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("ISDNADDRESS") }),
  new DnsRecordType(TypeRt, j2cs.ipw61aa.a("RT"), 2, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("PREFERENCE"),
    j2cs.ipw61aa.a("INTERMEDIATE") }),
  new DnsRecordType(TypeAaaa, j2cs.ipw61aa.a("AAAA"), 1, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("ADDRESS") }),
  new DnsRecordType(TypeSrv, j2cs.ipw61aa.a("SRV"), 4, new j2cs.ipw61aa[] {
    j2cs.ipw61aa.a("PRIORITY"),
    j2cs.ipw61aa.a("WEIGHT"),
    j2cs.ipw61aa.a("PORT"),
    j2cs.ipw61aa.a("TARGET") })

  };

  private j2cs.ipw61aa queryName = ipw61ez.r;
  private int queryType = TypeA;                // query type, A by default
  private bool recursionDesired = true;              // recursion desired
  /// <summary>
  /// One-based field selector for b(int) and k. It is not range checked when set; a value of 0
  /// makes b(int) return the whole record data.
  /// </summary>
  private int fieldIndex = 1;                 // record field index
  private int recordSource = AnswerSection;                // record source
  /// <summary>
  /// Records per section, indexed by AnswerSection, AuthoritySection and AdditionalSection, and
  /// filled from the reply header counts.
  /// </summary>
  private int[] recordCounts = new int[3];      // number of records

  private int returnValue = 0;                 // return value of the query
  private j2cs.ipw61aa resultMessage = ipw61ez.r;            // message text of the query
  /// <summary>
  /// Keeps the raw reply bytes. The offsets in recordNameOffsets and recordDataOffsets point into
  /// it, so names can be re-read later with compression pointers resolved against the whole
  /// message.
  /// </summary>
  private ipw61ap response = new ipw61ap();        // response message packet
  private ipw61ap nameBuffer = new ipw61ap();        // used to parse domain names
  private ipw61ap fieldBuffer = new ipw61ap();        // used to create record output

  /// <summary>
  /// Parallel arrays indexed by record position across all sections in reply order (answers, then
  /// authority, then additional), holding at most 256 records; qj marks an unused slot.
  /// </summary>
  private int[] recordTypeCodes = new int[256];    // array of record types
  private int[] recordTtls = new int[256];    // array of record TTLs
  private int[] recordNameOffsets = new int[256];    // array of record name start offset in message
  private int[] recordDataOffsets = new int[256];    // array of record data start offset in message


  /// <summary>
  /// Calls a(true) to set recursionDesired before ResetState. An ipw61cs thrown by base.h(true) is
  /// caught, so construction still completes.
  /// </summary>
  public ipw61dn(object component, object context) : base(component, context) {
    if (component is ipw61bp) {
      owner = (ipw61bp)component; // class pointer to the bribenex dnslook object
    }

    a(true);

    ResetState();

    try {
      base.h(true);
    } catch (ipw61cs) {}
  }

  /// <summary>
  /// Restores the query settings and clears the record tables; queryName and recursionDesired are
  /// left unchanged. In the shown code it is only called from the constructor.
  /// </summary>
  private void ResetState() {
    returnValue   = qj;
    resultMessage = ipw61ez.r;
    fieldIndex    = 1; // one base array
    recordSource  = AnswerSection;
    queryType     = TypeA;

    for (int i = 0; i < ByteBase; i++) {
      recordTypeCodes[i] = qj;           // answer data arrays
      recordTtls[i] = qj;
      recordNameOffsets[i] = qj;
      recordDataOffsets[i] = qj;
    }

    recordCounts[AnswerSection] = qj;            // record counts
    recordCounts[AuthoritySection] = qj;
    recordCounts[AdditionalSection] = qj;
  }

  /// <summary>
  /// Sends one query for name and blocks until a reply has been handled. An empty name calls
  /// base.c(false) and returns without sending, and an empty p() throws qo. The packet follows DNS
  /// wire order: a 12-byte header, the name as length-prefixed labels, then QTYPE and QCLASS.
  /// </summary>
  public void b(j2cs.ipw61aa name) {
    j2cs.ipw61aa message;
    ipw61ap packet;
    int pos, labelStart;
    byte[] nameBytes;
    j2cs.ipw61aa timeoutMessage;

    // Everything below, including the wait for the reply, runs while holding the lock on ah.
    lock (((ipw61ez)this).ah) {
      // Cleared first because the wait loop below ends on a non-empty resultMessage; a message
      // left from the previous query would end that loop at once.
      resultMessage = ipw61ez.r;

      queryName = name;

      if (queryName.d() == 0) {
        base.c(false);
        return;
      }

      if (p().d() == qj) {
        message = j2cs.ipw61aa.a("Could not determine DNS Server address. Please supply in DNSServer property.");
        throw (new ipw61cs(qo, message));
      }

      if (!z()) {
        base.c(true);
      }

      packet = new ipw61ap();

      // qg is written high byte first, as big-endian header fields require, and it is advanced
      // only after the whole packet is built.
      packet.a((byte)((qg & 65280) >> 8)); // ID high
      packet.a((byte)(qg & 255));         // ID low

      // In the third header byte the lowest bit is the recursion-desired flag, so the value 1 sets
      // only that flag and leaves the opcode at a standard query.
      packet.a((byte) (recursionDesired ? 1 : 0));   // recursion

      // Byte 3 is zero, the question count in bytes 4-5 is 1, and the answer, authority and
      // additional counts in bytes 6-11 are zero, which completes the fixed 12-byte header.
      packet.a((byte) 0);               // no undefined/zero fields
      packet.a((byte) 0);
      packet.a((byte) 1);               // 1 field
      packet.a((byte) 0);
      packet.a((byte) 0);               // no auth or additional
      packet.a((byte) 0);
      packet.a((byte) 0);
      packet.a((byte) 0);
      packet.a((byte) 0);


      // Labels are split on '.' (byte 46). With a trailing dot, as in 'a.com.', pos reaches the
      // end when it steps past that dot, so no empty label is written before the root zero.
      pos = 0;
      nameBytes = ipw61em.c(queryName);            // we must have a byte copy of the name

      while (pos < nameBytes.Length) {	 // parse input into label length and labels ('Input.Com' -> 5Input3Com0)

        labelStart = pos;
        while (pos < nameBytes.Length && nameBytes[pos] != 46) {
          pos++; // block dots
        }

        packet.a((byte)(pos - labelStart)); // write label length
        packet.a(nameBytes, labelStart, pos);     // write label string

        if (pos < nameBytes.Length) {
          pos++;                // step past next byte, at the dot
        }
      }

      packet.a((byte) 0);               // root node


      // QTYPE has its high byte fixed at zero, so only queryType values 0-255 are sent as given;
      // every code in recordTypes fits in that range.
      packet.a((byte) 0);               // qtype
      packet.a((byte) queryType);

      packet.a((byte) 0);               // qclass
      packet.a((byte) 1);               // IN

      // Masking with 32767 keeps qg in the range 0-32767; for example, 32767 + 1 wraps to 0.
      qg++; qg &= 32767;
      bv();

      base.a(packet.f());          // send the packet

      if (cy() == 0) {
        return;		          // no query return a 0 resultset.
      }

      // Calls c0() until h has set resultMessage. h does this in its first statement for any
      // reply, including one too short to parse.
      while (resultMessage.d() == 0) {
        c0();
      }

      if (resultMessage.d() == 0) {
        timeoutMessage = j2cs.ipw61aa.a("Timeout.");
        throw (new ipw61cs(201, timeoutMessage)); // return timeout
      }
    }
  }

    /*
     * Convert answer, authority, and additional indexing to
     * byte array references.
     */
  private int ToArrayIndex(int index) {
    // Example: with 2 answers and 3 authority records, authority index 1 maps to 2 + 1 - 1 = 2,
    // and additional index 1 maps to 2 + 3 + 1 - 1 = 5. AllSections treats the arrays as one list,
    // so index 6 there is also slot 5.
    int arrayIndex;

    switch (recordSource) {
      case AnswerSection: arrayIndex = index-1;                 break; // one-base array
      case AuthoritySection: arrayIndex = recordCounts[AnswerSection] + index-1;		    break;
      case AdditionalSection: arrayIndex = recordCounts[AnswerSection] + recordCounts[AuthoritySection] + index-1;  break;
      default:   arrayIndex = index-1;                 break; // all sections, one-base array
    }
    return arrayIndex;
  }

  /// <summary>
  /// When z() is true, base.c(false) is called before the server is changed through base.a(server).
  /// </summary>
  public void a(j2cs.ipw61aa server) {
    if (z()) {
      base.c(false);
    }

    base.a(server);  // change the dns server.
  }

  /// <summary>
  /// Count for the current recordSource; AllSections adds up the three section counts, for example
  /// 2 + 3 + 1 = 6. m(int) uses this as the upper bound for one-based indexes.
  /// </summary>
  public int m() {
    int count = recordSource == AllSections ? recordCounts[AnswerSection] + recordCounts[AuthoritySection] + recordCounts[AdditionalSection] : recordCounts[recordSource];
    return count;
  }

  /// <summary>
  /// Throws qk unless 1 &lt;= index &lt;= m(). Every per-record accessor reaches this check before
  /// ToArrayIndex, so after a reply with no records every index is rejected.
  /// </summary>
  public void m(int index) {
    if (index < 1 || index > m()) {
      j2cs.ipw61aa message = j2cs.ipw61aa.a("Invalid record index (out of range).");
      throw (new ipw61cs(qk, message));
    }
  }

  /// <summary>
  /// Field qj (0) selects the whole record data instead of a single field.
  /// </summary>
  public byte[] g(int index) {
    byte[] record = a(index, qj);
    return record;
  }

  /// <summary>
  /// Any int is accepted here, but the query packet carries only its low byte.
  /// </summary>
  public void f(int type) {
    queryType = type;
  }

  public int k() {
    int type = queryType;
    return type;
  }

  public j2cs.ipw61aa n() {
    j2cs.ipw61aa name = queryName;
    return name;
  }

  public void a(bool recursion) {
    recursionDesired = recursion;
  }

  public bool h() {
    bool recursion = recursionDesired;
    return recursion;
  }

  public int c() {
    int value = returnValue;
    return value;
  }

  public j2cs.ipw61aa a() {
    j2cs.ipw61aa message = resultMessage;
    return message;
  }

  public int l() {
    int index = fieldIndex;
    return index;
  }

  /// <summary>
  /// Not validated here; k returns an empty name, and a(index, field) throws ql when the value is
  /// above the type's field count.
  /// </summary>
  public void l(int index) {
    fieldIndex = index;
  }

  public int j() {
    int source = recordSource;
    return source;
  }

  /// <summary>
  /// Accepts only AnswerSection through AllSections (0-3) and throws qm for anything else. The
  /// setting changes what m() counts and how ToArrayIndex maps indexes.
  /// </summary>
  public void c(int source) {
    j2cs.ipw61aa message;

    if (source < AnswerSection || source > AllSections) {
      message = j2cs.ipw61aa.a("Invalid record source.");
      throw (new ipw61cs(qm, message));
    }

    recordSource = source;
  }

  /// <summary>
  /// Re-reads the owner name from response at the stored offset, following compression pointers. An
  /// offset of qj means the slot was never filled, because real names start after the 12-byte
  /// header.
  /// </summary>
  public j2cs.ipw61aa i(int index) {
    m(index);
    int offset = recordNameOffsets[ToArrayIndex(index)];
    j2cs.ipw61aa name;

    if (offset == qj) {
      name = j2cs.ipw61aa.a("");
    } else {
      nameBuffer.c();
      AppendName(response, offset, nameBuffer);
      name = nameBuffer.d();
    }
    return name;
  }

  public int j(int index) {
    m(index);
    int type = recordTypeCodes[ToArrayIndex(index)];
    return type;
  }

  /// <summary>
  /// TTL in seconds, as assembled from four big-endian bytes in h.
  /// </summary>
  public int d(int index) {
    m(index);
    int ttl = recordTtls[ToArrayIndex(index)];
    return ttl;
  }

  /// <summary>
  /// Number of fields that recordTypes defines for the record's type; it is 0 for type qj and for
  /// types not in the table.
  /// </summary>
  public int e(int index) {
    int type = j(index);
    int i;
    int count;

    if (type == qj) {
      count = qj;
    } else {
      count = qj;

      for (i = 0; i < recordTypes.Length; i++) {
        if (recordTypes[i].Code == type) {
          count = recordTypes[i].FieldCount;
          break;
        }
      }
    }
    return count;
  }

  /// <summary>
  /// Mnemonic from recordTypes, such as 'MX'; it is empty for unknown types.
  /// </summary>
  public j2cs.ipw61aa h(int index) {
    int type = j(index);
    int i;
    j2cs.ipw61aa name;

    if (type == qj) {
      name = j2cs.ipw61aa.a("");
    } else {
      name = j2cs.ipw61aa.a("");

      for (i = 0; i < recordTypes.Length; i++) {
        if (recordTypes[i].Code == type) {
          name = recordTypes[i].Name;
          break;
        }
      }
    }
    return name;
  }

  /// <summary>
  /// Name of field fieldIndex for this record's type, for example 'EXCHANGE' for an MX record when
  /// fieldIndex is 2. The result is empty when fieldIndex is outside 1..FieldCount or the type is
  /// unknown.
  /// </summary>
  public j2cs.ipw61aa k(int index) {
    int type = j(index);
    int i;
    j2cs.ipw61aa name;


    if (type == qj) {
      name = j2cs.ipw61aa.a("");
    } else {
      name = j2cs.ipw61aa.a("");

      for (i = 0; i < recordTypes.Length; i++) {
        if (recordTypes[i].Code == type) {
          if (fieldIndex < 1  || fieldIndex > recordTypes[i].FieldCount) {
            name = j2cs.ipw61aa.a("");
          } else {
            name = recordTypes[i].FieldNames[fieldIndex-1];
          }
          break;
        }
      }
    }
    return name;
  }

  /// <summary>
  /// Formats the field chosen by fieldIndex, read through l().
  /// </summary>
  public byte[] b(int index) {
    byte[] field = a(index, l());
    return field;
  }

  /// <summary>
  /// The stored data offset points at the two-byte RDLENGTH, which is read first, so pos lands on
  /// the record data and dataEnd marks its end. Each case checks field against that type's count,
  /// reads fields in wire order and breaks once the requested one has been produced. Because names
  /// and strings have variable length, pos must pass every earlier field. Name fields go through
  /// ReadName on response, so compression pointers resolve against the whole reply.
  /// </summary>
  public byte[] a(int index, int field) {
    byte[] data = response.f();
    m(index);            // verify that the user given record number is within range.
    int recordIndex = ToArrayIndex(index);   // converts the record index to the offset in the answer array.

    int pos = recordDataOffsets[recordIndex];   // start of the field
    // Big-endian length; for example, the bytes 0x00 0x04 give 0 * 256 + 4 = 4 bytes of data, the
    // size of an A record.
    int dataLength = ((data[pos++] & 255) * ByteBase) + (data[pos++] & 255);   // length of the record data
    int dataEnd = pos + dataLength;
    byte[] colon, doubleColon;

    int end;
    byte mask;
    int port, bit;
    j2cs.ipw61aa message;
    byte[] result;


    if (field == qj) {
      // response.d is given the position just past RDLENGTH.
      result = response.d(pos); // return the full record
    } else {
      fieldBuffer.c();
      switch (recordTypeCodes[recordIndex]) {                                  // depending on the record type...
        case TypeA:                                         // A record, the address.
          // Four bytes are printed as decimal octets joined by '.'; for example, C0 00 02 01 gives
          // 192.0.2.1.
          if (field > 1) ThrowInvalidField(); // throw

          fieldBuffer.c();
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));

          break;
        // Walks the 16 address bytes as eight two-byte groups. A group for which ipw61em.c returns
        // qj leads to '::', ':' or nothing, depending on what has been written so far, so runs of
        // such groups collapse. Other groups go through ipw61em.a and are followed by ':' except
        // at the end. When fieldBuffer.b() is 2 with the last four bytes left, those bytes are
        // written as a dotted quad.
        case TypeAaaa:
          if (field > 1) ThrowInvalidField(); // throw

          colon = ipw61em.c(ipw61ez.v);
          doubleColon = ipw61em.c(j2cs.ipw61aa.a(ipw61ez.v, ipw61ez.v));
          fieldBuffer.c();
          for (end = pos + 16; pos < end; pos += 2) {
            if (pos == end - 4 && fieldBuffer.b() == 2) {  // last group of two
              fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
              fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
              fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));   fieldBuffer.a((byte) 46);
              fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));
              continue;
            }

            if (ipw61em.c(data, pos, 2) == qj) { // empty two
              if (fieldBuffer.b() == qj) {          // order:  begin, middle, end
                fieldBuffer.e(doubleColon);
              } else if (fieldBuffer.b(doubleColon) == fieldBuffer.b()-2) { // if preceeded by ::, do nothing
                continue;
              } else if (fieldBuffer.b(colon) == fieldBuffer.b()-1) {
                fieldBuffer.e(colon);
              } else {
                fieldBuffer.e(doubleColon);
              }
            } else { // one non-empty group
              fieldBuffer.e(ipw61em.a(8, data, pos, 2));

              if (pos < end - 2) {
                fieldBuffer.e(colon);
              }
            }
          }
          break;

        // Wire order is two names followed by five 32-bit numbers. For example, field 3 reads both
        // names only to find where the serial starts.
        case TypeSoa:    // two names.
          if (field > 7) ThrowInvalidField();  // throw
          pos = ReadName(response, pos, fieldBuffer);

          if (field == 1) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);
          if (field == 2) {
            break;
          }

          fieldBuffer.c();              // serial number
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 4))));
          pos += 4;
          if (field == 3) {
            break;
          }

          fieldBuffer.c();              // refresh
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 4))));
          pos += 4;
          if (field == 4) {
            break;
          }

          fieldBuffer.c();              // retry
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 4))));
          pos += 4;
          if (field == 5) {
            break;
          }

          fieldBuffer.c();              // expiration
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 4))));
          pos += 4;
          if (field == 6) {
           break;
          }

          fieldBuffer.c();              // minimum
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 4))));
          pos += 4;


          break;

        // Single-field types whose value is read as one name with ReadName.
        case TypeNs:
        case TypeMd:
        case TypeMf:
        case TypeCname:
        case TypeMb:
        case TypeMg:
        case TypeMr:
        case TypePtr:
        case TypeX25:
        case TypeIsdn:
          if (field > 1) ThrowInvalidField(); // throw
          pos = ReadName(response, pos, fieldBuffer);
          break;

        // Reads one length-prefixed character string. A length byte of 5 takes bytes pos+1 up to
        // pos+6, and only the first string of the record is read.
        case TypeTxt:
          if (field > 1) ThrowInvalidField(); // throw

          fieldBuffer.c();
          fieldBuffer.e(response.b(pos + 1, pos + (data[pos] & 255) + 1));
          pos += (data[pos] & 255)  + 1;
          break;
        // Two length-prefixed strings, CPU then OS; field 2 first skips past the CPU string using
        // its length byte.
        case TypeHinfo:
          if (field > 2) ThrowInvalidField(); // throw

          fieldBuffer.c();
          fieldBuffer.e(response.b(pos + 1, pos + (data[pos] & 255) + 1));
          pos += (data[pos] & 255)  + 1;

          if (field == 1) {
            break;
          }

          fieldBuffer.c();
          fieldBuffer.e(response.b(pos + 1, pos + (data[pos] & 255) + 1));
          pos += (data[pos] & 255)  + 1;
          break;

        // Two names; for field 2, the first name is read only to move pos past it.
        case TypeMinfo:
          if (field > 2) ThrowInvalidField(); // throw
          pos = ReadName(response, pos, fieldBuffer);

          if (field == 1) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);
          break;
        // Same layout and handling as MINFO: two names, and field 2 needs the first one skipped.
        case TypeRp:
          if (field > 2) ThrowInvalidField(); // throw
          pos = ReadName(response, pos, fieldBuffer);

          if (field == 1) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);
          break;
        // A 16-bit number followed by a name; field 1 stops after the number, and field 2 steps 2
        // bytes to reach the name.
        case TypeAfsdb:
        case TypeRt:
          if (field > 2) ThrowInvalidField(); // throw
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 2))));
          pos += 2;
          if (field == 1) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);
          break;
        // Same layout as AFSDB and RT: a 16-bit preference, then the exchange name.
        case TypeMx:
          if (field > 2) ThrowInvalidField(); // throw
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 2))));
          pos += 2;
          if (field == 1) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);
          break;
        // Dotted-quad address, a one-byte protocol number, then a port bitmap running to dataEnd.
        case TypeWks:
          if (field > 3) ThrowInvalidField(); // throw

          fieldBuffer.c();
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));        fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));        fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));        fieldBuffer.a((byte) 46);
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));

          if (field == 1) {
            break;
          }

          fieldBuffer.c();              // protocol #
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + (data[pos++] & 255))));

          if (field == 2) {
            break;
          }

          fieldBuffer.c();              // startport #
          // Bit k, counted from the high bit of the first bitmap byte, stands for port k. For
          // example, a first byte of 0x05 sets bits 5 and 7, giving '5 7', and port advances by 8
          // for every byte.
          mask = 128;
          port = 0;
          for (; pos < data.Length && pos < dataEnd; pos++) {
            for (bit = 0; bit < 8; bit++) { // parse each bit of this field
              if ((data[pos] & (mask >> bit)) != 0) {
                if (fieldBuffer.b() > qj) {
                  fieldBuffer.a((byte) 32); // put spaces between port numbers
                }

                fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + port)));
              }
              port++;
            }
          }

          break;

        // NULL records have no fields, so any field other than qj throws ql.
        case TypeNull:
          ThrowInvalidField();    // throw
          break;


        // Three 16-bit numbers precede the target name, so pos steps 2 bytes per number to reach
        // it.
        case TypeSrv: // params: priority, weight, port, target
          if (field > 4) ThrowInvalidField();  // throw
          fieldBuffer.c();              // priority
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 2))));
          pos += 2;
          if (field == 1) {
            break;
          }

          fieldBuffer.c();              // weight
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 2))));
          pos += 2;
          if (field == 2) {
            break;
          }

          fieldBuffer.c();              // port
          fieldBuffer.e(ipw61em.c(j2cs.ipw61aa.a("" + ipw61em.c(data, pos, 2))));
          pos += 2;
          if (field == 3) {
            break;
          }

          pos = ReadName(response, pos, fieldBuffer);

          break;

        // Types outside this switch throw qn only when a field is requested; field qj still
        // returns the raw data.
        default:  // invalid types.
          message = j2cs.ipw61aa.a("Unknown record type (can't parse fields).");
          throw (new ipw61cs(qn, message));

      }

      result = fieldBuffer.f();
    }
    return result;
  }

  /// <summary>
  /// Throws ql; each case calls it when field exceeds that type's count in recordTypes.
  /// </summary>
  private void ThrowInvalidField() {
    j2cs.ipw61aa message = j2cs.ipw61aa.a("Invalid field index for record type.");
    throw (new ipw61cs(ql, message));
  }



  public void b() {
    bx();
  }


  /// <summary>
  /// Same as b(name).
  /// </summary>
  public void c(j2cs.ipw61aa name) {
    b(name);
  }

  /// <summary>
  /// Handles a reply packet. resultMessage is set to 'OK' first, which is what ends the wait loop
  /// in b(name); then the header is parsed, the question section is skipped and up to 256 records
  /// are indexed. The finally block calls base.c(false) when resultMessage.d() &gt; 0, and swallows
  /// any ipw61cs it throws.
  /// </summary>
  public override void h(byte[] packet, j2cs.ipw61aa remoteHost, int remotePort) {
    try {
      resultMessage = j2cs.ipw61aa.a("OK");
      int i;
      ipw61ap queryNameBuffer = new ipw61ap();
      ipw61ap recordName;

      int answers, authorities, additionals;
      int questionType, questionClass;

      long recordClass;
      int value;

      // Shorter than the fixed 12-byte header: nothing is parsed, and recordCounts and the record
      // tables keep their previous values.
      if (packet.Length < 12) {
        return;               // malformed message
      }

        // message id
      int messageId = ((packet[0] & 255) * ByteBase) + (packet[1] & 255);

        // get the return value
      int returnCode = (packet[3] & 15);

        // authoritative answer
      int authoritative = (packet[2] & 4);

        // number of questions
      int questions = ((packet[4] & 255) * ByteBase) + (packet[5] & 255);

        // number of answers
      recordCounts[AnswerSection] = value = ((packet[6] & 255) * ByteBase) + (packet[7] & 255);
      answers = value;

        // number of authorities
      recordCounts[AuthoritySection] = value = ((packet[8] & 255) * ByteBase) + (packet[9] & 255);
      authorities = value;

        // number of additionals
      recordCounts[AdditionalSection] = value = ((packet[10] & 255) * ByteBase) + (packet[11] & 255);
      additionals = value;

      // Sections start right after the 12-byte header, and offset is moved past every field read,
      // so it always points at the next unread byte.
      int offset = 12;                    // our location in the non-header portion of the message

      // response must hold the packet before ReadName runs, because names are decoded from
      // response rather than from packet.
      response.a(packet, packet.Length);    // keep the message for parsing the records.

      // Each question is a name plus a 2-byte type and a 2-byte class; they are only stepped over,
      // apart from the name in queryNameBuffer that is passed to the owner at the end.
      for (i = 0; i < questions; i++) {   // parse out the name and type of each question.
        offset = ReadName(response, offset, queryNameBuffer);       // name (or compression)

        questionType = ((packet[offset] & 255) * ByteBase) + (packet[offset + 1] & 255);
        offset += 2;                       // type
        questionClass = ((packet[offset] & 255) * ByteBase) + (packet[offset + 1] & 255);
        offset += 2;                       // class, ignore
      }

        // if return value is not good, set the message
      if (returnCode != 0) {
        // RCODE values 1-5 are the standard DNS error codes; any other non-zero code gets a
        // generic message.
        switch (returnCode) {
          case 1:  // format err
            resultMessage = j2cs.ipw61aa.a("Format error");           break;
          case 2:  // server failure
            resultMessage = j2cs.ipw61aa.a("Server failure");         break;
          case 3:  // name error
            resultMessage = j2cs.ipw61aa.a("Name error");             break;
          case 4:  // not implemented
            resultMessage = j2cs.ipw61aa.a("Not implemented");        break;
          case 5: // refused
            resultMessage = j2cs.ipw61aa.a("Refused");                break;
          default:
            resultMessage = j2cs.ipw61aa.a("Unknown Error");          break;
        }
      }

        // if no answers
      if (answers == 0) {
        returnCode = 100;
        resultMessage = j2cs.ipw61aa.a("No records were found.");
      }

      // Records of all three sections are read back to back. Each one stores where its name and
      // its RDLENGTH start, and offset then skips the data by RDLENGTH. Records past the 256th are
      // not stored.
      for (i = 0; i < answers+authorities+additionals; i++) { // read all records of all sections
        if (i >= ByteBase) {
          break;               // don't exceed array boundary.
        }

        recordNameOffsets[i] = offset;             // field start

        recordName = new ipw61ap();

        offset = ReadName(response, offset, recordName);        // domain/name

        recordTypeCodes[i] = ((packet[offset] & 255) * ByteBase) + (packet[offset + 1] & 255);

        offset += 2;                        // type

        recordClass = ((packet[offset] & 255) * ByteBase) + (packet[offset + 1] & 255);

        offset += 2;                        // class

        // Big-endian 32-bit TTL; for example, 00 00 0E 10 gives 14 * 256 + 16 = 3600.
        recordTtls[i] = ((packet[offset] & 255) * ByteBase * ByteBase * ByteBase) +
               ((packet[offset + 1] & 255) * ByteBase * ByteBase) +
               ((packet[offset + 2] & 255) * ByteBase) +
               (packet[offset + 3] & 255);

        offset += 4;                       // ttl

        // The stored offset points at RDLENGTH, not at the data; a(index, field) reads the length
        // from there.
        recordDataOffsets[i] = offset;                    // record start
        value = ((packet[offset] & 255) * ByteBase) + (packet[offset + 1] & 255);
        offset += 2;                       // record length

        offset += value;                      // byte length
      }

      // Forwarded even when an error code was set; the authoritative flag is true when bit value 4
      // of byte 2 was set.
      a(messageId, queryNameBuffer.d(), returnCode, resultMessage, !(authoritative == 0));
    } finally { if (resultMessage.d() > 0) { try { base.c(false); } catch (ipw61cs) { } } }    // close the port to prevent data contamination between queries
  }

  /// <summary>
  /// Like AppendName, but calls output.c() first. It returns the offset just past the name at
  /// offset, not past any text reached through a pointer.
  /// </summary>
  private int ReadName(ipw61ap message, int offset, ipw61ap output) {
    output.c();
    int next = AppendName(message, offset, output);
    return next;
  }

  private int AppendName(ipw61ap message, int offset, ipw61ap output) {
    return AppendName(message, offset, output, 0);
  }

  /// <summary>
  /// A zero byte ends the name, and next becomes offset + 1. A byte with either of the top two bits
  /// set starts a two-byte compression pointer, so next is offset + 2 whether or not it is
  /// followed. Any other byte is a label length. An offset at or past message.b(), or a depth above
  /// MaxNameSize, returns message.b().
  /// </summary>
  private int AppendName(ipw61ap message, int offset, ipw61ap output, int depth) {
    byte[] data;
    int pointer, next;

    if (offset >= message.b() || depth > MaxNameSize) {
      next = message.b();
    } else {
      data = message.f();

      if (data[offset] == 0) {                                // single zero field, byte at end of domain name
        next = offset + 1;
      } else if ((data[offset] & 192) != 0) {                 // compression pointer, continue at the given offset
        // The low six bits and the next byte form the target; for example, C0 0C gives 256 * 0 +
        // 12 = 12, the first byte after the header.
        pointer = (ByteBase * (data[offset] & 63)) + (data[offset + 1] & 255);
        // Only pointers to earlier positions are followed; depth still bounds the total recursion,
        // including chains that run through labels back to the same pointer.
        if (pointer < offset) {                               // pointers refer to an earlier position in the message
          AppendName(message, pointer, output, depth + 1);
        }
        next = offset + 2;
      } else {
        // The '.' (46) goes before a label only when output.b() > 0, which places it between
        // labels.
        if (output.b() > 0) {
          output.a((byte)46);
        }

        output.a(data, offset + 1, offset + 1 + data[offset]);
        // Recurses into the next label. The returned next comes from wherever the name ends, so a
        // name that ends in a pointer returns the position after that pointer.
        next = AppendName(message, offset + 1 + (data[offset] & 255), output, depth + 1);
      }
    }
    return next;
  }

  /// <summary>
  /// Passes a parsed reply on to owner, when one was set in the constructor.
  /// </summary>
  public void a(int messageId, j2cs.ipw61aa name, int returnCode, j2cs.ipw61aa message, bool authoritative) {
    if (owner != null) {
      owner.a(messageId, name, returnCode, message, authoritative);  // pass the data to the original object.
    }
  }

  /// <summary>
  /// Override that passes a code and message on to owner, when one was set.
  /// </summary>
  public override void g(int code, j2cs.ipw61aa message) {
    if (owner != null) {
      owner.a(code, message);  // pass the data to the original object.
    }
  }
}

/// <summary>
/// One row of recordTypes: the wire type code, its mnemonic, the field count and one name per
/// field.
/// </summary>
internal class DnsRecordType {
  public int Code = 0;
  public j2cs.ipw61aa Name = j2cs.ipw61aa.a("");
  public int FieldCount = 0;
  public j2cs.ipw61aa[] FieldNames = new j2cs.ipw61aa[0];

  internal DnsRecordType(int code, j2cs.ipw61aa name, int fieldCount, j2cs.ipw61aa[] fieldNames) {
    Code = code;
    Name = name;
    FieldCount = fieldCount;
    FieldNames = fieldNames;
  }

}

}
