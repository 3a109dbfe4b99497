/*
 * Wraps an FTP engine, held in obj, as a web control. Properties and methods convert strings
 * through ipw61aa.a and call obj; each forwarding setter and method, and the FileSize getter,
 * rethrows ipw61cs as BribeNexFtpException. Events travel the other way: obj is built with this
 * instance as its ipw61c target, so the engine calls the explicit interface methods, which fill a
 * matching Ftp*EventArgs and invoke any subscribed handler. The constructor creates obj, writes a
 * starting value for most settings, then runs a license step chosen by the init string, the
 * caller's address and the hosting context. Dispose releases any License kept from that step, then
 * obj.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
  [DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(nsoftware.BribeNex.FtpExtraValues))] 
  public class Ftp : System.Web.UI.Control, nsoftware.core.ipw61c {
    /// <summary>
    /// Created first in the constructor and read by every property, method and disposal step after
    /// that. It is internal, so other code in the assembly can reach it as well.
    /// </summary>
    internal nsoftware.core.ipw61k obj;

    
    /// <summary>
    /// Set only by the plain LicenseManager.Validate branch of the constructor and null in the
    /// other branches. MyDispose disposes it before obj and then clears it, so a second call skips
    /// it.
    /// </summary>
    private System.ComponentModel.License lob = null;
    private void MyDispose() {
      if (lob != null) { lob.Dispose(); lob = null; }
      obj.Dispose();
    }

    /// <summary>
    /// GetHttpContext turns any exception thrown while reading HttpContext.Current into null.
    /// Callers treat that the same as having no request, which is the case in a designer or outside
    /// a web host.
    /// </summary>
    static object GetHttpContextBase() { return System.Web.HttpContext.Current; }
    static object GetHttpContext() { try { return GetHttpContextBase(); } catch { return null; } }
    /// <summary>
    /// LicenseManager.UnlockContext must receive the same object that was passed to LockContext. A
    /// single static token serves every instance.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    private static bool FromLocalHostBase() {
      object ctx = GetHttpContext(); if (ctx != null) { try { System.Web.HttpContext x=(System.Web.HttpContext)ctx; string local = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString(); if(x.Request.UserHostAddress.Equals(local)) { return true; } if (x.Request.UserHostAddress.StartsWith("127.0.0.")) { return true; } } catch (System.Exception) { } } return false; }
    /// <summary>
    /// The outer catch makes sure nothing thrown while checking reaches the constructor. The
    /// constructor reads false as "run the license step".
    /// </summary>
    private static bool FromLocalHost() {  try { return FromLocalHostBase(); } catch { } return false; }


    /// <summary>
    /// Every shorter constructor delegates to the two-argument one and passes null for what it
    /// lacks. A null container skips registration, and a null init string selects the address-based
    /// license path.
    /// </summary>
    public Ftp() : this(null, null) {}
    public Ftp(System.ComponentModel.IContainer container) : this(container, null) {}
    public Ftp(String initstr) : this(null, initstr) {}
    public Ftp(System.ComponentModel.IContainer container, String initstr) {
      String spstr = initstr;
      // Once added, the container's own Dispose will also dispose this control.
      if (container != null) container.Add(this);

      try {
        // Passing this as the callback target lets obj raise events through the explicit ipw61c
        // methods below. It must exist before anything else runs, because each following line goes
        // through it.
        obj = new nsoftware.core.ipw61k(this,this);
        // e is overloaded on obj: this string form sets the account, e(0) below sets the transfer
        // mode, and the Connected setter calls e(bool). LocalHost, RemotePort and StartByte get no
        // starting value here, so obj's own values apply to them.
        obj.e(core.j2cs.ipw61aa.a("")); // account
        obj.bg(core.j2cs.ipw61aa.a("")); // firewallhost
        obj.bb(core.j2cs.ipw61aa.a("")); // firewallpassword
        obj.ar(0); // firewallport
        obj.@as(0); // firewalltype
        obj.bc(core.j2cs.ipw61aa.a("")); // firewalluser
        obj.ak(core.j2cs.ipw61aa.a("")); // localfile
        obj.b(false); // overwrite
        obj.c(false); // passive
        obj.o(core.j2cs.ipw61aa.a("")); // password
        obj.j(core.j2cs.ipw61aa.a("")); // remotefile
        obj.be(core.j2cs.ipw61aa.a("")); // remotehost
        obj.l(core.j2cs.ipw61aa.a("")); // remotepath
        // This 60 matches DefaultValue(60) on Timeout, so the designer treats a fresh control as
        // unchanged. Keep the two in step if either changes.
        obj.al(60); // timeout
        obj.e(0); // transfermode
        obj.m(core.j2cs.ipw61aa.a("")); // user
      }
      catch(nsoftware.core.ipw61cs) {    }

      // Any ipw61cs from the defaults above is discarded, so construction still reaches this step.
      // An init string takes precedence: it goes to ipw61e5.a with 17 and this type, and no
      // LicenseManager validation runs.
      if (spstr != null) { 
        nsoftware.core.ipw61e5.a(17, typeof(nsoftware.BribeNex.Ftp), spstr); 
      } else if (!Ftp.FromLocalHost()) {
        // Without an init string, a request that FromLocalHost judges local skips validation.
        // Inside a request at run time, validation runs under a temporary license context.
        // Otherwise (no request, or design time) the plain Validate in the else branch runs. Its
        // License is kept in lob, and a LicenseException from it leaves the constructor.
        if (Ftp.GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          // CurrentContext is static and process-wide. The lock on the LicenseManager type stops
          // two constructors from swapping it at the same time.
          lock(typeof(System.ComponentModel.LicenseManager)) { 
            System.ComponentModel.LicenseContext savedContext = System.ComponentModel.LicenseManager.CurrentContext; try { System.ComponentModel.LicenseManager.CurrentContext =  new nsoftware.core.ipw61a8();
            // LockContext blocks other changes to CurrentContext until UnlockContext runs with the
            // same token, and finally restores the saved context whatever happens. A failed
            // Validate does not leave the constructor: it is caught, and ipw61e5.a is called with
            // 17, this type and a zeroed int by reference.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock); System.ComponentModel.LicenseManager.Validate(typeof(nsoftware.BribeNex.Ftp), this); } catch (System.Exception) { int i = 0; nsoftware.core.ipw61e5.a(17, typeof (nsoftware.BribeNex.Ftp), ref i); } finally { System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock); System.ComponentModel.LicenseManager.CurrentContext = savedContext; }
          } 
        } else { lob = System.ComponentModel.LicenseManager.Validate(typeof(nsoftware.BribeNex.Ftp), this); }
      }
    }


    /// <summary>
    /// Passes the string through obj.bi and returns its result converted back to a string. Like
    /// every member below, an ipw61cs from obj is rethrown wrapped in BribeNexFtpException with the
    /// original as its argument.
    /// </summary>
    public string Config(string configurationString) {
      try {
        return core.j2cs.ipw61aa.a(obj.bi(core.j2cs.ipw61aa.a(configurationString)));
      } catch(core.ipw61cs ex) {
        throw new BribeNexFtpException(ex);
      }
    }

    // --- BEGIN EVENTS ---
    #region Events

    public delegate void OnConnectionStatusHandler(object sender, FtpConnectionStatusEventArgs e);
    /// <summary>
    /// Every handler type takes a sender and its own args class, defined at the end of this file.
    /// The raise methods below always pass this control as the sender.
    /// </summary>
    public delegate void OnDirListHandler(object sender, FtpDirListEventArgs e);
    public delegate void OnEndTransferHandler(object sender, FtpEndTransferEventArgs e);
    public delegate void OnErrorHandler(object sender, FtpErrorEventArgs e);
    public delegate void OnPITrailHandler(object sender, FtpPITrailEventArgs e);
    public delegate void OnStartTransferHandler(object sender, FtpStartTransferEventArgs e);
    public delegate void OnTransferHandler(object sender, FtpTransferEventArgs e);

    /// <summary>Fired to indicate changes in connection state.</summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus {
      // Synchronized makes add and remove lock on this instance, so two threads subscribing at the
      // same time do not lose an update to connectionStatusHandler. The other events below follow
      // the same pattern.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { connectionStatusHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { connectionStatusHandler -= value; }
    }
    /// <summary>Fired when a directory entry is received.</summary>
    [Description("Fired when a directory entry is received.")]
    public event OnDirListHandler OnDirList {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { dirListHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { dirListHandler -= value; }
    }
    /// <summary>Fired when a file completes downloading/uploading.</summary>
    [Description("Fired when a file completes downloading/uploading.")]
    public event OnEndTransferHandler OnEndTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { endTransferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { endTransferHandler -= value; }
    }
    /// <summary>Information about errors during data delivery.</summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { errorHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    /// <summary>Traces the commands sent to the server, and the respective replies.</summary>
    [Description("Traces the commands sent to the server, and the respective replies.")]
    public event OnPITrailHandler OnPITrail {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { piTrailHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { piTrailHandler -= value; }
    }
    /// <summary>Fired when a file starts downloading/uploading.</summary>
    [Description("Fired when a file starts downloading/uploading.")]
    public event OnStartTransferHandler OnStartTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { startTransferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { startTransferHandler -= value; }
    }
    /// <summary>Fired during file download/upload.</summary>
    [Description("Fired during file download/upload.")]
    public event OnTransferHandler OnTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { transferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { transferHandler -= value; }
    }

    #endregion


    // --- BEGIN EVENT IMPLS ---
    #region Event Implementations

    private OnConnectionStatusHandler connectionStatusHandler = null;
    /// <summary>
    /// Backing delegates for the events above, where null means no subscribers. Each raise method
    /// returns at once on null, so no args object is built when nobody listens.
    /// </summary>
    private OnDirListHandler dirListHandler = null;
    private OnEndTransferHandler endTransferHandler = null;
    private OnErrorHandler errorHandler = null;
    private OnPITrailHandler piTrailHandler = null;
    private OnStartTransferHandler startTransferHandler = null;
    private OnTransferHandler transferHandler = null;

    /// <summary>
    /// Called by obj when the connection state changes. Both strings arrive as ipw61aa and are
    /// converted first. Any exception a handler throws is caught and dropped, so it never reaches
    /// the engine's call, and a handler cannot report failure by throwing.
    /// </summary>
    void nsoftware.core.ipw61c.a(core.j2cs.ipw61aa connectionEvent, int statusCode, core.j2cs.ipw61aa description) {
      if (connectionStatusHandler == null) return;
      FtpConnectionStatusEventArgs e = new FtpConnectionStatusEventArgs();
      e._ConnectionEvent = core.j2cs.ipw61aa.a(connectionEvent);
      e._StatusCode = statusCode;
      e._Description = core.j2cs.ipw61aa.a(description);
      try {
        connectionStatusHandler(this, e);
      }catch(Exception){}
    }
    /// <summary>
    /// Called once for each directory entry. isDir and fileSize pass through unchanged, and
    /// fileSize is a long here while the FileSize property is an int.
    /// </summary>
    void nsoftware.core.ipw61c.a(core.j2cs.ipw61aa dirEntry, core.j2cs.ipw61aa fileName, bool isDir, long fileSize, core.j2cs.ipw61aa fileTime) {
      if (dirListHandler == null) return;
      FtpDirListEventArgs e = new FtpDirListEventArgs();
      e._DirEntry = core.j2cs.ipw61aa.a(dirEntry);
      e._FileName = core.j2cs.ipw61aa.a(fileName);
      e._IsDir = isDir;
      e._FileSize = fileSize;
      e._FileTime = core.j2cs.ipw61aa.a(fileTime);
      try {
        dirListHandler(this, e);
      }catch(Exception){}
    }
    /// <summary>
    /// Raised at the end of a transfer. This callback and b() below carry no data, so their args
    /// objects only mark the moment.
    /// </summary>
    void nsoftware.core.ipw61c.a() {
      if (endTransferHandler == null) return;
      FtpEndTransferEventArgs e = new FtpEndTransferEventArgs();
      try {
        endTransferHandler(this, e);
      }catch(Exception){}
    }
    /// <summary>
    /// errorCode passes through as it is; only the description is converted.
    /// </summary>
    void nsoftware.core.ipw61c.a(int errorCode, core.j2cs.ipw61aa description) {
      if (errorHandler == null) return;
      FtpErrorEventArgs e = new FtpErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = core.j2cs.ipw61aa.a(description);
      try {
        errorHandler(this, e);
      }catch(Exception){}
    }
    /// <summary>
    /// direction arrives as a raw int and is passed on unchanged; its values are set by obj.
    /// </summary>
    void nsoftware.core.ipw61c.b(int direction, core.j2cs.ipw61aa message) {
      if (piTrailHandler == null) return;
      FtpPITrailEventArgs e = new FtpPITrailEventArgs();
      e._Direction = direction;
      e._Message = core.j2cs.ipw61aa.a(message);
      try {
        piTrailHandler(this, e);
      }catch(Exception){}
    }
    void nsoftware.core.ipw61c.b() {
      if (startTransferHandler == null) return;
      FtpStartTransferEventArgs e = new FtpStartTransferEventArgs();
      try {
        startTransferHandler(this, e);
      }catch(Exception){}
    }
    /// <summary>
    /// The args hold the very array obj passed in, not a copy, so a handler that changes it changes
    /// obj's bytes.
    /// </summary>
    void nsoftware.core.ipw61c.a(long bytesTransferred, byte[] text) {
      if (transferHandler == null) return;
      FtpTransferEventArgs e = new FtpTransferEventArgs();
      e._BytesTransferred = bytesTransferred;
      e._TextB = text;
      try {
        transferHandler(this, e);
      }catch(Exception){}
    }

    #endregion

    // --- END EVENT IMPLS ---
    // --- BEGIN PROPERTIES ---
    #region Properties

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The user Account to login with.")]
    [Browsable(true)]
    public string Account {
      // The getter calls ak() while the setter calls e(string). ak(string), with an argument, is
      // the LocalFile setter, so the engine's names differ per property and overload by arguments.
      // Check both sides before changing a property.
      get {
        return core.j2cs.ipw61aa.a(obj.ak());
      }
      set {
        try {
          obj.e(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    /// <summary>
    /// Write-only: each assignment is sent straight to obj.f, and there is no getter. Hidden and
    /// Browsable(false) keep it out of the property grid and out of saved markup, so only code sets
    /// it.
    /// </summary>
    [DefaultValue("")]
    [Category("FTP")]
    [Description("Can be used to send additional commands directly to the server.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string Command {
      set {
        try {
          obj.f(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(false)]
    [Category("FTP")]
    [Description("Shows whether the component is connected.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool Connected {
      // The setter forwards the bool to obj.e. Hidden keeps the designer from saving it, so
      // connecting is left to code at run time.
      get {
        return obj.bs();
      }
      set {
        try {
          obj.e(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(0)]
    [Category("FTP")]
    [Description("The size of the file pointed to by RemoteFile .")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int FileSize {
      // Read-only, and an int, unlike the long FileSize in FtpDirListEventArgs. This is the only
      // getter here that catches ipw61cs and wraps it.
      get {
        try {
          return obj.ai();
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }


    [DefaultValue("")]
    [Category("FTP")]
    [Description("The last modification time of the file pointed to by RemoteFile .")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string FileTime {
      // Read-only string; the getter only converts whatever obj.aa returns.
      get {
        return core.j2cs.ipw61aa.a(obj.aa());
      }
    }

    [DefaultValue("")]
    [Category("Firewall")]
    [Description("Name or IP address of firewall (optional).")]
    [Browsable(true)]
    public string FirewallHost {
      get {
        return core.j2cs.ipw61aa.a(obj.cl());
      }
      set {
        try {
          obj.bg(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("Firewall")]
    [Description("A password if authentication is to be used when connecting through the firewall.")]
    [Browsable(true)]
    public string FirewallPassword {
      get {
        return core.j2cs.ipw61aa.a(obj.cv());
      }
      set {
        try {
          obj.bb(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    /// <summary>
    /// The 0 default matches the constructor's ar(0).
    /// </summary>
    [DefaultValue(0)]
    [Category("Firewall")]
    [Description("Port of the firewall to connect to.")]
    [Browsable(true)]
    public int FirewallPort {
      get {
        return obj.cq();
      }
      set {
        try {
          obj.ar(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(FtpFirewallTypes.ftNone)]
    [Category("Firewall")]
    [Description("Determines the type of firewall to connect through.")]
    [Browsable(true)]
    public FtpFirewallTypes FirewallType {
      // The getter casts obj's int straight to the enum without a range check, so a number with no
      // named member still comes back as an FtpFirewallTypes value. The setter sends the enum's
      // underlying int.
      get {
        return ((FtpFirewallTypes)(int) obj.cm());
      }
      set {
        try {
          obj.@as(((int) value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("Firewall")]
    [Description("A user name if authentication is to be used connecting through a firewall.")]
    [Browsable(true)]
    public string FirewallUser {
      get {
        return core.j2cs.ipw61aa.a(obj.cc());
      }
      set {
        try {
          obj.bc(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    /// <summary>
    /// DefaultValue(true) is only a designer hint; the value always comes from obj.ac().
    /// </summary>
    [DefaultValue(true)]
    [Category("FTP")]
    [Description("The current status of the component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public bool Idle {
      get {
        return obj.ac();
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The last reply from the server.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string LastReply {
      // Read-only text converted from obj.b6() each time it is read; it is not cached here.
      get {
        return core.j2cs.ipw61aa.a(obj.b6());
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The path to a local file for download/upload.  If the file exists, it is overwritten.")]
    [Browsable(true)]
    public string LocalFile {
      get {
        return core.j2cs.ipw61aa.a(obj.bp());
      }
      // ak(string) here and the Account getter's ak() share a name but differ by argument.
      set {
        try {
          obj.ak(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    /// <summary>
    /// Not given a starting value in the constructor, so until it is set it reports obj's own
    /// value.
    /// </summary>
    [DefaultValue("")]
    [Category("FTP")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string LocalHost {
      get {
        return core.j2cs.ipw61aa.a(obj.cd());
      }
      set {
        try {
          obj.ba(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(false)]
    [Category("FTP")]
    [Description("Whether or not the component should overwrite files during transfer.")]
    [Browsable(true)]
    public bool Overwrite {
      // obj.m() reads this flag, while obj.m(string) sets User; the argument decides which one
      // runs.
      get {
        return obj.m();
      }
      set {
        try {
          obj.b(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(false)]
    [Category("FTP")]
    [Description("Controls whether to direct the server into passive mode.  Recommended if behind a firewall.")]
    [Browsable(true)]
    public bool Passive {
      get {
        return obj.ad();
      }
      set {
        try {
          obj.c(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The password to login with.")]
    [Browsable(true)]
    public string Password {
      get {
        return core.j2cs.ipw61aa.a(obj.n());
      }
      set {
        try {
          obj.o(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The name of the remote file for uploading, downloading, etc.")]
    [Browsable(true)]
    public string RemoteFile {
      get {
        return core.j2cs.ipw61aa.a(obj.l());
      }
      // j(string) stores the remote file. The RemotePath setter uses l(string), which shares a
      // name with this getter's l().
      set {
        try {
          obj.j(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The domain name or IP address of the FTP server.")]
    [Browsable(true)]
    public string RemoteHost {
      get {
        return core.j2cs.ipw61aa.a(obj.bt());
      }
      set {
        try {
          obj.be(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The current path in the FTP server.")]
    [Browsable(true)]
    public string RemotePath {
      get {
        return core.j2cs.ipw61aa.a(obj.z());
      }
      set {
        try {
          obj.l(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    /// <summary>
    /// Hidden and not browsable. DefaultValue(21) describes obj's starting value, because the
    /// constructor does not set it.
    /// </summary>
    [DefaultValue(21)]
    [Category("FTP")]
    [Description("The port for the FTP service (default is 21).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int RemotePort {
      get {
        return obj.bq();
      }
      set {
        try {
          obj.ap(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("0")]
    [Category("FTP")]
    [Description("The byte index in RemoteFile and LocalFile from which to start the transmission.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string StartByte {
      // Kept as a string both ways, and this code does no numeric parse. DefaultValue is the text
      // "0", so the designer compares strings.
      get {
        return core.j2cs.ipw61aa.a(obj.k());
      }
      set {
        try {
          obj.i(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(60)]
    [Category("FTP")]
    [Description("A timeout for the component.")]
    [Browsable(true)]
    public int Timeout {
      get {
        return obj.cy();
      }
      set {
        try {
          obj.al(value);
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue(FtpTransferModes.ftDefault)]
    [Category("FTP")]
    [Description("The transfer mode (ASCII or Binary).  If the value is 0 (default), the initial server mode will be used.")]
    [Browsable(true)]
    public FtpTransferModes TransferMode {
      get {
        // Same cast pattern as FirewallType: the int from obj.q() is not checked. The setter uses
        // e(int), another overload of the e name.
        return ((FtpTransferModes)(int) obj.q());
      }
      set {
        try {
          obj.e(((int) value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Category("FTP")]
    [Description("The user id to login as.")]
    [Browsable(true)]
    public string User {
      get {
        return core.j2cs.ipw61aa.a(obj.x());
      }
      set {
        try {
          obj.m(core.j2cs.ipw61aa.a(value));
        } catch (core.ipw61cs ex) {
          throw new BribeNexFtpException(ex);
        }
      }
    }

    #endregion


    // --- BEGIN METHODS ---
    #region Methods

    public void Abort() {
      // Every action method works the same way: it calls one obj method, converts any string
      // argument through ipw61aa.a first, and rethrows ipw61cs as BribeNexFtpException with the
      // original inside.
      try {
        obj.ae();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Append() {
      try {
        obj.y();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void DeleteFile(string fileName) {
      try {
        obj.k(core.j2cs.ipw61aa.a(fileName));
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void DoEvents() {
      try {
        obj.cx();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Download() {
      try {
        obj.u();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Interrupt() {
      try {
        obj.af();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void ListDirectory() {
      try {
        obj.r();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void ListDirectoryLong() {
      try {
        obj.ab();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Logoff() {
      try {
        obj.t();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Logon() {
      try {
        obj.v();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void MakeDirectory(string newDir) {
      try {
        obj.n(core.j2cs.ipw61aa.a(newDir));
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void RemoveDirectory(string dirName) {
      try {
        obj.g(core.j2cs.ipw61aa.a(dirName));
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    /// <summary>
    /// Only the new name is passed to obj.h; any other inputs must already be held in obj.
    /// </summary>
    public void RenameFile(string newName) {
      try {
        obj.h(core.j2cs.ipw61aa.a(newName));
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void StoreUnique() {
      try {
        obj.w();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    public void Upload() {
      try {
        obj.p();
      }      catch(core.ipw61cs ex) {
      	  throw new BribeNexFtpException(ex);
      }
    }

    #endregion


    // --- BEGIN INTERNAL ---
    #region Internal
    
    [ParenthesizePropertyName(true)]
    [Editor(typeof(nsoftware.BribeNex.AboutFtpTypeEditor), typeof(UITypeEditor))]
    public string About {
      // Nothing is stored: the getter builds a new literal each time and the setter ignores its
      // value. The property still shows in the designer through the Editor and
      // ParenthesizePropertyName attributes.
      get { string r = ""; return r; }
      set { }
    }

    /// <summary>
    /// Placeholders: {0} is this control's ToString result, {1} its ID, and {2} the text Render
    /// supplies.
    /// </summary>
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
    protected override void Render(System.Web.UI.HtmlTextWriter output)	{
      // Output is written only when there is no current request, as in a designer. During a real
      // request nothing is written, and base.Render is not called, so child controls are not
      // rendered either.
      if (System.Web.HttpContext.Current == null) {
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }
    
    public override void Dispose() {
      // finally makes base.Dispose run even if MyDispose throws.
      try { MyDispose(); } finally { base.Dispose(); }
    }

    #endregion

  }

  /// <summary>
  /// Filled by the matching raise method in Ftp, which writes the public underscore fields.
  /// Handlers read the get-only properties, but the fields stay writable from any code.
  /// </summary>
  public class FtpConnectionStatusEventArgs : EventArgs {
    public string _ConnectionEvent;
    public string ConnectionEvent {
      get { return _ConnectionEvent; }
    }
    public int _StatusCode;
    public int StatusCode {
      get { return _StatusCode; }
    }
    public string _Description;
    public string Description {
      get { return _Description; }
    }

    public FtpConnectionStatusEventArgs() { }
  }

  /// <summary>
  /// FileSize here is a long copied unchanged from obj, and FileTime is already converted to a
  /// string.
  /// </summary>
  public class FtpDirListEventArgs : EventArgs {
    public string _DirEntry;
    public string DirEntry {
      get { return _DirEntry; }
    }
    public string _FileName;
    public string FileName {
      get { return _FileName; }
    }
    public bool _IsDir;
    public bool IsDir {
      get { return _IsDir; }
    }
    public long _FileSize;
    public long FileSize {
      get { return _FileSize; }
    }
    public string _FileTime;
    public string FileTime {
      get { return _FileTime; }
    }

    public FtpDirListEventArgs() { }
  }

  /// <summary>
  /// Carries no data; raising it only signals the end.
  /// </summary>
  public class FtpEndTransferEventArgs : EventArgs {

    public FtpEndTransferEventArgs() { }
  }

  /// <summary>
  /// ErrorCode is obj's raw code; Description is the converted text.
  /// </summary>
  public class FtpErrorEventArgs : EventArgs {
    public int _ErrorCode;
    public int ErrorCode {
      get { return _ErrorCode; }
    }
    public string _Description;
    public string Description {
      get { return _Description; }
    }

    public FtpErrorEventArgs() { }
  }

  public class FtpPITrailEventArgs : EventArgs {
    public int _Direction;
    public int Direction {
      get { return _Direction; }
    }
    public string _Message;
    public string Message {
      get { return _Message; }
    }

    public FtpPITrailEventArgs() { }
  }

  /// <summary>
  /// Carries no data; raising it only signals the start.
  /// </summary>
  public class FtpStartTransferEventArgs : EventArgs {

    public FtpStartTransferEventArgs() { }
  }

  /// <summary>
  /// TextB refers to the array obj supplied, so it can change if obj writes to that array after the
  /// event.
  /// </summary>
  public class FtpTransferEventArgs : EventArgs {
    public long _BytesTransferred;
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }
    public byte[] _TextB;
    public byte[] TextB {
      get { return _TextB; }
    }

    public FtpTransferEventArgs() { }
  }

} // end namespace
