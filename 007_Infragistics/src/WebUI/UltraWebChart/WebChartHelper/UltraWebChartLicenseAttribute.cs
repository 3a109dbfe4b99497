/*
 * Declares a class-only license attribute that hands the component name to
 * UltraLicenseAttributeBase and reports one fixed product entry as the product it is licensed
 * with.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebChart.WebChartHelper
{
	/// <summary>
	/// may not inherit
	/// </summary> 
	[AttributeUsage( AttributeTargets.Class )]
	internal sealed class UltraWebChartLicenseAttribute : UltraLicenseAttributeBase
	{
		internal UltraWebChartLicenseAttribute( string componentName  )
					:base( componentName )
		{
		}

		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				return products;
			}
		}

		/// <summary>
		/// Static, so it is built once and shared by every instance; the getter returns this same
		/// array rather than a copy.
		/// </summary>
		static UltraProductInfoBase[] products = new UltraProductInfoBase[]{new UltraProductInfo("NetAdvantage","Infragistics.NET.Advantage","8412", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, ProductType.Studio, 5, 1)};
		
	}
}
