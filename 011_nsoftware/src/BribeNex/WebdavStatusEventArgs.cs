using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavStatusEventArgs</summary>
  public class WebdavStatusEventArgs : System.EventArgs {
    /// <summary>
    /// Read-only for handlers; the library fills them from the server's status line.
    /// </summary>
    internal string _HTTPVersion;
    internal int _StatusCode;
    internal string _Description;
    /// <summary> The HTTP protocol version supported by the server.</summary>
    public string HTTPVersion { get { return _HTTPVersion; } }
    /// <summary> Three digit numeric code returned by the server to indicate success or failure.</summary>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary>The human-readable version of the Webdav server's response. </summary>
    public string Description { get { return _Description; } }
    public WebdavStatusEventArgs() : base() {
    }
  }

}
