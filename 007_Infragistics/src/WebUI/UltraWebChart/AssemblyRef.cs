/*
 * Keeps the resource base name and two fully qualified design-time assembly names as constants
 * that other code can read from one place.
 */
using System;

namespace Infragistics.WebUI.UltraWebChart
{
	internal class AssemblyRef
	{
		#region const


		/// <summary>
		/// The SR constructor passes this base name, with this assembly, to a ResourceManager, so
		/// it must match the embedded string resource's name.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebChart.Strings";
		public const string CommonDesignDll = "Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string ChartDesignDll = "Infragistics.UltraChart.v5.1.Design, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion const
	}
}
