using System;

namespace Infragistics.WebUI.CalcEngine
{
    /// <summary>
    /// Indicates whether there is an error in evaluating a formula.
    /// </summary>
    [ Serializable() ]
    public class UltraCalcException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraCalcException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public UltraCalcException( string message ) : base( message )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public UltraCalcException( string message, Exception innerException ) : base( message, innerException )
        {
        }
    }

    /// <summary>
    /// UltraCalcException derived class that represents an error in the formula.
    /// </summary>
    [ Serializable() ]
    public class UltraCalcErrorException : UltraCalcException
    {
        /// <summary>
        /// Remains null for the constructor only if passed null; ToString then throws.
        /// </summary>
        private UltraCalcErrorValue    errValue = null;

         /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorValue"></param>
        public UltraCalcErrorException( UltraCalcErrorValue errorValue) : base()
        {
            this.errValue = errorValue;
        }

        /// <summary>
        /// Specifies UltraCalcErrorValue that descrubes the error.
        /// </summary>
        public UltraCalcErrorValue Value
        {
            get
            {
                return this.errValue;
            }
        }

        /// <summary>
        /// Overridden from base class.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the error's display text instead of the usual exception text with type and
            // stack.
            return this.errValue.ToString();
        }
    }

    /// <summary>
    /// UltraCalcException derived class that represents a type conversion error. 
    /// </summary>
    [ Serializable() ]
    public class UltraCalcValueException : UltraCalcException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraCalcValueException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public UltraCalcValueException( string message ) : base( message )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public UltraCalcValueException( string message, Exception innerException ) : base( message, innerException )
        {
        }
    }

    /// <summary>
    /// UltraCalcException derived class that represents a numeric value error. 
    /// </summary>
    [ Serializable() ]
    public class UltraCalcNumberException : UltraCalcException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraCalcNumberException() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public UltraCalcNumberException( string message ) : base( message )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public UltraCalcNumberException( string message, Exception innerException ) : base( message, innerException )
        {
        }
    }
}
