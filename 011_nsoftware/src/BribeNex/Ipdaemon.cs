/*
 * Wraps a TCP server implementation object (ipw61a0) as an ASP.NET control that exposes per-index
 * properties, server methods and events. The constructor creates that object, passing itself as
 * the callback target. It then builds one indexer wrapper per indexed property and runs a license
 * check that depends on the HTTP context. The implementation reports activity by calling the
 * ipw61ab methods, which raise the public events. Calls into the implementation convert its
 * ipw61cs exceptions into BribeNexIpdaemonException. A second namespace block defines an exception
 * class and event-argument types that only carry values.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Threading;

using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61i = nsoftware.core.j2cs.ipw61i;

namespace nsoftware.BribeNex {
	using System.ComponentModel;
	using System.Drawing.Design;
    using System.Web;
    using System.Web.UI;
    
    /// <summary>
    /// Control whose properties, indexers and methods all forward to the single shared
    /// implementation object in obj; licensing goes through IpdaemonExtraValues.
    /// </summary>
    [System.ComponentModel.DefaultEventAttribute("OnReadyToSend")]
	[System.ComponentModel.LicenseProviderAttribute(typeof(IpdaemonExtraValues))]
	public class Ipdaemon : System.Web.UI.Control, ipw61ab {
	  // the object that will really implement the control.
	  internal ipw61a0 obj;

	  // license
	  private System.ComponentModel.License lob;

    /// <summary>
    /// Private token passed to LicenseManager.LockContext and UnlockContext, so only this class can
    /// unlock the context it swaps in during construction.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    #region Private Membes & Helpers

    /// <summary>
    /// Returns the current request context as object; a null here means no ASP.NET request is in
    /// progress.
    /// </summary>
    private static object GetHttpContextBase() {
      object v= HttpContext.Current;
      return v;
    }

    /// <summary>
    /// Any exception from reading the context becomes null, so callers only need to handle the null
    /// case.
    /// </summary>
    private static object GetHttpContext() {
      try { return GetHttpContextBase(); } catch { return null; }
    }

    /// <summary>
    /// Reports whether the current request comes from this machine; without a request context it
    /// returns false.
    /// </summary>
    private static bool FromLocalHostBase() {
      object v = GetHttpContext();
      if (v != null) {
        try {
          HttpContext h = (HttpContext)v;
          // Resolves the machine's own host name and takes only the first address in the list, so
          // a request arriving on another local address is not matched here.
          string localHostIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (h.Request.UserHostAddress.Equals(localHostIP)) return true;
          // Any client in the 127.0.0.x loopback range also counts as local.
          if (h.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
        } catch (System.Exception) {
        }
      }
      // Reached when there is no context, neither check matches, or resolution threw an exception
      // that was caught above.
      return false;
    }

    /// <summary>
    /// Any exception at all becomes false, so a failed check is treated as a non-local request.
    /// </summary>
    private static bool FromLocalHost() {
      try { return FromLocalHostBase(); } catch { return false; }
    }

    /// <summary>
    /// HTML box that Render fills with String.Format: {0} is the control's ToString(), {1} its ID
    /// and {2} a banner text.
    /// </summary>
    private static string aspxRenderTemplate = 
      "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n"+
      "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n"+
      "              <tr><td>{2}</td></tr>\r\n"+
      "            </table>";

    #endregion

    #region Constructors and Finalizer
    
    public Ipdaemon() : this(null, null) {}
	  public Ipdaemon(System.ComponentModel.IContainer container) : this(container, null) {}
	  public Ipdaemon(string initstr) : this(null, initstr) {}
	  /// <summary>
	  /// Every other constructor chains here; a non-null container takes ownership of the control
	  /// through container.Add.
	  /// </summary>
	  public Ipdaemon(System.ComponentModel.IContainer container, string initstr) {
      string lpStr = initstr;
		  if(container != null) {
			  container.Add(this);
		  }

		  // set up the object, passing 'this' as the parent.
		  try {
			  // create the impl
			  obj = new ipw61a0(this,this);

			  // set up property objects

              this.AcceptData = new AcceptDataIndexer(this.obj);
              this.BytesSent = new BytesSentIndexer(this.obj);
              this.Connected = new ConnectedIndexer(this.obj);
              this.DataToSend = new DataToSendIndexer(this.obj);
              this.DataToSendB = new DataToSendBIndexer(this.obj);
              this.EOL = new EOLIndexer(this.obj);
              this.EOLB = new EOLBIndexer(this.obj);
              this.LocalAddress = new LocalAddressIndexer(this.obj);
              this.RemoteHost = new RemoteHostIndexer(this.obj);
              this.RemotePort = new RemotePortIndexer(this.obj);
              this.SingleLineMode = new SingleLineModeIndexer(this.obj);
              // set some defaults
              this.obj.c(false);
              this.obj.a(true);
              this.obj.j(0);
      } catch (ipw61cs) {}

      // An explicit init string skips LicenseManager completely and is handed straight to
      // ipw61e5.a.
      if (lpStr != null) {
        ipw61e5.a(12, typeof(Ipdaemon), lpStr);
      } else if (!FromLocalHost()) {
        // Outside a web request, or when not in runtime usage mode, standard validation runs and
        // its license is kept in lob for MyDispose to release.
        if ((GetHttpContext() == null) || (System.ComponentModel.LicenseManager.CurrentContext.UsageMode != System.ComponentModel.LicenseUsageMode.Runtime)) {
          lob = System.ComponentModel.LicenseManager.Validate(typeof(Ipdaemon), this);		  
        } else {
          // Runtime in a web request: the process-wide LicenseManager state is changed, so the
          // swap is serialized by locking on the LicenseManager type.
          Monitor.Enter(typeof(System.ComponentModel.LicenseManager));
          try {
            // The previous context is saved so the finally block can restore it for other callers.
            System.ComponentModel.LicenseContext olc = System.ComponentModel.LicenseManager.CurrentContext; 
            try {
              // A custom ipw61a8 context is installed and locked so that this Validate call
              // resolves against it; the returned license is not stored, so lob stays null on this
              // path.
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.Validate(typeof(Ipdaemon), this);
            }	catch (System.Exception) {
              // A validation failure is not rethrown; errorCode starts at 0 and is passed by
              // reference to ipw61e5.a.
              int errorCode = 0;
              ipw61e5.a(12, typeof(Ipdaemon), ref errorCode);
            } finally {
              // Unlocking must come before restoring the old context, because CurrentContext
              // cannot be set while the context is locked.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = olc;
            }
          } finally {
            Monitor.Exit(typeof(System.ComponentModel.LicenseManager));
          }
        }
      }
    }

	  /// <summary>
	  /// Releases the license only if one was kept, clears the field so a repeated call skips it,
	  /// then disposes the implementation.
	  /// </summary>
	  private void MyDispose() {
      // get rid of license
		  if (lob != null) {
			  lob.Dispose();
			  lob = null;
		  }

		  obj.Dispose();
	  }
    /// <summary>
    /// The finally block makes base.Dispose run even when MyDispose throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally { 
        base.Dispose();
      }
    }

    #endregion
    
    protected override void Render(HtmlTextWriter output) {
      // Output appears only when no HTTP request is current, as on a design surface; in a live
      // request this control renders nothing.
      if (HttpContext.Current == null) {
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

		#region Events & Delegates
	  public delegate void OnConnectedHandler(object sender, IpdaemonConnectedEventArgs e);
	  public delegate void OnConnectionRequestHandler(object sender, IpdaemonConnectionRequestEventArgs e);
	  public delegate void OnDataInHandler(object sender, IpdaemonDataInEventArgs e);
	  public delegate void OnDisconnectedHandler(object sender, IpdaemonDisconnectedEventArgs e);
	  public delegate void OnErrorHandler(object sender, IpdaemonErrorEventArgs e);
	  public delegate void OnReadyToSendHandler(object sender, IpdaemonReadyToSendEventArgs e);
		#endregion

		#region ServerControl Properties


    /// <summary>
    /// About shows an editor dialog at design time; its getter always returns an empty string and
    /// its setter discards the value.
    /// </summary>
    [System.ComponentModel.EditorAttribute(typeof(AboutIpdaemonTypeEditor), typeof(UITypeEditor))]
      [ParenthesizePropertyName(true)]
      public string About { get {return ""; } set { } }
	 

		#endregion ServerControl Properties

		#region Events
		[System.ComponentModel.DescriptionAttribute("Fired immediately after a connection completes (or fails).")]
	  public event OnConnectedHandler OnConnected;
		[System.ComponentModel.DescriptionAttribute("Fired when a request for connection comes from a remote host.")]
	  public event OnConnectionRequestHandler OnConnectionRequest;
		[System.ComponentModel.DescriptionAttribute("Fired when data (complete lines) comes in.")]
	  public event OnDataInHandler OnDataIn;
		[System.ComponentModel.DescriptionAttribute("Fired when a connection is closed.")]
	  public event OnDisconnectedHandler OnDisconnected;
		[System.ComponentModel.DescriptionAttribute("Information about errors during data delivery.")]
	  public event OnErrorHandler OnError;
		[System.ComponentModel.DescriptionAttribute("Fired when the component is ready to send data.")]
	  public event OnReadyToSendHandler OnReadyToSend;
		#endregion



    #region Implementation

    #region ipw61ab Members

    /// <summary>
    /// Callback from the implementation after a connection attempt; the description is converted to
    /// a string, and handler exceptions are swallowed so they never reach the implementation.
    /// </summary>
    void ipw61ab.a(int connectionId, int statusCode, ipw61aa description) {
      if (OnConnected != null) {
        IpdaemonConnectedEventArgs ea = new IpdaemonConnectedEventArgs();
        ea._ConnectionId = connectionId;
        ea._StatusCode = statusCode;
        ea._Description = ipw61aa.a(description);
        try{        
          OnConnected(this,ea);
        } catch{}
      }
      }

    /// <summary>
    /// The one-element array carries the accept decision in and out. The handler sees the incoming
    /// value as Accept, and whatever it leaves there is written back to accept[0]. With no
    /// subscriber, accept[0] is left unchanged.
    /// </summary>
    void ipw61ab.a(bool[] accept) {
      if (OnConnectionRequest != null) {
        IpdaemonConnectionRequestEventArgs ea = new IpdaemonConnectionRequestEventArgs();
        ea._Accept = accept[0];
        try{        
          OnConnectionRequest(this,ea);
        } catch{}
        accept[0] = ea._Accept;
      }
      }

    /// <summary>
    /// The payload bytes go to the event arguments without conversion, and the EOL flag is passed
    /// through as received.
    /// </summary>
    void ipw61ab.a(int connectionId, byte[] text, bool EOL) {
      if (OnDataIn != null) {
        IpdaemonDataInEventArgs ea = new IpdaemonDataInEventArgs();
        ea._ConnectionId = connectionId;
        ea._TextB = text;
        ea._EOL = EOL;
        try{        
          OnDataIn(this,ea);
        } catch{}
      }
      }

    /// <summary>
    /// Same pattern as the connected callback, but raises OnDisconnected.
    /// </summary>
    void ipw61ab.b(int connectionId, int statusCode, ipw61aa description) {
      if (OnDisconnected != null) {
        IpdaemonDisconnectedEventArgs ea = new IpdaemonDisconnectedEventArgs();
        ea._ConnectionId = connectionId;
        ea._StatusCode = statusCode;
        ea._Description = ipw61aa.a(description);
        try{        
          OnDisconnected(this,ea);
        } catch{}
      }
      }

    /// <summary>
    /// Error callback with no connection id; only the code and converted description reach the
    /// handler.
    /// </summary>
    void ipw61ab.a(int errorCode, ipw61aa description) {
      if (OnError != null) {
        IpdaemonErrorEventArgs ea = new IpdaemonErrorEventArgs();
        ea._ErrorCode = errorCode;
        ea._Description = ipw61aa.a(description);
        try{        
          OnError(this,ea);
        } catch{}
      }
      }

    /// <summary>
    /// Raises OnReadyToSend with only the connection id; exceptions from handlers are swallowed.
    /// </summary>
    void ipw61ab.a(int connectionId) {
      if (OnReadyToSend != null) {
        IpdaemonReadyToSendEventArgs ea = new IpdaemonReadyToSendEventArgs();
        ea._ConnectionId = connectionId;
        try{        
          OnReadyToSend(this,ea);
        } catch{}
      }
      }


    #endregion

    #endregion

		#region ServerControl External Objects





		#region AcceptData Type
		/// <summary>
		/// Indexed read/write flag; each index is read through obj.b and written through obj.d.
		/// </summary>
		public class AcceptDataIndexer {
		  private ipw61a0 obj;

      /// <summary>
      /// Takes object and casts it, so passing anything other than an ipw61a0 fails with
      /// InvalidCastException at construction.
      /// </summary>
      internal AcceptDataIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public bool this[int index] {
		    get {
          try {
            return obj.b(index);
          } catch (ipw61cs e) {
            // Wraps the implementation's exception type in the public BribeNexIpdaemonException;
            // every indexer and method below follows this same pattern.
            throw new BribeNexIpdaemonException(e);
          }
        }

		    set {
          try {
            obj.d(index, value);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    /// <summary>
    /// Public setters on these indexer properties can replace the wrapper the constructor created;
    /// all the wrappers it creates share the one obj.
    /// </summary>
    private AcceptDataIndexer _AcceptData;
    public AcceptDataIndexer AcceptData {
      get { return _AcceptData; }
      set { _AcceptData = value; }
    }
		#endregion // AcceptData Type

		#region BytesSent Type
		/// <summary>
		/// Read-only indexed count obtained from obj.i.
		/// </summary>
		public class BytesSentIndexer {
		  private ipw61a0 obj;

      internal BytesSentIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public int this[int index] {
		    get {
          try {
            return obj.i(index);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

      }
    }

    private BytesSentIndexer _BytesSent;
    public BytesSentIndexer BytesSent {
      get { return _BytesSent; }
      set { _BytesSent = value; }
    }
		#endregion // BytesSent Type

		#region Connected Type
		/// <summary>
		/// Indexed read/write flag; the setter uses the bool overload of obj.b, which is distinct
		/// from the byte[] overload used by EOLB.
		/// </summary>
		public class ConnectedIndexer {
		  private ipw61a0 obj;

      internal ConnectedIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public bool this[int index] {
		    get {
          try {
            return obj.h(index);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

		    set {
          try {
            obj.b(index, value);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private ConnectedIndexer _Connected;
    public ConnectedIndexer Connected {
      get { return _Connected; }
      set { _Connected = value; }
    }
		#endregion // Connected Type

		[Browsable(false)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("The maximum number of pending connections maintained by the TCP/IP subsystem.")]
		[DefaultValue(5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ConnectionBacklog {
			// Unlike the setter, the getter does not wrap exceptions from the implementation.
			get {
				return obj.q();
			}
			set {
        try {
				  obj.f(value);
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("The number of currently connected clients.")]
		[Browsable(false)]
		public int ConnectionCount {
			// Read-only; a thrown ipw61cs propagates unwrapped.
			get {
				return obj.k();
			}
		}

		#region DataToSend Type
		/// <summary>
		/// Write-only byte[] indexer; the array goes to obj.a unchanged.
		/// </summary>
		public class DataToSendBIndexer {
		  private ipw61a0 obj;

      internal DataToSendBIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public byte[] this[int index] {
		    set {
          try {
            obj.a(index, value);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private DataToSendBIndexer _DataToSendB;
    public DataToSendBIndexer DataToSendB {
      get { return _DataToSendB; }
      set { _DataToSendB = value; }
    }
		#endregion // DataToSend Type

		#region DataToSend Type
		/// <summary>
		/// Write-only string form of DataToSendB: the string is converted to bytes by ipw61i.a and
		/// then goes to the same obj.a overload.
		/// </summary>
		public class DataToSendIndexer {
		  private ipw61a0 obj;

      internal DataToSendIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public string this[int index] {
		    set {
          try {
            obj.a(index, ipw61i.a(value));
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private DataToSendIndexer _DataToSend;
    public DataToSendIndexer DataToSend {
      get { return _DataToSend; }
      set { _DataToSend = value; }
    }
		#endregion // DataToSend Type

		#region EOLB Type
		/// <summary>
		/// Raw byte[] form of EOL; both read through obj.g and write through the byte[] overload of
		/// obj.b, so they are two views of one value.
		/// </summary>
		public class EOLBIndexer {
		  private ipw61a0 obj;

      internal EOLBIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public byte[] this[int index] {
		    get {
          try {
            return obj.g(index);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

		    set {
          try {
            obj.b(index, value);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private EOLBIndexer _EOLB;
    public EOLBIndexer EOLB {
      get { return _EOLB; }
      set { _EOLB = value; }
    }
		#endregion // EOLB Type

		#region EOL Type
		public class EOLIndexer {
		  private ipw61a0 obj;

      internal EOLIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      /// <summary>
      /// Converts the stored bytes to a string on read and back to bytes on write, using ipw61i.a
      /// in both directions.
      /// </summary>
      public string this[int index] {
		    get {
          try {
            return ipw61i.a(obj.g(index));
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

		    set {
          try {
            obj.b(index, ipw61i.a(value));
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private EOLIndexer _EOL;
    public EOLIndexer EOL {
      get { return _EOL; }
      set { _EOL = value; }
    }
		#endregion // EOL Type

		[Browsable(true)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("When True, KEEPALIVE packets are enabled (for long connections).")]
		[DefaultValue(false)]
		public bool KeepAlive {
			// The getter reads without exception wrapping; the setter uses the same call the
			// constructor made with false.
			get {
				return obj.h();
			}
			set {
        try {
				  obj.c(value);
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		[Browsable(true)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("When set to True, connections are terminated gracefully.")]
		[DefaultValue(true)]
		public bool Linger {
			// The constructor set this to true through the same obj.a call.
			get {
				return obj.p();
			}
			set {
        try {
				  obj.a(value);
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		[Browsable(false)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("If True, the component accepts incoming connections on LocalPort.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Listening {
			// Hidden from the designer and from serialization, so it can only be changed in code
			// at run time.
			get {
				return obj.r();
			}
			set {
        try {
				  obj.b(value);
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		#region LocalAddress Type
		/// <summary>
		/// Read-only string per index, converted by ipw61aa.a.
		/// </summary>
		public class LocalAddressIndexer {
		  private ipw61a0 obj;

      internal LocalAddressIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public string this[int index] {
		    get {
          try {
            return ipw61aa.a(obj.q(index));
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

      }
    }

    private LocalAddressIndexer _LocalAddress;
    public LocalAddressIndexer LocalAddress {
      get { return _LocalAddress; }
      set { _LocalAddress = value; }
    }
		#endregion // LocalAddress Type

		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			// The string conversions in both directions use ipw61aa.a overloads, not ipw61i.a as
			// the EOL indexer does.
			get {
				return ipw61aa.a(obj.c());
			}
			set {
        try {
				  obj.a(ipw61aa.a(value));
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		[Browsable(true)]
		[System.ComponentModel.CategoryAttribute("IPDaemon")]
		[System.ComponentModel.DescriptionAttribute("The TCP port in the local host where the component listens.")]
		[DefaultValue(0)]
		public int LocalPort {
			// The constructor initialized this to 0 through the same obj.j call.
			get {
				return obj.d();
			}
			set {
        try {
				  obj.j(value);
        }
        catch (ipw61cs e) {
				  throw new BribeNexIpdaemonException(e);
        }
  		}
		}

		#region RemoteHost Type
		/// <summary>
		/// Read-only string per index, taken from obj.k and converted by ipw61aa.a.
		/// </summary>
		public class RemoteHostIndexer {
		  private ipw61a0 obj;

      internal RemoteHostIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public string this[int index] {
		    get {
          try {
            return ipw61aa.a(obj.k(index));
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

      }
    }

    private RemoteHostIndexer _RemoteHost;
    public RemoteHostIndexer RemoteHost {
      get { return _RemoteHost; }
      set { _RemoteHost = value; }
    }
		#endregion // RemoteHost Type

		#region RemotePort Type
		/// <summary>
		/// Read-only integer per index, from obj.m.
		/// </summary>
		public class RemotePortIndexer {
		  private ipw61a0 obj;

      internal RemotePortIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public int this[int index] {
		    get {
          try {
            return obj.m(index);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

      }
    }

    private RemotePortIndexer _RemotePort;
    public RemotePortIndexer RemotePort {
      get { return _RemotePort; }
      set { _RemotePort = value; }
    }
		#endregion // RemotePort Type

		#region SingleLineMode Type
		/// <summary>
		/// Indexed flag that reads through obj.p and writes through obj.c; these are the
		/// index-taking overloads, not the ones used by Linger and KeepAlive.
		/// </summary>
		public class SingleLineModeIndexer {
		  private ipw61a0 obj;

      internal SingleLineModeIndexer(object obj) {
        this.obj = (ipw61a0)obj;
      }

      public bool this[int index] {
		    get {
          try {
            return obj.p(index);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }

		    set {
          try {
            obj.c(index, value);
          } catch (ipw61cs e) {
            throw new BribeNexIpdaemonException(e);
          }
        }
      }
    }

    private SingleLineModeIndexer _SingleLineMode;
    public SingleLineModeIndexer SingleLineMode {
      get { return _SingleLineMode; }
      set { _SingleLineMode = value; }
    }
		#endregion // SingleLineMode Type


		#endregion ServerControl External Objects



		#region ServerControl Methods

	  /// <summary>
	  /// Converts the string in, calls obj.bi, and returns its converted result.
	  /// </summary>
	  public string Config(string configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }

	  public void Disconnect(int connectionId) {
      try {
        obj.a(connectionId);
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }

	  public void DoEvents() {
      try {
        obj.cx();
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }

	  /// <summary>
	  /// Passes the byte array through unchanged; SendLine instead converts its string with
	  /// ipw61aa.a and uses a different obj.a overload.
	  /// </summary>
	  public void Send(int connectionId, byte[] text) {
      try {
        obj.c(connectionId, text);
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }

	  public void SendLine(int connectionId, string text) {
      try {
        obj.a(connectionId, ipw61aa.a(text));
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }

	  public void Shutdown() {
      try {
        obj.j();
      } catch (ipw61cs e) {
        throw new BribeNexIpdaemonException(e);
      }
	  }


		#endregion //ServerControl Methods
	} // Ipdaemon

  /// <summary>
  /// License provider named by the attribute on Ipdaemon, which LicenseManager.Validate consults.
  /// </summary>
  internal class IpdaemonExtraValues: LicenseProvider {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
    int errorCode = 0;
      ipw61et licobj = null;
      // A null context yields a null license instead of an exception.
      if (context == null) {
        return licobj; 
      }
      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // At run time the saved key is tried first; the ipw61e5.a lookup is used only when no key
        // is saved and there is no managed entry assembly.
        string cxs = context.GetSavedLicenseKey(type, null);
        if (cxs == null && System.Reflection.Assembly.GetEntryAssembly() == null) {
          cxs = ipw61e5.a(12, type, ref errorCode);
        }
        if (cxs != null) {
	        // A trailing NUL is appended to the key before conversion to build the license object.
	        licobj = new ipw61et(ipw61em.c(ipw61aa.a(cxs + "\0")));
        }
        // The license object, which may be null, is reported to ipw61e5.a before returning.
        ipw61e5.a(12, type, licobj);
        if (licobj != null) {
          return licobj;
        }
      }
      // Reached at design time, or at run time when no key produced a license.
      if (licobj == null) {
        string vIn = null;
        try {
          // Exceptions from the lookup are discarded, leaving vIn null.
          vIn = ipw61e5.a(12, type, ref errorCode);
        } catch (Exception) {
        }
        if (vIn != null) {
          // A value found here is saved into the context, so a later runtime call can read it
          // through GetSavedLicenseKey.
          context.SetSavedLicenseKey(type, vIn);
        }
      } 
      // Every path except a null context returns a license object, here one built from null.
      return new ipw61et(null);
    }
  }

  [ComVisible(false)]
  public class AboutIpdaemonTypeEditor : UITypeEditor {
    /// <summary>
    /// Fetches a runtime license string; a non-zero errorCode replaces that string with the text
    /// from ipw61e5.a(errorCode). The string is then shown in a modal ipw61dj dialog, and an empty
    /// string is returned to match the About getter.
    /// </summary>
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
      int errorCode = 0;
      string runtimeLicense = null;
      try {
        runtimeLicense = ipw61e5.a(12, null, ref errorCode, ref runtimeLicense, false);
      } catch (Exception) {}

      if (errorCode != 0) {
        runtimeLicense = ipw61e5.a(errorCode);
      }

      ipw61dj fm = new ipw61dj(runtimeLicense);
      fm.ShowDialog();
      return "";
    }

    /// <summary>
    /// The modal style, which opens EditValue, applies only when editing an actual instance;
    /// otherwise the base style is used.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
      if (context != null && context.Instance != null) {
        return UITypeEditorEditStyle.Modal;
	    }
      return base.GetEditStyle(context);
    }
  }
} // nSoftware.BribeNex


namespace nsoftware.BribeNex {
	/// <summary>
	/// Serializable exception whose constructors all forward to BribeNexException; the internal one
	/// wraps an ipw61cs.
	/// </summary>
	[Serializable()]
	public class BribeNexIpinfoException : BribeNexException {
		public BribeNexIpinfoException() {}
		public BribeNexIpinfoException(string msg) : base(msg) {}
		public BribeNexIpinfoException(string msg, System.Exception e) : base(msg,e) {}

		/// <summary>
		/// Deserialization constructor, which the Serializable attribute needs to rebuild the
		/// exception.
		/// </summary>
		protected BribeNexIpinfoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info,context);
		}
    
		internal BribeNexIpinfoException(ipw61cs e) : base(e) {}
	}

	/// <summary>
	/// Read-only view of an error; the internal fields are filled in by the raising component
	/// before the handler runs.
	/// </summary>
	public class IpinfoErrorEventArgs : EventArgs {
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		public string Description {
			get {
				return _Description;
			}
		}

	} // IpinfoErrorEventArgs

	/// <summary>
	/// Read-only arguments: request id, numeric status and a description string.
	/// </summary>
	public class IpinfoRequestCompleteEventArgs : EventArgs {
		internal int _RequestId;
		internal int _StatusCode;
		internal string _Description;

		public int RequestId {
			get {
				return _RequestId;
			}
		}
		public int StatusCode {
			get {
				return _StatusCode;
			}
		}
		public string Description {
			get {
				return _Description;
			}
		}

	} // IpinfoRequestCompleteEventArgs

} // nSoftware.BribeNex
