/*
 * Wraps an inner trace engine object as an ASP.NET server control that traces the network route to
 * a host. The constructor creates the inner object and three indexer helpers that share it,
 * applies starting values, then runs a license check whose path depends on an init string, on
 * whether the request comes from this machine, and on whether an HTTP context exists at runtime.
 * Properties and methods forward to the inner object and rethrow its ipw61cs errors as
 * BribeNexTracerouteException. The inner object calls back through the ipw61b5 interface methods,
 * which raise OnError, OnHop and OnHopResolved. The file also holds the license provider, a
 * design-time About editor and event argument classes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace nsoftware.BribeNex{
/// <summary>
/// Every LicenseManager.Validate call in the constructor gets its license from
/// TracerouteExtraValues.GetLicense through this attribute.
/// </summary>
[LicenseProviderAttribute(typeof(TracerouteExtraValues))]
[DefaultEvent("OnHopResolved")]
public class Traceroute : System.Web.UI.Control, nsoftware.core.ipw61b5
{

   /// <summary>
   /// One instance is shared by the control and all three indexers. It is created in the
   /// constructor and disposed in MyDispose.
   /// </summary>
   internal nsoftware.core.ipw61ee obj;

   /// <summary>
   /// Holds the license returned by Validate on the non-web path only. It stays null when an init
   /// string is given, on the local-host path and on the web-runtime path.
   /// </summary>
   private System.ComponentModel.License lob = null;
   /// <summary>
   /// Static key for LockContext and UnlockContext, so the swapped CurrentContext stays locked only
   /// while Validate runs.
   /// </summary>
   private static readonly object licenseManagerLock = new object();
   /// <summary>
   /// In the format slots, {0} is the control's ToString(), {1} its ID and {2} the message text
   /// passed in from Render.
   /// </summary>
   private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

   static object GetHttpContextBase()
   {
      object o = HttpContext.Current;
      return o;
   }

   /// <summary>
   /// Any exception while reading the context gives null, so callers treat it the same as having no
   /// web request.
   /// </summary>
   static object GetHttpContext()
   {
      try
      {
         return GetHttpContextBase();
      }
      catch
      {
         return null;
      }
   }

   /// <summary>
   /// Returns true when the client address equals the first DNS address listed for this machine's
   /// host name, or starts with 127.0.0. Any failure inside the lookup leaves the result false.
   /// </summary>
   static bool FromLocalHostBase()
   {
      object wcontext = GetHttpContext();
      if(wcontext != null)
      {
         try
         {
            HttpContext c = (HttpContext)wcontext;
            if(c.Request.UserHostAddress.Equals(System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString()) || c.Request.UserHostAddress.StartsWith("127.0.0."))
               return true;
         }
         catch (Exception e){}
      }
      return false;
   }

   /// <summary>
   /// A second guard, so that an exception from getting the context or from DNS still yields false.
   /// </summary>
   static bool FromLocalHost()
   {
      try{
         return FromLocalHostBase();
      }
      catch{
         return false;
      }
   }
   public Traceroute() : this(null, null)
   {
   }

   public Traceroute(IContainer container) : this(container, null)
   {
   }

   public Traceroute(String initstr) : this(null, initstr)
   {
   }

   /// <summary>
   /// The three shorter constructors all chain here, passing null for whichever argument they lack.
   /// </summary>
   public Traceroute(IContainer container, String initstr)
   {
      String aboutstr = initstr;

      if(container != null)
      {
         // Registering with the container lets the container's own Dispose reach this control's
         // Dispose.
         container.Add(this);
      }

      // If creating or setting up the inner object throws ipw61cs, the exception is swallowed. obj
      // or the indexers may then be left null, and later property access would fail with
      // NullReferenceException rather than BribeNexTracerouteException.
      try
      {
         obj = new nsoftware.core.ipw61ee(this, this);
         // The indexers get the same inner object, so they read from the instance that the
         // properties and methods use.
         HopHostAddress = new HopHostAddressIndexer(obj);
         HopHostName = new HopHostNameIndexer(obj);
         HopTime = new HopTimeIndexer(obj);
         // These are the same calls that the HopLimit, HopTimeout, ResolveNames and Timeout
         // setters make. They match those properties' DefaultValue attributes of 64, 10, false and
         // 60.
         obj.e(64);
         obj.f(10);
         obj.b(false);
         obj.al(60);
      }
      catch(nsoftware.core.ipw61cs ex)
      {
      }

      // A non-null init string skips Validate and is passed to ipw61e5.a. Without one, requests
      // from this machine skip the check entirely.
      if(aboutstr != null)
         nsoftware.core.ipw61e5.a(48,typeof(Traceroute),aboutstr);
      else if (!FromLocalHost())
      {
         // At runtime inside a web request, validation runs under a temporarily swapped
         // LicenseContext. In every other case plain Validate runs and its license is kept in lob.
         if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
         {
            System.ComponentModel.LicenseContext licenseContext;
            // Locking on the LicenseManager type serializes the swap of the process-wide
            // CurrentContext across concurrent constructions.
            lock(typeof(System.ComponentModel.LicenseManager)){
               licenseContext = System.ComponentModel.LicenseManager.CurrentContext;
               try
               {
                  // The context is set before LockContext is called. Once locked, CurrentContext
                  // cannot be changed without the same lock key.
                  System.ComponentModel.LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
                  System.ComponentModel.LicenseManager.LockContext(Traceroute.licenseManagerLock);
                  // The returned license is discarded here, unlike the non-web path, so lob stays
                  // null.
                  System.ComponentModel.LicenseManager.Validate(typeof(Traceroute), this);
               }
               catch(Exception e)
               {
                  // A failing Validate is not rethrown. ipw61e5.a is called with 48 and the type,
                  // and the constructor then completes normally.
                  int rtnCode = 0;
                  nsoftware.core.ipw61e5.a(48, typeof(Traceroute), ref rtnCode);
               }
               finally
               {
                  // Unlocking has to come before restoring the saved context, because setting
                  // CurrentContext while it is locked throws InvalidOperationException.
                  System.ComponentModel.LicenseManager.UnlockContext(Traceroute.licenseManagerLock);
                  System.ComponentModel.LicenseManager.CurrentContext = licenseContext;
               }
            }
         }
         else
         {
            // If the provider yields no license, Validate throws LicenseException, and on this
            // path construction fails with it.
            lob = System.ComponentModel.LicenseManager.Validate(typeof(Traceroute),this);
         }
      }
   }

   /// <summary>
   /// The license is released before the inner object. Nulling lob keeps a repeated call from
   /// disposing the same license twice.
   /// </summary>
   private void MyDispose()
   {
      if (lob != null)
      {
        lob.Dispose();
        lob = null;
      }
          obj.Dispose();
   }
   /// <summary>
   /// The finally block makes base.Dispose run even if releasing the license or the inner object
   /// throws.
   /// </summary>
   public override void Dispose()
   {
      try{
         MyDispose();
      }
      finally{
         base.Dispose();
      }
   }
   /// <summary>
   /// The boxed banner is written only when HttpContext.Current is null, that is, outside a live
   /// request. During a request the control renders nothing.
   /// </summary>
   protected override void Render(HtmlTextWriter output)
   {
      if(HttpContext.Current==null){
            output.Write(
               String.Format(
               aspxRenderTemplate
               , this
               , this.ID
               , "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."
               )
            );
         }
      }

      /// <summary>
      /// This property exists for the property grid: it always reads as an empty string and ignores
      /// writes. Its editor opens the About dialog.
      /// </summary>
      [ParenthesizePropertyName(true)]
      [Editor(typeof(AboutTracerouteTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
      public String About { get { String retval = ""; return retval; } set {} }
      ////////
      // Events
      ////////

   /// <summary>Information about errors during data delivery.</summary>
   [Description("Information about errors during data delivery.")]
   public event OnErrorHandler OnError;
   public delegate void OnErrorHandler(object sender, TracerouteErrorEventArgs e);

   /// <summary>Fired for each hop in the trace to the RemoteHost.</summary>
   [Description("Fired for each hop in the trace to the RemoteHost .")]
   public event OnHopHandler OnHop;
   public delegate void OnHopHandler(object sender, TracerouteHopEventArgs e);

   /// <summary>Fired when the name of a hop address is found.</summary>
   [Description("Fired when the name of a hop address is found.")]
   public event OnHopResolvedHandler OnHopResolved;
   public delegate void OnHopResolvedHandler(object sender, TracerouteHopResolvedEventArgs e);

   /// <summary>
   /// Error callback from the inner object. The description is converted from ipw61aa to string,
   /// and nothing is built when OnError has no subscribers.
   /// </summary>
   void nsoftware.core.ipw61b5.a(int errorCode, nsoftware.core.j2cs.ipw61aa description)
   {
      if(OnError != null)
      {
         TracerouteErrorEventArgs e = new TracerouteErrorEventArgs();
         e._ErrorCode = errorCode;
         e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
         // Exceptions thrown by subscriber handlers are swallowed, so they never propagate back
         // into the inner object's call.
         try
         {
            OnError(this, e);
         }
         catch{}
      }
   }

   /// <summary>
   /// Per-hop callback, selected by its (int, ipw61aa, int) signature. The hop number and duration
   /// pass through unchanged.
   /// </summary>
   void nsoftware.core.ipw61b5.a(int hopNumber, nsoftware.core.j2cs.ipw61aa hostAddress, int duration)
   {
      if(OnHop != null)
      {
         TracerouteHopEventArgs e = new TracerouteHopEventArgs();
         e._HopNumber = hopNumber;
         e._HostAddress = nsoftware.core.j2cs.ipw61aa.a(hostAddress);
         e._Duration = duration;
         try
         {
            OnHop(this, e);
         }
         catch{}
      }
   }

   /// <summary>
   /// Name-resolution callback, selected by its (int, int, ipw61aa) signature, which sets it apart
   /// from the hop overload.
   /// </summary>
   void nsoftware.core.ipw61b5.a(int hopNumber, int statusCode, nsoftware.core.j2cs.ipw61aa hopHostName)
   {
      if(OnHopResolved != null)
      {
         TracerouteHopResolvedEventArgs e = new TracerouteHopResolvedEventArgs();
         e._HopNumber = hopNumber;
         e._StatusCode = statusCode;
         e._HopHostName = nsoftware.core.j2cs.ipw61aa.a(hopHostName);
         try
         {
            OnHopResolved(this, e);
         }
         catch{}
      }
   }

   ///////
   // Properties for the Traceroute Class
   ///////

   /// <summary>Returns the number of hops taken by the trace.</summary>
   [DefaultValue(0)]
   [Category("TraceRoute")]
   [Browsable(true)]
   [Description("Returns the number of hops taken by the trace.")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public int HopCount { get {
      // Like the other getters, this one has no try/catch, so an ipw61cs thrown by a read would
      // reach the caller unwrapped.
      int retval = obj.d();
      return retval;
   }
}

   public class HopHostAddressIndexer
   {
      private nsoftware.core.ipw61ee obj = null;

      /// <summary>
      /// The argument is cast, so any object that is not an ipw61ee throws InvalidCastException at
      /// construction.
      /// </summary>
      internal HopHostAddressIndexer(object obj)
      {
         this.obj = (nsoftware.core.ipw61ee)obj;
      }

      /// <summary>
      /// The index is passed through unchecked. An out-of-range value is reported through ipw61cs
      /// and arrives as BribeNexTracerouteException.
      /// </summary>
      public String this[int index]
      {
         get
         {
            try
            {
               return (obj.c(index));
            }
            catch(nsoftware.core.ipw61cs ex)
            {
               throw new BribeNexTracerouteException(ex);
            }
         }
      }

   }

   private HopHostAddressIndexer _HopHostAddress;
   /// <summary>
   /// Filled in by the constructor. The public setter can replace it with any other indexer
   /// instance.
   /// </summary>
   public HopHostAddressIndexer HopHostAddress
   {
      get { return _HopHostAddress; }
      set { _HopHostAddress = value; }
   }

   /// <summary>
   /// Follows the same wrapper pattern as HopHostAddressIndexer, but reads through obj.d(int).
   /// </summary>
   public class HopHostNameIndexer
   {
      private nsoftware.core.ipw61ee obj = null;

      internal HopHostNameIndexer(object obj)
      {
         this.obj = (nsoftware.core.ipw61ee)obj;
      }

      /// <summary>
      /// The index is passed through unchecked. Errors raised through ipw61cs arrive as
      /// BribeNexTracerouteException.
      /// </summary>
      public String this[int index]
      {
         get
         {
            try
            {
               return (obj.d(index));
            }
            catch(nsoftware.core.ipw61cs ex)
            {
               throw new BribeNexTracerouteException(ex);
            }
         }
      }

   }

   private HopHostNameIndexer _HopHostName;
   /// <summary>
   /// Filled in by the constructor. The public setter can replace it with any other indexer
   /// instance.
   /// </summary>
   public HopHostNameIndexer HopHostName
   {
      get { return _HopHostName; }
      set { _HopHostName = value; }
   }

   /// <summary>The maximum number of hops to allow for a trace.</summary>
   [DefaultValue(64)]
   [Category("TraceRoute")]
   [Browsable(true)]
   [Description("The maximum number of hops to allow for a trace.")]
   public int HopLimit
   { 
      get
      {
         int retval = obj.h();
         return retval;
      } 
      // Values are not range-checked here. Any rejection by the inner object surfaces as
      // BribeNexTracerouteException.
      set
      {
         try
         {
            obj.e(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   /// <summary>
   /// Follows the same wrapper pattern, but returns int values read through obj.b(int).
   /// </summary>
   public class HopTimeIndexer
   {
      private nsoftware.core.ipw61ee obj = null;

      internal HopTimeIndexer(object obj)
      {
         this.obj = (nsoftware.core.ipw61ee)obj;
      }

      /// <summary>
      /// The index is passed through unchecked. Errors raised through ipw61cs arrive as
      /// BribeNexTracerouteException.
      /// </summary>
      public int this[int index]
      {
         get
         {
            try
            {
               return (obj.b(index));
            }
            catch(nsoftware.core.ipw61cs ex)
            {
               throw new BribeNexTracerouteException(ex);
            }
         }
      }

   }

   private HopTimeIndexer _HopTime;
   /// <summary>
   /// Filled in by the constructor. The public setter can replace it with any other indexer
   /// instance.
   /// </summary>
   public HopTimeIndexer HopTime
   {
      get { return _HopTime; }
      set { _HopTime = value; }
   }

   /// <summary>Maximum amount of time to wait for an individual hop to complete.</summary>
   [DefaultValue(10)]
   [Browsable(true)]
   [Category("TraceRoute")]
   [Description("Maximum amount of time to wait for an individual hop to complete.")]
   public int HopTimeout
   { 
      get
      {
         int retval = obj.c();
         return retval;
      } 
      set
      {
         try
         {
            // Values are not range-checked here. Any rejection by the inner object surfaces as
            // BribeNexTracerouteException.
            obj.f(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   /// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [DefaultValue("")]
   [Browsable(true)]
   [Category("TraceRoute")]
   [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
   public string LocalHost
   { 
      get
      {
         string retval = obj.a5();
         return retval;
      } 
      set
      {
         try
         {
            // The string is passed through as is. A rejection by the inner object comes back as
            // BribeNexTracerouteException.
            obj.c(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   /// <summary>The address of a host to trace to.</summary>
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [DefaultValue("")]
   [Browsable(true)]
   [Category("TraceRoute")]
   [Description("The address of a host to trace to.")]
   public string RemoteHost
   { 
      get
      {
         string retval = obj.bb();
         return retval;
      } 
      set
      {
         try
         {
            // RemoteHost and ResolveNames both call obj.b. Overload resolution tells them apart by
            // the string or bool argument.
            obj.b(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   /// <summary>Determines whether the component resolves the host name for each host during the trace.</summary>
   [DefaultValue(false)]
   [Browsable(true)]
   [Category("TraceRoute")]
   [Description("Determines whether the component resolves the host name for each host during the trace.")]
   public bool ResolveNames
   { 
      get
      {
         bool retval = obj.j();
         return retval;
      } 
      set
      {
         try
         {
            // This bool overload is the one the constructor calls with false.
            obj.b(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   /// <summary>A timeout for the component.</summary>
   [DefaultValue(60)]
   [Browsable(true)]
   [Category("TraceRoute")]
   [Description("A timeout for the component.")]
   public int Timeout
   { 
      get
      {
         int retval = obj.cy();
         return retval;
      } 
      set
      {
         try
         {
            // Values are not range-checked here. Any rejection by the inner object surfaces as
            // BribeNexTracerouteException.
            obj.al(value);
         }
         catch(nsoftware.core.ipw61cs ex)
         {
            throw new BribeNexTracerouteException(ex);
         }
      } 
   }

   ///////
   // Methods for the Traceroute Class
   ///////
   public String Config(String configurationString)
  {
      try
      {
         // The string is converted to ipw61aa for bi, and the result is converted back, using the
         // two ipw61aa.a overloads.
         return nsoftware.core.j2cs.ipw61aa.a(obj.bi(nsoftware.core.j2cs.ipw61aa.a(configurationString)));
      }
      catch (nsoftware.core.ipw61cs ex)
      {
         throw new BribeNexTracerouteException(ex);
      }
   }

   /// <summary>This method allows all pending events to be processed.</summary>
   public void DoEvents()
   {
      try
      {
         // Forwards to the inner object. Any ipw61cs it throws is rewrapped like every other
         // method here.
         obj.cx();
      }
      catch(nsoftware.core.ipw61cs ex)
      {
         throw new BribeNexTracerouteException(ex);
      }
   }

   /// <summary>Interrupt a blocking trace (useful if a trace takes too long to complete).</summary>
   public void Interrupt()
   {
      try
      {
         // Forwards to the inner object. Any ipw61cs it throws is rewrapped like every other
         // method here.
         obj.g();
      }
      catch(nsoftware.core.ipw61cs ex)
      {
         throw new BribeNexTracerouteException(ex);
      }
   }

   /// <summary>Determines the route a packet takes to the specified host.</summary>
   public void TraceTo(String host)
   {
      try
      {
         // The host argument goes straight to obj.a. Failures raised as ipw61cs arrive as
         // BribeNexTracerouteException, while exceptions from event handlers are swallowed in the
         // callbacks.
         obj.a(host);
      }
      catch(nsoftware.core.ipw61cs ex)
      {
         throw new BribeNexTracerouteException(ex);
      }
   }
}
class TracerouteExtraValues : LicenseProvider{
   public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions){
      int rtnCode = 0;
      nsoftware.core.ipw61et lc = null;
      // A null context yields a null license, which LicenseManager.Validate reports by throwing
      // LicenseException.
      if((context == null)){
         return lc;
      }
      // At runtime a key saved in the context is preferred. Only when none is saved and there is
      // no entry assembly is a key fetched from ipw61e5.a.
      if ((context.UsageMode == LicenseUsageMode.Runtime))
      {
         string rth = context.GetSavedLicenseKey(type, null);
         if((rth == null) && (System.Reflection.Assembly.GetEntryAssembly() == null))
         {
            rth = nsoftware.core.ipw61e5.a(48,type, ref rtnCode);
         }         
         if(rth != null)
         {
            // A NUL character is appended to the key before it is converted and passed to
            // ipw61em.c.
            lc = new nsoftware.core.ipw61et(nsoftware.core.ipw61em.c(nsoftware.core.j2cs.ipw61aa.a(rth + "\0")));
         }

         // ipw61e5.a receives the result even when lc is null.
         nsoftware.core.ipw61e5.a(48,type,lc);
         
         if(lc!=null)
         {
            return lc;
         }
      }
      // Reached at design time, or at runtime when no key produced a license. A key from
      // ipw61e5.a, if there is one, is saved into the context.
      if(lc==null){
         string provider = null;
         // Exceptions from the lookup are ignored, and provider stays null.
         try{
            provider = nsoftware.core.ipw61e5.a(48,type, ref rtnCode);
         }
         catch(Exception exe){}
         if (provider != null)
         {
            context.SetSavedLicenseKey(type, provider);
         }

      }

      // Returns an ipw61et built from null rather than null, so Validate does not throw on this
      // path.
      return new nsoftware.core.ipw61et(null);
   }
}

/// <summary>Represents an About Box Designer for the Traceroute control.</summary>
[ComVisible(false)]
public class AboutTracerouteTypeEditor:System.Drawing.Design.UITypeEditor
{

    /// <summary>
    /// Gets the text from ipw61e5.a; a nonzero rtnCode replaces it with the text from
    /// ipw61e5.a(int). Either text is shown in a modal ipw61dj dialog, and the method returns an
    /// empty string, which matches About's value.
    /// </summary>
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        int rtnCode = 0;
        string tmp = null;
        try{
            tmp = nsoftware.core.ipw61e5.a(48,null,ref rtnCode,ref tmp,false);
        }catch(Exception e){}
        if(rtnCode != 0)tmp = nsoftware.core.ipw61e5.a(rtnCode);
        new nsoftware.core.ipw61dj(tmp).ShowDialog();
        return (object)"";
    }

    /// <summary>
    /// The style is Modal only when an actual instance is being edited, which makes the property
    /// grid show its button. Otherwise the base style is used.
    /// </summary>
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
        if(context != null && context.Instance != null)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        return base.GetEditStyle(context);
    }
}

/// <summary>The exception that is thrown when the component encounters an error.</summary>
[Serializable]
public class BribeNexUdpportException : BribeNexException
{

   /// <summary>Standard constructors for serialization.</summary>
   public BribeNexUdpportException() : base()
   {
   }

   /// <summary>Constructs an exception with the standard message 'msg'.</summary>
   public BribeNexUdpportException(string msg) : base(msg)
   {
   }

   /// <summary>Constructs an exception with the standard message 'msg'.</summary>
   public BribeNexUdpportException(string msg, Exception e) : base(msg, e)
   {
   }

   /// <summary>Standard constructors for serialization support.</summary>
   protected BribeNexUdpportException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
   {
   }

   /// <summary>
   /// Adds nothing to the base serialization data.
   /// </summary>
   public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
   {
      base.GetObjectData(info, context);
   }

   // Internal constructors.
   internal BribeNexUdpportException(nsoftware.core.ipw61cs e) : base(e) {}
}

/// <summary>Information about errors during data delivery.</summary>
public class TracerouteErrorEventArgs : System.EventArgs
{

   /// <summary>
   /// Fields are internal so that only this assembly's callbacks fill them; subscribers read them
   /// through the getters.
   /// </summary>
   internal int _ErrorCode;
   public int ErrorCode
   {
      get { return _ErrorCode; }
   }

   internal string _Description;
   public string Description
   {
      get { return _Description; }
   }

}

/// <summary>Fired for each hop in the trace to the RemoteHost .</summary>
public class TracerouteHopEventArgs : System.EventArgs
{

   internal int _HopNumber;
   public int HopNumber
   {
      get { return _HopNumber; }
   }

   internal string _HostAddress;
   public string HostAddress
   {
      get { return _HostAddress; }
   }

   internal int _Duration;
   public int Duration
   {
      get { return _Duration; }
   }

}

/// <summary>Fired when the name of a hop address is found.</summary>
public class TracerouteHopResolvedEventArgs : System.EventArgs
{

   internal int _HopNumber;
   public int HopNumber
   {
      get { return _HopNumber; }
   }

   internal int _StatusCode;
   public int StatusCode
   {
      get { return _StatusCode; }
   }

   internal string _HopHostName;
   public string HopHostName
   {
      get { return _HopHostName; }
   }

}

///////////
// Other supporting classes

/// <summary>Information about incoming UDP datagrams.</summary>
public class UdpportDataInEventArgs : System.EventArgs
{

   /// <summary>
   /// The same array reference is returned by DatagramB on every read.
   /// </summary>
   internal byte[] _DatagramB;
   public byte[] DatagramB
   {
      get { return _DatagramB; }
   }

   /// <summary>
   /// Converted from DatagramB by ipw61i.a on every read, so the string is not cached.
   /// </summary>
   public string Datagram
   {
      get { return (nsoftware.core.j2cs.ipw61i.a(DatagramB)); }
   }

   internal string _SourceAddress;
   public string SourceAddress
   {
      get { return _SourceAddress; }
   }

   internal int _SourcePort;
   public int SourcePort
   {
      get { return _SourcePort; }
   }

}

/// <summary>Information about errors during UDP datagram delivery.</summary>
public class UdpportErrorEventArgs : System.EventArgs
{

   internal int _ErrorCode;
   public int ErrorCode
   {
      get { return _ErrorCode; }
   }

   internal string _Description;
   public string Description
   {
      get { return _Description; }
   }

}

/// <summary>Signals that outgoing datagrams can be accepted.</summary>
public class UdpportReadyToSendEventArgs : System.EventArgs
{
}
}
