using System;
using System.Collections;
using JaltaZo;
using Infragistics.UltraChart.Resources;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls {

	/// <summary>
	/// Summary description for EveryFourthLabel
	/// </summary>
	public class EveryFourthLabel : IRenderLabel 
	{
		int count;

		int itemsPerPass;
		/// <summary>
		/// Constructor that sets the number of items per pass from the caller and resets the count
		/// </summary>
		/// <param name="columnCount"></param>
		public EveryFourthLabel( int columnCount )
		{
			itemsPerPass = columnCount;

			count = 0;
		}

		/// <summary>
		/// Method to evaluate whether or not to return the label label depending on the count number
		/// </summary>
		/// <param name="context">Infragistics objects that contains text for label</param>
		/// <returns>String that represent the label text</returns>
		public string ToString(Hashtable context)
		{
			string sLabel			= string.Empty;

			string sItemLabel	= string.Empty;

			sItemLabel = context["ITEM_LABEL"] as string;

			// The counter restarts at each pass. With columnCount 10, items 0, 4 and 8 of every
			// pass get labels.
			if( this.itemsPerPass == this.count )
			{
				count = 0;
			}

			if( (count % 4) == 0 )   //need to display
			{
				// A missing or non-string ITEM_LABEL gives null here.
				sLabel = sItemLabel;
			}

			count++;

			return sLabel;
		}
	}
}
