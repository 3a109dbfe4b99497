using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavDisconnectedEventArgs</summary>
  public class WebdavDisconnectedEventArgs : System.EventArgs {
    /// <summary>
    /// Filled in by the library before the event is raised; read-only for handlers.
    /// </summary>
    internal int _StatusCode;
    internal string _Description;
    /// <summary>The status code of the disconnection. </summary>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary> A description of the disconnection. </summary>
    public string Description { get { return _Description; } }
    public WebdavDisconnectedEventArgs() : base() {
    }
  }

}
