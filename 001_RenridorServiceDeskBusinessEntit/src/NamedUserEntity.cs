using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Named user of the licence.
	/// </summary>
	public class NamedUserEntity : NamedUserDataSet, IEntity
	{
		/// <summary>
		/// Only the user is set: the id is 0, the name is empty and CreatedOn is DateTime.MinValue.
		/// A caller who reads these before they are filled sees placeholders, not real values.
		/// </summary>
		public NamedUserDataSet.NamedUserRow AddNamedUserRow(long UserID)
		{
			return this.NamedUser.AddNamedUserRow(0, UserID, "", DateTime.MinValue);
		}

		public NamedUserDataSet.NamedUserRow AddNamedUserRow(long NamedUserID, long UserID, string Name, DateTime CreatedOn)
		{
			return this.NamedUser.AddNamedUserRow(NamedUserID, UserID, Name, CreatedOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(NamedUserDataSet.NamedUserRow row in this.NamedUser.Rows)
			{
				IDs.Add(row.NamedUserID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.NamedUserEntity;
		}
		public DataTable GetTable()
		{
			return this.NamedUser;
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
