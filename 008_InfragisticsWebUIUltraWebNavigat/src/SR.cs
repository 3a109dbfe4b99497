namespace Infragistics.WebUI.UltraWebNavigator 
{
	using System;
	using System.Resources;
	using System.Globalization;

	/// <summary>        
	/// Provides access to resources.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Created once in the constructor and shared through the single loader instance.
		/// </summary>
		private System.Resources.ResourceManager resources = null;
		
		/// <summary>
		/// One loader per application domain. It is created on first use and never replaced.
		/// </summary>
		private static SR loader = null;

		/// <summary>
		/// Private constructor.
		/// </summary>
		private SR() 
		{
			// This must match the base name of the embedded .resources file. If it does not, every
			// lookup misses and callers get the key back.
			string resourceSpaceName = "Infragistics.WebUI.UltraWebNavigator.Strings";
			resources = new System.Resources.ResourceManager( resourceSpaceName, this.GetType().Assembly);
		}

		/// <summary>        
		/// Create new internal loader object.
		/// </summary>
		private static SR GetLoader() 
		{
			// The unlocked check skips the lock after the first creation. The second check inside
			// the lock keeps two threads from each creating a loader.
			if( loader == null) 
			{
				// double-checked initialization
				lock (typeof(SR)) 
				{
					if (loader == null) 
					{
						loader = new SR();
					}                    
				}                
			}            
			return loader;            
		}

		/// <summary>
		/// Retrieves the value of the specified String resource.
		/// </summary>
		/// <returns>Value of the resource localized for the current UI culture.</returns>
		public static String GetString( string name) 
		{
			return GetString( ( CultureInfo)null, name);
		}
        
		/// <summary>
		///  Retrieves the value of the specified String resource; depends from specified UI culture.
		/// </summary>
		public static String GetString(string name, params object[] args) 
		{    
			// Passing a null culture tells ResourceManager to use the current UI culture of the
			// thread.
			return GetString(null, name, args);
		}

		/// <summary>
		/// Retrieves the value of the specified String resource; depends from specified UI culture.
		/// </summary>
		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString( culture, name, null);
		}
        
		/// <summary>
		///  Retrieves the value of the specified String resource.
		/// </summary>
		public static string GetString( CultureInfo culture, string name, params object[] args) 
		{
			SR sys = GetLoader();
			if( sys == null)
			{
				return null;
			}
            
			// Returns null when the key is missing for the culture and for all of its fallback
			// cultures.
			string res = sys.resources.GetString( name, culture);
			// Formatting runs only when arguments are given. A resource with placeholders but more
			// placeholders than arguments makes string.Format throw FormatException.
			if( res != null && args != null && args.Length > 0) 
			{
				res = string.Format( res, args);
			}   

			// fall back to the resource name
			if( res == null)
			{
				// A missing resource yields the key itself, so callers never get null once a
				// loader exists.
				res = name;
			}
			return res;
		}

	}
}
