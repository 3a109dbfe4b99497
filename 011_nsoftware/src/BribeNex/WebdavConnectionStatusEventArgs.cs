using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavConnectionStatusEventArgs</summary>
  public class WebdavConnectionStatusEventArgs : System.EventArgs {
    /// <summary>
    /// The fields are set by the library; handlers get read-only access.
    /// </summary>
    internal string _ConnectionEvent;
    internal int _StatusCode;
    internal string _Description;
    /// <summary>Human readable description of the connection event.</summary>
    public string ConnectionEvent { get { return _ConnectionEvent; } }
    /// <summary>A numeric indicator as to the status of the operation. Zero indicates no error, positive numbers indicate a warning, and negative numbers indicate an error.</summary>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary>Human-readable description of the StatusCode. </summary>
    public string Description { get { return _Description; } }
    public WebdavConnectionStatusEventArgs() : base() {
    }
  }

}
