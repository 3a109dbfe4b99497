// Stand-in for nsoftware.core.ipw61y (missing): one configuration setting as passed to Config,
// "Name" (a query) or "Name=Value" (a change); "Name[i]" names the setting of the i-th item.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61y
	{
		private readonly string name;
		private readonly string value;
		private readonly int index;

		internal ipw61y(j2cs.ipw61aa setting)
		{
			string text = j2cs.ipw61aa.a(setting);
			if (text == null)
				text = "";
			int eq = text.IndexOf('=');
			if (eq < 0) {
				name = text.Trim();
			} else {
				name = text.Substring(0, eq).Trim();
				value = text.Substring(eq + 1).Trim();
			}
			int bracket = name.IndexOf('[');
			if (bracket > 0 && name.EndsWith("]")) {
				index = Int32.Parse(name.Substring(bracket + 1, name.Length - bracket - 2));
				name = name.Substring(0, bracket);
			}
		}

		// The setting's name.
		internal j2cs.ipw61aa f()
		{
			return j2cs.ipw61aa.a(name);
		}

		// True when the setting names this property (case-insensitive).
		internal bool a(j2cs.ipw61aa property)
		{
			return String.Compare(name, j2cs.ipw61aa.a(property), true) == 0;
		}

		// True for a query (no value given).
		internal bool a()
		{
			return value == null;
		}

		// The value as text.
		internal j2cs.ipw61aa h()
		{
			return j2cs.ipw61aa.a(value == null ? "" : value);
		}

		internal j2cs.ipw61aa b()
		{
			return j2cs.ipw61aa.a(value);
		}

		// The item's index (Name[i]; 0 when none is given).
		internal int e()
		{
			return index;
		}

		// The value as a number.
		internal int d()
		{
			return Int32.Parse(value);
		}

		// The value as a boolean ("true"/"false" or a number).
		internal bool g()
		{
			string v = value == null ? "" : value.Trim().ToLower();
			if (v == "true" || v == "yes" || v == "on")
				return true;
			if (v == "false" || v == "no" || v == "off" || v == "")
				return false;
			return Int32.Parse(v) != 0;
		}
	}
}
