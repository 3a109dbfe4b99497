/*
 * Builds the licensing attribute's product list once, in the static constructor, and returns it
 * from LicensedWithProducts; the component name passes to the base class.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Resources;
	using System.Drawing.Design;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Attribute that supplies the licensing information of the navigator controls.
	/// </summary>
	[System.AttributeUsageAttribute(System.AttributeTargets.Class)]
	internal sealed class UltraWebNavLicenseAttribute : UltraLicenseAttributeBase
	{
		static UltraWebNavLicenseAttribute()
		{
			// One product entry, shared by every instance of the attribute.
			UltraWebNavLicenseAttribute.products = new UltraProductInfoBase[]
			{
				new UltraProductInfo( "NetAdvantage",
				"Infragistics.NET.Advantage",
				"8412",
				new Guid( "2353EDA0-6995-4113-807F-9EB2D7E31649" ),
				true,
				ProductType.WebForms, 5, 1 )
			};
		}

		internal UltraWebNavLicenseAttribute( string componentName ): base( componentName )
		{
		}

		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				// Hands back the static array itself, not a copy.
				return UltraWebNavLicenseAttribute.products;
			}
		}

		private static UltraProductInfoBase[] products;
	}
}
