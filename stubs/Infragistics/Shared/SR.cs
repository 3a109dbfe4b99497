// Stand-in for the string resources and the localized attributes of Infragistics.WebUI.Shared (vendored
// library, source not present). Written from the callers in 006: no resources ship with this copy, so every
// lookup finds nothing and gives an empty string, as UCSR expects of a missing resource.
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Resources;

	internal sealed class SR
	{
		static ResourceManager resources = new ResourceManager("Infragistics.WebUI.Shared.Strings", typeof(SR).Assembly);

		private SR()
		{
		}

		public static string GetString(string name)
		{
			return GetString((CultureInfo)null, name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			string res = null;
			try
			{
				res = resources.GetString(name, culture);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (res == null)
				return string.Empty;
			if (args != null && args.Length > 0)
				res = string.Format(res, args);
			return res;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			string s = SR.GetString(value);
			return s.Length > 0 ? s : value;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}
	}
}
