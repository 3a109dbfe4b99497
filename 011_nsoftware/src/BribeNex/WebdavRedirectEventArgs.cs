using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavRedirectEventArgs</summary>
  public class WebdavRedirectEventArgs : System.EventArgs {
    internal string _Location;
    internal bool _Accept;
    /// <summary>The URL to redirect to. </summary>
    public string Location { get { return _Location; } }
    ///<summary>If set to true, the component will follow the given redirect. </summary>
    public bool Accept { get {return _Accept;} set {_Accept=value;} }
    public WebdavRedirectEventArgs() : base() {
    }
  }

}
