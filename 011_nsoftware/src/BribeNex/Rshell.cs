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
  public class Rshell : System.Web.UI.Control, BribeNexControl {
    /// <summary>
    /// Used only by Render when there is no HTTP context, meaning design time. {0} is the control,
    /// {1} is its ID and {2} is a banner line.
    /// </summary>
    static String aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
    /// <summary>
    /// Set only on the non-web validation path in the constructor. It stays null when an init
    /// string was given or when the request came from the local host.
    /// </summary>
    private System.ComponentModel.License License = null;

    /// <summary>
    /// Kept separate from GetHttpContext so that reaching System.Web happens in its own method, and
    /// the caller's try/catch can absorb any failure.
    /// </summary>
    static object GetHttpContextBase() {
      return HttpContext.Current;
    }

    /// <summary>
    /// Returns null both when there is no current request and when reading the context throws.
    /// </summary>
    static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      }
      catch {
        return null;
      }
    }

    /// <summary>
    /// True when the request came from this machine: either the first resolved address of the host
    /// name or any 127.0.0.x address. Any exception counts as not local.
    /// </summary>
    static bool FromLocalHostBase() {
      if (GetHttpContext() != null) {
        try {
          HttpContext context = (HttpContext)GetHttpContext();
          // Only AddressList[0] is compared, so a host with several addresses matches only on the
          // first one.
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
    /// A second catch, so that no failure in the local-host check can escape from the constructor.
    /// </summary>
    static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch {}
      return false;
    }

    /// <summary>
    /// Default construction: no container and no runtime key, so the licence is checked later in
    /// the main constructor.
    /// </summary>
    public Rshell() : this(null, null) {
    }

    public Rshell(IContainer container) : this(container, null) {
    }

    public Rshell(String initstr) : this(null, initstr) {
    }

    /// <summary>
    /// Main constructor. It sets native defaults first and checks the licence after that. The
    /// licence path taken depends on initstr, on whether the request is local, and on whether there
    /// is an HTTP context.
    /// </summary>
    public Rshell(IContainer container, String initstr) {
      String existingKey = initstr;

      if (container != null) {
        // Registering with the container lets the designer or host dispose this control together
        // with its other components.
        container.Add(this);
      }
      try {
        // If this throws, @this stays null, and every later property access will fail with a
        // NullReferenceException.
        @this = new MibeNo(this, this);
        // Firewall fields start empty, with port 0 and type 0, so no firewall is used unless one
        // is configured.
        @this.SetFirewallHost(JSString.toJSString(""));
        @this.SetFirewallPassword(JSString.toJSString(""));
        @this.SetFirewallPort(0);
        @this.SetFirewallType(0);
        @this.SetFirewallUser(JSString.toJSString(""));
        @this.SetLocalUser(JSString.toJSString(""));
        @this.SetRemoteHost(JSString.toJSString(""));
        @this.SetRemoteUser(JSString.toJSString(""));
        // Default timeout is 60, matching the DefaultValue on the Timeout property.
        @this.SetTimeout(60);
      }
      catch (MibeNoException) {
      }
      if (existingKey != null) {
        // An explicit init string takes priority and skips the local-host check and LicenseManager
        // entirely.
        MibeNoJNI.SetRuntimeKey(21, typeof(Rshell), existingKey);
      }
      else if (!FromLocalHost()) {
        // At runtime inside a web request, validation uses a custom licence context. Outside a web
        // request, it uses the ambient context.
        if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // LicenseManager.CurrentContext is process-wide, so it is swapped only under this lock.
          // Without the lock, concurrent constructors could see each other's contexts.
          lock (typeof(LicenseManager)) {
            LicenseContext oldContext = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new MibeNoLicenseContext();
              // The context is locked so that other code cannot replace it while validation runs.
              // UnlockContext must be called with this same lock object.
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Rshell), this);
            }
            catch(Exception) {
              int licError = 0;
              MibeNoJNI.GetDesignKey(21, typeof(Rshell), ref licError);
            }
            finally {
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = oldContext;
            }
          }
        }
        else {
          // The returned licence is kept so that MyDispose can release it.
          License = LicenseManager.Validate(typeof(Rshell), this);
        }
      }
    }

    private void MyDispose() {
      if (License != null) {
        License.Dispose();
        License = null;
      }
      @this.Dispose();
    }

    /// <summary>
    /// base.Dispose runs even if releasing the licence or the native object throws.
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
    /// Shared key used for LockContext and UnlockContext. It must be the same object for both
    /// calls, so it is static and readonly.
    /// </summary>
    private static readonly Object licenseManagerLock = new Object();

    /// <summary>
    /// Writes the banner only when there is no HTTP context, meaning design time. At run time in a
    /// page it writes nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

    #region rshellEventDelegates

    public delegate void OnConnectedHandler(object sender, RshellConnectedEventArgs e);

    public delegate void OnConnectionStatusHandler(object sender, RshellConnectionStatusEventArgs e);

    public delegate void OnDisconnectedHandler(object sender, RshellDisconnectedEventArgs e);

    public delegate void OnErrorHandler(object sender, RshellErrorEventArgs e);

    public delegate void OnStderrHandler(object sender, RshellStderrEventArgs e);

    public delegate void OnStdoutHandler(object sender, RshellStdoutEventArgs e);

    #endregion

    /// <summary>
    /// Used only to attach the About editor in the designer. The getter always returns an empty
    /// string, and the setter ignores its value.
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
    /// Called from the native layer. The event args are built only when there is a subscriber, and
    /// exceptions thrown by handlers are swallowed so they never reach the native caller.
    /// </summary>
    void BribeNexControl.FireConnected(int statusCode, JSString description) {
      if (OnConnected != null) {
        RshellConnectedEventArgs e = new RshellConnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = JSString.fromJSString(description);
        // Handler exceptions are discarded on purpose, so a faulty handler cannot break the
        // connection processing that raised the event.
        try {
          OnConnected(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern: no allocation without subscribers, and handler exceptions are swallowed.
    /// </summary>
    void BribeNexControl.FireConnectionStatus(JSString connectionEvent, int statusCode, JSString description) {
      if (OnConnectionStatus != null) {
        RshellConnectionStatusEventArgs e = new RshellConnectionStatusEventArgs();
        e._ConnectionEvent = JSString.fromJSString(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = JSString.fromJSString(description);
        try {
          OnConnectionStatus(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern as FireConnected, for a closed connection.
    /// </summary>
    void BribeNexControl.FireDisconnected(int statusCode, JSString description) {
      if (OnDisconnected != null) {
        RshellDisconnectedEventArgs e = new RshellDisconnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = JSString.fromJSString(description);
        try {
          OnDisconnected(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// Same pattern. An exception thrown inside an OnError handler is itself lost and is not
    /// reported anywhere.
    /// </summary>
    void BribeNexControl.FireError(int errorCode, JSString description) {
      if (OnError != null) {
        RshellErrorEventArgs e = new RshellErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = JSString.fromJSString(description);
        try {
          OnError(this, e);
        }
        catch {
        }
      }
    }

    /// <summary>
    /// The byte array from the native layer goes to the args without a copy.
    /// </summary>
    void BribeNexControl.FireStderr(byte[] text, bool EOL) {
      if (OnStderr != null) {
        RshellStderrEventArgs e = new RshellStderrEventArgs();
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
    /// The byte array from the native layer goes to the args without a copy.
    /// </summary>
    void BribeNexControl.FireStdout(byte[] text, bool EOL) {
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
        int __retVal = @this.GetBytesSent();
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
        String __retVal = JSString.fromJSString(@this.GetCommand());
        return __retVal;
      }
      // Native errors are rethrown as BribeNexRshellException, with the original exception wrapped
      // inside. Every setter and method below follows the same rule.
      set {
        try {
          @this.SetCommand(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        bool __retVal = @this.GetConnected();
        return __retVal;
      }
      // Setting this to true or false asks the native layer to open or close the connection, so
      // the setter can fail.
      set {
        try {
          @this.SetConnected(value);
        }
        catch(MibeNoException e) {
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
      // Returns the stdout separator as raw bytes. EOL below gives the same value as a string.
      get {
        byte[] __retVal = @this.GetEOL();
        return __retVal;
      }
      set {
        try {
          @this.SetEOL(value);
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/EOL/*' />
    [Browsable(false)]
    [Description("Used to break the stdout data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String EOL {
      // Same value as EOLB, converted between string and bytes with JSBytes.
      get {
        String __retVal = JSBytes.fromBytes(@this.GetEOL());
        return __retVal;
      }
      set {
        try {
          @this.SetEOL(JSBytes.toBytes(value));
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Sets the separator from value[offset .. offset+length), without copying the array out first.
    /// </summary>
    public void SetEOL(byte[] value, int offset, int length) {
      try {
        @this.SetEOL(value, offset, length);
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/ErrEOLB/*' />
    [Browsable(false)]
    [Category("Rshell")]
    [Description("Used to break the stderr data stream into chunks separated by its value.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] ErrEOLB {
      // Stderr separator as raw bytes. ErrEOL gives the same value as a string.
      get {
        byte[] __retVal = @this.GetErrEOL();
        return __retVal;
      }
      set {
        try {
          ((BribeNexStreams)@this).SetErrEOL(value);
        }
        catch(MibeNoException e) {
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
        String __retVal = JSBytes.fromBytes(@this.GetErrEOL());
        return __retVal;
      }
      set {
        try {
          ((BribeNexStreams)@this).SetErrEOL(JSBytes.toBytes(value));
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Sets the stderr separator from value[offset .. offset+length).
    /// </summary>
    public void SetErrEOL(byte[] value, int offset, int length) {
      try {
        @this.SetErrEOL(value, offset, length);
      }
      catch(MibeNoException e) {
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
      get {
        String __retVal = JSString.fromJSString(@this.GetErrorMessage());
        return __retVal;
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/FirewallHost/*' />
    [Browsable(true)]
    [Category("Firewall")]
    [Description("Name or IP address of firewall (optional).")]
    [DefaultValue("")]
    public String FirewallHost {
      get {
        String __retVal = JSString.fromJSString(@this.GetFirewallHost());
        return __retVal;
      }
      set {
        try {
          @this.SetFirewallHost(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetFirewallPassword());
        return __retVal;
      }
      set {
        try {
          @this.SetFirewallPassword(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        int __retVal = @this.GetFirewallPort();
        return __retVal;
      }
      set {
        try {
          @this.SetFirewallPort(value);
        }
        catch(MibeNoException e) {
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
      // The native integer is cast straight to the enum, with no check, so values the enum does
      // not define pass through.
      get {
        RshellFirewallTypes __retVal = (RshellFirewallTypes) @this.GetFirewallType();
        return __retVal;
      }
      set {
        try {
          // Sent to the native layer as the enum's underlying integer.
          @this.SetFirewallType((Int32) value);
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetFirewallUser());
        return __retVal;
      }
      set {
        try {
          @this.SetFirewallUser(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetLocalHost());
        return __retVal;
      }
      set {
        try {
          @this.SetLocalHost(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        int __retVal = @this.GetLocalPort();
        return __retVal;
      }
      set {
        try {
          @this.SetLocalPort(value);
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetLocalUser());
        return __retVal;
      }
      set {
        try {
          @this.SetLocalUser(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetRemoteHost());
        return __retVal;
      }
      set {
        try {
          @this.SetRemoteHost(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
        int __retVal = @this.GetRemotePort();
        return __retVal;
      }
      set {
        try {
          @this.SetRemotePort(value);
        }
        catch(MibeNoException e) {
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
        String __retVal = JSString.fromJSString(@this.GetRemoteUser());
        return __retVal;
      }
      set {
        try {
          @this.SetRemoteUser(JSString.toJSString(value));
        }
        catch(MibeNoException e) {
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
      // Write-only. Sends data to the remote command; BytesSent then reports how much of it went
      // out.
      set {
        try {
          ((BribeNexStreams)@this).SetStdin(value);
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/members[@name="Rshell"]/Stdin/*' />
    [Browsable(false)]
    [Description("A string of data to be sent to the remote host while connected.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public String Stdin {
      // String form of StdinB, converted to bytes with JSBytes before sending.
      set {
        try {
          ((BribeNexStreams)@this).SetStdin(JSBytes.toBytes(value));
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <summary>
    /// Sends value[offset .. offset+length) as standard input.
    /// </summary>
    public void SetStdin(byte[] value, int offset, int length) {
      try {
        @this.SetStdin(value, offset, length);
      }
      catch(MibeNoException e) {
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
        int __retVal = @this.GetTimeout();
        return __retVal;
      }
      set {
        try {
          @this.SetTimeout(value);
        }
        catch(MibeNoException e) {
          throw new BribeNexRshellException(e);
        }
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Config"]/*' />
    public String Config(String configurationString) {
      try {
        // Passes a name=value or name string to the native layer and returns its reply as a .NET
        // string.
        return JSString.fromJSString(@this.Config(JSString.toJSString(configurationString)));
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Disconnect"]/*' />
    public void Disconnect() {
      try {
        @this.Disconnect();
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="DoEvents"]/*' />
    public void DoEvents() {
      // Lets the native layer process pending events, which raises the On* events on the calling
      // thread.
      try {
        @this.DoEvents();
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Execute"]/*' />
    public void Execute(String command) {
      // Runs the given command on RemoteHost. Output arrives through OnStdout and OnStderr.
      try {
        @this.Execute(JSString.toJSString(command));
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <include file='RshellDocs.xml' path='docs/methods[@name="Send"]/*' />
    public void Send(byte[] text) {
      // Sends raw bytes over the open connection, the same way as setting StdinB.
      try {
        @this.Send(text);
      }
      catch(MibeNoException e) {
        throw new BribeNexRshellException(e);
      }
    }

    /// <summary>
    /// The native wrapper behind every property and method. It is created in the constructor and
    /// disposed in MyDispose.
    /// </summary>
    internal MibeNo @this;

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
