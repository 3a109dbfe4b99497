using System;
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// Print preview and export over HTTP as the administrator reaches them: the print buttons of the forms'
	/// and grids' toolbars open the print popup, whose frames show the print toolbar and the record or list; the
	/// export buttons open the format picker, and the postback that follows downloads the list through the download
	/// frame, rendered by the report server stand-in (scripts/reportserver) from the export reports the setup
	/// published. The incidents, work orders and users are those of the help-desk desktop's data.
	/// </summary>
	public class PrintExportTests : IClassFixture<HelpDeskDesktopData>
	{
		readonly HelpDeskDesktopData data;
		readonly WebSession web = WebSession.Administrator();

		public PrintExportTests(HelpDeskDesktopData data)
		{
			this.data = data;
		}

		// Each record's print button (the user and incident editors', the work-order editor's, the article's
		// contents toolbar) opens the popup on that record: the print toolbar above, the record's data below.
		[Fact]
		public void PrintPreviewOfARecordShowsItsDataUnderThePrintToolbar()
		{
			string user = Printed(web.Get("AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + data.ServiceUser), 3, data.ServiceUser, "ViewUserFrame");
			Assert.Contains("value=\"" + data.Tag + "user@example.org\"", user);

			string incident = Printed(web.Get("IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + data.Incidents[0]), 1, data.Incidents[0], "ViewIncidentFrame");
			Assert.Contains("value=\"" + data.Tag + " incident 0\"", incident);
			Assert.Contains("value=\"" + data.Tag + " A\"", incident);
			Assert.Contains("Description of " + data.Tag + " incident 0", incident);

			string workOrder = Printed(web.Get("IncidentManagementDesktop/WorkOrderEdit.aspx?PrimaryKey=" + data.WorkOrders[1]), 2, data.WorkOrders[1], "ViewWorkOrderFrame");
			Assert.Contains("value=\"" + data.Tag + " work order 1\"", workOrder);
			Assert.Contains("value=\"" + data.Incidents[0] + "\"", workOrder);
			Assert.Contains("Description of " + data.Tag + " work order 1</textarea>", workOrder);

			string title = data.Tag + " printed article";
			WebSession.Query("INSERT INTO KnowledgeBaseItem (Title, Body, KnowledgeBaseItemStatusID, KnowledgeBaseItemTypeID, KeyWords, CreatedBy) " +
				"VALUES (@Title, @Body, 1, 1, '', 2)", "@Title", title, "@Body", "<p>Restart the spooler</p>");
			long article = Convert.ToInt64(WebSession.Scalar("SELECT KnowledgeBaseItemID FROM KnowledgeBaseItem WHERE Title = @Title", "@Title", title));
			string body = Printed(web.Get("KnowledgeBaseDesktop/ContentsFrame.aspx?PrimaryKey=" + article), 0, article, "ViewArticleBodyFrame");
			Assert.Contains(">" + title + "<", body);
			Assert.Contains("<p>Restart the spooler</p>", body);
		}

		// The incident grid's print button opens the popup on the incidents the grid lists (the status node New
		// of my incidents): one row each, none of another status.
		[Fact]
		public void PrintPreviewOfTheIncidentGridListsItsIncidents()
		{
			const string path = "IncidentManagementDesktop/MyIncidentsFrame.aspx";
			string page = web.Get(path);
			page = web.Post(path, page, HelpDeskDesktopTests.Tree(page), "0.0", null);
			string popup = Regex.Match(WebUtility.HtmlDecode(page), "/(Printing/PrintPreviewPopup\\.aspx\\?PrimaryKeyArray=[0-9,]+&PrintType=4)'").Groups[1].Value;
			string list = Frames(popup, "ViewIncidentListFrame");
			Assert.Contains(">" + data.Tag + " incident 0<", list);
			Assert.Contains(">" + data.Tag + " incident 2<", list);
			Assert.DoesNotContain(">" + data.Tag + " incident 1<", list);
			Assert.Equal(Convert.ToInt32(WebSession.Scalar("SELECT COUNT(*) FROM Incident WHERE AssigneeID = 2 AND IncidentStatusID = 1")), WebSession.Listed(list, "IncidentEdit.aspx").Count);
		}

		// The export button of a list (the user editor's groups) opens the format picker under the list's name; the
		// format chosen there and the button's postback download the list's rows in that format through the hidden
		// download frame, in each format the picker offers. A form's export button (the group editor's) does the same
		// with the form's record.
		[Fact]
		public void ExportOfAListAndAFormDownloadsTheirRowsInTheChosenFormat()
		{
			string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + data.Administrator;
			DataTable groups = WebSession.Query("SELECT g.GroupID, g.GroupName, g.Description FROM Groups g JOIN User_Group u ON u.GroupID = g.GroupID WHERE u.UserID = @ID ORDER BY g.GroupID", "@ID", data.Administrator);
			StringBuilder expected = new StringBuilder("GroupID,GroupName,Description\r\n");
			foreach (DataRow row in groups.Rows)
			{
				expected.Append(row[0]).Append(',').Append(row[1]).Append(',').Append(row[2]).Append("\r\n");
			}
			MatchCollection formats = Regex.Matches(Exported(path, "AdministrationDesktop_UserEdit_UserGroups", null), "<option (?:selected=\"selected\" )?value=\"([^\"]*)\">");
			Assert.Equal(9, formats.Count);
			foreach (Match format in formats)
			{
				string file = Exported(path, "AdministrationDesktop_UserEdit_UserGroups", format.Groups[1].Value);
				if (format.Groups[1].Value == "CSV")
				{
					Assert.Equal(expected.ToString(), file);
				}
				foreach (DataRow row in groups.Rows)
				{
					Assert.True(format.Groups[1].Value == "IMAGE" ? file.StartsWith("II*") : file.Contains((string)row[1]), format.Groups[1].Value + ": " + row[1]);
				}
			}

			Assert.Equal("GroupID,GroupName,Description\r\n" + data.Groups[0] + "," + data.Tag + " A,\r\n",
				Exported("AdministrationDesktop/GroupEdit.aspx?PrimaryKey=" + data.Groups[0], "AdministrationDesktop_GroupEdit", "CSV"));
		}

		// The export button of the service level editor downloads that service level (its operation time tab makes
		// the file), and the incident editor's the incident's history with its notes (its notes tab makes it).
		[Fact]
		public void ExportOfTheServiceLevelAndIncidentEditorsDownloadsTheirOwnRecord()
		{
			string level = Exported("AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=1", "AdministrationDesktop_SLAEdit", "CSV");
			Assert.StartsWith("ServiceLevelID,ServiceLevelName,", level);
			Assert.Contains("\r\n1," + WebSession.Scalar("SELECT ServiceLevelName FROM ServiceLevel WHERE ServiceLevelID = 1") + ",", level);

			string history = Exported("IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + data.Incidents[0], "AdministrationDesktop_GroupEdit", "CSV");
			Assert.StartsWith("IncidentHistoryID,IncidentID,", history);
			Assert.Contains("," + data.Incidents[0] + ",", history);
			Assert.Contains("Description of " + data.Tag + " incident 0", history);
		}

		// The file the export button of popupName on the page at path downloads in the format (a web archive's page
		// decoded), or, with no format, the format picker it opens.
		string Exported(string path, string popupName, string format)
		{
			string page = web.Get(path);
			Match export = Regex.Match(WebUtility.HtmlDecode(page),
				"window.showModalDialog\\('\\.\\./(CommonDialogs/ExportFormatPickerWebDialog\\.aspx\\?PopupName=" + popupName + "&PopupSession=\\d+)'.*?__doPostBack\\('([^']*)','(\\d+)'\\)");
			Assert.True(export.Success, "no export button for " + popupName);
			string picker = web.Get(export.Groups[1].Value);
			if (format == null)
			{
				return picker;
			}
			Assert.Contains("window.close();", web.Post(export.Groups[1].Value, picker, null, null, WebSession.Fields(picker, "DropDownListFormats", format, "ButtonOk", "OK")));

			page = web.Post(path, page, export.Groups[2].Value, export.Groups[3].Value, null);
			string download = WebUtility.HtmlDecode(Regex.Match(page, "<iframe id=\"DownloadFrame\" src=\"\\.\\./([^\"]*)\"").Groups[1].Value);
			string extension = (string)WebSession.Scalar("SELECT Extension FROM ExportFormat WHERE Type = @Type", "@Type", format);
			using (HttpWebResponse response = web.Send(download, "Mozilla/5.0", null))
			{
				Assert.Equal("attachment; filename=export." + extension, response.Headers["content-disposition"]);
				string file = Encoding.UTF8.GetString(WebSession.Bytes(response));
				return format == "MHTML" ? Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Match(file, "base64\r\n\r\n([^-]*)").Groups[1].Value)) : file;
			}
		}

		// The print popup the page's print button opens for the record key of that print type, its print toolbar, and
		// the frame it shows the record in.
		string Printed(string page, int type, long key, string frame)
		{
			string popup = Regex.Match(WebUtility.HtmlDecode(page), "/(Printing/PrintPreviewPopup\\.aspx\\?PrimaryKey=" + key + "&PrintType=" + type + ")'").Groups[1].Value;
			Assert.True(popup.Length > 0, "no print button for " + frame);
			return Frames(popup, frame);
		}

		string Frames(string popup, string frame)
		{
			string page = web.Get(popup);
			Assert.Contains("src=\"PrintToolbarFrame.aspx\"", page);
			string toolbar = web.Get("Printing/PrintToolbarFrame.aspx");
			Assert.Contains("parent.fPrintArticle();", toolbar);
			Assert.Contains("top.close();", toolbar);
			string source = WebSession.Attribute(Regex.Match(page, "<frame\\b[^>]*id=\"PrintFRAME\"[^>]*>").Value, "src");
			Assert.StartsWith("/Printing/" + frame + ".aspx?", source);
			return web.Get(source.Substring(1));
		}
	}
}
