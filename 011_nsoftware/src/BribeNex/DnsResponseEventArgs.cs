using System;

namespace nsoftware.BribeNex {
/// <summary>
///   The event arguments for the Response event of the DNS component.
/// </summary>
public class DnsResponseEventArgs : EventArgs
{
	// VARIABLES
	internal int _RequestId;
	/// <summary>
	/// Like the other fields, these are set internally and exposed only through read-only
	/// properties.
	/// </summary>
	internal string _Domain;
	internal int _StatusCode;
	internal string _Description;
	internal bool _Authoritative;
	
	// PROPERTIES

	// Read-only.
  /// <summary>
  /// A unique number that identifies the message being responded to.
  /// </summary>
	public int RequestId{
		get {
			return _RequestId;
		}
	} 

	// Read-only.
  /// <summary>
  /// The domain name as contained in the Question section of the response.
  /// </summary>
	public string Domain{
		get {
			return _Domain;
		}
	} 

	// Read-only.
  /// <summary>
  /// Status code receieved from the DNS server.
  /// </summary>
	public int StatusCode{
		get {
			return _StatusCode;
		}
	} 

	// Read-only.
  /// <summary>
  /// The description of the StatusCode being received from the DNS server.
  /// </summary>
	public string Description{
		get {
			return _Description;
		}
	} 

	// Read-only.
  /// <summary>
  /// Indicates whether the server is Authoritative for the domain name being queried.
  /// </summary>
	public bool Authoritative{
		get {
			return _Authoritative;
		}
	} 

}  // class DnsResponseEventArgs

}  // namespace
