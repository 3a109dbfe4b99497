// Stand-in for the client helpers of Infragistics.WebUI.Shared (vendored library, source not present):
// client script registration, image directory resolution, the client machine description and the base of
// the HTML renderers. Written from the calls in 006 and 008. The library's script files do not ship, so a
// script include is registered only when its file is present in the web application.
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public interface IProvideImageDirectoryResolution
	{
		string ImageDirectory { get; }
		string ImageDirectoryResolved { get; }
		string ResolveImageUrl(string url);
	}

	/// <summary>
	/// What the requesting browser is.
	/// </summary>
	public class ClientMachine
	{
		string browser = string.Empty;
		int majorVersion;

		public ClientMachine()
		{
		}

		public string Browser
		{
			get { return browser; }
		}

		public int MajorVersion
		{
			get { return majorVersion; }
		}

		public void FillValues(Control control)
		{
			Page page = control == null ? null : control.Page;
			if (page == null || page.Request == null || page.Request.Browser == null)
				return;
			browser = page.Request.Browser.Browser;
			majorVersion = page.Request.Browser.MajorVersion;
		}
	}

	/// <summary>
	/// Base of the renderers: writes text to o (or wherever a derived class sends it) with indentation.
	/// </summary>
	public abstract class RendererBase
	{
		protected TextWriter o;
		protected string newLine = "\r\n";
		protected string inchar = "\t";
		int level;

		protected virtual void indent()
		{
			level++;
		}

		protected virtual void outdent()
		{
			level--;
		}

		protected virtual void wi()
		{
			for (int i = 0; i < level; i++)
				o.Write(inchar);
		}

		protected virtual void iw(string t)
		{
			wi();
			o.Write(t);
		}

		protected virtual void w(string t)
		{
			o.Write(t);
		}

		protected virtual void wl(string t)
		{
			o.Write(t);
			o.Write(newLine);
		}

		protected virtual void wl()
		{
			o.Write(newLine);
		}

		protected string borderStyleToString(BorderStyle style)
		{
			return style == BorderStyle.NotSet ? string.Empty : style.ToString().ToLower();
		}
	}
}

namespace Infragistics.Shared
{
	using System.Web.UI;

	/// <summary>
	/// The client machine of a control's request.
	/// </summary>
	public class ClientMachine : Infragistics.WebUI.Shared.ClientMachine
	{
		public ClientMachine(Control control)
		{
			FillValues(control);
		}
	}
}

namespace Infragistics.WebUI.Shared.Util
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.UI;

	public sealed class ClientScript
	{
		private ClientScript()
		{
		}

		/// <summary>
		/// Resolves an application-relative ("~/") path against the control; other paths stay.
		/// </summary>
		public static string ResolveImageDirectory(string path, Control control)
		{
			if (path == null || path.Length == 0 || control == null)
				return path;
			if (path[0] == '~')
				return control.ResolveUrl(path);
			return path;
		}

		public static void RegisterCommonScriptResource(Page page, string path)
		{
			register(page, path, page, "IGCommonScript");
		}

		/// <summary>
		/// Registers the script file: the one named, else the default path.
		/// </summary>
		public static void ResolveAndRegisterClientScriptInclude(string defaultPath, string resourcePath, string fileName, string scriptFile, Control control, string key)
		{
			string path = (fileName != null && fileName.Length > 0) ? fileName : defaultPath;
			if (control.Page != null)
				register(control.Page, path, control, key);
		}

		static void register(Page page, string path, Control control, string key)
		{
			if (page == null || path == null || path.Length == 0 || page.ClientScript.IsClientScriptIncludeRegistered(key))
				return;
			string url = ResolveImageDirectory(path, control);
			string file = null;
			try
			{
				file = page.Server.MapPath(url);
			}
			catch (HttpException)
			{
			}
			if (file != null && File.Exists(file))
				page.ClientScript.RegisterClientScriptInclude(key, url);
		}
	}
}
