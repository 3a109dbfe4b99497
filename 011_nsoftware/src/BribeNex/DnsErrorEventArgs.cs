using System;

namespace nsoftware.BribeNex {
/// <summary>
///   The event arguments for the Error event of the DNS component.
/// </summary>
public class DnsErrorEventArgs : EventArgs
{
	// VARIABLES
	internal int _ErrorCode;
	/// <summary>
	/// Filled in by the component before the event is raised; the getters below only read these
	/// fields.
	/// </summary>
	internal string _Description;
	
	// PROPERTIES

	// Read-only.
  /// <summary>
  /// The error code.
  /// </summary>
	public int ErrorCode{
		get {
			return _ErrorCode;
		}
	} 

	// Read-only.
  /// <summary>
  /// Textual description of the error.
  /// </summary>
	public string Description{
		get {
			return _Description;
		}
	} 
}  // class DnsErrorEventArgs

}  // namespace
