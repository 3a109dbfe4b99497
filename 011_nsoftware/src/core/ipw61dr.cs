/*
 * Wraps an IPv4 UDP datagram socket for its owner. Settings are cached in fields while no socket
 * exists and are pushed onto the socket when it opens. Activation through c(bool) calls aa, which
 * creates or adopts the socket, binds it, optionally connects it, applies the cached options and
 * starts an asynchronous receive loop; each completed datagram is copied out and handed to
 * a(byte[], host, port). Sends go to the endpoint built from the remote address and port. Host
 * names are resolved by asynchronous DNS while the setter polls for the callback's result, and
 * most state changes are serialized on the base lock base.ah.
 */
using System;
using System.Net;
using System.Net.Sockets;
using nsoftware.core.j2cs;

namespace nsoftware.core
{

internal class ipw61dr : ipw61b7
{
   internal ipw61dr(Object owner) : base(owner)
   {
      // The delegates are built once and reused by every DNS and receive call: b handles
      // local-host lookups, c handles remote-host lookups.
      localHostCallback = new AsyncCallback(this.b);
      remoteHostCallback = new AsyncCallback(this.c);
      receiveCallback = new AsyncCallback(this.OnReceive);
   }

   /// <summary>
   /// The live socket. Null means inactive, which z() reports, and several setters check it to
   /// refuse changes while the socket is open.
   /// </summary>
   protected Socket gc = null;
   private AsyncCallback localHostCallback;
   private AsyncCallback remoteHostCallback;
   private AsyncCallback receiveCallback;
   /// <summary>
   /// Stamped into each DNS request as its async state. Callbacks drop results whose stamp no
   /// longer matches, so only the newest lookup started by either host setter is applied.
   /// </summary>
   private int resolveRequest;
   /// <summary>
   /// gd and ge hold the local address and bind endpoint; gf and gg hold the remote address and
   /// destination endpoint. The endpoints are built lazily by t and ab and cleared whenever the
   /// address or port they derive from changes.
   /// </summary>
   protected IPAddress gd;
   protected EndPoint ge;
   protected IPAddress gf;
   protected EndPoint gg;
   /// <summary>
   /// Passed by ref to BeginReceiveFrom and EndReceiveFrom so it holds the sender of the datagram
   /// being received; it is null before the first receive starts.
   /// </summary>
   protected EndPoint gh;
   /// <summary>
   /// Size of each receive. receiveBuffer is reallocated to this size only in aa, which is why ae
   /// refuses changes while a socket is open.
   /// </summary>
   private int maxPacketSize = 4096;
   private byte[] receiveBuffer = new byte[4096];
   private string remoteHost = "";
   private int remotePort = 0;
   private string localHost = "";
   private int localPort = 0;
   private int inBufferSize = 2048;
   private int outBufferSize = 2048;
   private bool acceptData = true;
   private bool useConnection = false;
   private bool dontRoute = false;
   private int timeToLive = 0;
   private int qosFlags = 0;
   private bool shareLocalPort = false;

   /// <summary>
   /// Dispatches named settings. When property.a() is false, the request is a set: it goes to the
   /// matching setter and ipw61ez.r is returned. Otherwise the current value is returned as text,
   /// concatenated onto ipw61ez.r. Unrecognized names fall through to the base class.
   /// </summary>
   protected internal override j2cs.ipw61aa p(ipw61y property)
   {
      if (property.a(j2cs.ipw61aa.a("QOSFlags"))) {
         if (!property.a()) {
            ai(property.d());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + bg());
      } else if (property.a(j2cs.ipw61aa.a("ShareLocalPort"))) {
         if (!property.a()) {
            f(property.g());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + a7());
      } else if (property.a(j2cs.ipw61aa.a("UseConnection"))) {
         if (!property.a()) {
            h(property.g());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + bf());
      } else if (property.a(j2cs.ipw61aa.a("MaxPacketSize"))) {
         if (!property.a()) {
            ae(property.d());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + ba());
      } else if (property.a(j2cs.ipw61aa.a("InBufferSize"))) {
         if (!property.a()) {
            af(property.d());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + a6());
      } else if (property.a(j2cs.ipw61aa.a("OutBufferSize"))) {
         if (!property.a()) {
            ah(property.d());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + bh());
      } else if (property.a(j2cs.ipw61aa.a("AbsoluteTimeout"))) {
         if (!property.a()) {
            l(property.g());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + c2());
      } else if (property.a(j2cs.ipw61aa.a("SocketHandle"))) {
         if (!property.a()) {
            a((Object) property.b());
            return ipw61ez.r;
         }
         return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + a3());
      }
      return base.p(property);
   }

   // -----------------------------------------------------------------------------
   // Common SOCKET routines
   // -----------------------------------------------------------------------------

   //
   // Property SocketHandle
   //
   internal void a(Object handle)
   {
      // Any socket already held is shut down first, so the object never keeps two sockets. The new
      // handle is cast to Socket, so an object of any other type throws InvalidCastException.
      lock(base.ah) {
         if (gc != null) {
            y();
         }
         gc = (Socket) handle;
      }
   }

   internal Object a3()
   {
      return gc;
   }

   internal void h(byte[] handle)
   {
      a(handle);
   }

   internal int bi()
   {
      // While a socket is open, the live TTL is read back into the cache. If the read fails, the
      // last cached value is returned.
      if (gc != null) {
         try {
            timeToLive = (int) gc.GetSocketOption(SocketOptionLevel.IP,
            SocketOptionName.IpTimeToLive);
         }
         catch (Exception ) {
         }
      }
      return timeToLive;
   }

   internal void aj(int value)
   {
      // A zero or negative value caches 255. The option is written only when a socket is open and
      // the value is nonzero. Example: aj(0) leaves timeToLive at 255 and writes nothing; aj(64)
      // caches 64 and sets 64 on the socket.
      timeToLive = (value > 0) ? value : 255;
      if (gc != null && value != 0) {
         try {
            gc.SetSocketOption(SocketOptionLevel.IP,
            SocketOptionName.IpTimeToLive, value);
         }
         catch (Exception e) {
            throw new ipw61dq(700, j2cs.ipw61aa.a("Could not set TimeToLive [" + e.ToString() + "]."));
         }
      }
   }

   internal int bg()
   {
      if (gc != null) {
         try {
            qosFlags = (int) gc.GetSocketOption(SocketOptionLevel.IP,
            SocketOptionName.TypeOfService);
         }
         catch (Exception ) {
         }
      }
      return qosFlags;
   }

   internal void ai(int value)
   {
      // The cache is updated before the socket call, so r reapplies this value on the next open
      // even if setting it here throws.
      qosFlags = value;
      if (gc != null) {
         try {
            gc.SetSocketOption(SocketOptionLevel.IP,
            SocketOptionName.TypeOfService, value);
         }
         catch (Exception e) {
            throw new ipw61dq(700, j2cs.ipw61aa.a("Could not set QOSFlags [" + e.ToString() + "]."));
         }
      }
   }

   internal override void bx()
   {
      // Runs the base cleanup and then closes the socket under the same lock, so no receive
      // callback sees a half-torn-down state.
      lock(base.ah) {
         base.bx();
         y();
      }
   }

   internal void c(bool active) {
      lock(base.ah) {
         // Activating while already active throws ipw61dq(104) instead of reopening. Deactivating
         // an inactive object does nothing.
         if (active) {
         if (z()) {
               throw new ipw61dq(104);
            }
            aa();
         }
         else {
            if (z())
               y();
         }
      }
   }

   internal virtual bool z()
   {
      lock(base.ah) {
         return !(gc == null);
      }
   }

   protected virtual void s()
   {
      gc = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
   }

   /// <summary>
   /// Applies the cached options to a freshly created socket. Each option is wrapped so that one
   /// failure does not skip the rest. Broadcast is the exception: its failure propagates to aa,
   /// which closes the socket. DontRoute is written only when true, so otherwise the socket default
   /// stays.
   /// </summary>
   protected virtual void r()
   {
      try {
         af(inBufferSize);
      }
      catch (Exception ) {
      }
      try {
         ah(outBufferSize);
      }
      catch (Exception ) {
      }
      try {
         if (dontRoute)
            g(dontRoute);
      }
      catch (Exception ) {
      }
      try {
         ai(qosFlags);
      }
      catch (Exception ) {}
      try {
         aj(timeToLive);
      }
      catch (Exception ) {
      }
      gc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
   }

   protected virtual void t()
   {
      // With no local address configured, the socket binds to all interfaces; localPort 0 lets the
      // system choose the port.
      if (ge == null) {
         ge = new IPEndPoint(gd == null ? IPAddress.Any : gd, localPort);
      }
   }

   protected virtual void ab()
   {
      // Both a remote address and a nonzero port are required; missing either throws ipw61a2(102).
      // The endpoint is reused until the remote host or port setter clears it.
      if (gg == null) {
         if (gf == null) {
            throw new ipw61a2(102);
         }
         if (remotePort == 0) {
            throw new ipw61a2(102);
         }
         gg = new IPEndPoint(gf, remotePort);
      }
   }

   /// <summary>
   /// With no socket, a new one is created and ReuseAddress is set before Bind, since sharing a
   /// port must be requested before binding. The socket is then bound, connected if useConnection
   /// is set, and given its options. With a socket already supplied through the handle setter, only
   /// its endpoints are recorded. Either way the socket becomes non-blocking, the receive buffer is
   /// sized and the receive loop starts. Any failure closes the socket and rethrows wrapped in
   /// ipw61cs, so z() is false afterwards.
   /// </summary>
   protected virtual void aa()
   {
      try {
         if (gc == null) {
            s();
            if (shareLocalPort) {
               gc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            }
            t();
            gc.Bind(ge);
            if (useConnection) {
               ab();
               gc.Connect(gg);
            }
            r();
         }
         else {
            ge = gc.LocalEndPoint;
            gg = gc.RemoteEndPoint;
         }
         gc.Blocking = false;
         gh = null;
         receiveBuffer = new byte[maxPacketSize];
         bc();
      }
      catch (Exception e) {
         y();
         throw new ipw61cs(e);
      }
   }

   protected virtual void y()
   {
      // Shutdown and Close errors are ignored so that gc is always cleared and the object ends
      // inactive.
      if (gc != null) {
         try {
            gc.Shutdown(SocketShutdown.Both);
         }
         catch (Exception ) {
         }
         try {
            gc.Close();
         }
         catch (Exception ) {
         }
         gc = null;
      }
   }

   // -----------------------------------------------------------------------------
   // UDP SOCKET routines
   // -----------------------------------------------------------------------------

   //
   // Property UseConnection
   //
   internal void h(bool value) {
      lock(base.ah) {
         // The connect happens only inside aa, so the mode is locked while a socket is open.
         if (gc != null)
            throw new ipw61dq(117);
         useConnection = value;
      }
   }

   internal bool bf()
   {
      return useConnection;
   }

   //
   // Property MaxPacketSize
   //
   internal void ae(int value) {
      lock(base.ah)
      {
         if (gc != null)
            throw new ipw61dq(112);
         maxPacketSize = value;
      }
   }

   internal int ba()
   {
      return maxPacketSize;
   }

   internal void c(byte[] data, int offset, int length) {
      // Null or zero-length data is ignored silently, and sending while inactive throws
      // ipw61dq(109). The destination endpoint is rebuilt or reused on each send, so a host or
      // port change applies to the next datagram. au receives the byte count only after SendTo
      // succeeds, and any error is rethrown wrapped in ipw61cs.
      if (data == null || length == 0)
         return;
      lock(base.ah)
      {
         if (gc == null)
            throw new ipw61dq(109);
         try {
            ab();
            gc.SendTo(data, offset, length, SocketFlags.None, gg);
            au(length);
         }
         catch(Exception ex) {
            throw new ipw61cs(ex);
         }
      }
   }

   internal void a(byte[] data)
   {
      if (data == null || data.Length == 0)
         return;
      c(data, 0, data.Length);
   }

   //
   // Property DontRoute
   //

   internal void g(bool value) {
      lock(base.ah) {
         // With a socket open, the option is applied first. If that throws, the cached flag keeps
         // its old value.
         if (gc != null) {
            try {
               gc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, value ? 1 : 0);
            } catch (Exception e) {
               throw new ipw61dq(700, j2cs.ipw61aa.a("Could not set DontRoute [" + e.ToString() + "]."));
            }
         }
         dontRoute = value;
      }
   }

   internal bool a8()
   {
      if (gc != null) {
         try {
            dontRoute = (int) gc.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute) != 0;
         }
         catch (Exception ) { }
      }
      return dontRoute;
   }

   //
   // Property ShareLocalPort
   //

   public bool a7()
   {
      return shareLocalPort;
   }

   public void f(bool value)
   {
      // Neither locked nor refused while open; the value only affects the next socket created by
      // aa.
      shareLocalPort = value;
   }

   //
   // Property InBufferSize
   //
   internal void af(int value)
   {
      lock(base.ah)
      {
         // Values of 2048 or less are cached but never written, so the system default buffer
         // stays. Example: af(1024) only changes the cached size, while af(65536) also sets
         // ReceiveBuffer.
         if (gc != null) {
            try {
               if (value > 2048) {
                  gc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, value);
               }
            }
            catch (Exception e) {
               throw new ipw61dq(700, j2cs.ipw61aa.a("Could not set InBufferSize [" + e.ToString() + "]."));
            }
         }
         inBufferSize = value;
      }
   }

   internal int a6()
   {
      return inBufferSize;
   }

   //
   // Property OutBufferSize
   //
   internal void ah(int value)
   {
      lock(base.ah)
      {
         // Same rule as af but for SendBuffer: only values above 2048 reach the socket.
         if (gc != null) {
            try {
               if (value > 2048) {
                  gc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, value);
               }
            }
            catch (Exception e) {
               throw new ipw61dq(700, j2cs.ipw61aa.a("Could not set OutBufferSize [" + e.ToString() + "]."));
            }
         }
         outBufferSize = value;
      }
   }

   internal int bh()
   {
      return outBufferSize;
   }

   //
   // Property LocalHost
   //
   internal void c(string host) {
      // A null or empty host clears the local address, so t binds to all interfaces. A literal IP
      // address is parsed directly. Any other string starts a DNS lookup, and the loop polls
      // through am(100) until the callback stores an address in gd or an error in fp. Incrementing
      // the counter first makes any lookup still in flight stale.
      lock(base.ah)
      {
         if (gc != null)
            throw new ipw61dq(107);
         resolveRequest++;
         gd = null;
         ge = null;
         localHost = host != null ? host : "";
         if (localHost.Length == 0)
            return;
         try {
            gd = IPAddress.Parse(localHost);
            return;
         }
         catch (FormatException )
         { }
         ap();
         Dns.BeginResolve(localHost, localHostCallback, resolveRequest);
         while (gd == null && fp == null) {
            am(100);
         }
      }
   }

   internal void b(IAsyncResult result)
   {
      lock(base.ah)
      {
         // A result from an older lookup is ignored. The first address in the list is used and
         // localHost is replaced by its text form. An error goes into fp, which also ends the
         // setter's wait loop, and the lock object is then signaled through ipw61q.a.
         if (!resolveRequest.Equals(result.AsyncState))
            return;
         try {
            gd = Dns.EndResolve(result).AddressList[0];
            localHost = gd.ToString();
         }
         catch (Exception ex) {
            fp = new ipw61cs(ex);
         }
         nsoftware.core.j2cs.ipw61q.a(base.ah);
      }
   }

   internal string a5() {
      lock(base.ah) {
         // While open, the address comes from the bound socket rather than from the configured
         // name.
         if (gc != null) {
            return ((IPEndPoint)gc.LocalEndPoint).Address.ToString();
         }
         return localHost;
      }
   }

   //
   // Property LocalPort
   //
   internal void ak(int port) {
      lock(base.ah) {
         // Clearing ge makes the next bind use the new port.
         if (gc != null)
            throw new ipw61a2(106);
         ge = null;
         localPort = port;
      }
   }

   internal int be()
   {
      lock(base.ah) {
         // While open, returns the port actually bound, which differs from localPort when 0 was
         // configured.
         if (gc != null)
            return ((IPEndPoint)gc.LocalEndPoint).Port;
         return localPort;
      }
   }

   // Property RemoteHost
   public virtual void f(j2cs.ipw61aa host) {
      lock(base.ah)
      {
         // Allowed while open unless the socket is connected, so an unconnected socket can
         // redirect later sends. Resolution works as in the local-host setter; fp is cleared first
         // so an earlier error does not end the wait at once.
         if (gc != null && useConnection)
            throw new ipw61a2(101);
         resolveRequest++;
         gf = null;
         gg = null;
         remoteHost = j2cs.ipw61aa.a(host != null ? host : ipw61ez.r);
         if (remoteHost.Length == 0)
            return;
         try {
            gf = IPAddress.Parse(remoteHost);
            return;
         }
         catch (FormatException )
         {}
         fp = null;
         Dns.BeginResolve(remoteHost, remoteHostCallback, resolveRequest);
         while (gf == null && fp == null) {
            am(100);
         }
      }
   }

   internal void c(IAsyncResult result)
   {
      lock(base.ah)
      {
         // Same staleness check and error handling as b, applied to the remote address.
         if (!resolveRequest.Equals(result.AsyncState))
            return;
         try {
            gf = Dns.EndResolve(result).AddressList[0];
            remoteHost = gf.ToString();
         }
         catch (Exception ex) {
            fp = new ipw61cs(ex);
         }
         nsoftware.core.j2cs.ipw61q.a(base.ah);
      }
   }

   internal string bb()
   {
      return remoteHost;
   }

   //
   // Property RemoteHost, RemotePort Integration
   //
   public String a9() {
      // Prefers the sender endpoint tracked by the receive loop, falling back to the configured
      // remote host while no receive has been started.
      return gh != null ? ((IPEndPoint)gh).Address.ToString() : remoteHost;
   }

   //
   // Property RemotePort
   //
   internal void ag(int port)
   {
      lock(base.ah) {
         if (gc != null && useConnection)
            throw new ipw61a2(101);
         // Clearing gg makes ab rebuild the destination with the new port on the next send.
         gg = null;
         remotePort = port;
      }
   }

   internal int bd()
   {
      return remotePort;
   }

   internal void i(bool value) {
      lock(base.ah)
      {
         // OnReceive reads this flag and holds delivery while it is false; signaling the lock lets
         // a waiting callback recheck it.
         acceptData = value;
         nsoftware.core.j2cs.ipw61q.a(base.ah);
      }
   }

   internal bool a4()
   {
      return acceptData;
   }

   internal void bc()
   {
      // Keeps retrying until a receive is pending or the socket is gone, reporting each failure
      // through a(int, description). The socket itself is the async state so that OnReceive can
      // tell when the socket was closed or replaced.
      bool started = false;
      while (gc != null && !started) {
         try {
            gh = new IPEndPoint(IPAddress.Any, 0);
            gc.BeginReceiveFrom(receiveBuffer, 0, maxPacketSize, SocketFlags.None, ref gh, receiveCallback, gc);
            started = true;
         }
         catch (Exception ex) {
            ipw61cs error = new ipw61cs(ex);
            a(error.c(), error.a());
         }
      }
   }

   private void OnReceive(IAsyncResult result)
    {
        lock (base.ah)
        {
            // Completions belonging to a closed or replaced socket are dropped, so an old callback
            // never restarts the loop on a new socket.
            if (result.AsyncState != this.gc)
                return;
            try
            {
                // The datagram is taken off the socket here, but delivery waits while acceptData
                // is false, rechecking every 100 ms and giving up if the socket changed. Exactly i
                // bytes are copied: a 12-byte datagram yields a 12-byte array even though the
                // buffer holds maxPacketSize. Errors are swallowed and bc restarts the loop.
                int i = gc.EndReceiveFrom(result, ref gh);
                while (!acceptData)
                {
                    nsoftware.core.j2cs.ipw61q.a(base.ah, 100);
                    if (result.AsyncState != this.gc)
                        return;
                }
                byte[] b = new byte[i];
                Array.Copy(receiveBuffer, 0, b, 0, i);
                au(i);
                a(b, j2cs.ipw61aa.a(((IPEndPoint)gh).Address.ToString()), ((IPEndPoint)gh).Port);
                if (result.AsyncState != this.gc)
                    return;
            }
            catch
            {
            }
            bc();
        }
    }

    /// <summary>
    /// Received datagrams go to h here; subclasses override this method to interpret the bytes.
    /// </summary>
    public virtual void a(byte[] data, j2cs.ipw61aa host, int port)
   { h(data, host, port); }

   /// <summary>
   /// Errors from the receive loop are forwarded to g.
   /// </summary>
   public virtual void a(int code, j2cs.ipw61aa description)
   { g(code, description); }
}

}
