using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Knowledge base item type.
	/// </summary>
	public class KnowledgeBaseItemTypeEntity : KnowledgeBaseItemTypeDataSet, IEntity
	{
		/// <summary>
		/// Every column comes from the caller, and the wrapper adds no defaults.
		/// </summary>
		public KnowledgeBaseItemTypeDataSet.KnowledgeBaseItemTypeRow AddKnowledgeBaseItemTypeRow(long KnowledgeBaseItemTypeID, string KnowledgeBaseItemTypeName, bool Active)
		{
			return this.KnowledgeBaseItemType.AddKnowledgeBaseItemTypeRow(KnowledgeBaseItemTypeID, KnowledgeBaseItemTypeName, Active);
		}

		/// <summary>
		/// Gives one boxed long per row, in row order. An empty table gives an empty list.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(KnowledgeBaseItemTypeDataSet.KnowledgeBaseItemTypeRow row in this.KnowledgeBaseItemType.Rows)
			{
				IDs.Add(row.KnowledgeBaseItemTypeID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.KnowledgeBaseItemTypeEntity;
		}
		public DataTable GetTable()
		{
			return this.KnowledgeBaseItemType;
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
		/// <summary>
		/// Always passes: no row is checked and no message is ever added.
		/// </summary>
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
