using System;
using System.IO;
using System.Xml;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Languages
{
	// The English language file (013's english.xml) in the business layer's database.
	[Collection("Business")]
	public class LanguageFileTests
	{
		readonly BusinessDomain business;

		public LanguageFileTests(BusinessDomain business)
		{
			this.business = business;
		}

		[Fact]
		public void ImportedEnglishGivesTheLabelsTheirTextsWithTheirPlaceholders()
		{
			business.Run(ImportedEnglishGivesTheLabelsTheirTextsWithTheirPlaceholdersIn);
		}

		/// <summary>
		/// Imports english.xml from the 013 checkout as the logged-in administrator, then checks
		/// the stored texts against the file and against the message that user validation builds.
		/// </summary>
		static void ImportedEnglishGivesTheLabelsTheirTextsWithTheirPlaceholdersIn()
		{
			string file = Path.Combine(BusinessDomain.Checkout, "013_RenridorServiceDeskSimpleWebInte/src/english.xml");
			ILanguageManager languages = BusinessTestHost.LoggedInAdministrator().GetLanguageManager();
			using (FileStream stream = File.OpenRead(file))
			{
				LanguageInfo info = languages.Import(null, stream);
				// A null result means the import failed; the assertion message then carries the
				// manager's last error messages.
				Assert.True(null != info, string.Join(" ", (string[])languages.GetLastError().Messages.ToArray(typeof(string))));
				Assert.True(info.AllLabelsPresent);
			}
			XmlDocument document = new XmlDocument();
			document.Load(file);

			// Labels of 001 (user validation), 002 (SLA rule message) and 013 (user page), each with placeholders.
			LanguageReader english = languages.ReadLanguage(LanguageResourceManager.DefaultLanguageID);
			foreach (LanguageLabelEnum label in new LanguageLabelEnum[] { LanguageLabelEnum.UserNameLengthLabel, LanguageLabelEnum.var60027, LanguageLabelEnum.UserGeneral_PasswordMessageVaildation })
			{
				// The expected text is read from the file itself, so the check follows whatever
				// wording english.xml has. A label absent from the file makes SelectSingleNode
				// return null, and the test then fails on InnerText.
				string text = document.SelectSingleNode("/language/data[@id='" + label + "']/value").InnerText;
				Assert.Equal(text, english.Get(label));
				Assert.Contains("{0}", english.Get(label));
			}
			Assert.Contains("{2}", english.Get(LanguageLabelEnum.var60027));

			// As 001 uses its label: the message of a user name that is too long names the limit.
			UserEntity user = new UserEntity();
			// The user name is 101 characters long, one past the 100 that the expected message is
			// formatted with.
			user.AddUsersRow(0, "First", "Last", "", "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "",
				"secret1", new string('u', 101), "", 0, "", "", true, true);
			Assert.True(user.Validate().ErrorMessages.Contains(string.Format(english.Get(LanguageLabelEnum.UserNameLengthLabel), 100)));
		}
	}
}
