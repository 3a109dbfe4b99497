// Stand-ins for the library's missing licence helpers: ipw61e5 (key look-up and about-box
// text), ipw61et (the licence object), ipw61a8 (the licence context used during web requests),
// jgetpackagelist and ipw61dj (the about box). No key is made or found: every look-up returns
// none, a key given to a constructor is refused, and what the components' own code does with that
// is unchanged.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal sealed class ipw61e5
	{
		// Error code of a look-up that found no key.
		internal const int NoKey = 1;

		// Checks a key given to a component's constructor: no key is valid, so it is refused.
		internal static void a(int product, Type type, string key)
		{
			throw new LicenseException(type, null, "The licence key given to " + type.Name + " is not valid.");
		}

		// Looks up the stored key of a product: there is none.
		internal static string a(int product, Type type, ref int error)
		{
			error = NoKey;
			return null;
		}

		// Records the licence a provider built: nothing to record.
		internal static void a(int product, Type type, ipw61et licence)
		{
		}

		// The about-box text: no key, so only the error code is set.
		internal static string a(int product, Type type, ref int error, ref string text, bool unused)
		{
			error = NoKey;
			return text;
		}

		// The text of an error code.
		internal static string a(int error)
		{
			return error == NoKey ? "No licence key is installed." : "Licence error " + error + ".";
		}
	}

	// A licence object; built with no key data.
	internal class ipw61et : License
	{
		private readonly byte[] key;

		internal ipw61et(byte[] key)
		{
			this.key = key;
		}

		public override string LicenseKey
		{
			get { return key == null ? "" : nsoftware.core.j2cs.ipw61i.a(key); }
		}

		public override void Dispose()
		{
		}
	}

	// The licence context swapped in while a component validates inside a web request; it has
	// no saved keys.
	internal class ipw61a8 : LicenseContext
	{
	}

	internal sealed class jgetpackagelist
	{
		// Key data of a saved key: no key data is produced.
		internal static byte[] GetList(j2cs.ipw61aa key)
		{
			return null;
		}
	}

	// The about box: shows its text in a dialog.
	internal class ipw61dj : Form
	{
		internal ipw61dj(string text)
		{
			Label label = new Label();
			label.Text = text == null ? "" : text;
			label.Dock = DockStyle.Fill;
			Controls.Add(label);
			Text = "About";
		}
	}
}
