/*
 * Wraps an internal ipw61d1 engine as a web control that runs a command on a remote host and
 * raises events for its output and for connection changes. Apart from About, each public property
 * and method forwards to a member held in @this, passing strings through ipw61aa.a or ipw61i.a. In
 * the other direction the engine calls back through the ipw61db interface methods. Each of those
 * copies its arguments into a fresh event-args object and raises the matching public event. The
 * constructor builds the engine and applies its start values, then runs a licence check. Which
 * path that check takes depends on the init string, the request origin and the hosting context.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.Threading;
using System.Web;
using System.Web.UI;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61i = nsoftware.core.j2cs.ipw61i;

namespace nsoftware.BribeNex {
  /// <summary>
  /// The Rshell component lets you connect to a remote host and send it a command.
  /// </summary>
  /// <remarks>
  /// Creating a new Rshell component with a local user value handles all of the work required to connect with a remote host and send it a command.
  /// 
  /// <strong>Setting Credentials</strong>
  /// 
  /// Set the LocalUser property to identify the User ID used on the localhost when connecting to the remote host.  Similarly, the RemoteUser
  /// property identifies the User ID on the remote host.  The remote shell service port may be specified in the RemotePort property (514 by default).
  /// The local component binds to a certain port, which you may specify in the LocalPort property.
  /// 
  /// <strong>Error Handling</strong>
  /// 
  /// Errors that occur while sending data are reported through the OnError event.
  /// 
  /// 
  /// <strong>IP* Runtime License (Used in Design Mode):</strong>
  /// To obtain a valid runtime key in design mode, be sure to set <b>AddRuntimeReference</b> to <b>True</b> under <b>BribeNex Options</b>.
  /// 
  /// </remarks>
  /// <example>
  /// The following example demonstrates how to connect to a server and send a command.
  /// <code>
  /// rshell1.LocalUser = "admin";
  /// rshell1.RemoteHost = "127.0.0.1";
  /// rshell1.RemoteUser = "admin";
  /// 
  /// // Send the command "dir"; its output is delivered through the OnStdout event.
  /// rshell1.Execute("dir");
  /// </code>
  /// </example>
  [DefaultEvent("OnStdout")]
  [LicenseProvider(typeof(RshellExtraValues))]
  public class Rshell : System.Web.UI.Control, ipw61db {
    /// <summary>
    /// Format template used by Render: {0} receives the control itself through its ToString, {1}
    /// the control's ID and {2} a fixed notice string. The inline styles use system colour names,
    /// so the box takes the system dialog colours.
    /// </summary>
    static String aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
    /// <summary>
    /// Holds the licence granted by LicenseManager.Validate on the constructor's non-web path. It
    /// stays null on the other paths and is released in MyDispose.
    /// </summary>
    private System.ComponentModel.License License = null;

    /// <summary>
    /// Keeping the HttpContext access in a separate method means any exception raised while calling
    /// it surfaces inside GetHttpContext's try block.
    /// </summary>
    static object GetHttpContextBase() {
      return HttpContext.Current;
    }

    /// <summary>
    /// Returns the current HttpContext, or null when there is no request in progress or when
    /// obtaining it throws. Callers test for null to tell whether they are running inside an
    /// ASP.NET request.
    /// </summary>
    static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      }
      catch {
        return null;
      }
    }

    static bool FromLocalHostBase() {
      if (GetHttpContext() != null) {
        try {
          HttpContext context = (HttpContext)GetHttpContext();
          // Only AddressList[0] is compared, so a request arriving on another of the host's
          // addresses falls through to false. So does an address that does not start with
          // 127.0.0., such as ::1.
          if (context.Request.UserHostAddress.Equals(System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString())
            || context.Request.UserHostAddress.StartsWith("127.0.0.")) {
            return true;
          }
        }
        catch(System.Exception) {}
      }
      return false;
    }

    /// <summary>
    /// Second guard around FromLocalHostBase, so that an exception escaping its own handlers also
    /// ends as false.
    /// </summary>
    static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch {}
      return false;
    }

    /// <summary>
    /// The three shorter constructors all delegate to the two-argument one, passing null for
    /// whichever of container and init string they lack.
    /// </summary>
    public Rshell() : this(null, null) {
    }

    public Rshell(IContainer container) : this(container, null) {
    }

    public Rshell(String initstr) : this(null, initstr) {
    }

    /// <summary>
    /// The engine is created with this object as both arguments, which makes this instance the
    /// receiver of its ipw61db callbacks. It is built before any licensing runs, so it exists even
    /// if the licence step later throws.
    /// </summary>
    public Rshell(IContainer container, String initstr) {
      String existingKey = initstr;

      // A null container is allowed; the component is then simply not tracked by one.
      if (container != null) {
        container.Add(this);
      }
      // Seeds empty strings (through ipw61aa.a) and zeros into the engine members that the setters
      // of FirewallHost, FirewallPassword, FirewallPort, FirewallType, FirewallUser, LocalUser,
      // RemoteHost and RemoteUser use. It also seeds 60 through Timeout's member, matching the
      // DefaultValue attributes. An ipw61cs raised here is swallowed, and it leaves the remaining
      // defaults unset.
      try {
        @this = new ipw61d1(this, this);
        @this.bg(ipw61aa.a(""));
        @this.bb(ipw61aa.a(""));
        @this.ar(0);
        @this.@as(0);
        @this.bc(ipw61aa.a(""));
        @this.a(ipw61aa.a(""));
        @this.be(ipw61aa.a(""));
        @this.b(ipw61aa.a(""));
        @this.al(60);
      }
      catch(ipw61cs) {
      }
      // A supplied init string takes precedence: it is handed to ipw61e5.a, and none of the
      // LicenseManager checks below run.
      if (existingKey != null) {
        ipw61e5.a(21, typeof(Rshell), existingKey);
      }
      else if (!FromLocalHost()) {
        // Inside a web request at runtime, validation runs under a swapped licence context. With
        // no request, or at design time, the plain LicenseManager.Validate path in the else branch
        // is used.
        if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // CurrentContext is process-wide, so locking on typeof(LicenseManager) serializes the
          // swap across all Rshell instances. Without the lock, two concurrent requests could
          // restore each other's context.
          lock (typeof(LicenseManager)) {
            LicenseContext oldContext = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new ipw61a8();
              // Locking the installed context with licenseManagerLock stops other code from
              // changing CurrentContext while Validate runs. Unlocking needs the same object.
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Rshell), this);
            }
            catch(Exception) {
              // A failed validation is not rethrown here. Instead ipw61e5.a receives a zeroed int
              // by reference, and the constructor completes.
              int licError = 0;
              ipw61e5.a(21, typeof(Rshell), ref licError);
            }
            finally {
              // Runs whether or not validation succeeded. The context is unlocked before the old
              // one is restored, because assigning CurrentContext while it is locked throws
              // InvalidOperationException.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = oldContext;
            }
          }
        }
        else {
          // Outside a request or at design time the granted licence is kept in License.
          // LicenseManager.Validate throws LicenseException when none is granted, and that
          // exception leaves the constructor.
          License = LicenseManager.Validate(typeof(Rshell), this);
        }
      }
    }

    /// <summary>
    /// Releases the licence once and nulls the field, so a repeated call skips it. The engine,
    /// however, is disposed on every call.
    /// </summary>
    private void MyDispose() {
      if (License != null) {
        License.Dispose();
        License = null;
      }
      @this.Dispose();
    }

    /// <summary>
    /// MyDispose runs first. base.Dispose sits in finally so the Control's own cleanup still
    /// happens if disposing the licence or the engine throws; that exception then propagates.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      }
      finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Static, so LockContext and UnlockContext receive the same key object in every instance.
    /// Static initialization also guarantees it exists before any constructor uses it.
    /// </summary>
    private static readonly Object licenseManagerLock = new Object();

    /// <summary>
    /// Writes the placeholder box only when there is no current HttpContext; during a real request
    /// nothing is written.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

    #region rshellEventDelegates

    /// <summary>
    /// Each delegate matches one event at the end of the class and receives the event-args object
    /// built in the corresponding ipw61db callback.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, RshellConnectedEventArgs e);

    public delegate void OnConnectionStatusHandler(object sender, RshellConnectionStatusEventArgs e);

    public delegate void OnDisconnectedHandler(object sender, RshellDisconnectedEventArgs e);

    public delegate void OnErrorHandler(object sender, RshellErrorEventArgs e);

    public delegate void OnStderrHandler(object sender, RshellStderrEventArgs e);

    public delegate void OnStdoutHandler(object sender, RshellStdoutEventArgs e);

    #endregion

    /// <summary>
    /// Carries the AboutRshellTypeEditor for the property grid. The getter always returns an empty
    /// string, and assigned values are discarded.
    /// </summary>
    [EditorAttribute(typeof(AboutRshellTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public String About {
      get {
        String __retVal = "";
        return __retVal;
      }
  
      set {
      }
    }

    /// <summary>
    /// Engine callback for OnConnected: copies the status code and the description (through
    /// ipw61aa.a) into new args. No args are built when no handler is attached. Any exception a
    /// handler throws is swallowed, so it never reaches the engine that made the call.
    /// </summary>
    void ipw61db.a(int statusCode, ipw61aa description) {
      if (OnConnected != null) {
        RshellConnectedEventArgs e = new RshellConnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnConnected(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern for OnConnectionStatus; the connection event name also passes through
    /// ipw61aa.a.
    /// </summary>
    void ipw61db.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
      if (OnConnectionStatus != null) {
        RshellConnectionStatusEventArgs e = new RshellConnectionStatusEventArgs();
        e._ConnectionEvent = ipw61aa.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnConnectionStatus(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern for OnDisconnected.
    /// </summary>
    void ipw61db.b(int statusCode, ipw61aa description) {
      if (OnDisconnected != null) {
        RshellDisconnectedEventArgs e = new RshellDisconnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnDisconnected(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern for OnError, carrying an error code where the others carry a status code.
    /// </summary>
    void ipw61db.c(int errorCode, ipw61aa description) {
      if (OnError != null) {
        RshellErrorEventArgs e = new RshellErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ipw61aa.a(description);
        try {
          OnError(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Raises OnStderr. The two byte-array callbacks share a signature and differ only by name: a
    /// feeds stderr and b feeds stdout.
    /// </summary>
    void ipw61db.a(byte[] text, bool EOL) {
      if (OnStderr != null) {
        RshellStderrEventArgs e = new RshellStderrEventArgs();
        // The array is stored as received rather than copied, so handlers get the very array
        // object the engine passed in.
        e._TextB = text;
        e._EOL = EOL;
        try {
          OnStderr(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Raises OnStdout the same way; the EOL flag is passed through unchanged.
    /// </summary>
    void ipw61db.b(byte[] text, bool EOL) {
      if (OnStdout != null) {
        RshellStdoutEventArgs e = new RshellStdoutEventArgs();
        e._TextB = text;
        e._EOL = EOL;
        try {
          OnStdout(this, e);
        }
        catch {
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/BytesSent/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("The number of bytes actually sent after an assignment to Stdin.")]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int BytesSent {
      get {
        // Read-only: the count is fetched from the engine on each read.
        int __retVal = @this.cj();
        return __retVal;
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/Command/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The command to be sent to the remote host.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String Command {
      get {
        // Getters here and below read the engine on every access; this class keeps no copy of any
        // property value.
        String __retVal = ipw61aa.a(@this.s());
        return __retVal;
      }
      // Native errors are rethrown as BribeNexRshellException, with the original exception wrapped
      // inside. Every setter and method below follows the same rule.
      set {
        try {
          @this.g(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/Connected/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("Shows whether the component is connected.")]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Connected {
      get {
        // Assigning Connected is forwarded to the engine, not stored in this class.
        bool __retVal = @this.bs();
        return __retVal;
      }
      set {
        try {
          @this.e(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/EOLB/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("Used to break the stdout data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] EOLB {
      get {
        // Byte form of the stdout separator. EOL writes through the same engine setter j, so
        // whichever of the two is assigned last wins.
        byte[] __retVal = @this.ci();
        return __retVal;
      }
      set {
        try {
          @this.j(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/EOL/*' />
    [Browsable(false)]
    [Description("Used to break the stdout data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String EOL {
      // Same value as EOLB, converted between string and bytes with ipw61i.
      get {
        String __retVal = ipw61i.a(@this.ci());
        return __retVal;
      }
      set {
        try {
          @this.j(ipw61i.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Sets the stdout separator from part of a buffer described by offset and length. No bounds
    /// checking is done in this method; the three values go to the engine as given.
    /// </summary>
    public void SetEOL(byte[] value, int offset, int length) {
      try {
        @this.f(value, offset, length);
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/ErrEOLB/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("Used to break the stderr data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] ErrEOLB {
      // Stderr counterpart of EOLB; ErrEOL reads the same engine value, passed through ipw61i.a.
      get {
        byte[] __retVal = @this.r();
        return __retVal;
      }
      set {
        try {
          @this.b(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/ErrEOL/*' />
    [Browsable(false)]
    [Description("Used to break the stderr data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String ErrEOL {
      get {
        String __retVal = ipw61i.a(@this.r());
        return __retVal;
      }
      set {
        try {
          @this.b(ipw61i.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Slice form for the stderr separator, taking offset and length like SetEOL.
    /// </summary>
    public void SetErrEOL(byte[] value, int offset, int length) {
      try {
        @this.b(value, offset, length);
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/ErrorMessage/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The error message returned when any of the steps prior to command execution fail.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String ErrorMessage {
      // Read-only: returns whatever message the engine currently holds, passed through ipw61i.a's
      // sibling ipw61aa.a.
      get {
        String __retVal = ipw61aa.a(@this.p());
        return __retVal;
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallHost/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("Name or IP address of firewall (optional).")]
    [DefaultValue("")]
    public String FirewallHost {
      // The setters of the five Firewall properties use the same engine members that the
      // constructor seeds.
      get {
        String __retVal = ipw61aa.a(@this.cl());
        return __retVal;
      }
      set {
        try {
          @this.bg(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallPassword/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("A password if authentication is to be used when connecting through the firewall.")]
    [DefaultValue("")]
    public String FirewallPassword {
      get {
        String __retVal = ipw61aa.a(@this.cv());
        return __retVal;
      }
      set {
        try {
          @this.bb(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallPort/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("Port of the firewall to connect to.")]
    [DefaultValue(0)]
    public int FirewallPort {
      get {
        int __retVal = @this.cq();
        return __retVal;
      }
      set {
        try {
          @this.ar(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallType/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("Determines the type of firewall to connect through.")]
    [DefaultValue(RshellFirewallTypes.ftNone)]
    public RshellFirewallTypes FirewallType {
      get {
        // The engine holds the type as an int, and the cast back to RshellFirewallTypes has no
        // range check. An unknown number therefore surfaces as an undefined enum value, not as an
        // error.
        RshellFirewallTypes __retVal = (RshellFirewallTypes) @this.cm();
        return __retVal;
      }
      set {
        try {
          // The enum's underlying numbers are what the engine receives.
          @this.@as((Int32) value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallUser/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("A user name if authentication is to be used connecting through a firewall.")]
    [DefaultValue("")]
    public String FirewallUser {
      get {
        String __retVal = ipw61aa.a(@this.cc());
        return __retVal;
      }
      set {
        try {
          @this.bc(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/LocalHost/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String LocalHost {
      get {
        // LocalHost and LocalPort are not among the constructor's seeded values; their starting
        // values come from the engine.
        String __retVal = ipw61aa.a(@this.cd());
        return __retVal;
      }
      set {
        try {
          @this.ba(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/LocalPort/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("The TCP port in the local host where the component binds.")]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int LocalPort {
      get {
        int __retVal = @this.co();
        return __retVal;
      }
      set {
        try {
          @this.at(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/LocalUser/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The id of the user on the local machine.")]
    [DefaultValue("")]
    public String LocalUser {
      get {
        String __retVal = ipw61aa.a(@this.a());
        return __retVal;
      }
      set {
        try {
          @this.a(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/RemoteHost/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
    [DefaultValue("")]
    public String RemoteHost {
      get {
        String __retVal = ipw61aa.a(@this.bt());
        return __retVal;
      }
      set {
        try {
          @this.be(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/RemotePort/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("The remote shell service port (default is 514).")]
    [DefaultValue(514)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int RemotePort {
      get {
        // Not seeded in the constructor: DefaultValue(514) only informs designers and serializers,
        // and no code here assigns 514.
        int __retVal = @this.bq();
        return __retVal;
      }
      set {
        try {
          @this.ap(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/RemoteUser/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("The id of the user on the remote host.")]
    [DefaultValue("")]
    public String RemoteUser {
      get {
        String __retVal = ipw61aa.a(@this.b());
        return __retVal;
      }
      set {
        try {
          @this.b(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/StdinB/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("A string of data to be sent to the remote host while connected.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] StdinB {
      // Write-only. It uses the same engine call as Send, so StdinB = data and Send(data) take the
      // same route.
      set {
        try {
          @this.a(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/Stdin/*' />
    [Browsable(false)]
    [Description("A string of data to be sent to the remote host while connected.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String Stdin {
      // String form of StdinB, converted to bytes with ipw61i before sending.
      set {
        try {
          @this.a(ipw61i.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Passes the array together with offset and length to the engine; no range checking is done
    /// here.
    /// </summary>
    public void SetStdin(byte[] value, int offset, int length) {
      try {
        @this.a(value, offset, length);
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/Timeout/*' />
    [Browsable(true)]
    [Category("Rshell")]
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    public int Timeout {
      get {
        // Seeded to 60 by the constructor, matching DefaultValue(60).
        int __retVal = @this.cy();
        return __retVal;
      }
      set {
        try {
          @this.al(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Config"]/*' />
    public String Config(String configurationString) {
      // The configuration string goes through ipw61aa.a to the engine, and the engine's reply
      // comes back the same way.
      try {
        return ipw61aa.a(@this.bi(ipw61aa.a(configurationString)));
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Disconnect"]/*' />
    public void Disconnect() {
      try {
        @this.aj();
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="DoEvents"]/*' />
    public void DoEvents() {
      try {
        @this.cx();
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Execute"]/*' />
    public void Execute(String command) {
      // Forwards the command argument to the engine through member e. The Command property's
      // setter uses member g, so this call does not pass through Command.
      try {
        @this.e(ipw61aa.a(command));
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Send"]/*' />
    public void Send(byte[] text) {
      try {
        @this.a(text);
      }
      catch(ipw61cs e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <summary>
    /// The engine every member delegates to. It is created in the constructor and disposed in
    /// MyDispose, and it is internal so other types in the assembly can reach it.
    /// </summary>
    internal ipw61d1 @this;

    /// <summary>Fired immediately after a connection completes (or fails).</summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;

    /// <summary>Fired to indicate changes in connection state.</summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;

    /// <summary>Fired when a connection is closed.</summary>
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;

    /// <summary>Information about errors during data delivery.</summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>Fired when data (complete lines) come in through stderr.</summary>
    [Description("Fired when data (complete lines) come in through stderr.")]
    public event OnStderrHandler OnStderr;

    /// <summary>Fired when data (complete lines) come in through stdout.</summary>
    [Description("Fired when data (complete lines) come in through stdout.")]
    public event OnStdoutHandler OnStdout;

  }
}
