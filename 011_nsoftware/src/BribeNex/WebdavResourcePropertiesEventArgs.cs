using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavResourcePropertiesEventArgs</summary>
  public class WebdavResourcePropertiesEventArgs : System.EventArgs {
    /// <summary>
    /// ResourceProperties is one unparsed string for each resource.
    /// </summary>
    internal string _ResourceURI;
    internal string _ResourceProperties;
    /// <summary> A string value containing the URI of the resource whose properties were returned by the server. </summary>
    public string ResourceURI { get { return _ResourceURI; } }
    /// <summary> A String value containing the resource properties returned by the server.</summary>
    public string ResourceProperties { get { return _ResourceProperties; } }
    public WebdavResourcePropertiesEventArgs() : base() {
    }
  }

}
