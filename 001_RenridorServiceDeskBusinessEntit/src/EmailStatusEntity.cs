using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Status of a received e-mail.
	/// </summary>
	public class EmailStatusEntity : EmailStatusDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(EmailStatusDataSet.EmailStatusRow row in this.EmailStatus.Rows)
			{
				IDs.Add(row.EmailStatusID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.EmailStatusEntity;
		}
		public DataTable GetTable()
		{
			return this.EmailStatus;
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
