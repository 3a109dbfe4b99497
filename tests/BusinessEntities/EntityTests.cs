using System;
using System.Collections;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Xunit;

namespace Renridor.ServiceDesk.Tests.BusinessEntities
{
	// LanguageResourceManager holds the label texts of the whole process: these tests run alone.
	[CollectionDefinition("LanguageLabelTexts", DisableParallelization = true)]
	public class LanguageLabelTextsCollection
	{
	}

	// Validation messages are read through LanguageResourceManager; each label gets its own name as text.
	[Collection("LanguageLabelTexts")]
	public class EntityValidationTests
	{
		/// <summary>
		/// The user rules refuse this hash, as the theory below shows.
		/// </summary>
		const string RefusedPasswordHash = "DAA86147D90102B46804A49E717020B11B4C204C";

		public EntityValidationTests()
		{
			Hashtable labels = new Hashtable();
			foreach (LanguageLabelEnum label in new LanguageLabelEnum[] {
				LanguageLabelEnum.UserNameTooShortLabel, LanguageLabelEnum.InvalidEmailAddressLabel, LanguageLabelEnum.PasswordNotAllowedLabel,
				LanguageLabelEnum.INCIDENT_001_TITLE_NON_EMPTY, LanguageLabelEnum.INCIDENT_001_SERVICE_USER, LanguageLabelEnum.INCIDENT_001_ASSIGNMENT_INFO,
				LanguageLabelEnum.GroupEntity_Validate_Blank_GroupName, LanguageLabelEnum.GroupEntity_Validate_BigLenght_GroupName })
			{
				// Each asserted message is therefore the enum name of the rule that gave it.
				labels[label] = label.ToString();
			}
			// This replaces the process-wide table before every test, which is why the collection
			// runs alone.
			LanguageResourceManager.LanguageLabelData = labels;
		}

		// A user row made as the user import makes it: a new row with some columns set, the rest from the schema's defaults.
		static UserEntity ImportedUser(string userName, string email, string password)
		{
			UserEntity user = new UserEntity();
			UserDataSet.UsersRow row = user.Users.NewUsersRow();
			row.UserName = userName;
			row.Email = email;
			row.Password = password;
			row.Active = true;
			user.Users.Rows.Add(row);
			return user;
		}

		[Fact]
		public void ImportedUserWithNameAndEmailIsValid()
		{
			Assert.Empty(ImportedUser("jdoe", "jdoe@example.org", "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8").Validate().ErrorMessages);
		}

		[Theory]
		[InlineData("", "jdoe@example.org", "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8", "UserNameTooShortLabel")]
		[InlineData("jdoe", "jdoe.example.org", "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8", "InvalidEmailAddressLabel")]
		[InlineData("jdoe", "", "5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8", "InvalidEmailAddressLabel")]
		[InlineData("jdoe", "jdoe@example.org", RefusedPasswordHash, "PasswordNotAllowedLabel")]
		public void UserRuleGivesItsMessage(string userName, string email, string password, string message)
		{
			// Each case breaks exactly one rule. An empty email gives only the invalid email
			// message.
			Assert.Equal(new object[] { message }, ImportedUser(userName, email, password).Validate().ErrorMessages.ToArray());
		}

		[Theory]
		[InlineData("  ", 5, 1, "INCIDENT_001_TITLE_NON_EMPTY")]
		[InlineData("Printer", 0, 1, "INCIDENT_001_SERVICE_USER")]
		[InlineData("Printer", 5, 0, "INCIDENT_001_ASSIGNMENT_INFO")]
		public void IncidentRuleGivesItsMessage(string title, long serviceUserID, long serviceID, string message)
		{
			IncidentEntity incident = new IncidentEntity();
			incident.AddIncidentRow(0, 2, title, serviceUserID, 1, 3, 4, 0, 0, 0, 0, 0, serviceID, "", "", "");
			Assert.Equal(new object[] { message }, incident.Validate().ErrorMessages.ToArray());
		}

		[Theory]
		[InlineData(0, "GroupEntity_Validate_Blank_GroupName")]
		[InlineData(100, null)]
		[InlineData(101, "GroupEntity_Validate_BigLenght_GroupName")]
		public void GroupNameMustBeGivenAndShort(int length, string message)
		{
			GroupEntity group = new GroupEntity();
			group.AddGroupsRow(0, new string('g', length));
			Assert.Equal(message == null ? new object[0] : new object[] { message }, group.Validate().ErrorMessages.ToArray());
		}
	}

	public class ChildEntityTests
	{
		// The data layer fills the lists GetChildEntity hands out and writes the rows of GetFullChildEntity; both must stay with the entity.
		[Fact]
		public void ServiceLevelKeepsItsChildListsAndChildEntities()
		{
			ServiceLevelEntity serviceLevel = new ServiceLevelEntity();
			// The list handed out is the entity's own. The 7 added here is read back below.
			serviceLevel.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour).Add(7L);
			WorkingHourEntity workingHours = (WorkingHourEntity)serviceLevel.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
			workingHours.AddWorkingHourRow(0, 0, 1, DateTime.MinValue, DateTime.MinValue, true);

			Assert.Equal(new object[] { 7L }, serviceLevel.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour).ToArray());
			// A child list never touched still comes back empty rather than null.
			Assert.Empty(serviceLevel.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate));
			Assert.Equal(1, ((WorkingHourEntity)serviceLevel.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour)).WorkingHour.Count);
			Assert.IsType<BlockedDateEntity>(serviceLevel.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate));
			// A child kind of another entity gives null.
			Assert.Null(serviceLevel.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member));
		}
	}
}
