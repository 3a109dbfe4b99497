using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Knowledge base item status.
	/// </summary>
	public class KnowledgeBaseItemStatusEntity : KnowledgeBaseItemStatusDataSet, IEntity
	{
		/// <summary>
		/// Thin wrapper: all three columns come from the caller, with no defaults.
		/// </summary>
		public KnowledgeBaseItemStatusDataSet.KnowledgeBaseItemStatusRow AddKnowledgeBaseItemStatusRow(long KnowledgeBaseItemStatusID, string KnowledgeBaseItemStatusName, bool Active)
		{
			return this.KnowledgeBaseItemStatus.AddKnowledgeBaseItemStatusRow(KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(KnowledgeBaseItemStatusDataSet.KnowledgeBaseItemStatusRow row in this.KnowledgeBaseItemStatus.Rows)
			{
				IDs.Add(row.KnowledgeBaseItemStatusID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.KnowledgeBaseItemStatusEntity;
		}
		public DataTable GetTable()
		{
			return this.KnowledgeBaseItemStatus;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		/// <summary>
		/// This entity has no child lists, so every kind gives null.
		/// </summary>
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		/// <summary>
		/// Nothing is checked. An empty ValidationInfo always comes back, whatever the rows hold.
		/// </summary>
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
