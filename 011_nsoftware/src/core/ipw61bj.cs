/*
 * Wraps Windows Remote Access Service dialing. It holds the credentials, the phone book, the entry
 * name and a RASENTRY copy of the selected entry's device, phone and address fields. Public action
 * methods turn into numeric action codes that c(int) hands on to b. Setting the entry name loads
 * that entry's properties into the RASENTRY through RasGetEntryProperties, and the address
 * accessors convert its packed integer addresses to and from dotted text. Dial progress arrives
 * through a(int, int, int), which reports each state to the listener and hangs up the connection
 * on errors.
 */
namespace nsoftware.core
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using nsoftware.core.j2cs;
    
    internal class ipw61bj : ipw61b7
    {
        
        private const int ActionLimit = 6;
        
        /// <summary>
        /// Action codes; the public action methods pass these values, mostly as literals such as 1
        /// for ActionDial, into c(int).
        /// </summary>
        private const int ActionIdle = 0;
        
        private const int ActionDial = 1;
        
        private const int ActionHangUp = 2;
        
        private const int ActionGetEntry = 3;
        
        private const int ActionSetEntry = 4;
        
        private const int ActionDeleteEntry = 5;
        
        private const int ActionListEntries = 6;
        
        private const int ActionListDevices = 7;
        
        /// <summary>
        /// Event code that a(int, int, int) compares against before it does anything; notifications
        /// with any other Event value are ignored.
        /// </summary>
        internal const int la = 52429;
        
        /// <summary>
        /// Read by u() and g(); c() resets it to 0, which makes g() return true.
        /// </summary>
        private int state = 0;
        
        private string userName;
        
        private string password;
        
        private string domain;
        
        private string phoneBook;
        
        private string entryName;
        
        private string callbackNumber;
        
        private string phoneNumber;
        
        /// <summary>
        /// Exposed through the RasDialExtFlags setting; c() starts it at 1, not at the
        /// initializer's 0.
        /// </summary>
        private int rasDialExtFlags = 0;
        
        /// <summary>
        /// Checked together with connection by d(bool): either being non-zero triggers r() before
        /// the base teardown.
        /// </summary>
        private nint handle;
        
        /// <summary>
        /// Cleared to zero by the dial callback after it hangs up on an error.
        /// </summary>
        private nint connection;
        
        private bool interactiveDial = false;
        
        /// <summary>
        /// Created once in c() and bound to a method a of this object; c() leaves an existing
        /// delegate in place.
        /// </summary>
        private event nsoftware.Sys.Internal.Private.RasDialFunc dialCallback = null;
        
        /// <summary>
        /// Set true by the callback on Connected or Disconnected, and after any hang-up caused by
        /// an error.
        /// </summary>
        private bool dialDone = true;
        
        private bool allowEntryOverride = false;
        
        /// <summary>
        /// Replaced as a whole by ResetEntry and filled by the entry-name setter; the device, phone
        /// and address accessors read and write its fields directly.
        /// </summary>
        private nsoftware.Sys.Internal.Private.RASENTRY entry;
        
        /// <summary>
        /// Stays null unless the owner passed to the constructor is an ipw61cf, in which case every
        /// forwarding method below becomes a no-op.
        /// </summary>
        private ipw61cf listener;
        
        internal ipw61bj(object owner, object parent) : 
                base(parent)
        {
            if ((owner is ipw61cf))
            {
                this.listener = ((ipw61cf) (owner));
            }
            this.c();
        }
        
        /// <summary>
        /// Handles three named settings, InteractiveDial, RasDialExtFlags and AllowEntryOverride,
        /// before deferring to base.p. For each, when setting.a() is true the current value is
        /// returned appended to ipw61ez.r. Otherwise the new value is read from setting, g() for
        /// the booleans and d() for the flags, and ipw61ez.r is returned. Any other name falls
        /// through to base.p.
        /// </summary>
        protected internal override j2cs.ipw61aa p(ipw61y setting)
        {
            if (setting.a(j2cs.ipw61aa.a("InteractiveDial")))
            {
                if (setting.a())
                {
                    return j2cs.ipw61aa.a(ipw61ez.r, j2cs.ipw61aa.a((this.interactiveDial ? "True" : "False")));
                }
                else
                {
                    this.interactiveDial = setting.g();
                    return ipw61ez.r;
                }
            }
            else
            {
                if (setting.a(j2cs.ipw61aa.a("RasDialExtFlags")))
                {
                    if (setting.a())
                    {
                        return j2cs.ipw61aa.a(String.Concat(((object) (j2cs.ipw61aa.a(ipw61ez.r))), ((object)(this.rasDialExtFlags))));
                    }
                    else
                    {
                        this.rasDialExtFlags = setting.d();
                        return ipw61ez.r;
                    }
                }
                else
                {
                    if (setting.a(j2cs.ipw61aa.a("AllowEntryOverride")))
                    {
                        if (setting.a())
                        {
                            return j2cs.ipw61aa.a(String.Concat(((object) (j2cs.ipw61aa.a(ipw61ez.r))), ((object)(this.allowEntryOverride))));
                        }
                        else
                        {
                            this.allowEntryOverride = setting.g();
                            return ipw61ez.r;
                        }
                    }
                }
            }
            return base.p(setting);
        }
        
        internal int u()
        {
            return this.state;
        }
        
        /// <summary>
        /// Every action method funnels through here; the code is handed unchanged to b.
        /// </summary>
        internal void c(int val)
        {
            this.b(val);
        }
        
        internal string ae()
        {
            return this.userName;
        }
        
        internal void n(string val)
        {
            // Null becomes an empty string, so userName, password, domain, phoneBook,
            // callbackNumber and phoneNumber never hold null after their setters run.
            this.userName = ((val != null) ? val : "");
        }
        
        internal string v()
        {
            return this.password;
        }
        
        internal void l(string val)
        {
            this.password = ((val != null) ? val : "");
        }
        
        internal string aa()
        {
            return this.entry.szDeviceName;
        }
        
        internal void g(string val)
        {
            // The entry field setters store val as given, null included, and change only the
            // in-memory RASENTRY copy.
            this.entry.szDeviceName = val;
        }
        
        internal string j()
        {
            return this.entry.szDeviceType;
        }
        
        internal void b(string val)
        {
            this.entry.szDeviceType = val;
        }
        
        internal string ab()
        {
            return this.FormatAddress(this.entry.ipaddrDns);
        }
        
        internal void k(string val)
        {
            // Goes through ParseAddress, so text without exactly four dot-separated parts stores
            // 0, which ab() then returns as an empty string.
            this.entry.ipaddrDns = this.ParseAddress(val);
        }
        
        internal string h()
        {
            return this.FormatAddress(this.entry.ipaddr);
        }
        
        internal void f(string val)
        {
            this.entry.ipaddr = this.ParseAddress(val);
        }
        
        internal string s()
        {
            return this.entry.szLocalPhoneNumber;
        }
        
        internal void h(string val)
        {
            this.entry.szLocalPhoneNumber = val;
        }
        
        internal string ac()
        {
            return this.FormatAddress(this.entry.ipaddrWins);
        }
        
        internal void e(string val)
        {
            this.entry.ipaddrWins = this.ParseAddress(val);
        }
        
        internal object q()
        {
            return this.handle;
        }
        
        internal void a(object val)
        {
            // Unboxes val, so it must hold an nint; any other boxed type throws
            // InvalidCastException.
            this.handle = ((nint) (val));
        }
        
        internal bool g()
        {
            return (this.state == 0);
        }
        
        internal string p()
        {
            return this.domain;
        }
        
        internal void j(string val)
        {
            this.domain = ((val != null) ? val : "");
        }
        
        internal string l()
        {
            return this.phoneBook;
        }
        
        internal void i(string val)
        {
            this.phoneBook = ((val != null) ? val : "");
        }
        
        internal string y()
        {
            return this.entryName;
        }
        
        internal void c(string val)
        {
            // Names longer than 255 characters are cut to their first 255; null becomes empty.
            this.entryName = ((val != null) ? val.Substring(0, System.Math.Min(255, val.Length)) : "");
            int ret;
            // An empty name resets the entry and loads into it the properties for an empty entry
            // name with a null phone book.
            if ((this.entryName.Length == 0))
            {
                this.ResetEntry();
                // iBufSize starts at the struct's dwSize and is passed by ref, so the single retry
                // after a 603 result uses whatever size the first call wrote back.
                int iBufSize = this.entry.dwSize;
                ret = ((int) (nsoftware.Sys.Internal.Private.Ras.RasGetEntryProperties(((string) (null)), "", ((nint) (this.entry)), ref iBufSize, 0, 0)));
                if ((ret == 603))
                {
                    ret = ((int) (nsoftware.Sys.Internal.Private.Ras.RasGetEntryProperties(((string) (null)), "", ((nint) (this.entry)), ref iBufSize, 0, 0)));
                }
            }
            else
            {
                // A named entry is first read into a scratch RASENTRY. this.entry is reset and
                // refilled only when that probe returns 603 or 0, so any other result leaves the
                // previously loaded entry in place and raises no exception.
                nsoftware.Sys.Internal.Private.RASENTRY rasEntry = new nsoftware.Sys.Internal.Private.RASENTRY();
                int iBufSize = rasEntry.dwSize;
                ret = ((int) (nsoftware.Sys.Internal.Private.Ras.RasGetEntryProperties(this.GetPhoneBook(), this.entryName, ((nint) (rasEntry)), ref iBufSize, 0, 0)));
                if (((ret == 603) 
                            || (ret == 0)))
                {
                    this.ResetEntry();
                    // iBufSize carries over from the probe call into this load.
                    ret = ((int) (nsoftware.Sys.Internal.Private.Ras.RasGetEntryProperties(this.GetPhoneBook(), this.entryName, ((nint) (this.entry)), ref iBufSize, 0, 0)));
                    if ((ret == 603))
                    {
                        ret = ((int) (nsoftware.Sys.Internal.Private.Ras.RasGetEntryProperties(this.GetPhoneBook(), this.entryName, ((nint) (this.entry)), ref iBufSize, 0, 0)));
                    }
                }
            }
        }
        
        internal string x()
        {
            return this.callbackNumber;
        }
        
        internal void m(string val)
        {
            this.callbackNumber = ((val != null) ? val : "");
        }
        
        internal bool m()
        {
            return true;
        }
        
        internal string af()
        {
            return this.phoneNumber;
        }
        
        internal void d(string val)
        {
            this.phoneNumber = ((val != null) ? val : "");
        }
        
        public void ad()
        {
            // Passes 0, the ActionIdle value.
            this.c(0);
        }
        
        public void t()
        {
            // Passes 1, the ActionDial value, using whatever interactiveDial currently holds.
            this.c(1);
        }
        
        public void d()
        {
            this.c(ipw61bj.ActionListEntries);
        }
        
        public void w()
        {
            this.c(ipw61bj.ActionListDevices);
        }
        
        public void r()
        {
            // Passes 2, the ActionHangUp value; d(bool) also calls this during teardown.
            this.c(2);
        }
        
        public void ag()
        {
            // Passes 4, the ActionSetEntry value.
            this.c(4);
        }
        
        public void z()
        {
            // Passes 5, the ActionDeleteEntry value.
            this.c(5);
        }
        
        public void n()
        {
            // Passes 3, the ActionGetEntry value.
            this.c(3);
        }
        
        /// <summary>
        /// Runs the dial action with interactiveDial forced to true, then restores the caller's
        /// value in finally, even when c(1) throws.
        /// </summary>
        public void k()
        {
            bool old = this.interactiveDial;
            try
            {
                this.interactiveDial = true;
                this.c(1);
            }
            finally
            {
                this.interactiveDial = old;
            }
        }
        
        internal override void d(bool vdel)
        {
            // An open connection or a non-zero handle sends the hang-up code through r() before
            // base.d runs.
            if (((this.connection != System.IntPtr.Zero) 
                        || (this.handle != System.IntPtr.Zero)))
            {
                this.r();
            }
            base.d(vdel);
        }
        
        /// <summary>
        /// Restores every field to its default, discards any loaded entry through ResetEntry, and
        /// sets rasDialExtFlags to 1.
        /// </summary>
        private void c()
        {
            this.state = 0;
            this.userName = "";
            this.password = "";
            this.domain = "";
            this.phoneBook = "";
            this.entryName = "";
            this.callbackNumber = "";
            this.phoneNumber = "";
            this.rasDialExtFlags = 1;
            this.interactiveDial = false;
            this.ResetEntry();
            if ((this.dialCallback == null))
            {
                this.dialCallback = new nsoftware.Sys.Internal.Private.RasDialFunc(this.a);
            }
        }
        
        public void a(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// c(string) calls this before each load, so fields from an earlier entry do not survive
        /// into the new one.
        /// </summary>
        private void ResetEntry()
        {
            this.entry = new nsoftware.Sys.Internal.Private.RASENTRY();
        }
        
        /// <summary>
        /// Dial progress handler: reports the state to the listener, records completion, and hangs
        /// up when the state or the error code signals failure.
        /// </summary>
        internal void a(int Event, int RasConnState, int dwError)
        {
            // Holds the ah lock so that it runs serialized with other code locking the same
            // object.
            lock (this.ah)
            {
                if ((Event == ipw61bj.la))
                {
                    string sState = this.GetStateDescription(((nsoftware.Sys.Internal.Private.RASCONNSTATE) (RasConnState)));
                    string sError = ipw61dp.a(dwError);
                    // Each matching notification is first forwarded with its state number, error
                    // code, state text and error text, whatever happens afterwards.
                    this.a(RasConnState, dwError, j2cs.ipw61aa.a(sState), j2cs.ipw61aa.a(sError));
                    bool err = false;
                    // The switch is reached only for state values above 17; lower states are
                    // reported but end the dial only when dwError is non-zero.
                    if ((RasConnState > 17))
                    {
                        switch (((nsoftware.Sys.Internal.Private.RASCONNSTATE) (RasConnState)))
                        {
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Interactive:
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_RetryAuthentication:
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_CallbackSetByCaller:
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_PasswordExpired:
                                err = true;
                                break;
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Connected:
                            case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Disconnected:
                                this.dialDone = true;
                                break;
                            default:
                                // Unlisted states from 601 through 801 count as errors: 601 hangs
                                // up, 600 does not.
                                if ((RasConnState > 600) 
                                            && (RasConnState <= 801))
                                {
                                    err = true;
                                }
                                break;
                        }
                    }
                    // A flagged state or any non-zero dwError hangs up, zeroes connection and
                    // marks the dial as done.
                    if ((err || (dwError != 0)))
                    {
                        nsoftware.Sys.Internal.Private.Ras.RasHangUp(this.connection);
                        this.connection = System.IntPtr.Zero;
                        this.dialDone = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Null selects the default phone book; it is returned on platforms other than Win32NT and
        /// whenever phoneBook is empty.
        /// </summary>
        private string GetPhoneBook()
        {
            if ((System.Environment.OSVersion.Platform != System.PlatformID.Win32NT))
            {
                return null;
            }
            else
            {
                return ((this.phoneBook.Length > 0) ? this.phoneBook : null);
            }
        }
        
        /// <summary>
        /// States missing from the switch yield "no description available".
        /// </summary>
        private string GetStateDescription(nsoftware.Sys.Internal.Private.RASCONNSTATE connState)
        {
            switch (connState)
            {
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_OpenPort:
                    return "open port";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_PortOpened:
                    return "port opened";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_ConnectDevice:
                    return "connect device";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_DeviceConnected:
                    return "device connected";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AllDevicesConnected:
                    return "all devices connected";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Authenticate:
                    return "authenticate";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthNotify:
                    return "authenticate: notify";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthRetry:
                    return "authentication: retry";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthCallback:
                    return "authentication: callback";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthChangePassword:
                    return "authentication: change password";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthProject:
                    return "authentication: project";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthLinkSpeed:
                    return "authentication: link speed";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_AuthAck:
                    return "authentication: acknowledge";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_ReAuthenticate:
                    return "reauthentication";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Authenticated:
                    return "authenticated";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_PrepareForCallback:
                    return "prepare for callback";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_WaitForModemReset:
                    return "wait for modem reset";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_WaitForCallback:
                    return "wait for modem callback";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Projected:
                    return "projected";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_StartAuthentication:
                    return "start authentication";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_CallbackComplete:
                    return "callback complete";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_LogonNetwork:
                    return "logon network";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Interactive:
                    return "interactive";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_RetryAuthentication:
                    return "retry authentication";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_CallbackSetByCaller:
                    return "callback set by Caller";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_PasswordExpired:
                    return "password expired";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Connected:
                    return "connected";
                case nsoftware.Sys.Internal.Private.RASCONNSTATE.RASCS_Disconnected:
                    return "disconnected";
                default:
                    return "no description available";
            }
        }
        
        /// <summary>
        /// Splits the int with BitConverter in machine byte order and prints the bytes from index 0
        /// upward, so on a little-endian machine 0x0100007F becomes 127.0.0.1. Zero yields an empty
        /// string instead of 0.0.0.0.
        /// </summary>
        private string FormatAddress(int address)
        {
            byte[] bytes = BitConverter.GetBytes(address);
            if (((((bytes[0] == 0) 
                        && (bytes[1] == 0)) 
                        && (bytes[2] == 0)) 
                        && (bytes[3] == 0)))
            {
                return "";
            }
            else
            {
                return String.Format("{0}.{1}.{2}.{3}", bytes[0], bytes[1], bytes[2], bytes[3]);
            }
        }
        
        private int ParseAddress(string s)
        {
            string[] parts = s.Split(new char[] {
                        '.'});
            byte[] bytes = new byte[4];
            if ((parts.Length != 4))
            {
                return BitConverter.ToInt32(bytes, 0);
            }
            else
            {
                bytes[0] = System.Byte.Parse(parts[0]);
                bytes[1] = System.Byte.Parse(parts[1]);
                bytes[2] = System.Byte.Parse(parts[2]);
                bytes[3] = System.Byte.Parse(parts[3]);
                return BitConverter.ToInt32(bytes, 0);
            }
        }
        
        /// <summary>
        /// Each forwarder passes its arguments unchanged to the matching listener method.
        /// </summary>
        public void a(object Handle, j2cs.ipw61aa Device, j2cs.ipw61aa IPAddress, j2cs.ipw61aa Server, j2cs.ipw61aa Port)
        {
            if ((this.listener != null))
            {
                this.listener.a(Handle, Device, IPAddress, Server, Port);
            }
        }
        
        public void a(j2cs.ipw61aa StateMessage, j2cs.ipw61aa Device)
        {
            if ((this.listener != null))
            {
                this.listener.a(StateMessage, Device);
            }
        }
        
        public void a(int ConnState, j2cs.ipw61aa Status)
        {
            if ((this.listener != null))
            {
                this.listener.a(ConnState, Status);
            }
        }
        
        public void a(j2cs.ipw61aa ReachState)
        {
            if ((this.listener != null))
            {
                this.listener.a(ReachState);
            }
        }
        
        /// <summary>
        /// The dial callback uses this overload, passing the connection state, error code, state
        /// text and error text in these four slots.
        /// </summary>
        public void a(int LinkCapState, int Baud, j2cs.ipw61aa ErrMessage, j2cs.ipw61aa StateMessage)
        {
            if ((this.listener != null))
            {
                this.listener.a(LinkCapState, Baud, ErrMessage, StateMessage);
            }
        }
    }
}
