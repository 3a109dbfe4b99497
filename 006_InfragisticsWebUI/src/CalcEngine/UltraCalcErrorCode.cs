using System;

namespace Infragistics.WebUI.CalcEngine
{
    #region UltraCalcErrorCode

    /// <summary>
    /// Possible error codes for the UltraCalc.
    /// </summary>
    [ Serializable() ]
    public enum UltraCalcErrorCode
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Represents #DIV/0!
        /// </summary>
        Div,
        /// <summary>
        /// Represents #N/A
        /// </summary>
        NA,
        /// <summary>
        /// Represents #NUM!
        /// </summary>
        Num,
        /// <summary>
        /// Represents #REF!
        /// </summary>
        Reference,
        /// <summary>
        /// Represents #VALUE!
        /// </summary>
        Value
    }
    #endregion // UltraCalcErrorCode
}
