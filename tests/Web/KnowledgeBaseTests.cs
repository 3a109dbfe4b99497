using System;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The knowledge base over HTTP, logged in as the administrator: the desktop, whose tree stops at the tree control's
	/// licence check; the contents frames; the article and folder editor (ArticleEdit) and the image page of its editor's
	/// psdimage plugin, with the image served by HTTPRequestImage.aspx.
	/// </summary>
	public class KnowledgeBaseTests
	{
		private const string NewArticle = "KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=0&ItemTypeID=1";
		private const string NewFolder = "KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=0&ItemTypeID=2";
		private readonly WebSession _web = WebSession.Administrator();
		/// <summary>
		/// Hex ticks make each test's titles and keywords unique, because items are found again by
		/// exact Title or KeyWords. xUnit builds a new instance per test, so each test gets its own
		/// stamp.
		/// </summary>
		private readonly string _stamp = DateTime.Now.Ticks.ToString("x");

		[Fact]
		public void DesktopOpensAndItsTreeStopsAtTheLicence()
		{
			Assert.Contains("DesktopLeftMenu.aspx", _web.Get("KnowledgeBaseDesktop/Default.aspx"));
			using (HttpWebResponse response = _web.Send("KnowledgeBaseDesktop/DesktopLeftMenu.aspx", "Mozilla/5.0", null))
			{
				// The tree page is expected to fail with a server error at the tree control's
				// licence check. A change there will break this assertion.
				Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
				Assert.Contains("No licence was found for UltraWebTree", WebSession.Text(response));
			}
		}

		[Fact]
		public void ArticleIsStoredEditedAndShownInTheContentsFrame()
		{
			string title = "Paper jam " + _stamp;
			long id = Save(NewArticle, title, "<p>Open the <b>tray</b>.</p>");
			DataRow row = Article(id);
			Assert.Equal("<p>Open the <b>tray</b>.</p>", row["Body"]);
			Assert.Equal(1L, Convert.ToInt64(row["KnowledgeBaseItemTypeID"]));

			string url = "KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=" + id;
			string page = _web.Get(url);
			Assert.Equal("<p>Open the <b>tray</b>.</p>", WebSession.Form(page)["ArticleBodyTEXTAREA"]);
			// The event target and argument are those of the toolbar's save button, the same pair
			// Save posts.
			_web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", title + " (edited)", "ArticleBodyTEXTAREA", "<p>Pull the sheet out.</p>"));
			row = Article(id);
			Assert.Equal(title + " (edited)", row["Title"]);
			Assert.Equal("<p>Pull the sheet out.</p>", row["Body"]);

			Assert.Contains("<p>Pull the sheet out.</p>", Shown(id, "KnowledgeBaseDesktop/ContentsFrame.aspx"));
			Assert.Contains(title + " (edited)", Shown(id, "KnowledgeBaseDesktop/ContentsEditFrame.aspx"));
		}

		[Fact]
		public void FolderIsStoredRenamedAndHoldsTheArticlePlacedInIt()
		{
			string name = "Printers " + _stamp;
			long folder = Save(NewFolder, name, "");
			Assert.Equal(2L, Convert.ToInt64(Article(folder)["KnowledgeBaseItemTypeID"]));
			string url = "KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=" + folder;
			string page = _web.Get(url);
			_web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", name + " (renamed)"));
			Assert.Equal(name + " (renamed)", Article(folder)["Title"]);

			// the folder picker lists it; the article form takes the folder it hands back
			Assert.Contains("<option value=\"" + folder + "\">", _web.Get("CommonDialogs/SelectKnowledgeBaseFolderPopup.aspx"));
			page = _web.Get(NewArticle);
			_web.Post(NewArticle, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", "Toner " + _stamp, "FolderIDINPUT", folder.ToString()));
			long article = Convert.ToInt64(WebSession.Scalar("SELECT KnowledgeBaseItemID FROM KnowledgeBaseItem WHERE Title = @Title", "@Title", "Toner " + _stamp));
			Assert.Equal(folder, Convert.ToInt64(Article(article)["ParentKnowledgeBaseItemID"]));
			// The folder was created in this test, so the article just placed in it is its only
			// child.
			Assert.Equal(1, Convert.ToInt32(Article(folder)["ChildrenCount"]));
			Assert.Contains("value=\"" + name + " (renamed)\"", _web.Get("KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=" + article));
		}

		[Fact]
		public void ImageUploadedThroughTheEditorIsStoredAndShownInTheBody()
		{
			const string dialog = "Javascript/tiny_mce/plugins/psdimage/image.aspx";
			byte[] image = Convert.FromBase64String("R0lGODlhAQABAIAAAP8AAAAAACH5BAAAAAAALAAAAAABAAEAAAICRAEAOw==");
			string answer;
			using (HttpWebResponse response = _web.Upload(dialog, _web.Get(dialog), "src", "dot" + _stamp + ".gif", image, null))
			{
				answer = WebSession.Text(response);
			}
			// The id is read from the insertImage(n) call in the dialog's answer. With no match
			// the group is empty, and Convert.ToInt64 throws.
			long id = Convert.ToInt64(Regex.Match(answer, "insertImage\\((\\d+)\\)").Groups[1].Value);
			Assert.Equal("dot" + _stamp + ".gif", WebSession.Scalar("SELECT ImageName FROM Image WHERE ImageID = @ID", "@ID", id));
			using (HttpWebResponse response = _web.Send("CommonDialogs/HTTPRequestImage.aspx?ImageID=" + id, "Mozilla/5.0", null))
			{
				Assert.Equal(image, WebSession.Bytes(response));
			}
			// the plugin's insertImage puts the image into the body as HTTPRequestImage.aspx serves it
			Assert.Contains("/CommonDialogs/HTTPRequestImage.aspx?ImageID=' + id", _web.Get("Javascript/tiny_mce/plugins/psdimage/plugin.js"));

			// The src starts with "../" because the body is shown from /Printing/, one level below
			// the root.
			string img = "<img src=\"../CommonDialogs/HTTPRequestImage.aspx?ImageID=" + id + "\" />";
			long article = Save(NewArticle, "Diagram " + _stamp, "<p>The tray:" + img + "</p>");
			Assert.Contains(img, Shown(article, "KnowledgeBaseDesktop/ContentsFrame.aspx"));
		}

		[Fact]
		public void ArticleMadeFromAnIncidentOpens()
		{
			// the incident editor's "send to knowledge base" button saves the incident and makes a draft article at the
			// root, titled as the incident, its history as HTML
			const string path = "IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=0&IncidentTemplateID=1&UserID=0";
			string title = "Scanner offline " + _stamp;
			string page = _web.Get(path);
			// The description's "\r\n" comes back as a single <br> in the body.
			_web.Click(path, page, "Send to Knowledge Base", WebSession.Fields(page, "TitleTextBox", title, "DescriptionTextArea", "No light\r\non the front"));
			DataTable article = WebSession.Query("SELECT KnowledgeBaseItemID, Body FROM KnowledgeBaseItem WHERE Title = @Title", "@Title", title);
			Assert.Equal(1, article.Rows.Count);
			long id = Convert.ToInt64(article.Rows[0]["KnowledgeBaseItemID"]);
			string body = (string)article.Rows[0]["Body"];
			Assert.Matches("^<p><b>Description - Administrator User, [^<]*</b><br>No light<br>on the front</p>$", body);

			Assert.Contains(body, Shown(id, "KnowledgeBaseDesktop/ContentsFrame.aspx"));
			page = _web.Get("KnowledgeBaseDesktop/ArticleEdit.aspx?PrimaryKey=" + id);
			// The title box's posted name is looked up from the page rather than taken as
			// "TitleTextBox".
			Assert.Equal(title, WebSession.Form(page)[WebSession.Name(page, "TitleTextBox")]);
			Assert.Equal(body, WebSession.Form(page)["ArticleBodyTEXTAREA"]);
			Assert.Contains("<option selected=\"selected\" value=\"1\">", page);
		}

		[Fact]
		public void EmptyTitleGivesThePagesMessageAndStoresNothing()
		{
			string page = _web.Get(NewArticle);
			// A title of one space must fail validation. The stamp goes in KeyWords so the check
			// below can tell whether anything was stored.
			page = _web.Post(NewArticle, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", " ", "KeyWordsTextBox", _stamp));
			// The message is URL-decoded before matching, since the page may carry it encoded.
			Assert.Contains("Please enter the title.", HttpUtility.UrlDecode(page));
			// Scalar gives null when no row matches.
			Assert.Null(WebSession.Scalar("SELECT KnowledgeBaseItemID FROM KnowledgeBaseItem WHERE KeyWords = @Stamp", "@Stamp", _stamp));
		}

		// Saves the article or folder form at path (the toolbar's save button) and gives the new item's id.
		private long Save(string path, string title, string body)
		{
			string page = _web.Get(path);
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", title, "ArticleBodyTEXTAREA", body));
			// The new item is found by its title, so titles must be unique. The stamp keeps them
			// so.
			object id = WebSession.Scalar("SELECT KnowledgeBaseItemID FROM KnowledgeBaseItem WHERE Title = @Title", "@Title", title);
			Assert.NotNull(id);
			return Convert.ToInt64(id);
		}

		private static DataRow Article(long id)
		{
			// Rows[0] throws if no item has this id.
			return WebSession.Query("SELECT * FROM KnowledgeBaseItem WHERE KnowledgeBaseItemID = @ID", "@ID", id).Rows[0];
		}

		// The contents frame of the item, then the frame its article body is shown in.
		private string Shown(long id, string frame)
		{
			string contents = _web.Get(frame + "?PrimaryKey=" + id);
			string body = WebSession.Attribute(Regex.Match(contents, "<iframe\\b[^>]*ArticleBodyIFRAME[^>]*>").Value, "src");
			// The frame's src must be root-relative. Substring(1) drops the leading slash, because
			// Get takes paths from the application root.
			Assert.Equal("/Printing/ViewArticleBodyFrame.aspx?PrimaryKey=" + id, body);
			return _web.Get(body.Substring(1));
		}
	}
}
