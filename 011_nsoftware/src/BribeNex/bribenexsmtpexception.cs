using System;
using System.Runtime.Serialization;
using nsoftware.core;


namespace nsoftware.BribeNex {

 /// <summary>
 ///   The exception that is thrown when an error occurs within IP*Works.
 /// </summary>
 /// <remarks>
 ///   This is the exception that should be caught to check for IP*Works errors. Besides a description of the error, the ErrorCode is returned which indicates the type of error. This ErrorCode is the same as the ErrorCode returned in the ErrorEvent and the standard COM interface.
 /// </remarks>
 [Serializable]
 // PLEASE NOTE: THIS CLASS MUST HAVE SERIALIZEABLE //
 public class BribeNexSmtpException : BribeNexException {
   public BribeNexSmtpException() : base() {
   }
   
   public BribeNexSmtpException(string msg)
     : base(msg) {
   }
   
   public BribeNexSmtpException(string msg, Exception e)
     : base(msg, e) {
   }

   /// <summary>
   /// Deserialization requires serialization-formatter permission, the same as GetObjectData.
   /// </summary>
   [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
   protected BribeNexSmtpException(SerializationInfo info, StreamingContext context) : base (info, context) {}

   [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
   public override void GetObjectData(SerializationInfo info, StreamingContext context) {  base.GetObjectData(info, context);  }
   
   /// <summary>
   /// Wraps a core error so callers never see the internal exception type.
   /// </summary>
   internal BribeNexSmtpException(ipw61cs e) : base(e)  { }
 }
}
