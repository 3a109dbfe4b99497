using System;
using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.UI;
using System.Reflection;
using nsoftware.core;
using System.Web;
using System.Runtime.CompilerServices;
using j2cs = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
	/// <summary>Thrown by BribeNex in case of an error.</summary>
	[Serializable]
	public class BribeNexXmlpException : BribeNexException {

		public BribeNexXmlpException() { }
        
		public BribeNexXmlpException(String msg) : base(msg) { }

		public BribeNexXmlpException(String msg, Exception e) : base(msg, e) { }

		protected BribeNexXmlpException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}

		internal BribeNexXmlpException(global::nsoftware.core.ipw61cs e) : base(e) { }
	}

  
	//*************************************************************************
	// WebuploadExtraValues
	//*************************************************************************
	class WebuploadExtraValues : System.ComponentModel.LicenseProvider {
		/// <summary>
		/// Resolves the license for the Webupload type. It mirrors the Whois provider but uses
		/// setting id 51 in every lookup.
		/// </summary>
		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			// Asserts UnmanagedCode so the license lookups can run when partially trusted callers
			// are on the stack.
			SecurityPermission lp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			lp.Assert();
			int license_Error = 0;
			string rKey = null;
			global::nsoftware.core.ipw61et runtimeLicense = null;
			if ((context != null) && (context.UsageMode == LicenseUsageMode.Runtime)) { // check for normal runtime license
				rKey = context.GetSavedLicenseKey(type, null);
				// A null entry assembly means the process was not started by a managed executable,
				// as when hosted by ASP.NET. Only then is the stored setting read in place of a
				// saved key.
				if ((rKey == null) && (Assembly.GetEntryAssembly() == null))
					rKey = ipw61e5.a(51, type, ref license_Error);
				if (rKey != null)
					runtimeLicense = new global::nsoftware.core.ipw61et(global::nsoftware.core.ipw61em.c(j2cs.a(rKey + '\0')));
				// This is called even when no key was found, so the UI configuration is always
				// refreshed on the runtime path.
				ipw61e5.a(51, type, runtimeLicense);
				if (runtimeLicense != null) return runtimeLicense;
			}
			// runtimeLicense is always null here. This block also runs for a design-time or null
			// context.
			if (runtimeLicense == null) { // first time check at runtime level license
				string rtKey = null;
				try {
					rtKey = ipw61e5.a(51, type, ref license_Error);
				}
				catch (Exception) { }
				// This dereferences context, which the earlier branch allowed to be null.
				if (rtKey != null)
					context.SetSavedLicenseKey(type, rtKey);
			}
			// A key-less license is returned so that Validate never fails for lack of a key.
			return new global::nsoftware.core.ipw61et(null);
		}
	}

	#region XmlpFramework

	/// <summary>Reports character data.</summary>
	public class XmlpCharactersEventArgs: EventArgs {
		internal byte[] _TextB;

		/// <summary>Character data in byte format.</summary>
		public byte[] TextB {
			get { return _TextB; }
		}
		/// <summary>Character data in string format.</summary>
		public string Text {
			// The text is decoded from TextB on every read and is not cached, so repeated reads
			// produce new strings.
			get { return global::nsoftware.core.j2cs.ipw61i.a(TextB); }
		}
	}

	/// <summary>Reports a comment in the xml or sgml document.</summary>
	public class XmlpCommentEventArgs : EventArgs {
		internal string _Text;

		/// <summary>The document comment.</summary>
		public string Text {
			get { return _Text; }
		}
	}

	/// <summary>Reports the end of an element's scope.</summary>
	public class XmlpEndElementEventArgs: EventArgs {
		internal string _Namespace;
		internal string _Element;
		internal string _QName;
		internal bool _IsEmpty;

		/// <summary>The namespace of the element.</summary>
		public string Namespace {
			get { return _Namespace; }
		}
		/// <summary>The name of the element.</summary>
		public string Element {
			get { return _Element; }
		}
		/// <summary>The QName of the element.</summary>
		public string QName {
			get { return _QName; }
		}
		/// <summary>Reports whether or not this is an empty element.</summary>
		public bool IsEmpty {
			get { return _IsEmpty; }
		}
	}

	///<summary>Reports the end of a namespace prefix mapping.</summary>
	public class XmlpEndPrefixMappingEventArgs : EventArgs {
		internal string _Prefix;

		/// <summary>The end namespace prefix for a prefix-maping element.</summary>
		public string Prefix {
			get { return _Prefix; }
		}
	}

    ///<summary>Information about errors during data delivery.</summary>
    public class XmlpErrorEventArgs : EventArgs {
        internal int _ErrorCode;
        internal string _Description;
  
        /// <summary>Error code.</summary>
        public int ErrorCode {
            get { return _ErrorCode; }
        }
  
         /// <summary>Error description.</summary>
        public string Description {
            get { return _Description; }
        }
    }

	/// <summary>
	/// Raised for a general entity the parser needs a value for. Value is the only settable member,
	/// so a handler supplies the replacement by assigning it.
	/// </summary>
	public class XmlpEvalEntityEventArgs : EventArgs {
		internal string _Entity;
		internal string _Value;
		
		///<summary>The general entity that should be evaluated.</summary>
		public string Entity {
			get { return _Entity; }
		}
		///<summary>The replacement value for the Entity.</summary>
		public string Value {
			get { return _Value; }
			// A value a handler assigns here is what the parser reads back after the event. If it
			// is left unset, the value stays as the parser initialized it.
			set {
				_Value = value;
			}
		}
	}

	/// <summary>Reports ignorable whitespace.</summary>
	public class XmlpIgnorableWhitespaceEventArgs : EventArgs {
		internal string _Text;

		/// <summary>The ignorable whitespace.</summary>
		public string Text {
            get { return _Text; }
		}
	}

	/// <summary>Reports a META tag.</summary>
	public class XmlpMetaEventArgs: EventArgs {
		internal string _Text;

		/// <summary>The META tag in text format.</summary>
		public string Text {
			get { return _Text; }
		}
	}

	/// <summary>Reports a processing instruction (PI).</summary>
	public class XmlpPIEventArgs : EventArgs {
		internal string _Text;

		/// <summary>A processing instruction.</summary>
		public string Text {
			get { return _Text; }
		}
	}

	///<summary>Reports the beginning of a special section (CDATA).</summary>
	public class XmlpSpecialSectionEventArgs: EventArgs {
		internal string _SectionId;
		internal string _Text;

		/// <summary>The ID of the special section.</summary>
		public string SectionId {
			get { return _SectionId; }
		}
		
		/// <summary>The text of the special section.</summary>
		public string Text {
			get { return _Text; }
		}
	}

	///<summary>Reports the start of an element's scope.</summary>
	public class XmlpStartElementEventArgs: EventArgs {
		internal string _Namespace;
		internal string _Element;
		internal string _QName;
		internal bool _IsEmpty;

		/// <summary>The namespace of the element.</summary>
		public string Namespace {
			get { return _Namespace; }
		}
		/// <summary>The name of the element.</summary>
		public string Element {
			get { return _Element; }
		}
		/// <summary>The QName of the element.</summary>
		public string QName {
			get { return _QName; }
		}
		/// <summary>Reports whether or not this is an empty element.</summary>
		public bool IsEmpty {
			get { return _IsEmpty; }
		}
	}

	///<summary>Reports the start of a namespace prefix mapping.</summary>
	public class XmlpStartPrefixMappingEventArgs : EventArgs {
		internal string _Prefix;
		internal string _URI;

		/// <summary>The namespace prefix for a prefix-maping element.</summary>
		public string Prefix {
			get { return _Prefix; }
		}

		/// <summary>The namespace URI for a prefix-maping element.</summary>
		public string URI {
			get { return _URI; }
		}
	}

	#endregion

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutWebuploadTypeEditor : System.Drawing.Design.UITypeEditor {
		/// <summary>
		/// Shows the about dialog for setting id 51, with either the key or the error text for the
		/// reported error code. It always returns "".
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			int license_Error = 0;
			string license_Key = null;
			try {
				// A lookup that throws leaves license_Error at 0, so the dialog shows whatever
				// license_Key holds.
				license_Key = ipw61e5.a(51, null, ref license_Error, ref license_Key, false);
			}
			catch (Exception) { }
			if (license_Error != 0) license_Key = ipw61e5.a(license_Error);
			(new ipw61dj(license_Key)).ShowDialog();
			return "";
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// The modal button appears only when a real component instance is selected.
			if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
