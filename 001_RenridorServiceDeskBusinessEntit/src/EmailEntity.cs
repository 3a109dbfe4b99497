using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Received e-mail. GetChildEntity hands out the live list of its attachments.
	/// </summary>
	public class EmailEntity : EmailDataSet, IEntity
	{
		private ArrayList _attachments = new ArrayList();

		public EmailDataSet.EmailRow AddEmailRow(string MessageID)
		{
			return this.Email.AddEmailRow(0, MessageID, "", "", "", DateTime.MinValue, "", "", false, "", 0, "");
		}

		public EmailDataSet.EmailRow AddEmailRow(long EmailStatusID)
		{
			return this.Email.AddEmailRow(0, "", "", "", "", DateTime.MinValue, "", "", false, "", EmailStatusID, "");
		}

		public EmailDataSet.EmailRow AddEmailRow(long EmailID, string MessageID, string FromName, string FromEmail, string Title, DateTime ReceivedOn, string ToEmail, string Body, bool HTML, string XMLBlob, long EmailStatusID, string EmailStatusName)
		{
			return this.Email.AddEmailRow(EmailID, MessageID, FromName, FromEmail, Title, ReceivedOn, ToEmail, Body, HTML, XMLBlob, EmailStatusID, EmailStatusName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(EmailDataSet.EmailRow row in this.Email.Rows)
			{
				IDs.Add(row.EmailID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.EmailEntity;
		}
		public DataTable GetTable()
		{
			return this.Email;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment:
					return this._attachments;
			}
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
