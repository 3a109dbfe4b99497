using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavDirListEventArgs</summary>
  public class WebdavDirListEventArgs : System.EventArgs {
    /// <summary>
    /// All values, including ContentLength and LastModified, come through as text and are not
    /// parsed here.
    /// </summary>
    internal string _ResourceURI;
    internal string _DisplayName;
    internal string _ContentLanguage;
    internal string _ContentLength;
    internal string _ContentType;
    internal string _LastModified;
    /// <summary>The URI of the directory item. </summary>
    public string ResourceURI { get { return _ResourceURI; } }
    /// <summary>The display name of the directory item. </summary>
    public string DisplayName { get { return _DisplayName; } }
    /// <summary> The language of the directory item.</summary>
    public string ContentLanguage { get { return _ContentLanguage; } }
    /// <summary>The size of the file in Bytes. </summary>
    public string ContentLength { get { return _ContentLength; } }
    /// <summary>  The mime type of the file.</summary>
    public string ContentType { get { return _ContentType; } }
    /// <summary>  The time the file was last modified</summary>
    public string LastModified { get { return _LastModified; } }
    public WebdavDirListEventArgs() : base() {
    }
  }

}
