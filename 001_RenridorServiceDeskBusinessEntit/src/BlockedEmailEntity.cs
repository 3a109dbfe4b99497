using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Blocked e-mail sender address.
	/// </summary>
	public class BlockedEmailEntity : BlockedEmailDataSet, IEntity
	{
		public BlockedEmailDataSet.BlockedEmailRow AddBlockedEmailRow(string BlockedEmail)
		{
			return this.BlockedEmail.AddBlockedEmailRow(0, BlockedEmail);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(BlockedEmailDataSet.BlockedEmailRow row in this.BlockedEmail.Rows)
			{
				IDs.Add(row.BlockedEmailID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.BlockedEmailEntity;
		}
		public DataTable GetTable()
		{
			return this.BlockedEmail;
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
