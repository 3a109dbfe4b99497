using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;

using Renridor.ServiceDesk.SimpleWebInterface.Styles;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls
{
	public class ReportsLeftMenu : ControlBase
	{
		protected TabStrip ReportsLeftMenuTabStrip;

		/// <summary>
		/// The style is applied on every load, so any tab settings made before Load are
		/// overwritten.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Set style
			TabStripStyle.SetTabStripStyle(ReportsLeftMenuTabStrip);
		}

		/// <summary>
		/// index is a tab position in ReportsLeftMenuTabStrip. The highlight comes from the
		/// selected tab style.
		/// </summary>
		public void SetHighLight(int index)
		{
			ReportsLeftMenuTabStrip.SelectedIndex = index;
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			Load += new System.EventHandler(Page_Load);
		}
	}
}
