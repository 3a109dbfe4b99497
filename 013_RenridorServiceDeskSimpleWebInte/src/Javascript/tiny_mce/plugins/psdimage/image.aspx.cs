/*
 * Receives an image uploaded from the editor's image plugin and stores it as a new image entity.
 * The constructor marks the page as a modal popup. On each load that carries a posted file with a
 * non-empty name, the file's bytes, name and content type are saved. The new record's id is then
 * passed to a client insertImage call.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.Javascript.tiny_mce.plugins.psdimage
{
	using System;
	using System.Web;

	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	
	public class image : PageBase
	{
		public image()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		#region Web Form Designer generated code
		
		protected System.Web.UI.HtmlControls.HtmlInputFile src;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (src.PostedFile != null)
			{
				HttpPostedFile posted = src.PostedFile;

				// Keeps only the name part of the client's path, so "C:\pics\a.png" becomes
				// "a.png".
				string fileName = System.IO.Path.GetFileName(posted.FileName);
				
				if (fileName != null && "" != fileName ) // fileName _might_ be ""
				{
					// The buffer is sized to the posted length, so a 2048-byte upload gets 2048
					// bytes.
					byte[] imageContents = new byte[posted.ContentLength];
					posted.InputStream.Read (imageContents, 0, posted.ContentLength);

					IEntityManager entityManager = (BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ImageEntityManager));
					ImageEntity imageEntity = (ImageEntity) entityManager.CreateEmptyEntity();

					imageEntity.AddImageRow(fileName, imageContents, posted.ContentType);

					// CreateEntity returns the new keys, and the first one is used as the image
					// id.
					System.Collections.ArrayList ids = entityManager.CreateEntity (imageEntity);
					// The id is written straight into the script as insertImage(42).
					ClientScriptingManager.AddScriptCode("insertImage(" + ids[0] + ")");
				}
			}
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion		
	}
}
