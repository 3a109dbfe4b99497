using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Record of a received e-mail and what was done with it.
	/// </summary>
	public class ReceivedEmailEntity : ReceivedEmailDataSet, IEntity
	{
		/// <summary>
		/// Only the message id is kept. Every other id is 0, the names are empty and both dates are
		/// DateTime.MinValue.
		/// </summary>
		public ReceivedEmailDataSet.ReceivedEmailRow AddReceivedEmailRow(string MessageID)
		{
			return this.ReceivedEmail.AddReceivedEmailRow(0, MessageID, "", 0, "", 0, "", 0, "", DateTime.MinValue, DateTime.MinValue);
		}

		/// <summary>
		/// Status, incident and service user are set here, but the row id and both dates still get
		/// 0 and DateTime.MinValue.
		/// </summary>
		public ReceivedEmailDataSet.ReceivedEmailRow AddReceivedEmailRow(string MessageID, long EmailStatusID, long IncidentID, long ServiceUserID)
		{
			return this.ReceivedEmail.AddReceivedEmailRow(0, MessageID, "", EmailStatusID, "", IncidentID, "", ServiceUserID, "", DateTime.MinValue, DateTime.MinValue);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ReceivedEmailDataSet.ReceivedEmailRow row in this.ReceivedEmail.Rows)
			{
				IDs.Add(row.ReceivedEmailID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ReceivedEmailEntity;
		}
		public DataTable GetTable()
		{
			return this.ReceivedEmail;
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
