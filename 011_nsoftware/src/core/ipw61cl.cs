/*
 * Runs an SMPP client session on top of ipw61cc. Bind credentials, addressing and message options
 * live in fields, and PacketBuffer turns them into PDU bodies. a(int, byte[]) adds a 16-byte
 * header to each body, hands the packet to the base, and then calls c0 until a reply with the same
 * sequence number has been parsed. Incoming bytes reach b(byte[], bool), a three-state reader that
 * fills header, then response, and then publishes the command id, status and sequence that the
 * sending side waits on. Most requests run under the lock on ah. When the constructor received an
 * ipw61aa as owner, traffic and status go to it.
 */
namespace nsoftware.core {
	using System;

	internal class ipw61cl : ipw61cc {
		/// <summary>
		/// Protocol constants are indices into interfaceVersions and the range that e(int) accepts;
		/// they are not the bytes sent on the wire.
		/// </summary>
		private const int ProtocolSmpp34 = 0;

		private const int ProtocolSmpp33 = 1;

		private const int ProtocolSmpp50 = 2;

		private const int BindTransmitter = 0;

		private const int BindReceiver = 1;

		private const int BindTransceiver = 2;

		/// <summary>
		/// Service constants index serviceTypes; i(int) checks against that array's length, so
		/// these values and the array must stay in step.
		/// </summary>
		private const int ServiceDefault = 0;

		private const int ServiceCmt = 1;

		private const int ServiceCpt = 2;

		private const int ServiceVmn = 3;

		private const int ServiceVxn = 4;

		private const int ServiceVma = 5;

		private const int ServiceWap = 6;

		private const int ServiceUssd = 7;

		private const int TonUnknown = 0;

		private const int TonInternational = 1;

		private const int TonNational = 2;

		private const int TonNetworkSpecific = 3;

		private const int TonSubscriber = 4;

		private const int TonAlphanumeric = 5;

		private const int TonAbbreviated = 6;

		private const int NpiUnknown = 0;

		private const int NpiIsdn = 1;

		private const int NpiData = 3;

		private const int NpiTelex = 4;

		private const int NpiLandMobile = 6;

		private const int NpiNational = 8;

		private const int NpiPrivate = 9;

		private const int NpiErmes = 10;

		private const int NpiInternet = 14;

		private const int NpiWap = 18;

		private const int NpiReserved = 255;

		/// <summary>
		/// Recipient type values stored in recipientTypes. With exactly one recipient of type 0,
		/// SubmitMessage sends submit_sm; in every other case it sends submit_multi.
		/// </summary>
		private const int RecipientTypeAddress = 0;

		private const int RecipientTypeList = 1;

		/// <summary>
		/// Message modes fill the low two bits of the esm_class byte built by EsmClass.
		/// </summary>
		private const int ModeDefault = 0;

		private const int ModeDatagram = 1;

		private const int ModeForward = 2;

		private const int ModeStoreAndForward = 3;

		/// <summary>
		/// Message types are indices into messageTypeBits, not bit values themselves.
		/// </summary>
		private const int TypeDefault = 0;

		private const int TypeDeliveryReceipt = 1;

		private const int TypeManualAck = 2;

		private const int PriorityBulk = 0;

		private const int PriorityNormal = 1;

		private const int PriorityUrgent = 2;

		private const int PriorityVeryUrgent = 3;

		/// <summary>
		/// Receipt values go into bits 0-1 of the registered delivery byte, and ack values into
		/// bits 2-3; see RegisteredDelivery.
		/// </summary>
		private const int ReceiptNone = 0;

		private const int ReceiptAlways = 1;

		private const int ReceiptOnFailure = 2;

		private const int ReceiptOnSuccess = 3;

		private const int AckNone = 0;

		private const int AckDelivery = 1;

		private const int AckManual = 2;

		private const int AckBoth = 3;

		/// <summary>
		/// Feature values are shaped for featureBits, which EsmClass shifts left by 4.
		/// </summary>
		private const int FeatureNone = 0;

		private const int FeatureUdhi = 1;

		private const int FeatureReplyPath = 2;

		private const int FeatureBoth = 3;

		private const int PrivacyNormal = 0;

		private const int PrivacyRestricted = 1;

		private const int PrivacyConfidential = 2;

		private const int PrivacySecret = 3;

		private const int DataCodingDefault = 0;

		private const int DataCodingIa5 = 1;

		private const int DataCodingBinary = 2;

		private const int DataCodingLatin1 = 3;

		private const int DataCodingOctet = 4;

		private const int DataCodingJis = 5;

		private const int DataCodingCyrillic = 6;

		private const int DataCodingHebrew = 7;

		private const int DataCodingUcs2 = 8;

		private const int DataCodingPictogram = 9;

		private const int DataCodingMusicCodes = 10;

		private const int DataCodingReserved11 = 11;

		private const int DataCodingReserved12 = 12;

		private const int DataCodingExtendedKanji = 13;

		private const int DataCodingKsc5601 = 14;

		/// <summary>
		/// Byte offsets of the four 4-byte header fields. The framing code in a(int, byte[]) and
		/// b(byte[], bool) uses the same offsets as literals (0, 4, 8, 12).
		/// </summary>
		private const int OffsetLength = 0;

		private const int OffsetCommand = 4;

		private const int OffsetStatus = 8;

		private const int OffsetSequence = 12;

		private const int OffsetBody = 16;

		private const int HeaderSize = 16;

		/// <summary>
		/// Destination flags written before each submit_multi entry; the list branch writes the
		/// literal 2, which equals DestFlagDistributionList.
		/// </summary>
		private const int DestFlagNone = 0;

		private const int DestFlagSmeAddress = 1;

		private const int DestFlagDistributionList = 2;

		/// <summary>
		/// Command ids written into the header's command field by a(int, byte[]).
		/// </summary>
		private const int CommandNone = 0;

		private const int CommandBindTransmitter = 2;

		private const int CommandQuery = 3;

		private const int CommandSubmit = 4;

		private const int CommandUnbind = 6;

		private const int CommandReplace = 7;

		private const int CommandCancel = 8;

		private const int CommandEnquireLink = 21;

		private const int CommandSubmitMulti = 33;

		private const int CommandDataSm = 259;

		/// <summary>
		/// Status codes as carried in the header status field; ErrorDescription turns them into
		/// text.
		/// </summary>
		private const int StatusNone = 0;

		private const int StatusOk = 0;

		private const int StatusInvalidMessageLength = 1;

		private const int StatusInvalidCommandLength = 2;

		private const int StatusInvalidCommandId = 3;

		private const int StatusInvalidBindStatus = 4;

		private const int StatusAlreadyBound = 5;

		private const int StatusInvalidPriority = 6;

		private const int StatusInvalidRegisteredDelivery = 7;

		private const int StatusSystemError = 8;

		private const int StatusInvalidSourceAddress = 10;

		private const int StatusInvalidDestinationAddress = 11;

		private const int StatusInvalidMessageId = 12;

		private const int StatusBindFailed = 13;

		private const int StatusInvalidPassword = 14;

		private const int StatusInvalidSystemId = 15;

		private const int StatusCancelFailed = 17;

		private const int StatusReplaceFailed = 18;

		private const int StatusQueueFull = 19;

		private const int StatusInvalidServiceType = 21;

		private const int StatusInvalidDestinationCount = 51;

		private const int StatusInvalidListName = 52;

		private const int StatusInvalidDestinationFlag = 64;

		private const int StatusInvalidSubmitReplace = 66;

		private const int StatusInvalidEsmClass = 67;

		private const int StatusCannotSubmitToList = 68;

		private const int StatusSubmitFailed = 69;

		private const int StatusInvalidSourceTon = 72;

		private const int StatusInvalidSourceNpi = 73;

		private const int StatusInvalidDestinationTon = 80;

		private const int StatusInvalidDestinationNpi = 81;

		private const int StatusInvalidSystemType = 83;

		private const int StatusInvalidReplaceIfPresent = 84;

		private const int StatusInvalidMessageCount = 85;

		private const int StatusThrottled = 88;

		private const int StatusInvalidSchedule = 97;

		private const int StatusInvalidExpiry = 98;

		private const int StatusInvalidDefinedMessage = 99;

		private const int StatusReceiverTemporaryError = 100;

		private const int StatusReceiverPermanentError = 101;

		private const int StatusReceiverRejected = 102;

		private const int StatusQueryFailed = 103;

		private const int StatusOptionalPartError = 192;

		private const int StatusOptionalNotAllowed = 193;

		private const int StatusInvalidOptionalLength = 194;

		private const int StatusMissingOptional = 195;

		private const int StatusInvalidOptionalValue = 196;

		private const int StatusDeliveryFailure = 254;

		/// <summary>
		/// Limit shared by the short-message body check, the recipient count range and the
		/// recipient append check. It matches SMPP's one-byte sm_length field.
		/// </summary>
		private const int MaxFieldLength = 255;

		private const int StatusServiceTypeUnauthorized = 256;

		private const int StatusProhibited = 257;

		private const int StatusServiceTypeUnavailable = 258;

		private const int StatusServiceTypeDenied = 259;

		private const int StatusInvalidDataCoding = 260;

		private const int StatusInvalidSourceSubunit = 261;

		private const int StatusInvalidDestinationSubunit = 262;

		private const int StatusInvalidBroadcastFrequency = 263;

		private const int StatusInvalidBroadcastAlias = 264;

		private const int StatusInvalidBroadcastAreaFormat = 265;

		private const int StatusInvalidBroadcastAreaCount = 266;

		private const int StatusInvalidBroadcastContentType = 267;

		private const int StatusInvalidBroadcastClass = 268;

		private const int StatusBroadcastFailed = 269;

		private const int StatusBroadcastQueryFailed = 270;

		private const int StatusBroadcastCancelFailed = 271;

		/// <summary>
		/// Interface version byte sent in bind, chosen by protocolVersion; for example,
		/// protocolVersion 1 sends 0x33.
		/// </summary>
		private static int[] interfaceVersions = new int[] { 0x34, 0x33, 0x50 };

		/// <summary>
		/// Service type strings written as the first C string of submit, data and cancel bodies,
		/// chosen by serviceType.
		/// </summary>
		private static j2cs.ipw61aa[] serviceTypes = new j2cs.ipw61aa[] { j2cs.ipw61aa.a(""), j2cs.ipw61aa.a("CMT"), j2cs.ipw61aa.a("CPT"), j2cs.ipw61aa.a("VMN"), j2cs.ipw61aa.a("VXN"), j2cs.ipw61aa.a("VMA"), j2cs.ipw61aa.a("WAP"), j2cs.ipw61aa.a("USSD") };

		private static int[] auxiliaryCodes;

		/// <summary>
		/// Maps messageType 0, 1 and 2 to the esm_class bits 0x00, 0x04 and 0x10.
		/// </summary>
		private static int[] messageTypeBits = new int[] { 0x00, 0x04, 0x10 };

		/// <summary>
		/// Each request builds its body in a fresh PacketBuffer stored here before calling a(int,
		/// byte[]).
		/// </summary>
		private PacketBuffer writer;

		/// <summary>
		/// Four bytes copied into the status field of every outgoing header.
		/// </summary>
		private static byte[] commandStatus = new byte[4];

		/// <summary>
		/// Set only when the constructor's first argument is an ipw61aa; while it is null, every
		/// callback override does nothing.
		/// </summary>
		private ipw61aa owner;

		private j2cs.ipw61aa systemId = ipw61ez.r;

		private j2cs.ipw61aa password = ipw61ez.r;

		private int protocolVersion = 0;

		/// <summary>
		/// True between a completed bind and an unbind or the b(int, ...) callback. bs() combines
		/// it with the base state.
		/// </summary>
		private bool bound = false;

		private int serviceType = 0;

		private j2cs.ipw61aa systemType = ipw61ez.r;

		private int sourceTon = 0;

		private int destinationTon = 0;

		private int sourceNpi = 1;

		private int destinationNpi = 1;

		/// <summary>
		/// Number of valid entries in recipientAddresses and recipientTypes, from 0 to 255.
		/// </summary>
		private int recipientCount = 0;

		private j2cs.ipw61aa[] recipientAddresses = new j2cs.ipw61aa[255];

		private int[] recipientTypes = new int[255];

		private int messageMode = 0;

		private int messageType = 0;

		private int featureBits = 0;

		private int networkFeatures = 0;

		private int mcReceipt = 0;

		private int smeAcknowledgement = 0;

		private bool intermediateNotification = false;

		private j2cs.ipw61aa validityPeriod = ipw61ez.r;

		private j2cs.ipw61aa scheduleDeliveryTime = ipw61ez.r;

		private j2cs.ipw61aa senderAddress = ipw61ez.r;

		private int priority = 1;

		private int protocolId = 0;

		private int dataCoding = 0;

		private j2cs.ipw61aa messageId = ipw61ez.r;

		/// <summary>
		/// The last PDU read in full, header included; a(int, byte[]) returns this array to the
		/// caller.
		/// </summary>
		private byte[] response = ipw61ez.p;

		private byte[] header = new byte[16];

		/// <summary>
		/// Bytes of the current PDU collected so far. It survives across calls to b(byte[], bool),
		/// because a PDU can arrive split over several chunks.
		/// </summary>
		private int received = 0;

		private int responseCommandId = 0;

		private int responseStatus = 0;

		private int responseSequence = 0;

		/// <summary>
		/// 0 while collecting the 16 header bytes, 1 while collecting the rest of the PDU, 2 once
		/// the PDU is complete.
		/// </summary>
		private int readState = 0;

		/// <summary>
		/// Incremented before each send, so the first request carries 1. The reader's
		/// responseSequence is compared against it to find the matching reply.
		/// </summary>
		private int sequence = 0;

		// are we waiting for a response?
		private bool waitingForResponse = false;

		public ipw61cl(object A_0, object A_1) : base(A_0, A_1)
		{
			// An ipw61cs thrown while setting defaults is swallowed, so construction completes and
			// owner is still assigned.
			try
			{
				InitializeDefaults();
			}
			catch (ipw61cs )
			{
			}
			if (A_0 is ipw61aa )
			{
				owner = (ipw61aa) A_0;
			}
		}

		/// <summary>
		/// The system id is sent only in bind, so it is refused with code 621 while bs() reports
		/// bound.
		/// </summary>
		public void d(j2cs.ipw61aa value)
		{
			if (bs())
			{
				throw new ipw61af(621);
			}
			systemId = value;
		}

		public j2cs.ipw61aa ak()
		{
			j2cs.ipw61aa result = systemId;
			return result;
		}

		/// <summary>
		/// The password is sent only in bind; while bound it is refused with code 622.
		/// </summary>
		public void h(j2cs.ipw61aa value)
		{
			if (bs())
			{
				throw new ipw61af(622);
			}
			password = value;
		}

		public j2cs.ipw61aa af()
		{
			j2cs.ipw61aa result = password;
			return result;
		}

		/// <summary>
		/// Passes the value to the base; v() reads it back, and ai() uses the pair v(), w() in
		/// c(v(), w()) when it connects.
		/// </summary>
		public void f(j2cs.ipw61aa value)
		{
			be(value);
		}

		public j2cs.ipw61aa v()
		{
			j2cs.ipw61aa result = bt();
			return result;
		}

		public void r(int value)
		{
			ap(value);
		}

		public int w()
		{
			int result = bq();
			return result;
		}

		/// <summary>
		/// Refused with 623 while bound, because the version byte goes out only in bind. Values
		/// outside 0..2 are refused with 625, which also keeps the interfaceVersions index valid.
		/// </summary>
		public void e(int value)
		{
			if (bs())
			{
				throw new ipw61af(623);
			}
			if ((value < 0) || (value > 2))
			{
				throw new ipw61af(625);
			}
			protocolVersion = value;
		}

		public int p()
		{
			int result = protocolVersion;
			return result;
		}

		/// <summary>
		/// Hides the base bs(): true only when the base reports true and a bind has completed. Code
		/// in this class that needs the base state alone calls base.bs().
		/// </summary>
		public bool bs()
		{
			bool result = base.bs() && bound;
			return result;
		}

		/// <summary>
		/// The range check keeps the value within the two bits that RegisteredDelivery gives it.
		/// </summary>
		public void q(int value)
		{
			if ((value < 0) || (value > 3))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("MC receipt must be between 0 and " + 3);
				throw new ipw61af(624, error);
			}
			mcReceipt = value;
		}

		public int m()
		{
			int result = mcReceipt;
			return result;
		}

		/// <summary>
		/// Held in bits 2-3 of registered delivery; values outside 0..3 are refused with 624.
		/// </summary>
		public void f(int value)
		{
			if ((value < 0) || (value > 3))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("SME acknowledgement receipt must be between 0 and " + 3);
				throw new ipw61af(624, error);
			}
			smeAcknowledgement = value;
		}

		public int j()
		{
			int result = smeAcknowledgement;
			return result;
		}

		public void a(bool value)
		{
			intermediateNotification = value;
		}

		public bool s()
		{
			bool result = intermediateNotification;
			return result;
		}

		/// <summary>
		/// Validity period and schedule time are written as they are, as C strings, in submit PDUs;
		/// nothing checks their format here.
		/// </summary>
		public void j(j2cs.ipw61aa value)
		{
			validityPeriod = value;
		}

		public j2cs.ipw61aa z()
		{
			j2cs.ipw61aa result = validityPeriod;
			return result;
		}

		public void i(j2cs.ipw61aa value)
		{
			scheduleDeliveryTime = value;
		}

		public j2cs.ipw61aa ac()
		{
			j2cs.ipw61aa result = scheduleDeliveryTime;
			return result;
		}

		public void t(int value)
		{
			if ((value < 0) || (value > 3))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("Message Priority must be between 0 and " + 3);
				throw new ipw61af(624, error);
			}
			priority = value;
		}

		public int ae()
		{
			int result = priority;
			return result;
		}

		/// <summary>
		/// Message id taken from the most recent submit or data_sm reply; it is not cleared between
		/// requests.
		/// </summary>
		public j2cs.ipw61aa g()
		{
			j2cs.ipw61aa result = messageId;
			return result;
		}

		/// <summary>
		/// Index into serviceTypes; for example, 3 selects "VMN". The check uses the array length,
		/// so adding a service string widens the range.
		/// </summary>
		public void i(int value)
		{
			if ((value < 0) || (value >= serviceTypes.Length))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("service type must be between 0 and " + (serviceTypes.Length - 1));
				throw new ipw61af(624, error);
			}
			serviceType = value;
		}

		public int k()
		{
			int result = serviceType;
			return result;
		}

		/// <summary>
		/// Rejects values whose d() exceeds 12, with an error that names 12 bytes.
		/// </summary>
		public void b(j2cs.ipw61aa value)
		{
			if (value.d() > 12)
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("system type cannot be longer than 12 bytes");
				throw new ipw61af(624, error);
			}
			systemType = value;
		}

		public j2cs.ipw61aa y()
		{
			j2cs.ipw61aa result = systemType;
			return result;
		}

		/// <summary>
		/// Only the count changes. Slots below the new count keep whatever address and type they
		/// held before.
		/// </summary>
		public void m(int value)
		{
			if ((value < 0) || (value > MaxFieldLength))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("recipient count must be between 0 and " + MaxFieldLength);
				throw new ipw61af(624, error);
			}
			recipientCount = value;
		}

		public int t()
		{
			int result = recipientCount;
			return result;
		}

		/// <summary>
		/// Accepts indices from 0 through recipientCount inclusive, so the slot one past the last
		/// recipient can be written; a(int, ipw61aa) relies on this to append.
		/// </summary>
		private void CheckRecipientIndex(int index)
		{
			if ((index < 0) || (index > recipientCount))
			{
				throw new ipw61af(626);
			}
		}

		public void c(int index, j2cs.ipw61aa address)
		{
			CheckRecipientIndex(index);
			recipientAddresses[index] = address;
		}

		public j2cs.ipw61aa l(int index)
		{
			CheckRecipientIndex(index);
			j2cs.ipw61aa result = recipientAddresses[index];
			return result;
		}

		public void a(int index, int type)
		{
			CheckRecipientIndex(index);
			if ((type != 0) && (type != 1))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("recipient type can only be 0 or 1");
				throw new ipw61af(624, error);
			}
			recipientTypes[index] = type;
		}

		public int c(int index)
		{
			CheckRecipientIndex(index);
			int result = recipientTypes[index];
			return result;
		}

		/// <summary>
		/// Single-recipient shortcut. When address.d() is 0 the list is emptied. Otherwise the list
		/// becomes one address-type entry, which sends SubmitMessage down the submit_sm branch.
		/// </summary>
		public void a(j2cs.ipw61aa address)
		{
			if (address.d() == 0)
			{
				recipientCount = 0;
			}
			else
			{
				recipientCount = 1;
				recipientAddresses[0] = address;
				recipientTypes[0] = 0;
			}
		}

		/// <summary>
		/// Returns the first address only when there is exactly one recipient; with 0 or several it
		/// returns ipw61ez.r.
		/// </summary>
		public j2cs.ipw61aa l()
		{
			j2cs.ipw61aa result = (recipientCount == 1) ? recipientAddresses[0] : ipw61ez.r;
			return result;
		}

		public void j(int value)
		{
			if ((value < 0) || (value > 3))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("message mode must be between 0 and " + 3);
				throw new ipw61af(624, error);
			}
			messageMode = value;
		}

		public int x()
		{
			int result = messageMode;
			return result;
		}

		public void d(int value)
		{
			if ((value < 0) || (value > 2))
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("message type must be between 0 and " + 2);
				throw new ipw61af(624, error);
			}
			messageType = value;
		}

		public int ag()
		{
			int result = messageType;
			return result;
		}

		/// <summary>
		/// When the stored sender satisfies e("localhost"), cd() from the base is used instead.
		/// Every PDU body that carries a source address takes it from here.
		/// </summary>
		public j2cs.ipw61aa h()
		{
			j2cs.ipw61aa result;
			if (senderAddress.e("localhost"))
			{
				result = cd();
			}
			else
			{
				result = senderAddress;
			}
			return result;
		}

		/// <summary>
		/// Null is replaced with ipw61ez.r, so h() never calls e on a null value.
		/// </summary>
		public void c(j2cs.ipw61aa value)
		{
			senderAddress = (value != null) ? value : ipw61ez.r;
		}

		public int d()
		{
			int result = sourceTon;
			return result;
		}

		public void g(int value)
		{
			sourceTon = value;
		}

		public int r()
		{
			int result = sourceNpi;
			return result;
		}

		public void o(int value)
		{
			sourceNpi = value;
		}

		public int ad()
		{
			int result = destinationTon;
			return result;
		}

		public void k(int value)
		{
			destinationTon = value;
		}

		public int ah()
		{
			int result = destinationNpi;
			return result;
		}

		public void p(int value)
		{
			destinationNpi = value;
		}

		public int ab()
		{
			int result = dataCoding;
			return result;
		}

		public void h(int value)
		{
			dataCoding = value;
		}

		public int aa()
		{
			int result = protocolId;
			return result;
		}

		public void s(int value)
		{
			protocolId = value;
		}

		/// <summary>
		/// Dispatches named settings. setting.a(name) picks the branch, and setting.a() chooses
		/// between reading and writing. A read returns the field as text, built by concatenating it
		/// onto ipw61ez.r. A write parses with setting.d(), h() or g() and returns ipw61ez.r.
		/// Unmatched names go to base.p.
		/// </summary>
		protected internal override j2cs.ipw61aa p(ipw61y setting)
		{
			j2cs.ipw61aa result;
			if (setting.a(j2cs.ipw61aa.a("SourceTON")))
			{
				if (setting.a())
				{
					result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), d()));
				}
				else
				{
					g(setting.d());
					result = ipw61ez.r;
				}
			}
			else
			{
				if (setting.a(j2cs.ipw61aa.a("SourceNPI")))
				{
					if (setting.a())
					{
						result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), r()));
					}
					else
					{
						o(setting.d());
						result = ipw61ez.r;
					}
				}
				else
				{
					if (setting.a(j2cs.ipw61aa.a("DestinationTON")))
					{
						if (setting.a())
						{
							result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), ad()));
						}
						else
						{
							k(setting.d());
							result = ipw61ez.r;
						}
					}
					else
					{
						if (setting.a(j2cs.ipw61aa.a("DestinationNPI")))
						{
							if (setting.a())
							{
								result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), ah()));
							}
							else
							{
								p(setting.d());
								result = ipw61ez.r;
							}
						}
						else
						{
							if (setting.a(j2cs.ipw61aa.a("SenderAddress")))
							{
								if (setting.a())
								{
									result = h();
								}
								else
								{
									c(setting.h());
									result = ipw61ez.r;
								}
							}
							else
							{
								if (setting.a(j2cs.ipw61aa.a("ProtocolId")))
								{
									if (setting.a())
									{
										result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), aa()));
									}
									else
									{
										s(setting.d());
										result = ipw61ez.r;
									}
								}
								else
								{
									if (setting.a(j2cs.ipw61aa.a("DataCoding")))
									{
										if (setting.a())
										{
											result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), ab()));
										}
										else
										{
											h(setting.d());
											result = ipw61ez.r;
										}
									}
									else
									{
										// A HexString read returns ipw61ez.r. A write passes
										// setting.b().f() through ipw61em.b(8, ...) and submits
										// the resulting bytes right away, returning the new
										// message id.
										if (setting.a(j2cs.ipw61aa.a("HexString")))
										{
											if (setting.a())
											{
												result = ipw61ez.r;
											}
											else
											{
												result = SubmitMessage(ipw61em.b(8, setting.b().f()));
											}
										}
										else
										{
											if (setting.a(j2cs.ipw61aa.a("MCReceipt")))
											{
												if (setting.a())
												{
													result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), m()));
												}
												else
												{
													q(setting.d());
													result = ipw61ez.r;
												}
											}
											else
											{
												if (setting.a(j2cs.ipw61aa.a("SMEAcknowledgement")))
												{
													if (setting.a())
													{
														result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), j()));
													}
													else
													{
														f(setting.d());
														result = ipw61ez.r;
													}
												}
												else
												{
													if (setting.a(j2cs.ipw61aa.a("IntermediateNotification")))
													{
														if (setting.a())
														{
															result = j2cs.ipw61aa.a(string.Concat(j2cs.ipw61aa.a(ipw61ez.r), s()));
														}
														else
														{
															a(setting.g());
															result = ipw61ez.r;
														}
													}
													else
													{
														result = base.p(setting);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Appends at index recipientCount. The address is stored before the type is checked, so a
		/// rejected type changes that slot but leaves the count as it was.
		/// </summary>
		public void a(int type, j2cs.ipw61aa address)
		{
			if (recipientCount >= MaxFieldLength)
			{
				j2cs.ipw61aa error = j2cs.ipw61aa.a("already at max recipient count");
				throw new ipw61af(624, error);
			}
			c(recipientCount, address);
			a(recipientCount, type);
			recipientCount++;
		}

		/// <summary>
		/// Sets the credentials directly, skipping the bound checks in d and h, and then binds.
		/// </summary>
		public void a(j2cs.ipw61aa user, j2cs.ipw61aa secret)
		{
			systemId = user;
			password = secret;
			n();
		}

		/// <summary>
		/// Under the lock: calls bv(), passes v() and w() to c, then calls c0 until base.bs() turns
		/// true.
		/// </summary>
		public void ai()
		{
			lock (((ipw61ez) this).ah)
			{
				bv();
				c(v(), w());
				while (!base.bs())
				{
					c0();
				}
			}
		}

		/// <summary>
		/// Bind. If the base has no connection, ai() connects first. The body holds system id,
		/// password and system type as C strings, then the interface version, source TON and NPI,
		/// and a 0 byte.
		/// </summary>
		public void n()
		{
			lock (((ipw61ez) this).ah)
			{
				if (!base.bs())
				{
					ai();
				}
				writer = new PacketBuffer();
				writer.WriteCString(systemId);
				writer.WriteCString(password);
				writer.WriteCString(systemType);
				writer.WriteInt(interfaceVersions[protocolVersion], 1);
				writer.WriteInt(sourceTon, 1);
				writer.WriteInt(sourceNpi, 1);
				writer.WriteInt(0, 1);
				a(CommandBindTransmitter, writer.GetBuffer());
				// Set only after a() returns, which means a reply arrived. It must come before
				// d(0, ...) because that override forwards to owner only while bound is true.
				bound = true;
				d(0, j2cs.ipw61aa.a("OK."));
				return ;
			}
		}

		/// <summary>
		/// Sends unbind with an empty body. a() treats a disconnect during unbind as normal, so
		/// bound is cleared either way unless the send itself throws.
		/// </summary>
		public void u()
		{
			writer = new PacketBuffer();
			a(CommandUnbind, PacketBuffer.Empty);
			bound = false;
		}

		/// <summary>
		/// Unbinds only when bound. The finally block runs base.aj() and waits until base.bs()
		/// turns false, even if the unbind throws.
		/// </summary>
		public void aj()
		{
			lock (((ipw61ez) this).ah)
			{
				try
				{
					if (bound)
					{
						u();
					}
				}
				finally
				{
					base.aj();
					while (base.bs())
					{
						c0();
					}
				}
			}
		}

		/// <summary>
		/// enquire_link with an empty body; the reply is waited for but not examined.
		/// </summary>
		public void q()
		{
			lock (((ipw61ez) this).ah)
			{
				writer = new PacketBuffer();
				a(CommandEnquireLink, PacketBuffer.Empty);
				return ;
			}
		}

		/// <summary>
		/// Frames and sends one request, then blocks for its reply. The length field counts the
		/// header, so a 20-byte body gives 36. The outgoing copy goes to owner as direction 0.
		/// </summary>
		public byte[] a(int command, byte[] body)
		{
			byte[] packet = new byte[HeaderSize + body.Length];
			sequence++;
			j2cs.ipw61c.a(PacketBuffer.ToBytes(packet.Length, 4), 0, packet, 0, 4);
			j2cs.ipw61c.a(PacketBuffer.ToBytes(command, 4), 0, packet, 4, 4);
			j2cs.ipw61c.a(commandStatus, 0, packet, 8, 4);
			j2cs.ipw61c.a(PacketBuffer.ToBytes(sequence, 4), 0, packet, 12, 4);
			j2cs.ipw61c.a(body, 0, packet, HeaderSize, body.Length);
			// Set before sending so that the reader, on seeing a reply with this sequence, holds
			// response until the finally block below clears the flag.
			waitingForResponse = true;
			bv();
			base.h(packet);
			c(0, packet);
			byte[] result;
			try
			{
				lock (((ipw61ez) this).ah)
				{
					// Waits on c0 until the reader reports a reply with this sequence or the base
					// loses its connection. A reply carrying a nonzero status still ends the wait.
					while ((responseSequence != sequence) && base.bs())
					{
						c0();
					}
					// A disconnect ends the wait without a reply. That is an error for every
					// command except unbind, where the server closing the link is expected.
					if (!base.bs() && (command != CommandUnbind))
					{
						throw new ipw61af(620, j2cs.ipw61aa.a("Server disconnected."));
					}
				}
				result = response;
			}
			finally
			{
				waitingForResponse = false;
			}
			return result;
		}

		public j2cs.ipw61aa e(j2cs.ipw61aa message)
		{
			j2cs.ipw61aa result = SubmitMessage(message.f());
			return result;
		}

		/// <summary>
		/// Builds submit_sm or submit_multi from the current fields. A body over 255 bytes is
		/// refused before any connection. If the session was not bound on entry, it binds here, and
		/// the finally block unbinds and disconnects even on failure.
		/// </summary>
		private j2cs.ipw61aa SubmitMessage(byte[] body)
		{
			j2cs.ipw61aa error;
			if (body.Length > MaxFieldLength)
			{
				error = j2cs.ipw61aa.a("message body cannot be longer than " + MaxFieldLength);
				throw new ipw61af(627, error);
			}
			bool connectHere = !bs();
			try
			{
				if (connectHere)
				{
					n();
				}
				writer = new PacketBuffer();
				writer.WriteCString(serviceTypes[serviceType]);
				writer.WriteInt(sourceTon, 1);
				writer.WriteInt(sourceNpi, 1);
				writer.WriteCString(h());
				int command, index;
				// With recipientCount 0, this takes the submit_multi branch and writes a
				// destination count of 0.
				if ((recipientCount == 1) && (recipientTypes[0] == RecipientTypeAddress))
				{
					command = CommandSubmit;
					writer.WriteInt(destinationTon, 1);
					writer.WriteInt(destinationNpi, 1);
					writer.WriteCString(recipientAddresses[0]);
				}
				else
				{
					command = CommandSubmitMulti;
					writer.WriteInt(recipientCount, 1);
					for (index = 0; index < recipientCount; index++)
					{
						if (recipientTypes[index] == RecipientTypeAddress)
						{
							writer.WriteInt(DestFlagSmeAddress, 1);
							writer.WriteInt(destinationTon, 1);
							writer.WriteInt(destinationNpi, 1);
							writer.WriteCString(recipientAddresses[index]);
						}
						else
						{
							writer.WriteInt(2, 1);
							writer.WriteCString(recipientAddresses[index]);
						}
					}
				}
				// After the destination part: esm_class, protocol id, priority, schedule and
				// validity strings, registered delivery, a 0 byte, data coding, another 0 byte,
				// then the body through WriteShortBytes.
				writer.WriteInt(EsmClass(), 1);
				writer.WriteInt(aa(), 1);
				writer.WriteInt(priority, 1);
				writer.WriteCString(scheduleDeliveryTime);
				writer.WriteCString(validityPeriod);
				writer.WriteInt(RegisteredDelivery(), 1);
				writer.WriteInt(0, 1);
				writer.WriteInt(dataCoding, 1);
				writer.WriteInt(0, 1);
				writer.WriteShortBytes(body);
				byte[] reply = a(command, writer.GetBuffer());
				PacketBuffer reader = new PacketBuffer(reply);
				messageId = reader.ReadCString();
				// A submit_multi reply lists the failed destinations after the message id. Each
				// entry is read as TON, NPI, address and a 4-byte status. Each becomes an ipw61af
				// passed to c, and the message id is still returned.
				if (command == CommandSubmitMulti)
				{
					
					{
						int failedCount = reader.ReadInt(1);
						int ton, npi, status;
						j2cs.ipw61aa address;
						for (int failed = 0; failed < failedCount; failed++)
						{
							ton = reader.ReadInt(1);
							npi = reader.ReadInt(1);
							address = reader.ReadCString();
							status = reader.ReadInt(4);
							j2cs.ipw61aa text = j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a("Failed to send message to \""), address), j2cs.ipw61aa.a("\": ")), ErrorDescription(status)), j2cs.ipw61aa.a("."));
							c(new ipw61af(620, text));
						}
					}
				}
				return messageId;
			}
			finally
			{
				if (connectHere)
				{
					aj();
				}
			}
		}

		/// <summary>
		/// Sends a data_sm carrying up to 65535 bytes, written by WriteField under tag 1060. The
		/// destination is always recipientAddresses[0], and data coding is fixed to
		/// DataCodingBinary. Unlike SubmitMessage, the lock is held across any bind, the send and
		/// the unbind.
		/// </summary>
		public j2cs.ipw61aa b(byte[] data)
		{
			j2cs.ipw61aa error;
			if (data.Length > 65535)
			{
				error = j2cs.ipw61aa.a("data body cannot be longer than " + 65535);
				throw new ipw61af(627, error);
			}
			bool connectHere = !bs();
			lock (((ipw61ez) this).ah)
			{
				try
				{
					if (connectHere)
					{
						n();
					}
					writer = new PacketBuffer();
					writer.WriteCString(serviceTypes[serviceType]);
					writer.WriteInt(sourceTon, 1);
					writer.WriteInt(sourceNpi, 1);
					writer.WriteCString(h());
					writer.WriteInt(destinationTon, 1);
					writer.WriteInt(destinationNpi, 1);
					writer.WriteCString(recipientAddresses[0]);
					writer.WriteInt(EsmClass(), 1);
					writer.WriteInt(RegisteredDelivery(), 1);
					writer.WriteInt(DataCodingBinary, 1);
					writer.WriteField(1060, data);
					byte[] reply = a(CommandDataSm, writer.GetBuffer());
					PacketBuffer reader = new PacketBuffer(reply);
					messageId = reader.ReadCString();
					j2cs.ipw61aa result = messageId;
					return result;
				}
				finally
				{
					if (connectHere)
					{
						aj();
					}
				}
			}
		}

		/// <summary>
		/// query_sm for one message id. If the reply's final date string passes d() &gt; 0, it is
		/// returned. Otherwise the state and error bytes are joined: state 2 with error 0 gives
		/// "2:0". It does not bind on its own.
		/// </summary>
		public j2cs.ipw61aa g(j2cs.ipw61aa queriedId)
		{
			lock (((ipw61ez) this).ah)
			{
				writer = new PacketBuffer();
				writer.WriteCString(queriedId);
				writer.WriteInt(sourceTon, 1);
				writer.WriteInt(sourceNpi, 1);
				writer.WriteCString(h());
				byte[] reply = a(CommandQuery, writer.GetBuffer());
				PacketBuffer reader = new PacketBuffer(reply);
				queriedId = reader.ReadCString();
				j2cs.ipw61aa finalDate = reader.ReadCString();
				int state = reader.ReadInt(1);
				int errorCode = reader.ReadInt(1);
				j2cs.ipw61aa result;
				if (finalDate.d() > 0)
				{
					result = finalDate;
				}
				else
				{
					result = j2cs.ipw61aa.a(state + ":" + errorCode);
				}
				return result;
			}
		}

		/// <summary>
		/// cancel_sm using the current service type, source and the first recipient address. The
		/// reply body is not read; a nonzero status is reported by the receive path.
		/// </summary>
		public void k(j2cs.ipw61aa cancelledId)
		{
			lock (((ipw61ez) this).ah)
			{
				writer = new PacketBuffer();
				writer.WriteCString(serviceTypes[serviceType]);
				writer.WriteCString(cancelledId);
				writer.WriteInt(sourceTon, 1);
				writer.WriteInt(sourceNpi, 1);
				writer.WriteCString(h());
				writer.WriteInt(destinationTon, 1);
				writer.WriteInt(destinationNpi, 1);
				writer.WriteCString(recipientAddresses[0]);
				a(CommandCancel, writer.GetBuffer());
				return ;
			}
		}

		/// <summary>
		/// replace_sm. The two ipw61ez.r strings fill the schedule and validity slots, so replacing
		/// sends those as ipw61ez.r rather than the stored fields.
		/// </summary>
		public void b(j2cs.ipw61aa replacedId, j2cs.ipw61aa message)
		{
			j2cs.ipw61aa error;
			if (message.d() > MaxFieldLength)
			{
				error = j2cs.ipw61aa.a("message body cannot be longer than " + MaxFieldLength);
				throw new ipw61af(627, error);
			}
			lock (((ipw61ez) this).ah)
			{
				writer = new PacketBuffer();
				writer.WriteCString(replacedId);
				writer.WriteInt(sourceTon, 1);
				writer.WriteInt(sourceNpi, 1);
				writer.WriteCString(h());
				writer.WriteCString(ipw61ez.r);
				writer.WriteCString(ipw61ez.r);
				writer.WriteInt(RegisteredDelivery(), 1);
				writer.WriteInt(0, 1);
				writer.WriteShortBytes(message.f());
				a(CommandReplace, writer.GetBuffer());
			}
		}

		/// <summary>
		/// Runs from the constructor. r(2775) stores the value that w() returns, and the
		/// constructor's catch swallows any ipw61cs thrown here.
		/// </summary>
		private void InitializeDefaults()
		{
			base.g(false);
			base.j(ipw61ez.p);
			al(10);
			base.g(true);
			f(ipw61ez.r);
			r(2775);
			return ;
		}

		/// <summary>
		/// Reassembles PDUs from chunks of any size. For example, if a 20-byte chunk begins with
		/// length 36, 16 bytes fill header, response becomes 36 bytes and takes 4 more. The next 16
		/// bytes complete it. The outer loop handles several PDUs in one chunk.
		/// </summary>
		public override void b(byte[] data, bool flag)
		{
			int offset = 0;
			int remaining = data.Length;
			while (remaining > 0)
			{
				int count = 0;
				if ((readState == 0) && (remaining > 0))
				{
					count = System.Math.Min(header.Length - received, remaining);
					j2cs.ipw61c.a(data, offset, header, received, count);
					received = received + count;
					offset = offset + count;
					remaining = remaining - count;
					if (received == header.Length)
					{
						int length = PacketBuffer.FromBytes(header, 0, 4);
						// A length below 16 cannot hold the header. The state is reset before
						// throwing, so the next bytes are read as a fresh header.
						if (length < HeaderSize)
						{
							readState = 0;
							received = 0;
							throw new ipw61af(620, j2cs.ipw61aa.a("invalid PDU length: " + length));
						}
						// The header bytes are copied into the full-size buffer, so response holds
						// the whole PDU and received continues counting from 16.
						response = new byte[length];
						j2cs.ipw61c.a(header, 0, response, 0, received);
						readState = 1;
					}
				}
				if (readState == 1)
				{
					count = System.Math.Min(response.Length - received, remaining);
					j2cs.ipw61c.a(data, offset, response, received, count);
					received = received + count;
					offset = offset + count;
					remaining = remaining - count;
					if (received == response.Length)
					{
						readState = 2;
					}
				}
				if (readState == 2)
				{
					responseCommandId = PacketBuffer.FromBytes(response, 4, 4);
					responseStatus = PacketBuffer.FromBytes(response, 8, 4);
					responseSequence = PacketBuffer.FromBytes(response, 12, 4);
					// Every complete PDU goes to owner as direction 1, whatever its status.
					c(1, response);
					// A nonzero status is turned into text and passed to g; the sequence is
					// already published, so a waiting sender still wakes.
					if (responseStatus != 0)
					{
						j2cs.ipw61aa text = ErrorDescription(responseStatus);
						g(new ipw61af(620, text));
					}
					else
					{
						// On a matching reply while a sender waits, this call calls c0 until the
						// sender clears waitingForResponse. Until then it parses no more bytes, so
						// response stays the reply the sender returns. An ipw61cs from c0 clears
						// the flag and is passed to g.
						while ((responseSequence == sequence) && waitingForResponse)
						{
							try
							{
								c0();
							}
							catch (ipw61cs error)
							{
								waitingForResponse = false;
								g(error);
							}
						}
					}
					// Resetting here starts the next PDU, including one whose bytes remain in this
					// chunk.
					readState = 0;
					received = 0;
				}
			}
		}

		/// <summary>
		/// Forwards A_0, A_1 and A_2 to owner; A_3 is not passed on.
		/// </summary>
		public override void a(j2cs.ipw61aa A_0, int A_1, j2cs.ipw61aa A_2, j2cs.ipw61aa A_3)
		{
			if (owner != null)
			{
				owner.a(A_0, A_1, A_2);
			}
		}

		/// <summary>
		/// Status is forwarded only while bound, which is why n() sets bound before reporting
		/// "OK.".
		/// </summary>
		public override void d(int code, j2cs.ipw61aa description)
		{
			if ((owner != null) && bound)
			{
				owner.a(code, description);
			}
		}

		/// <summary>
		/// Forwards to owner, then clears bound, so bs() turns false even when no owner is set.
		/// </summary>
		public override void b(int code, j2cs.ipw61aa description)
		{
			if (owner != null)
			{
				owner.b(code, description);
			}
			bound = false;
		}

		/// <summary>
		/// Direction 0 comes from a(int, byte[]) for sent packets; 1 comes from the reader for
		/// received ones.
		/// </summary>
		public void c(int direction, byte[] packet)
		{
			if (owner != null)
			{
				owner.a(direction, packet);
			}
		}

		private int EsmClass()
		{
			// Combines mode, type bits, feature bits and network features into one byte. For
			// example, mode 3 and type 1, with featureBits 0 and networkFeatures 0, give 3 | 0x04
			// = 7.
			int result = messageMode | messageTypeBits[messageType] | (featureBits << 4) | (networkFeatures << 6);
			return result;
		}

		private byte RegisteredDelivery()
		{
			// Masks keep each setting inside its bits. For example, mcReceipt 1,
			// smeAcknowledgement 2 and intermediateNotification true give 1 | 8 | 16 = 25.
			byte result = (byte) (mcReceipt & 3);
			result |= (byte) ((smeAcknowledgement & 3) << 2);
			result |= (byte) (((intermediateNotification) ? 1 : 0) << 4);
			byte value = result;
			return value;
		}

		/// <summary>
		/// Turns a header status into the text used in error reports. Code 0 gives "no error", and
		/// any code without a case gives the generic fallback text.
		/// </summary>
		private j2cs.ipw61aa ErrorDescription(int code)
		{
			j2cs.ipw61aa result;
			switch (code)
			{
				case 0:
					result = j2cs.ipw61aa.a("no error");
					break;
				case 1:
					result = j2cs.ipw61aa.a("message length is invalid");
					break;
				case 2:
					result = j2cs.ipw61aa.a("command length is invalid");
					break;
				case 3:
					result = j2cs.ipw61aa.a("command id is invalid");
					break;
				case 4:
					result = j2cs.ipw61aa.a("invalid bind status");
					break;
				case 5:
					result = j2cs.ipw61aa.a("already bound");
					break;
				case 6:
					result = j2cs.ipw61aa.a("invalid priority value");
					break;
				case 7:
					result = j2cs.ipw61aa.a("invalid registered delivery value");
					break;
				case 8:
					result = j2cs.ipw61aa.a("MC error (system unavailable)");
					break;
				case 10:
					result = j2cs.ipw61aa.a("invalid source address");
					break;
				case 11:
					result = j2cs.ipw61aa.a("invalid desination address");
					break;
				case 12:
					result = j2cs.ipw61aa.a("invalid message id");
					break;
				case 13:
					result = j2cs.ipw61aa.a("bind operation failed");
					break;
				case 14:
					result = j2cs.ipw61aa.a("invalid password");
					break;
				case 15:
					result = j2cs.ipw61aa.a("invalid user id");
					break;
				case 17:
					result = j2cs.ipw61aa.a("cancel operation failed");
					break;
				case 18:
					result = j2cs.ipw61aa.a("replace operation failed");
					break;
				case 19:
					result = j2cs.ipw61aa.a("message queue full");
					break;
				case 21:
					result = j2cs.ipw61aa.a("invalid service type");
					break;
				case 51:
					result = j2cs.ipw61aa.a("invalid number of recipients");
					break;
				case 52:
					result = j2cs.ipw61aa.a("invalid distribution list name");
					break;
				case 64:
					result = j2cs.ipw61aa.a("invalid recipient type");
					break;
				case 66:
					result = j2cs.ipw61aa.a("submit with replace option invalid");
					break;
				case 67:
					result = j2cs.ipw61aa.a("invalid esm class");
					break;
				case 68:
					result = j2cs.ipw61aa.a("cannot submit to distribution list");
					break;
				case 69:
					result = j2cs.ipw61aa.a("submit operation failed");
					break;
				case 72:
					result = j2cs.ipw61aa.a("invalid source TON (Type Of Number)");
					break;
				case 73:
					result = j2cs.ipw61aa.a("invalid source NPI (Numbering Plan Indicator)");
					break;
				case 80:
					result = j2cs.ipw61aa.a("invalid destination TON (Type Of Number)");
					break;
				case 81:
					result = j2cs.ipw61aa.a("invalid destination NPI (Numbering Plan Indicator)");
					break;
				case 83:
					result = j2cs.ipw61aa.a("invalid system type");
					break;
				case 84:
					result = j2cs.ipw61aa.a("invalid replace if present value");
					break;
				case 85:
					result = j2cs.ipw61aa.a("invalid number of messages");
					break;
				case 88:
					result = j2cs.ipw61aa.a("message throttled (exceeded message limit)");
					break;
				case 97:
					result = j2cs.ipw61aa.a("invalid scheduled delivery value");
					break;
				case 98:
					result = j2cs.ipw61aa.a("invalid expiration date");
					break;
				case 99:
					result = j2cs.ipw61aa.a("invalid message id");
					break;
				case 100:
					result = j2cs.ipw61aa.a("receiver temporary application error (retry message)");
					break;
				case 101:
					result = j2cs.ipw61aa.a("receiver permanent application error (do not retry message)");
					break;
				case 102:
					result = j2cs.ipw61aa.a("receiver reject errpr (message rejected)");
					break;
				case 103:
					result = j2cs.ipw61aa.a("query operation failed");
					break;
				case 192:
					result = j2cs.ipw61aa.a("error in TLV options");
					break;
				case 193:
					result = j2cs.ipw61aa.a("TLV not allowed for this PDU");
					break;
				case 194:
					result = j2cs.ipw61aa.a("invalid TLV length");
					break;
				case 195:
					result = j2cs.ipw61aa.a("missing an expected TLV");
					break;
				case 196:
					result = j2cs.ipw61aa.a("invalid TLV value");
					break;
				case 254:
					result = j2cs.ipw61aa.a("delivery failure");
					break;
				case 255:
					result = j2cs.ipw61aa.a("unknown error");
					break;
				case 256:
					result = j2cs.ipw61aa.a("unauthorized use of service type");
					break;
				case 257:
					result = j2cs.ipw61aa.a("operation prohibited due to use");
					break;
				case 258:
					result = j2cs.ipw61aa.a("service type unavailable");
					break;
				case 259:
					result = j2cs.ipw61aa.a("service type denied due to use");
					break;
				case 260:
					result = j2cs.ipw61aa.a("invalid data coding scheme");
					break;
				case 261:
					result = j2cs.ipw61aa.a("invalid source address sub unit");
					break;
				case 262:
					result = j2cs.ipw61aa.a("invalid desination address sub unit");
					break;
				case 263:
					result = j2cs.ipw61aa.a("invalid broadcast frequency interval");
					break;
				case 264:
					result = j2cs.ipw61aa.a("invalid broadcast alias name");
					break;
				case 265:
					result = j2cs.ipw61aa.a("invalid broadcast area format");
					break;
				case 266:
					result = j2cs.ipw61aa.a("invalid number of broadcast areas");
					break;
				case 267:
					result = j2cs.ipw61aa.a("invalid broadcast content type");
					break;
				case 268:
					result = j2cs.ipw61aa.a("invalid broadcast message class");
					break;
				case 269:
					result = j2cs.ipw61aa.a("broadcast operation failed");
					break;
				case 270:
					result = j2cs.ipw61aa.a("query broadcast operation failed");
					break;
				case 271:
					result = j2cs.ipw61aa.a("cancel broadcast operation failed");
					break;
				default:
					result = j2cs.ipw61aa.a("no error description available");
					break;
			}
			return result;
		}
	}
}
