using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Announcement entity over the Announcement table.
	/// </summary>
	public class AnnouncementEntity : AnnouncementDataSet, IEntity
	{
		public AnnouncementDataSet.AnnouncementRow AddAnnouncementRow(long AnnouncementID, string Title, string Body, DateTime InputDate, DateTime ExpiryDate, long AuthorID, string AuthorName, long AssignedGroupID, string AssignedGroupName, bool Active)
		{
			return this.Announcement.AddAnnouncementRow(AnnouncementID, Title, Body, InputDate, ExpiryDate, AuthorID, AuthorName, AssignedGroupID, AssignedGroupName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(AnnouncementDataSet.AnnouncementRow row in this.Announcement.Rows)
			{
				IDs.Add(row.AnnouncementID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.AnnouncementEntity;
		}
		public DataTable GetTable()
		{
			return this.Announcement;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
