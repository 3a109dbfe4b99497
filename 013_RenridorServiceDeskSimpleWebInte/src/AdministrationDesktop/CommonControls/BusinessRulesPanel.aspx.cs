/*
 * Shows a panel with a business-rules tab. On every load it applies the shared horizontal
 * tab-strip style. On the first request only, it sets the first tab's caption from the language
 * labels.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class BusinessRulesPanel : ControlBase
	{
		#region Properties, delegates and enums
		#region Protected members
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		#endregion
		#endregion

		#region Events

		#region Public events
		#region Protected events
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Styling runs on every request, postbacks included, before the caption step.
			this.SetupTabStrip(this.TabStrip);

			if(!IsPostBack)
			{
				// Needs at least one tab in the markup, or indexing item 0 fails.
				this.TabStrip.Items[ 0 ].Text = GetLanguageLabel( LanguageLabelEnum.BusinessRulesTabText );
			}
		}
		#endregion
		#endregion
		#endregion

		#region Initialization
		#region Protected methods
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent comes first, so Page_Load is hooked up before ControlBase.OnInit
			// runs its login check.
			base.OnInit(e);
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#endregion

		#region Public methods
		public void InitDesktopGeneralDataGrid()
		{
		}
		#endregion
	}
}
