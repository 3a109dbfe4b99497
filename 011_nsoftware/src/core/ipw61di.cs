using nsoftware.core.j2cs;
namespace nsoftware.core {
  /// <summary>
  /// The exception that is thrown when the component encounters an XML error.
  /// </summary>
  internal class ipw61di:ipw61cs {
    // Constants
    internal const int azc = 10000;
    /// This exception is shown when an end tag does not match open element.
    public const int b = 201;
    /// This exception is shown when the component encounters an element with a namespace prefix that cannot be matched in the parent scope.
    public const int c = 202;
    /// This exception is shown when the component encounters an attribute with a namespace prefix that cannot be matched in the parent scope.
    public const int d = 203;
    /// This exception is invalid XML
    public const int e = 204;
    /// This exception is invalid end state
    public const int f = 205;
    /// This exception is unbalanced document.
    public const int g = 206;
    /// This exception is invalid XPath.
    public const int h = 207;
    /// This exception is no such child.
    public const int i = 208;
    /// This exception is top element does not match start of path.
    public const int j = 209;
    /// This exception is DOM tree unavailable.
    public const int k = 210;
    /// <summary>
    /// Internal code for an unbalanced close tag; a() reports it as b.
    /// </summary>
    internal const int l = 10201;
    internal ipw61di(int code, nsoftware.core.j2cs.ipw61aa message):base(code, message) {
    }
    /// <summary>
    /// With no message, the text is derived from the code on the first call to a().
    /// </summary>
    internal ipw61di(int code):this(code, null) {
    }
    // 
    // Builds the message for the error code
    // 
    public override nsoftware.core.j2cs.ipw61aa a() {
      // The message is built only once: text passed to the constructor is kept as it is, and then
      // the code is never remapped, even 10201.
      if (base.h == null) {
        switch (base.g) {
          // Unbalanced close tag
          case l:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Unbalanced element tag.");
            // The internal code is swapped for the public code 201 only after its message is
            // stored, so callers see 201 and a later call returns the stored text.
            base.g = b;
            break;
          // Can't find namespace for prefix on element
          case 202:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Unknown element prefix (can't find namespace).");
            break;
          // Can't find namespace for prefix on attribute
          case 203:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Unknown attribute prefix (can't find namespace).");
            break;
          // A general XML error occurred
          case 204:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Invalid XML markup.");
            break;
          // Invalid end state, didn't find closing root element
          case 205:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Invalid end state for parser..");
            break;
          // Document contains unbalanced elements
          case 206:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Document contains unbalanced elements.");
            break;
          // Invalid XPath
          case 207:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Invalid XPath.");
            break;
          // No such child
          case 208:
            base.h = nsoftware.core.j2cs.ipw61aa.a("No such child.");
            break;
          // Top element does not match start of path
          case 209:
            base.h = nsoftware.core.j2cs.ipw61aa.a("Top element does not match start of path.");
            break;
          // DOM tree unavailable
          case 210:
            base.h = nsoftware.core.j2cs.ipw61aa.a("DOM tree unavailable (set BuildDOM to true and reparse).");
            break;
          default:
            // Codes not listed here, 201 included, are left to the base class.
            base.a();
            break;
        }
      }
      return base.h;
    }
  }
}
