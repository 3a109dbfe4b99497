using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// Thrown when an MibeNodav component encounters an error.
    /// </summary>
    [Serializable()]
    public class MibeNodavException : BribeNexException
    {
        /// <summary>
        /// The constructors mirror BribeNexException, and the protected one supports
        /// deserialisation.
        /// </summary>
        public MibeNodavException() : base() { }
        public MibeNodavException(string msg) : base(msg) { }
        public MibeNodavException(string msg,Exception e) : base(msg,e) { }
        protected MibeNodavException(SerializationInfo info, StreamingContext context) : base(info,context) { }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info,context);
        }

        /// <summary>
        /// Wraps an internal core exception; it is internal so only the library can create it.
        /// </summary>
        internal MibeNodavException(nsoftware.core.ipw61cs e) : base( e ) {}
    }
}
