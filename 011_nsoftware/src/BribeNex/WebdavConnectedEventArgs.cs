using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavConnectedEventArgs</summary>
  public class WebdavConnectedEventArgs : System.EventArgs {
    /// <summary>
    /// The fields are internal so the component fills them in; handlers can only read them.
    /// </summary>
    internal int _StatusCode;
    internal string _Description;
    /// <summary>The status code of the HTTP request. A number between 100 and 600 returned by the HTTP server (see RFC 2068).</summary>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary>The excerpt of the HTTP response from the server starting with the status code. </summary>
    public string Description { get { return _Description; } }
    public WebdavConnectedEventArgs() : base() {
    }
  }

}
