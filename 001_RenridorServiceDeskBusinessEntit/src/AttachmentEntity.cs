using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Attachment entity: a stored file with its name, content and size.
	/// </summary>
	public class AttachmentEntity : AttachmentDataSet, IEntity
	{
		public AttachmentDataSet.AttachmentRow AddAttachmentRow(string AttachmentName, byte[] Attachment)
		{
			return this.Attachment.AddAttachmentRow(0, AttachmentName, Attachment, Attachment.Length, DateTime.MinValue);
		}

		public AttachmentDataSet.AttachmentRow AddAttachmentRow(long AttachmentID, string AttachmentName, byte[] Attachment, int AttachmentSize, DateTime CreatedOn)
		{
			return this.Attachment.AddAttachmentRow(AttachmentID, AttachmentName, Attachment, AttachmentSize, CreatedOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(AttachmentDataSet.AttachmentRow row in this.Attachment.Rows)
			{
				IDs.Add(row.AttachmentID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.AttachmentEntity;
		}
		public DataTable GetTable()
		{
			return this.Attachment;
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
