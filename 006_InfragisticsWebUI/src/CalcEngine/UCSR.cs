/*
 * Looks up localized text through Shared.SR, one overload per combination of culture and format
 * arguments. An empty lookup result is replaced by a readable placeholder naming the missing key,
 * so callers such as the error-value constructors get displayable text instead of an empty string.
 */
namespace Infragistics.WebUI.CalcEngine
{
	using System.Resources;
	using System.Globalization;

	internal sealed class UCSR 
    {

        /// <summary>
        /// The private constructor keeps this static-only helper from being instantiated.
        /// </summary>
        private UCSR() 
        {
        }

        public static string GetString(string name) 
        {
			string ret = Shared.SR.GetString( name );
			if ( ret.Length == 0 )
				return "Can't find resource " + name;
			
			return ret;
        }

        public static string GetString(string name, params object[] args) 
        {
			// Format arguments go to Shared.SR; if the result is empty, they are dropped and only
			// the key is reported.
			string ret = Shared.SR.GetString( name, args );
			if ( ret.Length == 0 )
				return "Can't find resource " + name;
			
			return ret;
        }
        
        public static string GetString(System.Globalization.CultureInfo culture, string name)
        {
			string ret = Shared.SR.GetString( culture, name );
			if ( ret.Length == 0 )
			{
				// A null culture gets the plain placeholder because there is no EnglishName to
				// read; otherwise the culture's English name is appended.
				if ( null == culture )
					return "Can't find resource " + name;

				return "Can't find resource " + name + " for culture " + culture.EnglishName;
			}
			
			return ret;
        }

        public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
        {
			string ret = Shared.SR.GetString( culture, name, args );
			if ( ret.Length == 0 )
			{
				if ( null == culture )
					return "Can't find resource " + name;

				return "Can't find resource " + name + " for culture " + culture.EnglishName;
			}
			
			return ret;
        }
    }

}
