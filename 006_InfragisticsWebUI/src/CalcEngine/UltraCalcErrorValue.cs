using System;

namespace Infragistics.WebUI.CalcEngine
{
    /// <summary>
    /// UltraCalc version of error class that describes erros that occur during evaluation.
    /// </summary>
    [ Serializable() ]
    public class UltraCalcErrorValue
    {
        #region Member Variables

        UltraCalcErrorCode    errorCode      = UltraCalcErrorCode.Unknown;
        string                errorMessage   = null;
        object                errorValue     = null;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="code">Error code.</param>
        public UltraCalcErrorValue( UltraCalcErrorCode code )
        {
            // Each code maps to its own resource key; codes outside the enum fall to the Unknown
            // message.
            string          messageName;

            switch ( code )
            {
                case UltraCalcErrorCode.Div:
                    messageName = "Error_UCErrorCode_Div";
                    break;
                case UltraCalcErrorCode.NA:
                    messageName = "Error_UCErrorCode_NA";
                    break;
                case UltraCalcErrorCode.Num:
                    messageName = "Error_UCErrorCode_Num";
                    break;
                case UltraCalcErrorCode.Reference:
                    messageName = "Error_UCErrorCode_Reference";
                    break;
                case UltraCalcErrorCode.Value:
                    messageName = "Error_UCErrorCode_Value";
                    break;
                default:
                    messageName = "Error_UCErrorCode_Unknown";
                    break;
            }
            // The message comes from resources, so a missing key yields the "Can't find resource"
            // text rather than null.
            this.errorMessage = UCSR.GetString( messageName );
            this.errorCode = code;
         }

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="code">Error code.</param>
        /// <param name="message">Error message.</param>
        public UltraCalcErrorValue( UltraCalcErrorCode code, string message )
        {
            // The given message is used as is, with no resource lookup, and may be null.
            this.errorCode = code;
            this.errorMessage = message;
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="code">Error code.</param>
        /// <param name="message">Error message.</param>
        /// <param name="errorValue">Error value.</param>
        public UltraCalcErrorValue( UltraCalcErrorCode code, string message, object errorValue )
        {
            this.errorCode = code;
            this.errorMessage = message;
            this.errorValue = errorValue;
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// Specifies the code.
        /// </summary>
        public UltraCalcErrorCode Code
        {
            get
            {
                return this.errorCode;
            }
        }

        /// <summary>
        /// Specifies the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.errorMessage;
            }
        }

        /// <summary>
        /// Specifies the erroneous value.
        /// </summary>
        public object ErrorValue
        {
            get
            {
                return this.errorValue;
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Implementing ToString methods. It basically returns the error message.
        /// </summary>
        /// <returns>Error message.</returns>
        public override string ToString( )
        {
            // Uses the Value_ keys, the short displayed form, unlike the Error_ keys used for
            // Message.
            string          messageName;

            switch ( this.errorCode )
            {
                case UltraCalcErrorCode.Div:
                    messageName = "Value_UCErrorCode_Div";
                    break;
                case UltraCalcErrorCode.NA:
                    messageName = "Value_UCErrorCode_NA";
                    break;
                case UltraCalcErrorCode.Num:
                    messageName = "Value_UCErrorCode_Num";
                    break;
                case UltraCalcErrorCode.Reference:
                    messageName = "Value_UCErrorCode_Reference";
                    break;
                case UltraCalcErrorCode.Value:
                    messageName = "Value_UCErrorCode_Value";
                    break;
                default:
                    messageName = "Value_UCErrorCode_Unknown";
                    break;
            }
            return UCSR.GetString( messageName );
        }

        /// <summary>
        /// RaiseException method. If this error value wraps real exception then throws
        /// the that exception. Otherwise throws UltraCalcErrorException.
        /// </summary>
        public void RaiseException()
        {
            // A wrapped engine exception is rethrown as the original object so callers see its own
            // type; any other value, including a non-engine exception, is wrapped in
            // UltraCalcErrorException.
            if ( this.errorValue is UltraCalcException )
                throw (UltraCalcException)this.errorValue;

            throw new UltraCalcErrorException( this );            
        }


        #endregion // Methods
    }
}
