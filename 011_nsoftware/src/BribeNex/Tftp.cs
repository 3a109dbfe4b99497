/*
 * A web control that wraps an engine object, obj, which does the transfers. The constructor sets
 * obj's defaults and then checks the license. Each property and method forwards to obj, and
 * setters and methods rethrow engine ipw61cs errors as BribeNexTftpException. The engine calls
 * back through the ipw61ew interface methods, which raise the public events. Dispose releases the
 * license before obj.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Runtime.CompilerServices;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex
{
  [DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(TftpExtraValues))]
  public class Tftp : Control, ipw61ew
  {
    /// <summary>
    /// Created in the constructor with this passed as both arguments; every property and method
    /// goes through it.
    /// </summary>
    internal ipw61al obj;
    /// <summary>
    /// Set only on the non-web license path; otherwise it stays null. MyDispose disposes it.
    /// </summary>
    private License lob;
    private OnEndTransferHandler _onEndTransfer;
    private OnErrorHandler _onError;
    private OnStartTransferHandler _onStartTransfer;
    private OnTransferHandler _onTransfer;

    private static object GetHttpContextBase() {
      object obj = HttpContext.Current;
      return obj;
    }

    /// <summary>
    /// A failure while reading HttpContext.Current gives null, which callers treat as running
    /// outside ASP.NET.
    /// </summary>
    private static object GetHttpContext() {
      try { return GetHttpContextBase(); }
      catch { return null; }
    }

    private static bool FromLocalHostBase() {
      object context = GetHttpContext();
      if(context != null) {
        try 
        { 
          System.Web.HttpContext ctx = (HttpContext)context;
          string myip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (ctx.Request.UserHostAddress.Equals(myip)) return true;
          if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
        }
        catch(Exception){}
      }
      return false;
    }
    private static bool FromLocalHost() {
      try { return FromLocalHostBase(); }
      catch { return false; }
    }


    public Tftp() : this((IContainer) null, null) {
    }
    public Tftp(IContainer container) : this(container, null) {
    }
    public Tftp(string initstr) : this (null, initstr) {}
    /// <summary>
    /// Every constructor ends up here; a non-null initstr goes to ipw61e5.a in place of
    /// LicenseManager validation.
    /// </summary>
    public Tftp(IContainer container, string initstr) {
      string licfromconfig = initstr;

      if (container != null)
        container.Add(this);
      
      // Seeds the engine with the values in the DefaultValue attributes below, through the calls
      // their setters use: LocalFile, RemoteFile and TFTPServer empty, MaxRetransmits 3,
      // RetransmitTimeout 5 and Timeout 60. An ipw61cs thrown here is swallowed.
      try {
        obj = new ipw61al(this, this);
        obj.c(ipw61aa.a(""));
        obj.b(3);
        obj.b(ipw61aa.a(""));
        obj.d(5);
        obj.a(ipw61aa.a(""));
        obj.al(60);
      } catch(ipw61cs) {
      }
    
      if (licfromconfig != null) {
        ipw61e5.a(46, typeof(Tftp), licfromconfig);
      } else {
        // A request from this machine returns before any license check.
        if (FromLocalHost()) 
          return;
        // Under ASP.NET at runtime, validation runs with LicenseManager.CurrentContext temporarily
        // set to an ipw61a8. Locking typeof(LicenseManager) and calling LockContext stop other
        // threads from swapping the context meanwhile, and finally restores it. A failure goes to
        // ipw61e5.a instead of being thrown, and lob stays null.
        if ((GetHttpContext() != null) && ((System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))) {
          lock (typeof(LicenseManager)) {
            LicenseContext prevContext = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new ipw61a8();
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Tftp), this);
            } catch(Exception) {
              int resultCode = 0;
              ipw61e5.a(46, typeof(Tftp), ref resultCode);
            } finally {
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = prevContext;
            }
          }
        } else {
          // On this path a validation failure throws out of the constructor.
          lob = LicenseManager.Validate(typeof(Tftp), this);
        }
      }
    }
    


    /// <summary>
    /// Clearing lob after disposing it means a second call skips the license.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }
    /// <summary>
    /// base.Dispose runs even if releasing the license or the engine throws.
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
    /// LockContext and UnlockContext must be given this same object.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Format slots: {0} is the control through ToString, {1} is its ID, and {2} is the banner
    /// text.
    /// </summary>
    private static string aspxRenderTemplate= "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
    /// <summary>
    /// Writes output only when HttpContext.Current is null, so nothing is rendered while a request
    /// is being served.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null)
        output.Write(String.Format(aspxRenderTemplate, this, ID,
      "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."
      ));
    }

    [Editor(typeof(AboutTftpTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      get { return ""; }
      set { }
    }

    [Description("Fired when a file completes downloading/uploading.")]
    public event OnEndTransferHandler OnEndTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _onEndTransfer += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _onEndTransfer -= value; }
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _onError += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _onError -= value; }
    }

    [Description("Fired when a file starts downloading/uploading.")]
    public event OnStartTransferHandler OnStartTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _onStartTransfer += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _onStartTransfer -= value; }
    }

    [Description("Fired during file download/upload.")]
    public event OnTransferHandler OnTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _onTransfer += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _onTransfer -= value; }
    }

    /// <summary>
    /// Each engine callback raises its event only when a handler is attached, and it swallows any
    /// exception the handler throws so the exception never reaches the engine.
    /// </summary>
    void ipw61ew.a() {
      if (_onEndTransfer != null) {
        TftpEndTransferEventArgs args = new TftpEndTransferEventArgs();
        try { _onEndTransfer(this, args); }
        catch { }
      }
    }

    /// <summary>
    /// Converts the engine's ipw61aa description to a string before raising OnError.
    /// </summary>
    void ipw61ew.a(int errorCode, ipw61aa description) {
      if (_onError != null) {
        TftpErrorEventArgs args = new TftpErrorEventArgs();
        args._ErrorCode = errorCode;
        args._Description = ipw61aa.a(description);
        try { _onError(this, args); }
        catch { }
      }
    }

    void ipw61ew.b() {
      if (_onStartTransfer != null) {
        TftpStartTransferEventArgs args = new TftpStartTransferEventArgs();
        try { _onStartTransfer(this, args); }
        catch { }
      }
    }

    /// <summary>
    /// The engine's byte array goes to the args as TextB; the args derive Text from it on each
    /// read.
    /// </summary>
    void ipw61ew.a(long bytesTransferred, byte[] text) {
      if (_onTransfer != null) {
        TftpTransferEventArgs args = new TftpTransferEventArgs();
        args._BytesTransferred = bytesTransferred;
        args._TextB = text;
        try { _onTransfer(this, args); }
        catch { }
      }
    }

    [DefaultValue(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The current status of the component.")]
    [Category("TFTP")]
    public bool Idle {
      get { return obj.a(); }
    }

    [Browsable(true)]
    [Category("TFTP")]
    [DefaultValue("")]
    [Description("The file on the local host to transfer the data to/from.")]
    public string LocalFile {
      // Setters wrap engine errors in BribeNexTftpException; the getters have no such wrapping.
      get { return ipw61aa.a(obj.d()); }
      set {
        try { obj.c(ipw61aa.a(value)); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Browsable(true)]
    [Category("TFTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    public string LocalHost {
      // Returns obj.a5() as is, without the ipw61aa conversion that the other string getters use.
      get { return obj.a5(); }
      set {
        try { obj.c(value); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Category("TFTP")]
    [Browsable(true)]
    [Description("The number of times to retry sending a failed packet before disconnecting.")]
    [DefaultValue(3)]
    public int MaxRetransmits {
      get { return obj.k(); }
      set {
        try { obj.b(value); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [DefaultValue("")]
    [Description("The file on the remote host.")]
    [Browsable(true)]
    [Category("TFTP")]
    public string RemoteFile {
      get { return ipw61aa.a(obj.b()); }
      set {
        try { obj.b(ipw61aa.a(value)); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Browsable(true)]
    [Description("Maximum time in seconds to wait for a reply packet from the server before retransmitting the last packet.")]
    [DefaultValue(5)]
    [Category("TFTP")]
    public int RetransmitTimeout {
      get { return obj.l(); }
      set {
        try { obj.d(value); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Category("TFTP")]
    [DefaultValue(69)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The UDP port where the remote TFTP server is listening.")]
    [Browsable(false)]
    public int TFTPPort {
      // Hidden from the grid and from designer serialization, and the constructor leaves it alone,
      // so its starting value comes from obj.
      get { return obj.g(); }
      set {
        try { obj.c(value); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Category("TFTP")]
    [DefaultValue("")]
    [Description("The address of the TFTP server to exchange files with.")]
    [Browsable(true)]
    public string TFTPServer {
      get { return ipw61aa.a(obj.n()); }
      set {
        try { obj.a(ipw61aa.a(value)); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    [Browsable(true)]
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Category("TFTP")]
    public int Timeout {
      get { return obj.cy(); }
      set {
        try { obj.al(value); }
        catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
      }
    }

    /// <summary>
    /// Passes the string to the engine and returns the engine's reply converted back to a string.
    /// </summary>
    public string Config(string configurationString) {
      try { return ipw61aa.a(obj.bi(ipw61aa.a(configurationString))); }
      catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
    }

    public void DoEvents() {
      try { obj.cx(); }
      catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
    }

    public void GetFile() {
      try { obj.j(); }
      catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
    }

    public void Interrupt() {
      try { obj.m(); }
      catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
    }

    public void PutFile() {
      try { obj.p(); }
      catch (ipw61cs ex) { throw new BribeNexTftpException(ex); }
    }

    public delegate void OnEndTransferHandler(object sender, TftpEndTransferEventArgs e);
    public delegate void OnErrorHandler(object sender, TftpErrorEventArgs e);
    public delegate void OnStartTransferHandler(object sender, TftpStartTransferEventArgs e);
    public delegate void OnTransferHandler(object sender, TftpTransferEventArgs e);
  }
}
