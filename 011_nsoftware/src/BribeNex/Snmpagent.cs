/*
 * Wraps an internal SNMP agent engine (ipw61bm) as a web control that can also sit in a component
 * container. The constructor creates the engine, sets its defaults and attaches four indexer
 * objects that read and write per-object data of the current request. It then validates a license
 * before the component is used. Public properties and methods forward to the engine and rethrow
 * its ipw61cs errors as BribeNexSnmpagentException. Going the other way, the engine calls back
 * through the explicit ipw61b9 members, which copy values into event-args objects, run any
 * subscribed handlers and write the handler-editable fields back into the arrays the engine passed
 * in.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing.Design;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61i = nsoftware.core.j2cs.ipw61i;

namespace nsoftware.BribeNex {
  /// <summary>
  /// LicenseManager.Validate consults the SnmpagentExtraValues provider named here for this type.
  /// The designer uses OnSetRequest as the default event.
  /// </summary>
  [System.ComponentModel.LicenseProviderAttribute(typeof(SnmpagentExtraValues))]
  [System.ComponentModel.DefaultEvent("OnSetRequest")]
  public class Snmpagent : System.Web.UI.Control, ipw61b9 {
    /// <summary>
    /// The single engine instance. Every property, method and indexer forwards to it, and MyDispose
    /// releases it.
    /// </summary>
    internal ipw61bm obj;
    /// <summary>
    /// Holds the license returned by the plain Validate path so it can be disposed with the
    /// component. It stays null on the other license paths.
    /// </summary>
    private System.ComponentModel.License lob;
    /// <summary>
    /// Serves as the key for LicenseManager.LockContext and UnlockContext while the license context
    /// is temporarily replaced.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Backing delegate for OnBadPacket. The engine callback checks it for null before building any
    /// event args, so no work is done without a subscriber.
    /// </summary>
    private OnBadPacketHandler onBadPacket;
    private OnDiscoveryRequestHandler onDiscoveryRequest;
    private OnErrorHandler onError;
    private OnGetBulkRequestHandler onGetBulkRequest;
    private OnGetNextRequestHandler onGetNextRequest;
    private OnGetRequestHandler onGetRequest;
    private OnGetUserPasswordHandler onGetUserPassword;
    private OnPacketTraceHandler onPacketTrace;
    private OnReportHandler onReport;
    private OnSetRequestHandler onSetRequest;

    /// <summary>
    /// Reads the ambient HTTP context. It is null outside a web request.
    /// </summary>
    private static object GetHttpContextBase() {
      object ret = System.Web.HttpContext.Current;
      return ret;
    }

    /// <summary>
    /// Turns any exception thrown while reading the context into null, so callers only need a null
    /// check.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    /// <summary>
    /// Resolves the machine's host name and takes only the first address in the list to compare
    /// with the client address.
    /// </summary>
    private static bool FromLocalHostBase() {
      object c = GetHttpContext();
      if (c != null) {
        try {
          System.Web.HttpContext context = (System.Web.HttpContext)c;
          String localIPString = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();

          // a request counts as local if it comes from this machine's own address
          // or from any 127.0.0.X loopback address.
          if (context.Request.UserHostAddress.Equals(localIPString)) {
            return true;
          }
          else if (context.Request.UserHostAddress.StartsWith("127.0.0.")) {
            return true;
          }
        }
        catch (System.Exception) {
        }
      }
      return false;
    }

    /// <summary>
    /// Guarantees a bool result, with any exception treated as not local.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      } catch {
        return false;
      }
    }
     
    /// <summary>
    /// Each shorter constructor forwards to the full one with null for whatever it omits.
    /// </summary>
    public Snmpagent() : this(null, null) {}

    public Snmpagent(System.ComponentModel.IContainer container) : this(container, null) {}

    public Snmpagent(String initstr) : this(null, initstr) {}

    /// <summary>
    /// An optional container receives the component first. The engine is then built and configured,
    /// and the license check runs last.
    /// </summary>
    public Snmpagent(System.ComponentModel.IContainer container, String initstr) {
      String dt = initstr;

      if (container != null)
        container.Add(this);

      // An ipw61cs raised while creating or configuring the engine is caught here, so the
      // constructor still reaches the license logic.
      try {
        obj = new ipw61bm(this, this);

        // The four indexers share the same engine instance held in obj.
        this.ObjId = new ObjIdIndexer(obj);
        this.ObjType = new ObjTypeIndexer(obj);
        this.ObjValue = new ObjValueIndexer(obj);
        this.ObjValueB = new ObjValueBIndexer(obj);

        // Starts with an empty local engine id and local port 161, and passes 2 to the same setter
        // the SNMPVersion property uses.
        obj.g(new byte[] {});
        obj.ak(161);
        obj.ad(2);
      }
      catch (ipw61cs) {
      }

      // A non-null init string is handed to ipw61e5.a with code 65, and the constructor returns.
      // LicenseManager is then never consulted and lob stays null.
      if (dt != null) {
        ipw61e5.a(65, typeof(Snmpagent), dt);
        return;
      }

      // A request from the local machine skips license validation entirely.
      if (FromLocalHost()) return;
      // Inside a web request at runtime, validation runs under a substituted ipw61a8 license
      // context. Any other case, such as no HTTP context or design time, takes the else branch.
      if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // Locking on the LicenseManager type serializes the swap of the process-wide
        // CurrentContext with other code that locks the same way.
        lock(typeof(System.ComponentModel.LicenseManager)) {
          System.ComponentModel.LicenseContext l = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
            // LockContext stops other code from changing CurrentContext until UnlockContext runs
            // with the same key object in the finally block.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Snmpagent), this);
          } catch(System.Exception) {
            // If validation throws, ipw61e5.a is called with code 65 and a zero ref code instead
            // of letting the exception escape.
            int code = 0;
            ipw61e5.a(65, typeof(Snmpagent), ref code);
          }
          finally {
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = l;
          }
        }
      }
      else {
        // The license is kept in lob for disposal. If Validate throws here, the exception
        // propagates out of the constructor.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Snmpagent), this);
      }
    }

    /// <summary>
    /// Releases the license, if one was obtained, and then the engine. Setting lob to null keeps a
    /// second call from disposing the license twice.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }

      obj.Dispose();
    }

    /// <summary>
    /// base.Dispose runs even if MyDispose throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Writes the HTML box only when there is no current HTTP context. During a live request
    /// nothing is rendered. Placeholder {0} receives the control itself via ToString, {1} its ID
    /// and {2} the fixed text.
    /// </summary>
    protected override void Render(System.Web.UI.HtmlTextWriter output) {
      if (System.Web.HttpContext.Current == null) output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
    }

    #region PropertyEditors
    /// <summary>
    /// Each indexer maps a zero-based object index in the current request to the internal object
    /// and turns its ipw61cs errors into BribeNexSnmpagentException; valid indexes depend on
    /// ObjCount.
    /// </summary>
    public class ObjIdIndexer {
      private ipw61bm obj;
      
      /// <summary>
      /// Takes object and casts it, so passing anything other than an ipw61bm throws
      /// InvalidCastException at construction.
      /// </summary>
      internal ObjIdIndexer(object obj) {
        this.obj = (ipw61bm) obj;
      }

      public System.String this[int index] {
        get {
          try {
            // Converts between the engine's ipw61aa string form and System.String in both
            // directions.
            return ipw61aa.a(obj.aa(index));
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
        set {
          try {
            obj.b(index, ipw61aa.a(value));
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
      }
    }
    
    public class ObjTypeIndexer {
      private ipw61bm obj;
      
      internal ObjTypeIndexer(object obj) {
        this.obj = (ipw61bm) obj;
      }

      public SnmpagentObjTypes this[int index] {
        get {
          try {
            // The engine stores the type as an int. The getter casts it to SnmpagentObjTypes
            // without range checking, and the setter casts it back.
            return (SnmpagentObjTypes) obj.ab(index);
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
        set {
          try {
            obj.c(index, (int) value);
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
      }
    }
    
    public class ObjValueBIndexer {
      private ipw61bm obj;
      
      internal ObjValueBIndexer(object obj) {
        this.obj = (ipw61bm) obj;
      }

      public byte[] this[int index] {
        get {
          try {
            // Returns the engine's bytes directly. ObjValueIndexer reads the same slot through w,
            // so both views show one value.
            return obj.w(index);
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
        set {
          try {
            obj.a(index, value);
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
      }
    }
    
    public class ObjValueIndexer {
      private ipw61bm obj;
      
      internal ObjValueIndexer(object obj) {
        this.obj = (ipw61bm) obj;
      }

      public System.String this[int index] {
        get {
          try {
            // The string view converts the same byte value through ipw61i.a. Setting either
            // ObjValue or ObjValueB replaces the value seen by the other.
            return ipw61i.a(obj.w(index));
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
        set {
          try {
            obj.a(index, ipw61i.a(value));
          }
          catch (ipw61cs ex) {
            throw new BribeNexSnmpagentException(ex);
          }
        }
      }
    }
    
    
    #endregion PropertyEditors
  #region Events
    /// <summary>
    /// One handler delegate per event. Each carries the sender and a typed args object.
    /// </summary>
    public delegate void OnBadPacketHandler(object sender, SnmpagentBadPacketEventArgs e);
    public delegate void OnDiscoveryRequestHandler(object sender, SnmpagentDiscoveryRequestEventArgs e);
    public delegate void OnErrorHandler(object sender, SnmpagentErrorEventArgs e);
    public delegate void OnGetBulkRequestHandler(object sender, SnmpagentGetBulkRequestEventArgs e);
    public delegate void OnGetNextRequestHandler(object sender, SnmpagentGetNextRequestEventArgs e);
    public delegate void OnGetRequestHandler(object sender, SnmpagentGetRequestEventArgs e);
    public delegate void OnGetUserPasswordHandler(object sender, SnmpagentGetUserPasswordEventArgs e);
    public delegate void OnPacketTraceHandler(object sender, SnmpagentPacketTraceEventArgs e);
    public delegate void OnReportHandler(object sender, SnmpagentReportEventArgs e);
    public delegate void OnSetRequestHandler(object sender, SnmpagentSetRequestEventArgs e);

    [Description("Fired for erroneous and/or malformed messages.")]
    public event OnBadPacketHandler OnBadPacket {
      // Synchronized add and remove lock the instance, so concurrent subscriptions do not lose
      // delegates.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onBadPacket += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onBadPacket -= value; }
    }
    /// <summary>
    /// Engine callback for bad packets. report is a one-element array used as an in/out flag: its
    /// current value seeds e.Report, and whatever the handler leaves is written back for the engine
    /// to read.
    /// </summary>
    void ipw61b9.a(byte[] packet, ipw61aa sourceAddress, int sourcePort, int errorCode, ipw61aa errorDescription, bool[] report) {
      if (onBadPacket != null) {
        SnmpagentBadPacketEventArgs e = new SnmpagentBadPacketEventArgs();
        e._PacketB = packet;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._ErrorCode = errorCode;
        e._ErrorDescription = ipw61aa.a(errorDescription);
        e._Report = report[0];
        // Handler exceptions are swallowed, so a failing handler cannot break the engine's packet
        // processing. The write-back still happens with whatever the handler set before it threw.
        try {
          onBadPacket(this, e);
        } catch(Exception) {
        }
        report[0] = e._Report;
      }
    }

    [Description("Fired when an SNMPv3 discovery packet is received.")]
    public event OnDiscoveryRequestHandler OnDiscoveryRequest {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onDiscoveryRequest += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onDiscoveryRequest -= value; }
    }
    /// <summary>
    /// Discovery callback. respond[0] goes in as the default and comes back as the handler's
    /// decision. With no subscriber, the array keeps the engine's own value.
    /// </summary>
    void ipw61b9.a(byte[] engineId, int engineBoots, int engineTime, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, bool[] respond) {
      if (onDiscoveryRequest != null) {
        SnmpagentDiscoveryRequestEventArgs e = new SnmpagentDiscoveryRequestEventArgs();
        e._EngineIdB = engineId;
        e._EngineBoots = engineBoots;
        e._EngineTime = engineTime;
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._Respond = respond[0];
        try {
          onDiscoveryRequest(this, e);
        } catch(Exception) {
        }
        respond[0] = e._Respond;
      }
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onError += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onError -= value; }
    }
    /// <summary>
    /// Error callback. It passes values to the handler only, and nothing flows back to the engine.
    /// </summary>
    void ipw61b9.a(int errorCode, ipw61aa description) {
      if (onError != null) {
        SnmpagentErrorEventArgs e = new SnmpagentErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ipw61aa.a(description);
        try {
          onError(this, e);
        } catch(Exception) {
        }
      }
    }

    [Description("Fired when a GetBulkRequest packet is received.")]
    public event OnGetBulkRequestHandler OnGetBulkRequest {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onGetBulkRequest += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onGetBulkRequest -= value; }
    }
    /// <summary>
    /// GetBulk callback. Only ErrorIndex and ErrorStatus are written back, through their
    /// one-element arrays. The error description is passed to the handler by value and is not
    /// returned.
    /// </summary>
    void ipw61b9.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int nonRepeaters, int maxRepetitions, int[] errorIndex, int[] errorStatus, ipw61aa errorDescription) {
      if (onGetBulkRequest != null) {
        SnmpagentGetBulkRequestEventArgs e = new SnmpagentGetBulkRequestEventArgs();
        e._RequestId = requestId;
        e._SNMPVersion = SNMPVersion;
        e._Community = ipw61aa.a(community);
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._NonRepeaters = nonRepeaters;
        e._MaxRepetitions = maxRepetitions;
        e._ErrorIndex = errorIndex[0];
        e._ErrorStatus = errorStatus[0];
        e._ErrorDescription = ipw61aa.a(errorDescription);
        try {
          onGetBulkRequest(this, e);
        } catch(Exception) {
        }
        // The handler's values replace the engine's, for example ErrorStatus set to 2 in the
        // handler arrives as errorStatus[0] == 2.
        errorIndex[0] = e._ErrorIndex;
        errorStatus[0] = e._ErrorStatus;
      }
    }

    [Description("Fired when a GetNextRequest packet is received.")]
    public event OnGetNextRequestHandler OnGetNextRequest {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onGetNextRequest += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onGetNextRequest -= value; }
    }
    /// <summary>
    /// GetNext callback, which follows the same in/out pattern as GetBulk without the bulk counts.
    /// </summary>
    void ipw61b9.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, ipw61aa errorDescription) {
      if (onGetNextRequest != null) {
        SnmpagentGetNextRequestEventArgs e = new SnmpagentGetNextRequestEventArgs();
        e._RequestId = requestId;
        e._SNMPVersion = SNMPVersion;
        e._Community = ipw61aa.a(community);
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._ErrorIndex = errorIndex[0];
        e._ErrorStatus = errorStatus[0];
        e._ErrorDescription = ipw61aa.a(errorDescription);
        try {
          onGetNextRequest(this, e);
        } catch(Exception) {
        }
        errorIndex[0] = e._ErrorIndex;
        errorStatus[0] = e._ErrorStatus;
      }
    }

    [Description("Fired when a GetRequest packet is received.")]
    public event OnGetRequestHandler OnGetRequest {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onGetRequest += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onGetRequest -= value; }
    }
    /// <summary>
    /// Get callback. errorIndex and errorStatus round-trip through the handler, and the description
    /// does not.
    /// </summary>
    void ipw61b9.b(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, ipw61aa errorDescription) {
      if (onGetRequest != null) {
        SnmpagentGetRequestEventArgs e = new SnmpagentGetRequestEventArgs();
        e._RequestId = requestId;
        e._SNMPVersion = SNMPVersion;
        e._Community = ipw61aa.a(community);
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._ErrorIndex = errorIndex[0];
        e._ErrorStatus = errorStatus[0];
        e._ErrorDescription = ipw61aa.a(errorDescription);
        try {
          onGetRequest(this, e);
        } catch(Exception) {
        }
        errorIndex[0] = e._ErrorIndex;
        errorStatus[0] = e._ErrorStatus;
      }
    }

    [Description("Retrieves a password associated with a user.")]
    public event OnGetUserPasswordHandler OnGetUserPassword {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onGetUserPassword += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onGetUserPassword -= value; }
    }
    /// <summary>
    /// Password lookup. password[0] seeds e.Password and is replaced by the handler's value after
    /// conversion back to ipw61aa. With no handler, the array keeps the engine's value.
    /// </summary>
    void ipw61b9.a(int passwordType, ipw61aa user, ipw61aa[] password) {
      if (onGetUserPassword != null) {
        SnmpagentGetUserPasswordEventArgs e = new SnmpagentGetUserPasswordEventArgs();
        e._PasswordType = passwordType;
        e._User = ipw61aa.a(user);
        e._Password = ipw61aa.a(password[0]);
        try {
          onGetUserPassword(this, e);
        } catch(Exception) {
        }
        password[0] = ipw61aa.a(e._Password);
      }
    }

    [Description("Fired for every packet sent or received.")]
    public event OnPacketTraceHandler OnPacketTrace {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onPacketTrace += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onPacketTrace -= value; }
    }
    /// <summary>
    /// Trace callback for packets in either direction. It is read-only for the handler.
    /// </summary>
    void ipw61b9.a(byte[] packet, int direction, ipw61aa packetAddress, int packetPort) {
      if (onPacketTrace != null) {
        SnmpagentPacketTraceEventArgs e = new SnmpagentPacketTraceEventArgs();
        e._PacketB = packet;
        e._Direction = direction;
        e._PacketAddress = ipw61aa.a(packetAddress);
        e._PacketPort = packetPort;
        try {
          onPacketTrace(this, e);
        } catch(Exception) {
        }
      }
    }

    [Description("Fired when a Report packet is received.")]
    public event OnReportHandler OnReport {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onReport += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onReport -= value; }
    }
    /// <summary>
    /// Report callback. Every argument, including the error index and status, is passed by value,
    /// so the handler cannot change anything in the engine.
    /// </summary>
    void ipw61b9.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int errorIndex, int errorStatus, ipw61aa errorDescription) {
      if (onReport != null) {
        SnmpagentReportEventArgs e = new SnmpagentReportEventArgs();
        e._RequestId = requestId;
        e._SNMPVersion = SNMPVersion;
        e._Community = ipw61aa.a(community);
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._ErrorIndex = errorIndex;
        e._ErrorStatus = errorStatus;
        e._ErrorDescription = ipw61aa.a(errorDescription);
        try {
          onReport(this, e);
        } catch(Exception) {
        }
      }
    }

    [Description("Fired when a SetRequest packet is received.")]
    public event OnSetRequestHandler OnSetRequest {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onSetRequest += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onSetRequest -= value; }
    }
    /// <summary>
    /// Set callback. The handler can change errorIndex and errorStatus, which the engine receives
    /// through the arrays after the call.
    /// </summary>
    void ipw61b9.c(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, ipw61aa errorDescription) {
      if (onSetRequest != null) {
        SnmpagentSetRequestEventArgs e = new SnmpagentSetRequestEventArgs();
        e._RequestId = requestId;
        e._SNMPVersion = SNMPVersion;
        e._Community = ipw61aa.a(community);
        e._User = ipw61aa.a(user);
        e._SecurityLevel = securityLevel;
        e._SourceAddress = ipw61aa.a(sourceAddress);
        e._SourcePort = sourcePort;
        e._ErrorIndex = errorIndex[0];
        e._ErrorStatus = errorStatus[0];
        e._ErrorDescription = ipw61aa.a(errorDescription);
        try {
          onSetRequest(this, e);
        } catch(Exception) {
        }
        errorIndex[0] = e._ErrorIndex;
        errorStatus[0] = e._ErrorStatus;
      }
    }

    #endregion Events
    
    #region Properties
    /// <summary>
    /// Backing fields for the indexer properties. They are filled once in the constructor.
    /// </summary>
    private ObjIdIndexer _ObjId;
    private ObjTypeIndexer _ObjType;
    private ObjValueBIndexer _ObjValueB;
    private ObjValueIndexer _ObjValue;
    
    [Description("Enables or disables data reception.")]
    [DefaultValue(true)]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public System.Boolean AcceptData {
      get {
        // Getters call the engine directly without the try/catch that the setters use.
        return obj.a4();
      }
      set {
        try {
          ((ipw61dr)obj).i(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("Enables or disables sending and receiving of SNMP packets.")]
    [DefaultValue(false)]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public System.Boolean Active {
      get {
        return obj.z();
      }
      set {
        try {
          // Setting Active goes straight to the engine, and any ipw61cs it raises is rethrown
          // wrapped.
          obj.c(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("The Engine Id of the SNMP Agent.")]
    [Category("SNMPAgent")]
    [Browsable(false)]
    public byte[] LocalEngineIdB {
      get {
        // Returns the raw engine id bytes that the constructor initialized to an empty array.
        return obj.ay();
      }
      set {
        try {
          obj.g(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("The Engine Id of the SNMP Agent.")]
    [Browsable(true)]
    public System.String LocalEngineId {
      get {
        // Same engine id as LocalEngineIdB, converted between bytes and string through ipw61i.a.
        return ipw61i.a(obj.ay());
      }
      set {
        try {
          obj.g(ipw61i.a(value));
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    /// <summary>
    /// Sets the engine id from a slice of value, from offset for length bytes, without the caller
    /// copying it first.
    /// </summary>
    public void SetLocalEngineId(byte[] value, int offset, int length) {
      try {
        obj.b(value, offset, length);
      }
      catch (ipw61cs e) {
        throw new BribeNexSnmpagentException(e);
      }
    }
    
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public System.String LocalHost {
      get {
        return obj.a5();
      }
      set {
        try {
          ((ipw61dr)obj).c(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("The UDP port in the local host where the component listens.")]
    [DefaultValue(161)]
    [Category("SNMPAgent")]
    [Browsable(true)]
    public System.Int32 LocalPort {
      get {
        // Defaults to 161 from the constructor, matching the DefaultValue attribute.
        return obj.be();
      }
      set {
        try {
          obj.ak(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("Number of objects in the current request.")]
    [DefaultValue(0)]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public System.Int32 ObjCount {
      get {
        // The count bounds the indexes that the Obj* indexers accept.
        return obj.@as();
      }
      set {
        try {
          obj.ac(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    /// <summary>
    /// A public setter lets callers replace the indexer object. Only the constructor's instance is
    /// bound to this component's engine.
    /// </summary>
    public ObjIdIndexer ObjId {
      get { return this._ObjId; }
      set { this._ObjId = value; }
    }
        
    public ObjTypeIndexer ObjType {
      get { return this._ObjType; }
      set { this._ObjType = value; }
    }
        
    public ObjValueBIndexer ObjValueB {
      get { return this._ObjValueB; }
      set { this._ObjValueB = value; }
    }
        
    public ObjValueIndexer ObjValue {
      get { return this._ObjValue; }
      set { this._ObjValue = value; }
    }
    
    [Description("The request-id to mark outgoing packets with.")]
    [DefaultValue(1)]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public System.Int32 RequestId {
      get {
        return obj.aj();
      }
      set {
        try {
          obj.m(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("Version of SNMP used for outgoing requests (traps).")]
    [DefaultValue(SnmpagentSNMPVersions.snmpver2c)]
    [Category("SNMPAgent")]
    [Browsable(true)]
    public SnmpagentSNMPVersions SNMPVersion {
      get {
        // The engine keeps the version as an int and the property casts it to
        // SnmpagentSNMPVersions. The constructor stored 2.
        return (SnmpagentSNMPVersions) obj.g();
      }
      set {
        try {
          obj.ad((int) value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    [Description("Time passed since the agent was initialized (in hundredths of a second).")]
    [DefaultValue(0)]
    [Category("SNMPAgent")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public System.Int32 SysUpTime {
      get {
        // Reads the engine's uptime counter. The setter lets callers overwrite it.
        return obj.ak();
      }
      set {
        try {
          obj.i(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexSnmpagentException(e);
        }
      }
    }
    
    #endregion Properties
    
    #region Methods
    
    /// <summary>
    /// Passes a configuration string to the engine and returns its string reply. Both directions
    /// are converted through ipw61aa.a.
    /// </summary>
    public System.String Config(System.String configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      }
      catch (ipw61cs ex) {
        throw new BribeNexSnmpagentException(ex);
      }
    }
    
    /// <summary>
    /// Hands control to the engine's cx routine so it can process pending work on the calling
    /// thread.
    /// </summary>
    public void DoEvents() {
      try {
        obj.cx();
      }
      catch (ipw61cs e) {
        throw new BribeNexSnmpagentException(e);
      }
    }
    
    /// <summary>
    /// Forwards to the engine's a1 reset routine.
    /// </summary>
    public void Reset() {
      try {
        obj.a1();
      }
      catch (ipw61cs e) {
        throw new BribeNexSnmpagentException(e);
      }
    }
    
    /// <summary>
    /// Secure variant that also sends user and password. It uses the four-argument engine overload,
    /// while SendTrap uses the two-argument one.
    /// </summary>
    public void SendSecureTrap(System.String remoteHost, System.String trapOID, System.String user, System.String password) {
      try {
        obj.a(ipw61aa.a(remoteHost), ipw61aa.a(trapOID), ipw61aa.a(user), ipw61aa.a(password));
      }
      catch (ipw61cs e) {
        throw new BribeNexSnmpagentException(e);
      }
    }
    
    public void SendTrap(System.String remoteHost, System.String trapOID) {
      try {
        obj.a(ipw61aa.a(remoteHost), ipw61aa.a(trapOID));
      }
      catch (ipw61cs e) {
        throw new BribeNexSnmpagentException(e);
      }
    }
    
    /// <summary>
    /// Looks up an OID through the engine and returns the result as a System.String.
    /// </summary>
    public System.String Value(System.String OID) {
      try {
        return ipw61aa.a(obj.e(ipw61aa.a(OID)));
      }
      catch (ipw61cs ex) {
        throw new BribeNexSnmpagentException(ex);
      }
    }
    
    #endregion Methods

    #region About
    
    /// <summary>
    /// Exists so the designer shows an About entry with its custom editor. It always reads as an
    /// empty string, and assignments are ignored.
    /// </summary>
    [System.ComponentModel.ParenthesizePropertyName(true)]
    [System.ComponentModel.Editor(typeof(AboutSnmpagentTypeEditor), typeof(UITypeEditor))]
    public string About {
      get { 
        String ret = "";
        return ret;
      }
      set {} 
    }
    
    #endregion About
    
    /// <summary>
    /// HTML used by Render. String.Format fills {0}, {1} and {2} with the control, its ID and the
    /// display text.
    /// </summary>
    private static String aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
      "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
  }

}
