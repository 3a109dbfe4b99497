using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Knowledge base article or folder. GetChildEntity hands out the live lists of its attachments and images.
	/// </summary>
	public class KnowledgeBaseItemEntity : KnowledgeBaseItemDataSet, IEntity
	{
		/// <summary>
		/// GetChildEntity hands out this same list object, so whatever callers add there is what
		/// this entity holds.
		/// </summary>
		private ArrayList _attachments = new ArrayList();
		private ArrayList _images = new ArrayList();

		/// <summary>
		/// Everything but the parent, status and type gets 0, empty text or DateTime.MinValue. The
		/// empty title makes Validate report the row until Title is set.
		/// </summary>
		public KnowledgeBaseItemDataSet.KnowledgeBaseItemRow AddKnowledgeBaseItemRow(long ParentKnowledgeBaseItemID, long KnowledgeBaseItemStatusID, long KnowledgeBaseItemTypeID)
		{
			return this.KnowledgeBaseItem.AddKnowledgeBaseItemRow(0, "", "", KnowledgeBaseItemStatusID, "", KnowledgeBaseItemTypeID, "", "", 0, "", DateTime.MinValue, DateTime.MinValue, ParentKnowledgeBaseItemID, "", 0);
		}

		public KnowledgeBaseItemDataSet.KnowledgeBaseItemRow AddKnowledgeBaseItemRow(long KnowledgeBaseItemID, string Title, string Body, long KnowledgeBaseItemStatusID, long KnowledgeBaseItemTypeID, string KeyWords, long ParentKnowledgeBaseItemID)
		{
			return this.KnowledgeBaseItem.AddKnowledgeBaseItemRow(KnowledgeBaseItemID, Title, Body, KnowledgeBaseItemStatusID, "", KnowledgeBaseItemTypeID, "", KeyWords, 0, "", DateTime.MinValue, DateTime.MinValue, ParentKnowledgeBaseItemID, "", 0);
		}

		public KnowledgeBaseItemDataSet.KnowledgeBaseItemRow AddKnowledgeBaseItemRow(long KnowledgeBaseItemID, string Title, string Body, long KnowledgeBaseItemStatusID, long KnowledgeBaseItemTypeID, string KeyWords, long CreatedBy, long ParentKnowledgeBaseItemID)
		{
			return this.KnowledgeBaseItem.AddKnowledgeBaseItemRow(KnowledgeBaseItemID, Title, Body, KnowledgeBaseItemStatusID, "", KnowledgeBaseItemTypeID, "", KeyWords, CreatedBy, "", DateTime.MinValue, DateTime.MinValue, ParentKnowledgeBaseItemID, "", 0);
		}

		/// <summary>
		/// Ids come back boxed as long, in the table's row order. An empty table gives an empty
		/// list, not null.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in this.KnowledgeBaseItem.Rows)
			{
				IDs.Add(row.KnowledgeBaseItemID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.KnowledgeBaseItemEntity;
		}
		public DataTable GetTable()
		{
			return this.KnowledgeBaseItem;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment:
					return this._attachments;
				case ChildEntityEnum.KnowledgeBaseItemEntity_ImageEntity_Image:
					return this._images;
			}
			// Any other child kind gives null, so callers must check before use.
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		/// <summary>
		/// Every article and folder needs a title (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in this.KnowledgeBaseItem.Rows)
			{
				// Each blank row adds its own message, so two blank titles give two identical
				// messages.
				if(0 == row.Title.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.KnowledgeBase_Item_Validate_Blank_Title));
				}
			}
			return validationInfo;
		}
	}
}
