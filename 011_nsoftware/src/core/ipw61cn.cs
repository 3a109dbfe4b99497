/*
 * Builds error messages lazily for this exception type. When no message was supplied, a() chooses
 * one from a switch on the code and stores it in base.h. Codes it does not list go to the base
 * class.
 */
namespace nsoftware.core
{
  internal class ipw61cn : ipw61cs
  {
    internal const int ErrorBase = 8000;
    public const int PacketTooLarge = 122;
    public const int WrongResponse = 123;
    public const int ServerError = 124;
    public const int InvalidResponse = 125;
    public const int NoLocalFile = 126;
    public const int CannotOpenLocalFile = 127;
    public const int CannotWriteLocalFile = 128;
    public const int CannotReadLocalFile = 129;
    public const int Busy = 130;
    /// <summary>
    /// This is ErrorBase plus CannotOpenLocalFile (8000 + 127). a() maps it back to 127.
    /// </summary>
    internal const int CannotOpenLocalFileExtended = 8127;

    internal ipw61cn(int code)
      : this(code, null)
    {
    }

    /// <summary>
    /// If message is null, a() fills it in on its first call.
    /// </summary>
    internal ipw61cn(int code, j2cs.ipw61aa message)
      : base(code, message)
    {
    }

    public override j2cs.ipw61aa a()
    {
      // The switch runs only while base.h is null, so a supplied or already built message is kept.
      if (base.h == null) {
        switch (base.g) {
          case PacketTooLarge:
            base.h = j2cs.ipw61aa.a("Packet too large.");
            break;
          case WrongResponse:
            base.h = j2cs.ipw61aa.a("Wrong response from server.");
            break;
          case ServerError:
            base.h = j2cs.ipw61aa.a("Server error.");
            break;
          case InvalidResponse:
            base.h = j2cs.ipw61aa.a("Invalid server response.");
            break;
          case CannotOpenLocalFileExtended:
            base.h = j2cs.ipw61aa.a("Cannot open local file.");
            // Rewrites the stored code from 8127 to 127, so callers see the plain code with this
            // message.
            base.g = CannotOpenLocalFile;
            break;
          case CannotWriteLocalFile:
            base.h = j2cs.ipw61aa.a("Cannot write to local file.");
            break;
          case CannotReadLocalFile:
            base.h = j2cs.ipw61aa.a("Cannot read from local file.");
            break;
          case NoLocalFile:
            base.h = j2cs.ipw61aa.a("A valid local file must be provided for put operations.");
            break;
          case Busy:
            base.h = j2cs.ipw61aa.a("Busy performing current action.");
            break;
          // Plain 127 and unlisted codes call the base a(). base.h is then returned whatever that
          // call left in it.
          case CannotOpenLocalFile:
          default:
            base.a();
            break;
        }
      }
      return base.h;
    }
  }
}
