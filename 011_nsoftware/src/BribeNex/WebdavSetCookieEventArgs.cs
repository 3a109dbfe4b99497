using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavSetCookieEventArgs</summary>
  public class WebdavSetCookieEventArgs : System.EventArgs {
    internal string _Name;
    internal string _Value;
    /// <summary>
    /// Expires stays as text and is null when the server gives no expiry.
    /// </summary>
    internal string _Expires;
    internal string _Domain;
    internal string _Path;
    /// <summary>
    /// Secure is only reported to handlers and cannot be changed from here.
    /// </summary>
    internal bool _Secure;
    /// <summary> The name of the cookie</summary>
    public string Name { get { return _Name; } }
    /// <summary> The value returned by the Server.</summary>
    public string Value { get { return _Value; } }
    /// <summary>The expiration date of the cookie (null if not specified). </summary>
    public string Expires { get { return _Expires; } }
    /// <summary> The internet domain for which the cookie is valid.</summary>
    public string Domain { get { return _Domain; } }
    /// <summary> The URI path name for which the cookie is valid.</summary>
    public string Path { get { return _Path; } }
    /// <summary> A flag indicating whether the transmission of data over the network should be secure</summary>
    public bool Secure { get { return _Secure; } }
    public WebdavSetCookieEventArgs() : base() {
    }
  }

}
