/*
 * Defines POP error codes and gives each a fixed message text, used only when the exception was
 * created without a message.
 */
namespace nsoftware.core {
   internal class PopException : ipw61cs {
      public const int ProtocolError = 171;
      public const int CommunicationError = 172;
      public const int InvalidMailServer = 173;
      public const int Busy = 174;
      public const int ApopTimestampNotFound = 10000;
      
      /// <summary>
      /// Passes a null message, so a() later supplies the text that matches the code.
      /// </summary>
      internal PopException(int code) : base(code, (nsoftware.core.j2cs.ipw61aa)(null)) {
      }
      
      internal PopException(int code, nsoftware.core.j2cs.ipw61aa message) : base(code, message) {
      }
      
      public override nsoftware.core.j2cs.ipw61aa a() {
         // Text is filled in only while h is null, so a message given to the constructor is
         // returned unchanged; for example, code 173 with no message yields the MailServer text.
         if (h == null) {
            switch (g) {
               case ProtocolError:
                  h = nsoftware.core.j2cs.ipw61aa.a("POP protocol error.");
                  break;
               case CommunicationError:
                  h = nsoftware.core.j2cs.ipw61aa.a("Error communicating with server.");
                  break;
               case InvalidMailServer:
                  h = nsoftware.core.j2cs.ipw61aa.a("Please specify a valid MailServer");
                  break;
               case Busy:
                  h = nsoftware.core.j2cs.ipw61aa.a("Busy performing current action.");
                  break;
               case ApopTimestampNotFound:
                  h = nsoftware.core.j2cs.ipw61aa.a("APOP timestamp not found.");
                  break;
               default:
                  // Codes not listed here are handed to base.a(); its return value is not used,
                  // and h is returned below.
                  base.a();
                  break;
            }
         }
         nsoftware.core.j2cs.ipw61aa result = h;
         return result;
      }
   }
}
