using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavHeaderEventArgs</summary>
  public class WebdavHeaderEventArgs : System.EventArgs {
    /// <summary>
    /// One header per event; handlers can only read the field and value.
    /// </summary>
    internal string _Field;
    internal string _Value;
    /// <summary>The text label of the header element. </summary>
    public string Field { get { return _Field; } }
    /// <summary> The text value that was returned by the server.</summary>
    public string Value { get { return _Value; } }
    public WebdavHeaderEventArgs() : base() {
    }
  }

}
