namespace Infragistics.WebUI.CalcEngine
{
	using System;

	/// <summary>
	/// Structure UltraCalcFormulaStates
	/// </summary>
	[ Serializable() ]
    public struct  UltraCalcFormulaStates
	{
		/// <summary>
		/// Bit 0x01 holds RecalcVisible and bit 0x02 RecalcDeferred; other bits are untouched by
		/// the setters and cleared only by Reset.
		/// </summary>
		private int formulaStates;

		/// <summary>
		/// RecalcVisible property (for internal use only)
		/// </summary>
		public bool RecalcVisible
		{
			get
			{
				return ! ( 0 == ( this.formulaStates & 0x01 ) );
			}
			set
			{
				// Setting one flag leaves the other bit as it was, e.g. 0x02 becomes 0x03.
				if ( value )
					this.formulaStates |= 0x01;
				else
					this.formulaStates &= ~0x01;
			}
		}

		/// <summary>
		/// RecalcDeferred property (for internal use only)
		/// </summary>
		public bool RecalcDeferred
		{
			get
			{
				return ! ( 0 == ( this.formulaStates & 0x02) );
			}
			set
			{
				if ( value )
					this.formulaStates |= 0x02;
				else
					this.formulaStates &= ~0x02;
			}
		}

		/// <summary>
		/// Reset method (for internal use only)
		/// </summary>
		public void Reset()
		{
			this.formulaStates = 0;
		}
	}
}
