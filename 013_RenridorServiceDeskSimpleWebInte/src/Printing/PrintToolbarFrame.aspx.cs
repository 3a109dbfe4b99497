using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
    /// <summary>
    /// Toolbar frame of the print popup; it holds only the general toolbar.
    /// </summary>
    public class PrintToolbarFrame : PageBase
    {
	
		protected HtmlGenericControl ArticleBodySPAN;
		protected GeneralToolbar GT;
		protected AttachementStrip ArticleAttachementStrip;

		#region event handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			StandardEditToolbarParam param = new StandardEditToolbarParam();
			// A new parameter object with its default values is passed on every request, including
			// postbacks.
			GT.Generate(GeneralToolbarType.PrintPreviewPopup, param);
		}

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.PrintToolbarFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Empty handler, kept because InitializeComponent subscribes it to Init.
		/// </summary>
		private void PrintToolbarFrame_Init(object sender, System.EventArgs e)
		{
		}

	}
}
