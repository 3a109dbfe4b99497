/*
 * Wraps an internal engine object, held in obj, as an ASP.NET control that runs a command on a
 * remote host, exposing the engine's state as properties and its callbacks as events. The
 * constructor builds the engine with this instance as both owner and ipw61c2 callback sink and
 * pushes starting values into it. It then validates a license through LicenseManager, unless an
 * init string is given or the request comes from the local machine. Properties and methods forward
 * to obj, converting strings with ipw61aa.a, and setters and methods rethrow ipw61cs as
 * BribeNexRexecException. Engine callbacks arrive on the explicit ipw61c2 methods, which fill the
 * event-args classes here and raise the matching public event; the license provider, About editor
 * and exception class support this flow.
 */
namespace nsoftware.BribeNex {
  using System;
  using nsoftware.core;
  using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Net;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Web;
  using System.Web.UI;

  /// <summary>
  /// Carries the code and text the engine passes to ipw61c2.c; the fields are internal so only this
  /// assembly fills them, and the public getters expose them read-only.
  /// </summary>
  public class RexecErrorEventArgs : EventArgs {
    internal int _ErrorCode;
    public int ErrorCode {
      get { return _ErrorCode; }
    }

    internal string _Description;
    public string Description {
      get { return _Description; }
    }


    public RexecErrorEventArgs() { }
  }

  /// <summary>
  /// Holds one chunk of stderr data from the engine: TextB is the array the engine passed, stored
  /// by reference rather than copied, and EOL is the flag sent with it.
  /// </summary>
  public class RexecStderrEventArgs : EventArgs {
    internal byte[] _TextB;
    public byte[] TextB {
      get { return _TextB; }
    }

    /// <summary>
    /// Decodes TextB with ipw61i.a on every read, so each access converts again; read TextB when
    /// the raw bytes are needed.
    /// </summary>
    public string Text {
      get { return nsoftware.core.j2cs.ipw61i.a(TextB); }
    }

    internal bool _EOL;
    public bool EOL {
      get { return _EOL; }
    }


    public RexecStderrEventArgs() { }
  }

  /// <summary>
  /// Same shape as the stderr args, but filled by ipw61c2.b(byte[], bool) for stdout data.
  /// </summary>
  public class RexecStdoutEventArgs : EventArgs {
    internal byte[] _TextB;
    public byte[] TextB {
      get { return _TextB; }
    }

    public string Text {
      get { return nsoftware.core.j2cs.ipw61i.a(TextB); }
    }

    internal bool _EOL;
    public bool EOL {
      get { return _EOL; }
    }


    public RexecStdoutEventArgs() { }
  }

  /// <summary>
  /// OnStdout is the default event for designers, and LicenseProvider names RexecExtraValues, so
  /// the LicenseManager.Validate calls in the constructor reach its GetLicense.
  /// </summary>
  [DefaultEvent("OnStdout"), LicenseProvider(typeof(RexecExtraValues))]
  public class Rexec : Control, ipw61c2 {
    /// <summary>
    /// Engine behind every property and method; created once in the constructor and disposed in
    /// MyDispose.
    /// </summary>
    internal ipw61eo obj;
    /// <summary>
    /// License from LicenseManager.Validate in the non-web branch of the constructor; stays null on
    /// every other branch.
    /// </summary>
    private License lob;
    /// <summary>
    /// Key for LicenseManager.LockContext and UnlockContext; UnlockContext must receive the same
    /// object, so it is a single static readonly instance.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Backing delegates for the events below; the ipw61c2 callbacks read these fields directly.
    /// </summary>
    private OnConnectedHandler onConnected;
    private OnConnectionStatusHandler onConnectionStatus;
    private OnDisconnectedHandler onDisconnected;
    private OnErrorHandler onError;
    private OnStderrHandler onStderr;
    private OnStdoutHandler onStdout;

    /// <summary>
    /// The getter always returns an empty string and the setter discards input, so the property's
    /// only effect is the editor attached here; ParenthesizePropertyName shows the name in
    /// parentheses in a property grid.
    /// </summary>
    [EditorAttribute(typeof(nsoftware.BribeNex.AboutRexecTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About { get {
       return "";
     } set {
     } }

    #region FromLocalHost Function

    /// <summary>
    /// Returns the current request's context, or null when no request is running.
    /// </summary>
    private static object GetHttpContextBase() {
      return System.Web.HttpContext.Current;
    }
    /// <summary>
    /// Turns any exception from reading HttpContext.Current into null, so callers only have to test
    /// for null.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    private static bool FromLocalHostBase() {
      object context = GetHttpContext();
      if (context != null) {
        try {
          HttpContext httpContext = (HttpContext)context;
          // Only AddressList[0] is compared, so a request arriving on another of the machine's
          // addresses does not match this test.
          string localAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (httpContext.Request.UserHostAddress.Equals(localAddress)) {
            return true;
          }
          if (httpContext.Request.UserHostAddress.StartsWith("127.0.0.")) {
            return true;
          }
        } catch (Exception) {
        }
      }
      return false;
    }
    /// <summary>
    /// Outer catch so the constructor never sees an exception from this check.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      } catch {
        return false;
      }
    }
    #endregion

    /// <summary>
    /// Each add and remove is Synchronized, which locks the instance, so concurrent subscriptions
    /// do not lose handlers; the callbacks that raise events read the fields without that lock.
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event nsoftware.BribeNex.Rexec.OnConnectedHandler OnConnected {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onConnected += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onConnected -= value; }
    }
    [Description("Fired to indicate changes in connection state.")]
    public event nsoftware.BribeNex.Rexec.OnConnectionStatusHandler OnConnectionStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onConnectionStatus += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onConnectionStatus -= value; }
    }
    [Description("Fired when a connection is closed.")]
    public event nsoftware.BribeNex.Rexec.OnDisconnectedHandler OnDisconnected {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onDisconnected += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onDisconnected -= value; }
    }
    [Description("Information about errors during data delivery.")]
    public event nsoftware.BribeNex.Rexec.OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onError += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onError -= value; }
    }
    [Description("Fired when data (complete lines) come in through stderr.")]
    public event nsoftware.BribeNex.Rexec.OnStderrHandler OnStderr {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onStderr += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onStderr -= value; }
    }
    [Description("Fired when data (complete lines) come in through stdout.")]
    public event nsoftware.BribeNex.Rexec.OnStdoutHandler OnStdout {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onStdout += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onStdout -= value; }
    }

    /// <summary>
    /// All constructors lead to the two-argument form: a null container skips registration, and a
    /// null initstr selects the LicenseManager path.
    /// </summary>
    public Rexec() : this((IContainer)null, null) { }
    public Rexec(IContainer container) : this(container, null) { }
    public Rexec(string initstr) : this((IContainer)null, initstr) { }
    public Rexec(IContainer container, string initstr) {
      if (container != null) {
        // Registered with the container before the engine is created, so the container holds it
        // even if engine setup fails.
        container.Add((IComponent)this);
      }
      try {
        // this is passed twice, as owner and as the ipw61c2 sink whose explicit methods below
        // receive the engine's callbacks.
        obj = new ipw61eo(this, this);
        // Starting values go through the same engine calls the FirewallHost, FirewallPassword,
        // FirewallPort, FirewallType, FirewallUser, RemoteHost, RemotePassword, RemoteUser and
        // Timeout setters use; Timeout gets 60, matching its DefaultValue.
        obj.bg(ipw61aa.a(""));
        obj.bb(ipw61aa.a(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(ipw61aa.a(""));
        obj.be(ipw61aa.a(""));
        obj.a(ipw61aa.a(""));
        obj.b(ipw61aa.a(""));
        obj.al(60);
      } catch (nsoftware.core.ipw61cs) {
      }
      // An ipw61cs thrown during setup is swallowed above, keeping the values applied before it. A
      // non-null initstr goes to ipw61e5.a and skips LicenseManager entirely; a request from the
      // local machine skips it too.
      if (initstr != null) {
        ipw61e5.a(22, typeof(Rexec), initstr);
      } else if (!FromLocalHost()) {
        // At runtime inside a web request, the global LicenseContext is swapped for ipw61a8 around
        // Validate; otherwise the ambient context is used and the license kept in lob.
        if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // Locking typeof(LicenseManager) serializes the swap across instances, so two
          // constructors cannot restore each other's saved context.
          lock (typeof(LicenseManager)) {
            LicenseContext savedContext = LicenseManager.CurrentContext;
            try {
              try {
                LicenseManager.CurrentContext = new ipw61a8();
                // LockContext stops other code from changing CurrentContext until UnlockContext is
                // called with the same key.
                LicenseManager.LockContext(licenseManagerLock);
                LicenseManager.Validate(typeof(Rexec), this);
              } catch (Exception) {
                // A failed validation is not rethrown here; it is reported to ipw61e5.a with
                // errorCode, and lob stays null.
                int errorCode = 0;
                ipw61e5.a(22, typeof(Rexec), ref errorCode);
              }
            } finally {
              // Runs even when Validate threw, so the global context is always unlocked and
              // restored to its earlier value.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = savedContext;
            }
          }
        } else {
          // On this branch a failed Validate throws out of the constructor.
          lob = LicenseManager.Validate(typeof(Rexec), this);
        }
      }
    }

    /// <summary>
    /// Disposes the license first, then the engine; lob is null whenever validation took a branch
    /// that did not store it.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    /// <summary>
    /// base.Dispose sits in finally so Control cleanup runs even if disposing the engine throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Placeholders: {0} is the control's ToString, {1} its ID, {2} the notice text passed by
    /// Render.
    /// </summary>
    private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

    /// <summary>
    /// Writes the template only when HttpContext.Current is null, that is, when rendered outside a
    /// live request; during a request the control writes no markup.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

    #region EventArgs classes

    /// <summary>
    /// Each ipw61c2 method below is an engine callback: it builds args only when a handler is
    /// attached and swallows any handler exception, so a throwing subscriber does not unwind into
    /// the engine.
    /// </summary>
    public delegate void OnConnectedHandler (object sender, RexecConnectedEventArgs e);
    /// <summary>
    /// The (int, ipw61aa) overload of a raises OnConnected, while the (ipw61aa, int, ipw61aa)
    /// overload below raises OnConnectionStatus.
    /// </summary>
    void ipw61c2.a(int statusCode, ipw61aa description) {
      if (onConnected != null) {
        RexecConnectedEventArgs args = new RexecConnectedEventArgs();
        args._StatusCode = statusCode;
        args._Description = ipw61aa.a(description);
        try {
          onConnected(this, args);
        } catch {
        }
      }
    }

    public delegate void OnConnectionStatusHandler (object sender, RexecConnectionStatusEventArgs e);
    void ipw61c2.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
      if (onConnectionStatus != null) {
        RexecConnectionStatusEventArgs args = new RexecConnectionStatusEventArgs();
        args._ConnectionEvent = ipw61aa.a(connectionEvent);
        args._StatusCode = statusCode;
        args._Description = ipw61aa.a(description);
        try {
          onConnectionStatus(this, args);
        } catch {
        }
      }
    }

    public delegate void OnDisconnectedHandler (object sender, RexecDisconnectedEventArgs e);
    /// <summary>
    /// b(int, ipw61aa) raises OnDisconnected; c(int, ipw61aa) below raises OnError.
    /// </summary>
    void ipw61c2.b(int statusCode, ipw61aa description) {
      if (onDisconnected != null) {
        RexecDisconnectedEventArgs args = new RexecDisconnectedEventArgs();
        args._StatusCode = statusCode;
        args._Description = ipw61aa.a(description);
        try {
          onDisconnected(this, args);
        } catch {
        }
      }
    }

    public delegate void OnErrorHandler (object sender, RexecErrorEventArgs e);
    void ipw61c2.c(int errorCode, ipw61aa description) {
      if (onError != null) {
        RexecErrorEventArgs args = new RexecErrorEventArgs();
        args._ErrorCode = errorCode;
        args._Description = ipw61aa.a(description);
        try {
          onError(this, args);
        } catch {
        }
      }
    }

    public delegate void OnStderrHandler (object sender, RexecStderrEventArgs e);
    /// <summary>
    /// The byte[] callbacks split by name: a feeds OnStderr and b feeds OnStdout.
    /// </summary>
    void ipw61c2.a(byte[] text, bool EOL) {
      if (onStderr != null) {
        RexecStderrEventArgs args = new RexecStderrEventArgs();
        args._TextB = text;
        args._EOL = EOL;
        try {
          onStderr(this, args);
        } catch {
        }
      }
    }

    public delegate void OnStdoutHandler (object sender, RexecStdoutEventArgs e);
    void ipw61c2.b(byte[] text, bool EOL) {
      if (onStdout != null) {
        RexecStdoutEventArgs args = new RexecStdoutEventArgs();
        args._TextB = text;
        args._EOL = EOL;
        try {
          onStdout(this, args);
        } catch {
        }
      }
    }
    #endregion

    #region Rexec Properties

  /// <summary>
  /// The getter reads the engine's current state on every access.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("Shows whether the component is connected.")]
  [DefaultValue(false)]
  [Browsable(false)]
  public bool Connected
  {
    // Setting Connected goes through the engine, the same as the other setters. Engine failures
    // surface as BribeNexRexecException in every wrapper below.
    get { return obj.bs(); }
    set { try { obj.e(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

    #endregion

    #region Rexec Properties

  /// <summary>
  /// Getters throughout call obj with no try, so only setters and methods convert ipw61cs into
  /// BribeNexRexecException.
  /// </summary>
  [Browsable(false)]
  [DescriptionAttribute("The number of bytes actually sent after an assignment to Stdin.")]
  [CategoryAttribute("Rexec")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue(0)]
  public int BytesSent
  {
    get { return obj.cj(); }
  }

  /// <summary>
  /// Command is held in the engine through obj.g, while Execute below passes its own argument
  /// through a different call, obj.e.
  /// </summary>
  [CategoryAttribute("Rexec")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  [DescriptionAttribute("The command to be sent to the remote host.")]
  public string Command
  {
    get { return ipw61aa.a(obj.s()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.g(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

    #endregion

    #region Rexec Properties

  /// <summary>
  /// The value goes straight to the engine; no range check happens here.
  /// </summary>
  [DefaultValue(60)]
  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("A timeout for the component.")]
  [Browsable(true)]
  public int Timeout
  {
    get { return obj.cy(); }
    set { try { obj.al(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

    #endregion

    #region Firewall Properties

  /// <summary>
  /// These five firewall values are the ones the constructor seeds through the same engine calls.
  /// </summary>
  [CategoryAttribute("Firewall")]
  [DefaultValue("")]
  [DescriptionAttribute("Name or IP address of firewall (optional).")]
  [Browsable(true)]
  public string FirewallHost
  {
    get { return ipw61aa.a(obj.cl()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.bg(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [BrowsableAttribute(true)]
  [DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")]
  [CategoryAttribute("Firewall")]
  [DefaultValue("")]
  public string FirewallPassword
  {
    get { return ipw61aa.a(obj.cv()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.bb(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [CategoryAttribute("Firewall")]
  [DefaultValue(0)]
  [BrowsableAttribute(true)]
  [DescriptionAttribute("Port of the firewall to connect to.")]
  public int FirewallPort
  {
    get { return obj.cq(); }
    set { try { obj.ar(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

        /// <summary>
        /// The enum is cast to and from int on each access, so an engine value with no named
        /// RexecFirewallTypes member still comes back as that number.
        /// </summary>
        [Description("Determines the type of firewall to connect through.")]
  [CategoryAttribute("Firewall")]
  [DefaultValue(0)]
  [Browsable(true)]
  public RexecFirewallTypes FirewallType
  {
    get { return (RexecFirewallTypes)obj.cm(); }
    set { try { obj.@as((int)value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [CategoryAttribute("Firewall")]
  [BrowsableAttribute(true)]
  [DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")]
  [DefaultValue("")]
  public string FirewallUser
  {
    get { return ipw61aa.a(obj.cc()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.bc(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

    #endregion

    #region Socket Engine Properties

  /// <summary>
  /// LocalHost and LocalPort are not seeded by the constructor, so they start with whatever the
  /// engine holds.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  [DefaultValue("")]
  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  public string LocalHost
  {
    get { return ipw61aa.a(obj.cd()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.ba(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [CategoryAttribute("Rexec")]
  [DefaultValue(0)]
  [Browsable(false)]
  [DescriptionAttribute("The TCP port in the local host where the component binds.")]
  public int LocalPort
  {
    get { return obj.co(); }
    set { try { obj.at(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("The address of the remote host.  Domain names are resolved to IP addresses.")]
  [Browsable(true)]
  [DefaultValue("")]
  public string RemoteHost
  {
    get { return ipw61aa.a(obj.bt()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.be(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

    #endregion

    #region Rexec Properties

  /// <summary>
  /// RemotePassword and RemoteUser use the one-argument a and b overloads of obj that take ipw61aa;
  /// the no-argument forms are their getters.
  /// </summary>
  [DefaultValue("")]
  [BrowsableAttribute(true)]
  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("The password of the user on the remote host.")]
  public string RemotePassword
  {
    get { return ipw61aa.a(obj.a()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.a(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  /// <summary>
  /// Not seeded in the constructor; DefaultValue(512) only informs the designer and does not set
  /// the runtime value.
  /// </summary>
  [CategoryAttribute("Rexec")]
  [Browsable(false)]
  [DefaultValue(512)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("The remote exec service port (default is 512).")]
  public int RemotePort
  {
    get { return obj.bq(); }
    set { try { obj.ap(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [CategoryAttribute("Rexec")]
  [DescriptionAttribute("The id of the user on the remote host.")]
  [Browsable(true)]
  [DefaultValue("")]
  public string RemoteUser
  {
    get { return ipw61aa.a(obj.b()); }
    set { try { ipw61aa r0_1 = ipw61aa.a(value); obj.b(r0_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  /// <summary>
  /// Read-only: unlike the other string properties here, it has no setter.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  [CategoryAttribute("Rexec")]
  [DefaultValue("")]
  [DescriptionAttribute("The error message returned when any of the steps prior to command execution fail.")]
  public string ErrorMessage
  {
    get { return ipw61aa.a(obj.p()); }
  }

    #endregion

    #region Rexec Fields

  /// <summary>
  /// EOLB and EOL share one engine value; EOL converts with ipw61i.a in both directions, so setting
  /// either changes what the other returns.
  /// </summary>
  [CategoryAttribute("Rexec")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("Used to break the stdout data stream into chunks separated by its value.")]
  [Browsable(false)]
  public byte[] EOLB
  {
    get { return obj.ci(); }
    set { try { obj.j(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  [DescriptionAttribute("Used to break the stdout data stream into chunks separated by its value.")]
  public string EOL
  {
    get { return nsoftware.core.j2cs.ipw61i.a(obj.ci()); }
    set { try { byte[] r_1 = nsoftware.core.j2cs.ipw61i.a(value); obj.j(r_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  /// <summary>
  /// Passes value with offset and length to obj.f unchanged; no slice is copied and no bounds are
  /// checked here.
  /// </summary>
  public void SetEOL(byte[] value, int offset, int length) {
    try {
      obj.f(value, offset, length);
    } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
  }

    #endregion

    #region Rexec Fields

  /// <summary>
  /// ErrEOLB and ErrEOL read through obj.r but set through a cast to ipw61dh, calling its b with a
  /// byte array.
  /// </summary>
  [CategoryAttribute("Rexec")]
  [Browsable(false)]
  [DescriptionAttribute("Used to break the stderr data stream into chunks separated by its value.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public byte[] ErrEOLB
  {
    get { return obj.r(); }
    set { try { ((ipw61dh)obj).b(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [BrowsableAttribute(false)]
  [DescriptionAttribute("Used to break the stderr data stream into chunks separated by its value.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string ErrEOL
  {
    get { return nsoftware.core.j2cs.ipw61i.a(obj.r()); }
    set { try { byte[] r_1 = nsoftware.core.j2cs.ipw61i.a(value); ((ipw61dh)obj).b(r_1); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  public void SetErrEOL(byte[] value, int offset, int length) {
    try {
      obj.b(value, offset, length);
    } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
  }

    #endregion

    #region Rexec Fields

  /// <summary>
  /// Stdin and StdinB are write-only: each assignment hands data to the engine through ipw61dh.a,
  /// and BytesSent then reports how much was sent.
  /// </summary>
  [CategoryAttribute("Rexec")]
  [BrowsableAttribute(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("A string of data to be sent to the remote host while connected.")]
  public byte[] StdinB
  {
    set { try { ((ipw61dh)obj).a(value); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DescriptionAttribute("A string of data to be sent to the remote host while connected.")]
  [BrowsableAttribute(false)]
  public string Stdin
  {
    set { try { ((ipw61dh)obj).a(nsoftware.core.j2cs.ipw61i.a(value)); } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); } }
  }

  /// <summary>
  /// Sends the range starting at offset for length bytes through the three-argument obj.a, with no
  /// copy made here.
  /// </summary>
  public void SetStdin(byte[] value, int offset, int length) {
    try {
      obj.a(value, offset, length);
    } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
  }

    #endregion

    #region Methods

    /// <summary>
    /// Passes the configuration string to the engine and converts its reply back to a string.
    /// </summary>
    public string Config(string configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
    }

    public void Disconnect() {
      try {
        obj.aj();
      } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
    }

    public void DoEvents() {
      try {
        obj.cx();
      } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
    }

    /// <summary>
    /// Uses the command argument rather than reading the Command property.
    /// </summary>
    public void Execute(string command) {
      try {
        obj.e(ipw61aa.a(command));
      } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
    }

    /// <summary>
    /// Sends raw bytes with no string conversion, unlike Stdin.
    /// </summary>
    public void Send(byte[] text) {
      try {
        obj.c(text);
      } catch (nsoftware.core.ipw61cs e) { throw new BribeNexRexecException(e); }
    }

      #endregion

  }

  /// <summary>
  /// Returns null only for a null context; every other path returns an ipw61et, built from a key
  /// when one is found at runtime and from null otherwise. Example: at runtime with no saved key
  /// and an entry assembly present, savedKey stays null, the later block fetches a key, saves it in
  /// the context, and ipw61et(null) is returned.
  /// </summary>
  internal class RexecExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int errorCode = 0;
      ipw61et instanceLicense = null;
      License result;
      if (context == null) {
        result = instanceLicense;
      } else {
        if (context.UsageMode == LicenseUsageMode.Runtime) {
          string savedKey = context.GetSavedLicenseKey(type, null);
          // A key is fetched from ipw61e5 here only when the context has none and
          // Assembly.GetEntryAssembly is null, as when no managed executable started the process.
          if (savedKey == null && Assembly.GetEntryAssembly() == null) {
            savedKey = ipw61e5.a(22, type, ref errorCode);
          }
          if (savedKey != null) {
            // The key gets a trailing NUL character before conversion.
            instanceLicense = new ipw61et(ipw61em.c(ipw61aa.a(savedKey + "\0")));
          }
          // Called even when instanceLicense is null.
          ipw61e5.a(22, type, instanceLicense);
          if (instanceLicense != null) {
            return instanceLicense;
          }
        }
        if (instanceLicense == null) {
          string runtimeKey = null;
          try {
            runtimeKey = ipw61e5.a(22, type, ref errorCode);
          } catch (Exception) {
          }
          if (runtimeKey != null) {
            // Stores the key where GetSavedLicenseKey in the runtime branch above reads it.
            context.SetSavedLicenseKey(type, runtimeKey);
          }
        }
        result = new ipw61et(null);
      }
      return result;
    }
  }
   /// <summary>
   /// Shows a modal dialog with text from ipw61e5; a nonzero errorCode replaces that text with the
   /// message for the code. Returns an empty string, matching the About getter.
   /// </summary>
   [ComVisible(false)]
   public class AboutRexecTypeEditor : UITypeEditor {
     public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
       int errorCode = 0;
       string notice = null;
       try {
         notice = ipw61e5.a(22, (Type)null, ref errorCode, ref notice, false);
       } catch (Exception) {
       }
       if (errorCode != 0) {
         notice = ipw61e5.a(errorCode);
       }
       new ipw61dj(notice).ShowDialog();
       return "";
     }

     /// <summary>
     /// Modal makes a property grid offer an ellipsis button, but only when an instance is being
     /// edited; otherwise the base style applies.
     /// </summary>
     public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
       if (context != null && context.Instance != null) {
         return UITypeEditorEditStyle.Modal;
       }
       return base.GetEditStyle(context);
     }
    }
    /// <summary>
    /// Serializable exception: the protected constructor and GetObjectData support deserialization,
    /// and the internal constructor wraps an engine ipw61cs.
    /// </summary>
    [Serializable]
    public class BribeNexRshellException : BribeNexException {
      public BribeNexRshellException()  : base() {
      }
      public BribeNexRshellException(string msg) : base(msg) {
      }
      public BribeNexRshellException(string msg, Exception e) : base(msg, e) {
      }
      protected BribeNexRshellException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
      }
      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        base.GetObjectData(info, context);
      }
      internal BribeNexRshellException(nsoftware.core.ipw61cs e) : base(e) {
      }
    }
}
