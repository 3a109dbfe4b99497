using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// MessagePopup用于显示信息的对话框.
	/// </summary>
	public class MessagePopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextbox;

		#region Public routines.

		/// <summary>
		/// Parameters .
		/// </summary>
		private enum ParametersEnum
		{
			Text,
			Title,
			PopupType
		}

		/// <summary>
		/// 表示不同样式的弹出对话框.
		/// </summary>
		public enum PopupTypeEnum
		{
			/// <summary>
			/// 最普通的对话框，文本直接显示.
			/// </summary>
			Standard,

			/// <summary>
			/// 文本用Textbox包装后显示，支持长文本.
			/// </summary>
			DisplayMessageInTextBox,
		}

		/// <summary>
		/// Pass the title and description to this popup form. Then show them to user.
		/// </summary>
		/// <param name="title">Just display on the title label.</param>
		/// <param name="text">For eay to read, "\n" should be repalce with "<br>".</param>
		/// <param name="popupTypeEnum"></param>
		public static string BuildShowPopup( string title, string text, PopupTypeEnum popupTypeEnum )
		{
			StringBuilder message = new StringBuilder();
			message.Append( "window.showModalDialog('" );
			// The folder of the requested page is compared with the application root. When it is not the
			// application root, the page is one level down, so "../" climbs back to reach
			// CommonDialogs. This assumes callers are at most one folder deep.
			if( HttpContext.Current.Request.PhysicalApplicationPath != System.IO.Path.GetDirectoryName( HttpContext.Current.Request.PhysicalPath ) + System.IO.Path.DirectorySeparatorChar )
			{
				message.Append( "../" );
			}
			message.Append( "CommonDialogs/MessagePopup.aspx?" );

			// Standard text goes in the query string, URL-encoded. Text-box text can be long, so
			// it is passed through session state instead, where it may be overwritten by another
			// popup opened in the same session before this one loads.
			if( PopupTypeEnum.Standard == popupTypeEnum )
			{
				message.Append( MessagePopup.ParametersEnum.Text.ToString() );
				message.Append( "=" );
				message.Append( HttpContext.Current.Server.UrlEncode( text ).Replace( "'", "%27" ) );
				message.Append( "&" );
			}
			else
			{
				HttpContext.Current.Session[MessagePopup.SessionEnum.MessagePopup_Text.ToString()] = text;
			}

			message.Append( MessagePopup.ParametersEnum.Title.ToString() );
			message.Append( "=" );
			message.Append( HttpContext.Current.Server.UrlEncode( title ).Replace( "'", "%27" ) );
			message.Append( "&" );
			message.Append( MessagePopup.ParametersEnum.PopupType.ToString() );
			message.Append( "=" );
			// The popup type is sent as its integer value, which Page_Load parses with
			// Int32.Parse; a missing or non-numeric value throws.
			message.Append( (int)popupTypeEnum );
			message.Append( "', '', 'help:0; status:0; resizable:1; center:1;', '');\n" );

			return message.ToString();
		}

		/// <summary>
		/// Convert the exception mesages into a string.
		/// </summary>
		/// <param name="entityErrorMessage"></param>
		public static string GenerateMessage( EntityErrorMessage entityErrorMessage )
		{
			// An empty list gives "". A single message is not numbered, and several are numbered
			// "1. ", "2. " and so on. Each ends with "<br>", which MessagePopup turns back into
			// line breaks or keeps as markup.
			if( 0 != entityErrorMessage.Messages.Count )
			{
				int msgIndex = 1;
				StringBuilder errorMessages = new StringBuilder();
				foreach( string message in entityErrorMessage.Messages )
				{
					if( 1 != entityErrorMessage.Messages.Count )
					{
						errorMessages.Append( msgIndex ); 
						errorMessages.Append( ". " ); 
					}
					errorMessages.Append( message ); 
					errorMessages.Append( "<br>" ); 
					++msgIndex;
				} // foreach
				return errorMessages.ToString();
			}
			return "";
		}

		#endregion

		#region Private routines.

		/// <summary>
		/// Session .
		/// </summary>
		private enum SessionEnum
		{
			MessagePopup_Text,
		}

		private void Page_Load( object sender, System.EventArgs e )
		{
			if( false == IsPostBack )
			{
				PageTitle.InnerText = GetLanguageLabel( LanguageLabelEnum.ErrorTitle );

				// The title is HTML-encoded so query-string text cannot inject markup into the
				// label.
				TitleLabel.Text = Server.HtmlEncode( Server.UrlDecode( Request.QueryString[MessagePopup.ParametersEnum.Title.ToString()] ) );

				OkButton.Text = GetLanguageLabel( LanguageLabelEnum.OkButton );
				OkButton.Attributes.Add( "onclick", JavascriptHelper.BuildCloseBrowserWindowScript() );

				int popupType = Int32.Parse( Request.QueryString[MessagePopup.ParametersEnum.PopupType.ToString()] );
				if( (int)PopupTypeEnum.DisplayMessageInTextBox == popupType )
				{
					SetPageSize( 480, 320 );
					DescriptionLabel.Visible = false;
					// Text-box mode reads the text from session state and throws if it has not
					// been set. "<br>" is turned back into newlines because a text box shows plain
					// text.
					DescriptionTextbox.Text = ((string)Session[MessagePopup.SessionEnum.MessagePopup_Text.ToString()]).Replace( "<br>", "\n" );
				}
				else
				{
					SetPageSize( 360, 220 );
					string description = Server.UrlDecode( Request.QueryString[MessagePopup.ParametersEnum.Text.ToString()] );
					// Standard text longer than 300 characters moves to the larger text-box layout
					// so it does not overflow the small dialog.
					if( 300 < description.Length )
					{
						SetPageSize( 480, 320 );
						DescriptionLabel.Visible = false;
						DescriptionTextbox.Text = description;
					}
					else
					{
						DescriptionTextbox.Visible = false;
						// The text is encoded first and then only the encoded "<br>" tags are
						// restored, so line breaks are the only markup that reaches the page.
						DescriptionLabel.Text = Server.HtmlEncode( description ).Replace( "&lt;br&gt;", "<br>" );
					}
				}
			}
		}

		public MessagePopup()
		{
			// Modify the default value from PageBase.
			RequireLogin = false;
			PageType = PageTypeEnum.ModalPopup;
		}

		#endregion

		#region Web Form Designer generated code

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
