/*
 * Design-time editor behind the Ipmonitor About property. When invoked, it asks the core for
 * license text, falls back to a status-based message on failure, and shows the result in the
 * ipw61dj dialog. GetEditStyle makes the property grid offer this editor only when a component
 * instance is being edited.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using nsoftware.core;

namespace nsoftware.BribeNex
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class AboutIpmonitorTypeEditor : UITypeEditor
	{
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			int provStatus = 0;
			String licenseData = null;
			try
			{
				// provStatus and licenseData are passed by reference. Any exception is swallowed,
				// so a nonzero provStatus is the only failure signal checked next.
				licenseData = ipw61e5.a(60, null, ref provStatus, ref licenseData, false);
			}
			catch (System.Exception e)
			{
			}
			// When the status is nonzero, the text shown is replaced by the one-argument lookup on
			// that status.
			if (provStatus != 0)
			{
				licenseData = ipw61e5.a(provStatus);
			}
			(new ipw61dj(licenseData)).ShowDialog();
			// Always returns an empty string, which matches the About getter, so using the editor
			// never changes the property value.
			return "";
		}
	
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a context or an instance, the base style applies, which for UITypeEditor is
			// None.
			if ((context != null) && (context.Instance != null))
			{
				return UITypeEditorEditStyle.Modal;
			}
			else
			{
				return base.GetEditStyle(context);
			}
		}
	}
}
