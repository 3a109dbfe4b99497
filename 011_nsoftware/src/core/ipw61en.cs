/*
 * Adds multicast socket options to a UDP port: loopback, the send interface, the local host used
 * for joins, and group membership. Each option is cached in a field and applied to the socket gc
 * only when gc is non-null. All access goes through the ah lock from ipw61ez, except the
 * membership read. r() reapplies the stored send interface before calling base.r(). Received
 * datagrams and errors are passed to an ipw61bv owner when one was given.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;
    
    
    /// <summary>
    ///   Utility class extending UDPPort for UDPPortI
    /// </summary>
    internal class ipw61en : ipw61dr
    {
        
        /// <summary>
        /// Stays null unless the owner is an ipw61bv, in which case the datagram and error
        /// forwarders at the end do nothing.
        /// </summary>
        private ipw61bv callback = null;
        
        private bool loopback = false;
        
        private string localHost = "";
        
        private string sendInterface = "";
        
        private string membership = "";
        
        internal ipw61en(object owner, object parent) : 
                base(parent)
        {
            if ((owner is ipw61bv))
            {
                callback = ((ipw61bv) (owner));
            }
            this.al(10);
        }
        
        /// <summary>
        /// Refreshes the cached loopback flag from the socket when one exists; a failed read is
        /// ignored and the cached value is returned.
        /// </summary>
        internal bool a()
        {
            lock (((ipw61ez) (this)).ah)
            {
                if ((this.gc != null))
                {
                    try
                    {
                        this.loopback = ((bool) (this.gc.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.MulticastLoopback)));
                    }
                    catch (System.Exception )
                    {
                    }
                }
                return this.loopback;
            }
        }
        
        internal void a(bool value)
        {
            lock (((ipw61ez) (this)).ah)
            {
                // Cached before the socket is touched, so the field holds value even if applying
                // it fails.
                this.loopback = value;
                if ((this.gc != null))
                {
                    try
                    {
                        this.gc.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastLoopback, value);
                    }
                    catch (System.Exception e)
                    {
                        // Socket failures are rethrown as ipw61dq with code 700 and the original
                        // exception text.
                        throw new ipw61dq(700, j2cs.ipw61aa.a((("Could not set Loopback [" + e.ToString()) 
                                        + "].")));
                    }
                }
            }
        }
        
        /// <summary>
        /// Failures while reapplying the send interface are swallowed so that base.r() still runs.
        /// </summary>
        protected override void r()
        {
            try
            {
                this.b(this.sendInterface);
            }
            catch (System.Exception )
            {
            }
            base.r();
        }
        
        internal void a(string vl)
        {
            lock (((ipw61ez) (this)).ah)
            {
                this.localHost = vl;
            }
        }
        
        internal string c()
        {
            lock (((ipw61ez) (this)).ah)
            {
                return this.localHost;
            }
        }
        
        /// <summary>
        /// Resolves vl with Dns.Resolve and sets its first address, converted by ipw61v.a, as the
        /// outgoing multicast interface. A resolution or socket failure becomes ipw61dq 700, though
        /// sendInterface already holds vl.
        /// </summary>
        internal void b(string vl)
        {
            lock (((ipw61ez) (this)).ah)
            {
                this.sendInterface = vl;
                if ((this.gc != null))
                {
                    try
                    {
                        byte[] tva = ipw61v.a(System.Net.Dns.Resolve(vl).AddressList[0]);
                        this.gc.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface, tva);
                    }
                    catch (System.Exception e)
                    {
                        throw new ipw61dq(700, j2cs.ipw61aa.a((("Could not set SendInterface [" + e.ToString()) 
                                        + "].")));
                    }
                }
            }
        }
        
        /// <summary>
        /// Tries to replace the cached value with the socket's current setting; any failure,
        /// including the cast, keeps the cached text.
        /// </summary>
        internal string d()
        {
            lock (((ipw61ez) (this)).ah)
            {
                if ((this.gc != null))
                {
                    try
                    {
                        this.sendInterface = ((string) (this.gc.GetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface)));
                    }
                    catch (System.Exception )
                    {
                    }
                }
                return this.sendInterface;
            }
        }
        
        internal void a(j2cs.ipw61aa vl)
        {
            lock (((ipw61ez) (this)).ah)
            {
                // A null value, or one whose d() is 0, only clears the stored membership and needs
                // no socket.
                if (((vl == null) 
                            || (vl.d() == 0)))
                {
                    this.membership = "";
                    return;
                }
                // Joining or leaving needs a socket; without one ipw61dq 109 is thrown.
                if ((this.gc == null))
                {
                    throw new ipw61dq(109);
                }
                int i = 0;
                int tva = 1;
                // When vl.b(0) is '-', i becomes 1 and tva becomes 2, selecting the drop path;
                // with '+', i becomes 1 and the join path is kept. The address is then read from
                // vl.a(i).
                if ((vl.b(0) == '-'))
                {
                    i = 1;
                    tva = 2;
                }
                else
                {
                    if ((vl.b(0) == '+'))
                    {
                        i = 1;
                    }
                }
                // IPAddress.Parse sits outside the try, so a malformed address throws
                // FormatException rather than ipw61dq 700.
                System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(vl.a(i));
                try
                {
                    if ((tva == 1))
                    {
                        try
                        {
                            // Joins on the interface resolved from localHost; if that fails, it
                            // joins on the default interface and clears localHost, so c() then
                            // returns an empty string.
                            System.Net.IPAddress LocalAddress = System.Net.Dns.Resolve(this.localHost).AddressList[0];
                            this.gc.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.AddMembership, new System.Net.Sockets.MulticastOption(ipAddress, LocalAddress));
                        }
                        catch (System.Exception )
                        {
                            this.gc.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.AddMembership, new System.Net.Sockets.MulticastOption(ipAddress));
                            this.localHost = "";
                        }
                    }
                    else
                    {
                        this.gc.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.DropMembership, new System.Net.Sockets.MulticastOption(ipAddress));
                    }
                }
                catch (System.Exception e)
                {
                    throw new ipw61dq(700, j2cs.ipw61aa.a((("Could not modify Membership socket option [" + e.ToString()) 
                                        + "].")));
                }
                // Updated only after the socket change succeeds, storing vl.a(i) without the
                // prefix.
                this.membership = vl.a(i);
            }
        }
        
        internal string b()
        {
            return this.membership;
        }
        
        /// <summary>
        /// Incoming datagrams go to the ipw61bv owner unchanged; with no owner they are dropped.
        /// </summary>
        public override void a(byte[] DatagramStream, j2cs.ipw61aa RemoteHost, int RemotePort)
        {
            if ((this.callback != null))
            {
                this.callback.a(DatagramStream, RemoteHost, RemotePort);
            }
        }
        
        public override void a(int ErrorCode, j2cs.ipw61aa Description)
        {
            if ((this.callback != null))
            {
                this.callback.a(ErrorCode, Description);
            }
        }
    }
}
