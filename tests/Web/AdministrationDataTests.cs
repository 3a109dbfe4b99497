/*
 * Drives the administration pages over HTTP with one administrator WebSession, the same way a
 * browser would. Each step gets a page, then posts it back with an event target, an argument and
 * the changed fields. Each result is checked twice: in the database through WebSession's static
 * queries, and in the markup that comes back. Every name carries _stamp so that repeated runs
 * against the same database find their own rows. SaveProperties, Import and Select collect the
 * steps the tests share.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using JaltaZo;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The administration desktop's incident data, templates, knowledge base properties and reports, over HTTP
	/// through their frames and popups as a browser posts them, logged in as the administrator. The reports are
	/// published to the report server stand-in of scripts/reportserver (http://localhost/reportserver), into the
	/// folders scripts/start's setup made for the site's database.
	/// </summary>
	public class AdministrationDataTests
	{
		/// <summary>
		/// Base address used in two ways: ReportPublisher takes it as is, and the rendering web
		/// service takes it with "/ReportService.asmx" appended.
		/// </summary>
		private const string ReportServer = "http://localhost/reportserver";
		private const string SummaryReports = "/RenridorHelpDesk/SummaryReports";
		private const string KnowledgeBaseProperties = "AdministrationDesktop/KnowledgeBaseEdit.aspx?PrimaryKey=1";

		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own session and stamp.
		/// </summary>
		private readonly WebSession _web = WebSession.Administrator();
		/// <summary>
		/// The tick count in lowercase hex. For example, 255 ticks would give "ff".
		/// </summary>
		private readonly string _stamp = DateTime.Now.Ticks.ToString("x");

		[Fact]
		public void IncidentDataIsStoredEditedKeptOnDeleteAndOfferedToTheEditor()
		{
			const string frame = "AdministrationDesktop/IncidentDataFrame.aspx";
			// The four arrays run in parallel and are indexed together by i. A table name also
			// builds its column names: IncidentOrigin gives IncidentOriginID and
			// IncidentOriginName in the SQL below.
			string[] popups = { "IncidentCategoryEdit", "IncidentOriginEdit", "IncidentClousureClasificationEdit" };
			string[] tables = { "IncidentCategory", "IncidentOrigin", "ClosureClassification" };
			string[] lists = { "IncidentCategoryDropdownList", "OriginDropdownlist", "ClosureClassificationDropdownlist" };
			string[] refusals = { "Categories cannot", "Origins cannot", "Closure classifications cannot" };
			for (int i = 0; i < popups.Length; i++)
			{
				// names that sort last, so the grid sorted by name downwards shows the newest first
				string name = "Zulu " + tables[i] + " " + _stamp;
				// the tab's grid toolbar opens the new popup
				Assert.Contains("../AdministrationDesktop/" + popups[i] + ".aspx?PrimaryKey=0", _web.Get(frame));
				string path = "AdministrationDesktop/" + popups[i] + ".aspx?PrimaryKey=0";
				string page = _web.Get(path);
				_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NameTextBox", name + " new", "ActiveCheckBox", "on"));
				// The new key is found by the unique name, because the post's response is not
				// read.
				long id = Convert.ToInt64(WebSession.Scalar("SELECT " + tables[i] + "ID FROM " + tables[i] + " WHERE " + tables[i] + "Name = @Name", "@Name", name + " new"));

				path = "AdministrationDesktop/" + popups[i] + ".aspx?PrimaryKey=" + id;
				page = _web.Get(path);
				Assert.Contains("value=\"" + name + " new\"", page);
				_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NameTextBox", name));
				// The renamed value must be stored under the same key, which shows the edit
				// updated the row rather than inserting another.
				Assert.Equal(name, WebSession.Scalar("SELECT " + tables[i] + "Name FROM " + tables[i] + " WHERE " + tables[i] + "ID = @ID", "@ID", id));

				// ticked and deleted in the tab's grid (sorted by name, twice for downwards): 002 keeps incident data and says why
				page = _web.Get(frame);
				// The tab's grids are numbered from 2, so i = 0, 1, 2 selects
				// DesktopGeneralDataGrid2, 3 and 4.
				string grid = "DesktopGeneralDataGrid" + (i + 2);
				for (int click = 0; click < 2; click++)
				{
					// Each post sends the page returned by the previous one, so the second click
					// acts on the sorted state left by the first.
					page = _web.Post(frame, page, "CFS$ctl00$" + grid + "$DesktopDataGridBase$ctl01$ctl00", "", null);
				}
				string row = Regex.Match(page, "name=\"([^\"]*" + grid + "[^\"]*SelectCheckBox)\"[^>]*></td><td[^>]*>(<[^>]*>)*" + name + "<").Groups[1].Value;
				Assert.NotEqual("", row);
				_web.Confirm(page, "PopupConfirmation_Delete");
				// Argument "1" on the grid toolbar with the captured check box sent as "on", which
				// is the delete of the ticked row.
				page = _web.Post(frame, page, "CFS$ctl00$" + grid + "$GGT$MT", "1", WebSession.Fields(page, row, "on"));
				// The page is URL-decoded before the search, so the refusal text is matched in
				// readable form.
				Assert.Contains(refusals[i], HttpUtility.UrlDecode(page));
				// The row is still present under the renamed name, so the refusal left it
				// untouched.
				Assert.Equal(name, WebSession.Scalar("SELECT " + tables[i] + "Name FROM " + tables[i] + " WHERE " + tables[i] + "ID = @ID", "@ID", id));

				// the incident editor's list offers it (a new incident, as the top menu's New opens it from the default template)
				Assert.Contains("<option value=\"" + id + "\">" + name + "</option>", Select(_web.Get("IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=0&IncidentTemplateID=1&UserID=0"), lists[i]));
			}
		}

		[Fact]
		public void OriginDeletedInTheIncidentStatusPopupIsKeptWithTheRefusal()
		{
			// an origin past the keys 1 to 3, for which the popup's menu offers no Delete
			string name = "Status " + _stamp;
			long id;
			// Each pass inserts another row with the same name, and MAX returns the newest one.
			// For example, if the insert yields key 2, a second pass yields 3 and a third yields
			// 4, which ends the loop.
			do
			{
				WebSession.Query("INSERT INTO IncidentOrigin (IncidentOriginName) VALUES (@Name)", "@Name", name);
				id = Convert.ToInt64(WebSession.Scalar("SELECT MAX(IncidentOriginID) FROM IncidentOrigin WHERE IncidentOriginName = @Name", "@Name", name));
			}
			while (id <= 3);
			string path = "AdministrationDesktop/IncidentStatusEdit.aspx?PrimaryKey=" + id;
			string page = _web.Get(path);
			_web.Confirm(page, "PopupConfirmation_MM");
			// The menu's Delete item, posted as the event argument of "GPE$GM$MM".
			page = _web.Post(path, page, "GPE$GM$MM", "Delete", null);
			Assert.Contains("Origins cannot", HttpUtility.UrlDecode(page));
			Assert.NotNull(WebSession.Scalar("SELECT IncidentOriginID FROM IncidentOrigin WHERE IncidentOriginID = @ID", "@ID", id));
		}

		[Fact]
		public void TemplatesAreStoredAndThePickersOfferThem()
		{
			Assert.Contains("../AdministrationDesktop/IncidentTemplateEdit.aspx?PrimaryKey=0", _web.Get("ServiceDeskDesktop/TemplateFrame.aspx"));
			string category = "Printers " + _stamp;
			string path = "AdministrationDesktop/IncidentCategoryEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			// The category is created first so that the template can point at it through its
			// dropdown.
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NameTextBox", category, "ActiveCheckBox", "on"));
			long categoryID = Convert.ToInt64(WebSession.Scalar("SELECT IncidentCategoryID FROM IncidentCategory WHERE IncidentCategoryName = @Name", "@Name", category));

			string name = "Printer jam " + _stamp;
			path = "AdministrationDesktop/IncidentTemplateEdit.aspx?PrimaryKey=0";
			page = _web.Get(path);
			// The category is chosen by its key, which is the dropdown's option value.
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "IncidentTemplateNameTextBox", name, "TitleTextBox", "The printer jams",
				"IncidentCategoryDropdownList", categoryID.ToString()));
			DataTable template = WebSession.Query("SELECT IncidentTemplateID, Title, IncidentCategoryID FROM IncidentTemplate WHERE IncidentTemplateName = @Name", "@Name", name);
			// Exactly one template with this stamped name must exist, so a double insert also
			// fails the test.
			Assert.Equal(1, template.Rows.Count);
			Assert.Equal(categoryID, Convert.ToInt64(template.Rows[0]["IncidentCategoryID"]));
			Assert.Contains("value=\"The printer jams\"", _web.Get("AdministrationDesktop/IncidentTemplateEdit.aspx?PrimaryKey=" + template.Rows[0]["IncidentTemplateID"]));
			// The picker has to list the template by name as an option text.
			Assert.Contains(">" + name + "</option>", _web.Get("CommonDialogs/SelectIncidentTemplatePopup.aspx"));

			name = "Replace toner " + _stamp;
			path = "AdministrationDesktop/WorkOrderTemplateEdit.aspx?PrimaryKey=0";
			page = _web.Get(path);
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TemplateTitleTextbox", name, "TitleTextBox", "Toner"));
			Assert.Equal("Toner", WebSession.Scalar("SELECT WorkOrderTitle FROM WorkOrderTemplate WHERE WorkOrderTemplateName = @Name", "@Name", name));
			Assert.Contains(">" + name + "</option>", _web.Get("CommonDialogs/SelectWorkOrderTemplatePopup.aspx"));

			// a template category through its popup
			path = "AdministrationDesktop/TemplateCategoryEdit.aspx?PrimaryKey=0";
			page = _web.Get(path);
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NameTextBox", "Hardware " + _stamp));
			Assert.NotNull(WebSession.Scalar("SELECT IncidentTemplateCategoryID FROM IncidentTemplateCategory WHERE IncidentTemplateCategoryName = @Name", "@Name", "Hardware " + _stamp));
		}

		[Fact]
		public void KnowledgeBasePropertiesAreStoredAndShownAgain()
		{
			// The frame's markup is HTML-decoded before the search, unlike the reports and
			// templates frames, which are searched raw.
			Assert.Contains("../AdministrationDesktop/KnowledgeBaseEdit.aspx?PrimaryKey=1", WebUtility.HtmlDecode(_web.Get("ServiceDeskDesktop/KnowledgeBaseFrame.aspx")));
			string page = _web.Get(KnowledgeBaseProperties);
			// The form is captured as it was before any change, so the finally block can post the
			// original ticks and choice back even if an assertion fails.
			NameValueCollection before = WebSession.Form(page);
			try
			{
				SaveProperties(true, false, "Display search results in main frame");
				Assert.Equal("True,False,1", WebSession.Rows("SELECT OptionValue FROM Options WHERE OptionID IN (29, 30, 31) ORDER BY OptionID"));

				page = _web.Get(KnowledgeBaseProperties);
				Assert.Matches("name=\"[^\"]*PublicKnowledgeBaseCheckBox\" checked=\"checked\"", page);
				// The pattern stops at "checked" with no value, so any form of the attribute on
				// the unticked box fails the test.
				Assert.DoesNotMatch("name=\"[^\"]*AllowIndexingCheckBox\" checked", page);
				Assert.Contains("value=\"Display search results in main frame\" checked=\"checked\"", page);
			}
			finally
			{
				// the properties as they were
				SaveProperties(null != before[WebSession.Name(page, "PublicKnowledgeBaseCheckBox")], null != before[WebSession.Name(page, "AllowIndexingCheckBox")],
					before[WebSession.Name(page, "SearchDisplayModeRadioButtonList")]);
			}
		}

		[Fact]
		public void ImportedReportDefinitionIsStoredPublishedListedAndRendersTheDatabasesRows()
		{
			string file = "Groups" + _stamp;
			string definition = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Report><DataSources><DataSource Name=\"RenridorHelpDesk\">" +
				"<DataSourceReference>/RenridorHelpDesk/ExportReports/RenridorHelpDesk</DataSourceReference></DataSource></DataSources>" +
				"<DataSets><DataSet Name=\"Groups\"><Query><DataSourceName>RenridorHelpDesk</DataSourceName>" +
				"<CommandText>SELECT ReportGroupName FROM ReportGroup ORDER BY ReportGroupOrder</CommandText></Query></DataSet></DataSets></Report>";
			Assert.Contains("../AdministrationDesktop/ReportEdit.aspx?PrimaryKey=0", _web.Get("ServiceDeskDesktop/ReportFrame.aspx"));
			const string path = "AdministrationDesktop/ReportEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			// the report groups of the database
			Assert.Contains("<option value=\"Support Representatives\">", Select(page, "SelectReportGroupDropDownList"));

			// the definition file imported: published under its file name, which goes into the path
			page = Import(path, page, file + ".rdl", definition);
			// The imported file's name, without ".rdl", comes back as a field value.
			Assert.Contains("value=\"" + file + "\"", page);
			Assert.True(((ArrayList)new ReportPublisher(ReportServer).GetReportsFromReportServerPath(SummaryReports)).Contains(file));
			// The save reuses the page returned by the import, so the imported path travels with
			// it.
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "ReportNameTextBox", "Report " + _stamp, "SelectReportGroupDropDownList", "Support Representatives"));
			// The join checks the stored group by its name, not by a key.
			DataTable report = WebSession.Query("SELECT Report.ReportID, ReportFile, ReportGroupName FROM Report INNER JOIN ReportGroup ON Report.ReportGroupID = ReportGroup.ReportGroupID " +
				"WHERE ReportName = @Name", "@Name", "Report " + _stamp);
			Assert.Equal(1, report.Rows.Count);
			Assert.Equal(file, report.Rows[0]["ReportFile"]);
			Assert.Equal("Support Representatives", report.Rows[0]["ReportGroupName"]);

			// listed on the reports tab (sorted by name, twice for downwards, the newest report first) and opened again
			const string frame = "ServiceDeskDesktop/ReportFrame.aspx";
			page = _web.Get(frame);
			for (int click = 0; click < 2; click++)
			{
				// Two clicks on the name header, each posting the previous result, sort downwards
				// so the newest report comes first.
				page = _web.Post(frame, page, "CFS$ctl00$PageViewDesktopGeneralDataGrid$DesktopDataGridBase$ctl01$ctl00", "", null);
			}
			// Without Singleline, ".*?" does not cross line breaks, so the name and the group must
			// appear on the same line of markup.
			Assert.Matches(">Report " + _stamp + "<.*?>Support Representatives<", page);
			page = _web.Get("AdministrationDesktop/ReportEdit.aspx?PrimaryKey=" + report.Rows[0]["ReportID"]);
			Assert.Contains("value=\"Report " + _stamp + "\"", page);
			// When the report is opened again, its group must be the selected option.
			Assert.Contains("<option selected=\"selected\" value=\"Support Representatives\">", page);

			// the report server renders it with the database's rows
			ReportingService service = new ReportingService();
			service.Url = ReportServer + "/ReportService.asmx";
			string mimeType;
			// Rendered as CSV with no parameter values and the bytes decoded as UTF-8. The MIME
			// type is required by the call but is not checked.
			string csv = Encoding.UTF8.GetString(service.Render(SummaryReports + "/" + file, "CSV", new ParameterValue[0], out mimeType));
			// A header line and then one line per group, separated by CRLF. Trim removes any
			// whitespace around the text.
			Assert.Equal("ReportGroupName\r\nIncidents\r\nSupport Representatives\r\nSLA Results", csv.Trim());

			// a file that is not a report definition: the report server's message, nothing published
			page = _web.Get(path);
			// The import is posted the same way as Import does, but the response is read directly,
			// because this case expects the report server's error message.
			using (HttpWebResponse response = _web.Upload(path, page, WebSession.Name(page, "FileInput"), "Notes" + _stamp + ".txt", Encoding.UTF8.GetBytes("Call the vendor."),
				WebSession.Fields(page, WebSession.Name(page, "ImportReportDefinitionButton"), "Import Definition")))
			{
				Assert.Contains("The report definition is not valid", HttpUtility.HtmlDecode(WebSession.Text(response)));
			}
			// The name without its ".txt" extension must not appear in the published folder.
			Assert.False(((ArrayList)new ReportPublisher(ReportServer).GetReportsFromReportServerPath(SummaryReports)).Contains("Notes" + _stamp));
		}

		[Fact]
		public void ReportChosenInTheReportListOpensItsPopupAndKeepsTheList()
		{
			const string path = "AdministrationDesktop/ReportPopUp.aspx";
			string page = _web.Get(path);
			// Finds the postback target for the grid's ctl02 row in the markup, where the quotes
			// are encoded as &#39;, and posts it with an empty argument.
			page = _web.Post(path, page, Regex.Match(page, "__doPostBack\\(&#39;([^&]*dataGridReports\\$ctl02[^&]*)&#39;").Groups[1].Value, "", null);
			// The response has to reopen the popup and must not include a close of the window.
			Assert.Contains("window.open('ReportPopUp.aspx'", page);
			Assert.DoesNotContain("window.close();", page);
		}

		[Fact]
		public void RequiredNameLeftEmptyGivesThePagesMessageAndStoresNothing()
		{
			string path = "AdministrationDesktop/IncidentCategoryEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			// A single space counts as empty, and the count query proves that no row was stored
			// with that name.
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NameTextBox", " ", "ActiveCheckBox", "on"));
			Assert.Contains("Please enter the name.", HttpUtility.UrlDecode(page));
			Assert.Equal(0L, Convert.ToInt64(WebSession.Scalar("SELECT COUNT(*) FROM IncidentCategory WHERE IncidentCategoryName = @Name", "@Name", " ")));

			path = "AdministrationDesktop/IncidentTemplateEdit.aspx?PrimaryKey=0";
			page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "IncidentTemplateNameTextBox", "", "TitleTextBox", "Untitled " + _stamp));
			Assert.Contains("Please enter the name.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT IncidentTemplateID FROM IncidentTemplate WHERE Title = @Title", "@Title", "Untitled " + _stamp));

			path = "AdministrationDesktop/ReportEdit.aspx?PrimaryKey=0";
			page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "ReportPathTextBox", "Unnamed" + _stamp));
			Assert.Contains("Please enter the name.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT ReportID FROM Report WHERE ReportFile = @File", "@File", "Unnamed" + _stamp));
		}

		/// <summary>
		/// Saves the knowledge base properties popup with its check boxes ticked or not and the search display chosen.
		/// </summary>
		private void SaveProperties(bool publicKnowledgeBase, bool allowIndexing, string searchDisplay)
		{
			// The popup is fetched again before each save, so the post always carries the page's
			// current state.
			string page = _web.Get(KnowledgeBaseProperties);
			// Null stands for an unticked check box, as a browser leaves unticked boxes out of the
			// form. The radio list is sent with the chosen item's text as its value.
			_web.Post(KnowledgeBaseProperties, page, "GPE$GT$MT", "0", WebSession.Fields(page, "PublicKnowledgeBaseCheckBox", publicKnowledgeBase ? "on" : null,
				"AllowIndexingCheckBox", allowIndexing ? "on" : null, "SearchDisplayModeRadioButtonList", searchDisplay));
		}

		/// <summary>
		/// The report popup's Import Definition button with the file uploaded; the page that comes back.
		/// </summary>
		private string Import(string path, string page, string fileName, string content)
		{
			// The file field's full posted name is looked up in the page before the upload.
			using (HttpWebResponse response = _web.Upload(path, page, WebSession.Name(page, "FileInput"), fileName, Encoding.UTF8.GetBytes(content),
				WebSession.Fields(page, "ImportReportDefinitionButton", "Import Definition")))
			{
				string text = WebSession.Text(response);
				// The page text is the failure message, so a failed import shows what the server
				// answered. The using block disposes the response after the text has been read.
				Assert.True(HttpStatusCode.OK == response.StatusCode, text);
				return text;
			}
		}

		/// <summary>
		/// The select element whose name ends with id.
		/// </summary>
		private static string Select(string page, string id)
		{
			// Singleline lets ".*?" span lines, and the lazy match stops at the first closing tag.
			// If nothing matches, the result is the empty string, which makes the caller's
			// Contains assertion fail.
			return Regex.Match(page, "<select name=\"[^\"]*" + id + "\".*?</select>", RegexOptions.Singleline).Value;
		}
	}
}
