using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavErrorEventArgs</summary>
  public class WebdavErrorEventArgs : System.EventArgs {
    /// <summary>
    /// Set by the library; handlers can only read them.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;
    /// <summary> The error code that was encountered.</summary>
    public int ErrorCode { get { return _ErrorCode; } }
    /// <summary>  Text description of the error.</summary>
    public string Description { get { return _Description; } }
    public WebdavErrorEventArgs() : base() {
    }
  }

}
