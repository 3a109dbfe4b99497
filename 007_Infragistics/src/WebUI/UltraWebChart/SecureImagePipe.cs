using System;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Util;
using Infragistics.UltraChart.Resources;

namespace Infragistics.WebUI.UltraWebChart
{
	/// <summary>
	/// Control that streams a chart image kept in session state.
	/// </summary>
	[ToolboxBitmap(typeof(SecureImagePipe))]
	public class SecureImagePipe : System.Web.UI.Control
	{
		/// <summary>
		/// One error bitmap is shared by all pipe instances. It is streamed whenever the session
		/// has no matching image or key.
		/// </summary>
		static Bitmap ErrorImage = new Bitmap(100, 100);
		static bool ImageCreated = false;

		public SecureImagePipe()
		{
			// The error bitmap is only drawn on the first construction. Later constructions skip
			// it because of the ImageCreated flag.
			CreateErrorImage();
		}

		private static void CreateErrorImage()
		{
			if (! ImageCreated )
			{
				Graphics g;
				Pen p;
				Brush br;
				Font ft;

				// The bitmap is 100 by 100, so the fill and border use 99 and 97 to stay inside
				// the edges. The crossing lines run corner to corner.
				g = Graphics.FromImage(ErrorImage);
				p = new Pen(Color.Red, 3);
				g.FillRectangle(new SolidBrush(Color.White), 0, 0,99,99);
				g.DrawRectangle(p, 1,1,97,97);
				g.DrawLine(p, 0, 0, 100, 100);
				g.DrawLine(p, 100, 0, 0, 100);

				ft  = new Font("Ariel", 14);
				br = new SolidBrush(Color.DarkMagenta);
				g.DrawString(SR.GetString("SR_MISSING_IMG_MSG_LINE_1"), ft , br, 10, 25 );
				g.DrawString(SR.GetString("SR_MISSING_IMG_MSG_LINE_2"), ft , br, 10, 50 );
				g.Dispose();

				// The flag is set after drawing. It is not locked, so two first constructions at
				// the same time can both draw.
				ImageCreated = true;
			}
		}


		protected override void Render(HtmlTextWriter output)
		{   
			if ( this.IsDesignMode() == false )
			{
				// The session slot named by ChartID holds the bitmap, and the slot named by
				// ChartID plus "_SECU_KEY" holds the string it must match.
				string id		= Context.Request.QueryString["ChartID"];
				string Code		=Context.Request.QueryString["KxRx"] ;
				// Clears any page markup already buffered, so the response body holds only the
				// image bytes.
				Context.Response.Clear();
				if (pragmaNoCache)
				{
					Context.Response.AddHeader("pragma", "no-cache");
				}
				bool success = false;
				Bitmap bmp = (Bitmap)Context.Session[ id ];
				string key = (string)Context.Session[id + "_SECU_KEY"];

				// All three must hold: the image exists, the key exists, and the key equals the
				// query value exactly, case included. Any miss streams the error image.
				if ( bmp != null && key != null && key.Equals(Code))
				{
					StreamTheImage(bmp);
					success = true;
				}
				if ( ! success )
					StreamTheImage(ErrorImage);
			
				// A line break is written after the image bytes, then the response is flushed.
				Context.Response.Write("\r\n");

				Context.Response.Flush();

			} 
			else 
			{
				// At design time no request exists, so a placeholder table is drawn that names the
				// output format.
				output.WriteLine("<table cellspacing=5 border=1><tr><td bgcolor=yellow><b>Infragistics SecureImagePipe<sup>TM</sup></b>&nbsp;&nbsp;(image/" + imgType.ToString().ToLower() +") </td></tr></table>");
			} //end if

		}

		private void StreamTheImage(Bitmap bmp)
		{
			Context.Response.ContentType = "image/" + imgType.ToString().ToLower();
			Stream target;
			// The image is encoded to a MemoryStream first for PNG, TIFF and BMP, then copied to
			// the output. Other formats are saved straight to the response stream.
			if (imgType == ImageFormat.Png || imgType == ImageFormat.Tiff || imgType == ImageFormat.Bmp)
			{
				target = new MemoryStream();
			}
			else
			{
				target = Context.Response.OutputStream;
			}
			bmp.Save(target, imgType);
			if (target is MemoryStream)
			{
				byte[] bytes = ((MemoryStream)target).ToArray();
				Context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			}
		}

		/// <summary>
		/// Foramt of the Image that the pipe will <b>output</b>.
		/// </summary>
		private ImageFormat imgType = System.Drawing.Imaging.ImageFormat.Png;

		private SupportedImageType supportedImageType = DefaultConstants.D_PipedImageType;
		private SupportedImageType _ImageType = DefaultConstants.DefImageType;
		
		/// <summary>
		/// Foramt of the Image that the pipe will <b>output</b>. Specified as a <code>SupportedImageType</code> values.
		/// </summary>
		[LocalizedDescription("LD_1"),
			LocalizedCategory("SR_0"),
			NotifyParentProperty(true)]
		public SupportedImageType ImageType
		{
			get { return supportedImageType;}
			set 
			{
				this.supportedImageType = value;
				// Keeps the ImageFormat used for saving in step with the enum. Enum values with no
				// case here leave the previous format in place.
				switch ( supportedImageType )
				{
					case SupportedImageType.Jpeg:
						imgType = System.Drawing.Imaging.ImageFormat.Jpeg;
						break;
					case SupportedImageType.Bmp:
						imgType = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
					case SupportedImageType.Png:
						imgType = System.Drawing.Imaging.ImageFormat.Png;
						break;
					case SupportedImageType.Tiff:
						imgType = System.Drawing.Imaging.ImageFormat.Tiff;
						break;
				}
			}
		}

		/// <summary>
		/// Indicates whether the specified object should be persisted.
		/// </summary>
		/// <returns>true if the specified property is to be persisted; otherwise, false.</returns>
		protected bool ShouldSerializeImageType()
		{
			// Persisted only when it differs from the pipe's default type.
			return !( this.supportedImageType == DefaultConstants.D_PipedImageType );
		}

		/// <summary>
		/// Resets the specified value to its default.
		/// </summary>
		public void ResetSerializeImageType() 
		{
			this.supportedImageType = DefaultConstants.D_PipedImageType;

		}	
		private bool pragmaNoCache = DefaultConstants.D_PipedImageNoCache;

		/// <summary>
		/// Whether or not the pipe should write out &lt;pragma no-cache&gt; directive in the http header output.
		/// </summary>
		[LocalizedCategory("SR_0"),
			LocalizedDescription("LD_2")]
		public bool PragmaNoCache
		{
			get {return pragmaNoCache;}
			set 
			{ 
				this.pragmaNoCache = value;
			}
		}

		/// <summary>
		/// Indicates whether the specified object should be persisted.
		/// </summary>
		/// <returns>true if the specified property is to be persisted; otherwise, false.</returns>
		protected bool ShouldSerializePragmaNoCache()
		{
			return !( this.pragmaNoCache == DefaultConstants.D_PipedImageNoCache );
		}



		#region Visual Studio Code

 		/// <summary>
		/// Gets or Sets the Name of the control
		/// </summary>
		[LocalizedCategory("SR_0")]
  		public override string ID
		{
			get 
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		/// <summary>
		/// Indicates whether running in the design environment
		/// </summary>
		/// <returns>True, if the object containing the control is sited and the site is in design mode; otherwise, false.</returns>
		private bool IsDesignMode()
		{
			// Design mode requires the control to be sited, so at run time this is always false.
			return (this.Site != null && this.Site.DesignMode);
		}

		[Browsable(false),
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool EnableViewState
		{
			// Always false, and there is no setter, so this control never saves view state.
			get
			{
				//don't let ViewState get serialized by any contain
				return false; 
			}
		}

		/// <summary>
		/// Gets a value indicating whether the control should render its output.
		/// </summary>
		/// <returns>true if the control should render its output; otherwise, false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never), 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden), 
			Browsable(false)]
		public override bool Visible
		{
			get
			{
				// Always true, so the image is rendered even if a page tries to hide it.
				return true;
			}
		}  
		#endregion Visual Studio Code 




	}
}
