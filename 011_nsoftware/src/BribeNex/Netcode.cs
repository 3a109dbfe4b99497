using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex
{
  public class NetcodeProgressEventArgs : System.EventArgs
  {
    internal int _PercentDone;
    public int PercentDone
    {
      get { 
        int retVal = _PercentDone; 
        return retVal;
      }
    }
    public NetcodeProgressEventArgs() {
    }
  }
  
  
  /// <summary>Encodes and optionally decodes a byte stream to and from text using one of several encoding schemes.</summary>
  [LicenseProvider(typeof(NetcodeExtraValues))]
  [DefaultEvent("OnProgress")]
  public class Netcode : System.Web.UI.Control, ipw61e4
  {
    internal ipw61bh obj;
    private System.ComponentModel.License lic;
    private static readonly object licenseManagerLock = new object();
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

    #region FromLocalHost

    /// <summary>
    /// Kept apart from GetHttpContext so any failure touching System.Web is caught by the caller's
    /// try.
    /// </summary>
    private static object GetHttpContextBase() {
      return System.Web.HttpContext.Current;
    }

    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    /// <summary>
    /// True when the current web request came from this machine. It is false when there is no HTTP
    /// context or when resolving or comparing fails.
    /// </summary>
    private static bool FromLocalHostBase() {
      System.Web.HttpContext ctx;
      string localAddress;
      object objCtx = GetHttpContext();

      // we may not be running from a web page, just return false
      if (objCtx == null)
        return false;
      
      try {
        ctx = (System.Web.HttpContext)objCtx;
        // Only the first address the host name resolves to is compared. A request from this host's
        // other addresses is not counted as local.
        localAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();            
        // Any 127.0.0.x client counts as local. IPv6 loopback text such as "::1" does not match
        // either test.
        if (ctx.Request.UserHostAddress.Equals(localAddress) || ctx.Request.UserHostAddress.StartsWith("127.0.0."))
            return true;
        }
      catch (Exception) {}

      return false; 
    }

    /// <summary>
    /// A second guard, so that no exception from the local-host check can escape the constructor.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch {
      }
      return false;
    }
    #endregion

    /// <summary>Creates a new instance of the Netcode class.</summary>
    public Netcode() : this(null, null) {}

    /// <summary>Creates a new instance of the Netcode class with the specified container.</summary>
    /// <param name="container">The container to add this component to.</param>
    public Netcode(IContainer container) : this(container, null) {}

    /// <summary>Creates a new instance of the Netcode class with the specified license info.</summary>
    /// <param name="initstr">The license info for this component.</param>
    public Netcode(String initstr) : this(null, initstr) {}

    /// <summary>Creates a new instance of the Netcode class with the specified container and license info.</summary>
    /// <param name="container">The container to add this component to.</param>
    /// <param name="initstr">The license info for this component.</param>
    public Netcode(IContainer container, String initstr) {
      // Kept under a separate name so the license checks below test the caller's argument, not a
      // value changed during setup.
      String initialString = initstr;

      if (container != null) {
        container.Add(this);
      }

      // These setup calls use the same calls as the property setters, so a new instance starts
      // with the values in the DefaultValue attributes: empty data, empty FileName, Format 0,
      // IntelliCode true, Mode "0755", Overwrite false, ProgressStep 1. Change an attribute and
      // its call here together. A failure here is swallowed, so construction never throws because
      // of it.
      try {
        obj = new ipw61bh(this, this);
        obj.a(new byte[0]);
        obj.b(new byte[0]);
        obj.d(ipw61aa.a(""));
        obj.e(0);
        obj.b(true);
        obj.b(ipw61aa.a("0755"));
        obj.a(false);
        obj.d(1);
      }
      catch (ipw61cs e) {
      }

      // A license string passed in wins. Local-host requests skip the checks below entirely.
      if (initialString != null) {
        ipw61e5.a(14, typeof(Netcode), initialString);
      }
      else if (!FromLocalHost()) {
        // The swap below runs only inside a web request at run time. Design time and non-web hosts
        // take the plain Validate in the else branch.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          System.ComponentModel.LicenseContext currentContext;

          // The process-wide CurrentContext is replaced for a moment, so this lock keeps other
          // constructors on the same lock from seeing the temporary context or overwriting the
          // saved one.
          lock (typeof(LicenseManager)) {
            currentContext = System.ComponentModel.LicenseManager.CurrentContext;

            try {
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              // LockContext stops other code from replacing the temporary context while Validate
              // runs.
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.Validate(typeof(Netcode), this);
            }
            catch (Exception e) {
              // A failed validation is passed on with a zeroed value rather than thrown out of the
              // constructor.
              int val=0;
              ipw61e5.a(14, typeof(Netcode), ref val);
            }
            finally {
              // Unlock must come before the restore: the global context cannot be reassigned while
              // it is still locked.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = currentContext;
            }
          }
        }
        else {
          lic = System.ComponentModel.LicenseManager.Validate(typeof(Netcode), this);
        }
      }
    }

    private void MyDispose() {
      if (lic != null) {
        lic.Dispose();
        lic = null;
      }
      obj.Dispose();
    }

    /// <summary>
    /// The finally makes base.Dispose run even when releasing the license or the inner object
    /// throws.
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
    /// Inside a live web request nothing is written. Only a host with no HTTP context, such as a
    /// page designer, gets the info box.
    /// </summary>
    protected override void Render(System.Web.UI.HtmlTextWriter output) {
      if (System.Web.HttpContext.Current!=null){//we are running in a web app
        return;
      }
      // Placeholders: {0} is the control itself (its ToString), {1} its ID, {2} the vendor line.
      output.Write(String.Format(aspxRenderTemplate,this,this.ID,"IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>.")); 
    }

    [ParenthesizePropertyName(true)]
    [EditorAttribute(typeof(AboutNetcodeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public String About {
      // Always empty and the setter drops values. The property exists only so the About editor
      // appears in the property grid.
      get { 
        string retVal = ""; 
        return retVal;
        }
        set { }
    }

    
    // Event delegates

    public delegate void OnProgressHandler(object sender, NetcodeProgressEventArgs e);

    /// <summary>Fires when PercentDone of the input is read.</summary>
    [Description("Occurs when PercentDone of the input is read.")]
    public event OnProgressHandler OnProgress;

    /// <summary>
    /// Called by the inner object with the percent read so far. Exceptions thrown by a handler are
    /// swallowed so they cannot stop the encode or decode under way.
    /// </summary>
    void ipw61e4.a(int percentDone) { 
      // With no subscribers no event-args object is created.
      if (OnProgress != null) {
        NetcodeProgressEventArgs e = new NetcodeProgressEventArgs();
        e._PercentDone = percentDone;
        try {
          OnProgress(this, e); 
        } catch { }
      }
    }
    /// <summary>Filename of the decoded data or the decoded data itself.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="DecodedDataB"]/*'/>
    
    [Description("Filename of the decoded data or the decoded data itself.")]
    [Category("NetCode")]
    [Browsable(false)]
    public byte[] DecodedDataB {
      get {
        byte[] retVal = obj.ak();
 
        return retVal;
      }
      set {
        try {
          obj.a(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }

    /// <summary>
    /// Text view of the same storage as DecodedDataB. Both read and write through the same inner
    /// calls, so setting one changes the other.
    /// </summary>
    [Browsable(true)]
    [Description("Filename of the decoded data or the decoded data itself.")]
    public string DecodedData {
      get { 
        string retVal = nsoftware.core.j2cs.ipw61i.a(obj.ak()); 
        return retVal;
      }
      set {
        try {
          obj.a(nsoftware.core.j2cs.ipw61i.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }

    /// <summary>
    /// Copies length bytes starting at offset, so a caller need not slice the array first.
    /// </summary>
    public void SetDecodedData(byte[] value, int offset, int length) {
      try {
        obj.a(value, offset, length);
      } catch (ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }

   /// <summary>Filename of the encoded data or the encoded data itself.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="EncodedDataB"]/*'/>
    
    [Description("Filename of the encoded data or the encoded data itself.")]
    [Category("NetCode")]
    [Browsable(false)]
    public byte[] EncodedDataB {
      get {
        byte[] retVal = obj.j();
 
        return retVal;
      }
      set {
        try {
          obj.b(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }

    /// <summary>
    /// Text view of the same storage as EncodedDataB.
    /// </summary>
    [Browsable(true)]
    [Description("Filename of the encoded data or the encoded data itself.")]
    public string EncodedData {
      get { 
        string retVal = nsoftware.core.j2cs.ipw61i.a(obj.j()); 
        return retVal;
      }
      set {
        try {
          obj.b(nsoftware.core.j2cs.ipw61i.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }

    public void SetEncodedData(byte[] value, int offset, int length) {
      try {
        obj.b(value, offset, length);
      } catch (ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }

   /// <summary>Shows the number of encoded files the component has read from or written into.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="FileCnt"]/*'/>
    
    [Description("Shows the number of encoded files the component has read from or written into.")]
    [Category("NetCode")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [DefaultValue(0)]
    public int FileCnt {
      // Read-only. It reflects what the last file operation touched, so it is hidden from designer
      // serialization.
      get { 
        int retVal = obj.p(); 
 
        return retVal;
      }
    }
   /// <summary>The destination filename for the encoded data.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="FileName"]/*'/>
    
    [Description("The destination filename for the encoded data.")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue("")]
    public string FileName {
      get { 
        string retVal = ipw61aa.a(obj.v()); 
 
        return retVal;
      }
      set {
        try {
          obj.d(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
   /// <summary>The type of encoding to be used.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="Format"]/*'/>
    
    [Description("The type of encoding to be used.")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue(0)]
    public NetcodeFormats Format {
      get { 
        NetcodeFormats retVal = (NetcodeFormats)obj.ad(); 
 
        return retVal;
      }
      // Stored as the enum's integer value. Errors from the inner object come back as
      // BribeNexNetcodeException, like every setter here.
      set {
        try {
          obj.e((int) value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
   /// <summary>Controls whether NetCode should try to interpret several concatenated messages while uudecoding.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="IntelliCode"]/*'/>
    
    [Description("Controls whether NetCode should try to interpret several concatenated messages while uudecoding.")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool IntelliCode {
      get { 
        bool retVal = obj.k(); 
 
        return retVal;
      }
      set {
        try {
          obj.b(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
   /// <summary>The UNIX-style filemode when uuencoding / uudecoding.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="Mode"]/*'/>
    
    [Description("The UNIX-style filemode when uuencoding / uudecoding.")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue("0755")]
    public string Mode {
      get { 
        string retVal = ipw61aa.a(obj.af()); 
 
        return retVal;
      }
      // Passed on as text, for example "0755"; it is not parsed as a number here.
      set {
        try {
          obj.b(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
   /// <summary>Controls whether created file(s) should overwrite already existing file(s).</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="Overwrite"]/*'/>
    
    [Description("Controls whether created file(s) should overwrite already existing file(s).")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool Overwrite {
      get { 
        bool retVal = obj.ac(); 
 
        return retVal;
      }
      set {
        try {
          obj.a(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
   /// <summary>Controls the granularity at which the Progress event is fired.  Values 0-100.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/config[@name="ProgressStep"]/*'/>
    
    [Description("Controls the granularity at which the Progress event is fired.  Values 0-100.")]
    [Category("NetCode")]
    [Browsable(true)]
    [DefaultValue(1)]
    public int ProgressStep {
      get { 
        int retVal = obj.n(); 
 
        return retVal;
      }
      // The documented range is 0-100; the inner object is left to reject values outside it.
      set {
        try {
          obj.d(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexNetcodeException(e);
        }
      }
    }
 
    /// <summary>
    /// Passes a free-form setting string through and returns the inner object's reply as text.
    /// </summary>
    public string Config(string configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      }
      catch (ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    


    /// <summary>Decodes the input into files, optionally decoding them.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/method[@name="DecodeToFile"]/*'/>
 
    public void DecodeToFile() {
      try {
        obj.y();
      }
      catch(ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    

    /// <summary>Decodes the data from EncodedData and sets DecodedData to the decoded data.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/method[@name="DecodeToString"]/*'/>
 
    public void DecodeToString() {
      try {
        obj.m();
      }
      catch(ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    

    /// <summary>Encodes the data input in Filename or DecodedData.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/method[@name="EncodeToFile"]/*'/>
 
    public void EncodeToFile() {
      try {
        obj.ab();
      }
      catch(ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    

    /// <summary>Encodes the data returns it as a string.</summary>
    /// <include file='doc/NetcodeDocs.xml' path='doc/method[@name="EncodeToString"]/*'/>
 
    public void EncodeToString() {
      try {
        obj.w();
      }
      catch(ipw61cs e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  #region NetcodeExtraValues

  internal class NetcodeExtraValues : System.ComponentModel.LicenseProvider {

    /// <summary>
    /// Returns null when there is no context. At run time it returns a license built from a saved
    /// key when one is found. Otherwise it records a key for later use and returns a license with
    /// no key.
    /// </summary>
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
      int errVal = 0;
      ipw61et lic = null;

      if (context == null)
        return lic;

      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        string key = context.GetSavedLicenseKey(type, null);
        // With no entry assembly, such as code hosted by a non-managed process, there is no saved
        // key, so one is looked up directly.
        if (key == null && System.Reflection.Assembly.GetEntryAssembly () == null)
          key = ipw61e5.a(14, type, ref errVal);
        
        if (key != null)
          lic = new ipw61et(ipw61em.c(ipw61aa.a(key + "\0")));
        
        ipw61e5.a(14, type, lic);
        if (lic != null)
          return lic;
      }

      if (lic == null) {
        string licStr = null;

        try {
         licStr = ipw61e5.a(14, type, ref errVal); 
        } catch (Exception e) {}
        
        // Saved so that a later run-time check finds it through GetSavedLicenseKey.
        if (licStr != null)
          context.SetSavedLicenseKey(type, licStr);
      }
      
      return new ipw61et (null);
    }
  }
  #endregion

  #region AboutNetcodeTypeEditor

  [ComVisible(false)]
  public class AboutNetcodeTypeEditor : UITypeEditor {

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      int retCode = 0;
      string licInfo = null;

      try {
        licInfo = ipw61e5.a(14, null, ref retCode, ref licInfo, false);
      } catch (Exception e) {}
      // A nonzero code replaces whatever text was returned with that code's message.
      if (retCode != 0)
        licInfo = ipw61e5.a(retCode);
      ipw61dj fB = new ipw61dj(licInfo);
      fB.ShowDialog();
      // Returns an empty string so the About property keeps its fixed value.
      return "";
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      // The modal dialog is offered only when an actual component instance is being edited.
      if (context != null && context.Instance != null)
        return UITypeEditorEditStyle.Modal;
      return base.GetEditStyle(context);
    }
  }
  #endregion
}
