/*
 * Two error types tie a numeric code to message text. On the first call to a(), if the constructor
 * was given no message, the code picks a fixed sentence and stores it in h. Later calls return
 * that stored value. FileError also changes its internal codes 9306 and 9307 to the public 306 and
 * 307 while building the message. Codes with no case of their own go to the base a().
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Net.Security;
using nsoftware.core.j2cs;
using System.Runtime.CompilerServices;
using nsoftware.core;

namespace nsoftware.core {
  internal class FileError : ipw61cs {
    internal FileError(int code, j2cs.ipw61aa message) : base(code, message) {}
    internal FileError(int code) : base(code, null) {}

    /// <summary>
    /// BaseCode is not read anywhere in this class; the internal codes are written out in full, for
    /// example 9306.
    /// </summary>
    internal const int BaseCode = 9000;
    public const int Busy = 305;
    public const int LocalFileRequired = 306;
    public const int RemoteFileRequired = 307;
    public const int InvalidLocalFile = 309;
    public const int ErrorCode311 = 311;
    public const int CannotWriteLocalFile = 310;
    public const int CannotReadLocalFile = 344;
    public const int ErrorCode345 = 345;
    public const int InternalLocalFileRequired = 9306;
    public const int InternalRemoteFileRequired = 9307;
    public const int InternalErrorCode311 = 9311;
    
    /// <summary>
    /// The check on h comes first, so a message passed to the constructor always wins over the
    /// fixed texts below.
    /// </summary>
    public override j2cs.ipw61aa a() {
      j2cs.ipw61aa message;
      if (base.h == null) {
        switch (base.g) {
          case FileError.InvalidLocalFile: { 
            base.h = j2cs.ipw61aa.a("A valid local file is required for this operation.");
            break; }
          case FileError.CannotWriteLocalFile: { 
            base.h = j2cs.ipw61aa.a("Cannot write to local file.");
            break; }
          case FileError.Busy: { 
            base.h = j2cs.ipw61aa.a("Busy performing current action.");
            break; }
          case FileError.InternalLocalFileRequired: { 
            base.h = j2cs.ipw61aa.a("A valid local file is required for this operation.");
            
            // The code is changed only when the message is built here, so 9306 becomes 306; an
            // error created with its own message keeps 9306.
            base.g = FileError.LocalFileRequired;
            break; }
          case FileError.InternalRemoteFileRequired: { 
            base.h = j2cs.ipw61aa.a("A valid remote file is required for this operation.");
            
            base.g = FileError.RemoteFileRequired;
            break; }
          case FileError.CannotReadLocalFile: { 
            base.h = j2cs.ipw61aa.a("Cannot read from local file.");
            break; }
          // Codes with no case here, such as 311, 345 or 9311, fall through to the base class.
          default: { 
            base.a();
            break; } }}
      message = base.h;
      return message; }}

  internal class ServerError : ipw61cs {
    internal ServerError(int code, j2cs.ipw61aa message) : base(code, message) {}
    internal ServerError(int code) : base(code, null) {}
    internal const int BaseCode = 5000;
    public const int AddressInUse = 5001;
    public const int Busy = 5002;

    /// <summary>
    /// Works the same way as FileError.a() for codes 5001 and 5002, but changes no codes.
    /// </summary>
    public override j2cs.ipw61aa a() {
      if (h == null) {
        switch (g) {
          case ServerError.AddressInUse: { 
              h = j2cs.ipw61aa.a("Address (All addresses) is (are) in use in this moment.");
              break; }
          case ServerError.Busy: { 
              h = j2cs.ipw61aa.a("Busy performing other action.");
              break; }
          default: { 
              base.a();
              break; } }}
      j2cs.ipw61aa message = h;
      return message; }}
}
