// Stand-in for the licensing classes of Infragistics.WebUI.Shared (vendored library, source not present).
// No licence key exists for this copy and none is made: UltraLicenseProvider finds no licence and refuses,
// so LicenseManager.Validate throws a LicenseException for every licensed control (PLAN section 6).
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;

	public enum ProductType
	{
		WebForms,
		Studio
	}

	public abstract class UltraProductInfoBase
	{
		string name;

		protected UltraProductInfoBase(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string name, string key, string code, Guid id, bool licensed, ProductType type, int major, int minor) : base(name)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		string componentName;

		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return componentName; }
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	public class UltraLicense : License
	{
		public override string LicenseKey
		{
			get { return string.Empty; }
		}

		public override void Dispose()
		{
		}
	}

	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// Finds no licence: there is no key for this copy of the library.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, "No licence was found for " + type.Name + ".");
			return null;
		}
	}
}
