using System;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.WebUI.UltraWebChart{
    internal sealed class SR
    {
        # region Class Fields (2)


        private static SR loader = null;

        private System.Resources.ResourceManager resources = null;


        # endregion Class Fields


        # region Constructors and Destructors (1)

        private SR()
        {
			string baseName = AssemblyRef.BaseResourceName;
			resources = new System.Resources.ResourceManager(baseName, this.GetType().Assembly);
        }


        # endregion Constructors and Destructors


        # region Static Methods (5)


        /// <summary>
        /// Double-checked locking on the SR type object, so only one ResourceManager is created
        /// across threads.
        /// </summary>
        private static SR GetLoader()
        {
            if (SR.loader == null)
            {
                System.Type type = typeof(SR);
                System.Threading.Monitor.Enter(type);
                try
                {
                    // Checked again inside the lock because another thread may have created the
                    // loader while this one waited.
                    if (SR.loader == null)
                    {
                        SR.loader = new SR();
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(type);
                }
            }
            return SR.loader;
        }

        public static string GetString(string name)
        {
            return SR.GetString(null, name);
        }

        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name)
        {
            return GetString(culture, name, null);
        }

        /// <summary>
        /// A null culture makes the ResourceManager use the current UI culture.
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            SR getter = SR.GetLoader();
            if (getter == null)
            {
                return null;
            }
            // A missing resource name gives null. Formatting is skipped when no arguments are
            // passed, so braces in the text are only interpreted when there are arguments.
            string argh = getter.resources.GetString(name, culture);
            if (args != null && args.Length > 0)
            {
                argh = string.Format(argh, args);
            }
            return argh;
        }


        # endregion Static Methods
    } // end of class  SR

    /// <summary>
    /// Define the localized Category attribute. Use this instead of the regular category attribute to reduce
    /// the amount of code required to read the attribute from the local strings.
    /// </summary>
    [ AttributeUsage( AttributeTargets.All, AllowMultiple=false, Inherited=true ) ]
    sealed internal class LocalizedCategoryAttribute : CategoryAttribute 
    {
        public LocalizedCategoryAttribute( string category ) : base( category )
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }

    /// <summary>
    /// Define the localized Description attribute. Use this instead of the regular description attribute to reduce
    /// the amount of code required to read the attribute from the local strings.
    /// </summary>
    [AttributeUsage( AttributeTargets.All, AllowMultiple=false, Inherited=true )]
    sealed internal class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool loaded;

        public LocalizedDescriptionAttribute(string description)
            : base(description)
        {
            this.loaded = false;
        }

        /// <summary>
        /// The resource key passed to the constructor is replaced by its localized text on the
        /// first read. After that the cached text is returned.
        /// </summary>
        public override string Description
        {
            get
            {
                if (!this.loaded)
                {
                    // Note that DescriptionValue is where the value is store originally set by the constructor
                    this.loaded = true;
                    // DescriptionValue still holds the resource key at this point, so
                    // base.Description returns the key that is looked up.
                    this.DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
