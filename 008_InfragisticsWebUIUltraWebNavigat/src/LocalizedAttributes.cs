using System;
using System.Resources;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region LocalizedCategoryAttribute

	/// <summary>        
	/// CategroryAttribute type that can be localized.
	/// </summary>        
	[ AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true) ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Creates new LocalizedCategoryAttribute instance.
		/// </summary>
		public LocalizedCategoryAttribute( string category): base( category)
		{
		}
		
		/// <summary>
		/// Overrides category name retrieval from source; redirect it to our system and return value from there. 
		/// </summary>
		protected override string GetLocalizedString( string value)
		{
			// A category with no matching resource falls back to its key, so the key is shown as
			// the category name.
			return SR.GetString( value);            
		}
	}

	#endregion LocalizedCategoryAttribute

	#region LocalizedDescriptionAttribute

	/// <summary>
	/// DescriptionAttribute type that can be localized.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All, AllowMultiple=false, Inherited=true) ]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Makes the lookup run only once. After it runs, base.Description holds the localized text
		/// instead of the key.
		/// </summary>
		bool loaded = false;

		/// <summary>
		/// Creates new LocalizeDescriptionAttribute instance.
		/// </summary>
		public LocalizedDescriptionAttribute( string description) : base( description)
		{            
		}

		/// <summary>
		/// Retrives property descripions value.
		/// </summary>
		public override string Description
		{
			get
			{
				if( !this.loaded)
				{
					// The flag is set before the lookup, so a lookup that yields the key is not
					// retried.
					loaded = true;
					// Before this assignment, base.Description holds the resource key passed to
					// the constructor. For example, "LD_TreeClientSideEvents_P_Drag" becomes the
					// localized text, or stays the key when no resource matches.
					DescriptionValue = SR.GetString( base.Description);
				}
				return base.Description;
			}
		}
	} 

	#endregion LocalizedDescriptionAttribute
}
